/*
 * Holds a team's id, its three players and the goal it attacks, and tells the Android activity
 * when the team switches between offense and defense.
 */
using UnityEngine;

public class Team : MonoBehaviour {

	public StateDictionary.TeamID team;

	public PlayerInfo guard;
	public PlayerInfo center;
	public PlayerInfo forward;

	public Transform enemyGoal;

	public void OffenseFromDefense_ToAndroid(){

		CallAndroid("OffenseFromDefense");
	}

	public void DefenseFromOffense_ToAndroid(){

		CallAndroid("DefenseFromOffense");
	}

	private void CallAndroid(string method){

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		// The team id is sent by its enum name, such as SOUTH_TEAM.
		unityPlayer.GetStatic<AndroidJavaObject>("currentActivity").Call(method, team.ToString());
	}
}
