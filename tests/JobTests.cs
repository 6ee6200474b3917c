using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job in JOBS.md, numbered as there.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void Job11_FinishedRewardedAdAddsAndSavesCoins()
	{
		PlaySingle(60);
		Wait(0.1f);
		InGame.View_AD();
		Assert.Equal(3000, Data.coin);
		Assert.Equal(3000, Saved().coin);
	}
}
