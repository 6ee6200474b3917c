// Stand-in for the SampleShared namespace, which UI_TeamSelect and UI_Tutorial import and of which nothing is called.
namespace SampleShared
{
	internal class Empty { }
}
