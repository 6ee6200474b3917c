using UnityEngine;
using System;

/// <summary>
/// What is saved of the player. playerAbility holds the guard, center and forward in that order.
/// </summary>
[Serializable]
public class GameData {

	public int coin;
	public int curRound = 1;
	public StateDictionary.LeagueType curLeague;
	public StateDictionary.TeamID myTeamID;
	public PlayerAbilityInfo[] playerAbility = { new PlayerAbilityInfo(), new PlayerAbilityInfo(), new PlayerAbilityInfo() };
	public string dailyMissionDay = "";
	public int[] dailyMissionCount = new int[Enum.GetValues(typeof(MissionType)).Length];
}

public class Account_Manager : MonoBehaviour {

	public static Account_Manager instance;

	[HideInInspector]
	public GameData gameData;

	private const string saveKey = "gameData";

	void Awake(){

		instance = this;

		string json = PlayerPrefs.GetString(saveKey, string.Empty);

		gameData = string.IsNullOrEmpty(json) ? new GameData() : JsonUtility.FromJson<GameData>(json);
	}

	public void SaveGameData(Action callback){

		PlayerPrefs.SetString(saveKey, JsonUtility.ToJson(gameData));

		PlayerPrefs.Save();

		if(callback != null){
			callback();
		}
	}

	public void IncrementAchievement(string achievementID, int steps, Action<bool> callback){

		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievementID, steps, callback);
	}

	/// <summary>
	/// Counts one more of that mission today; the counts start again on a new day.
	/// </summary>
	public void IncreamentDailyMission(MissionType type){

		string today = DateTime.Now.ToString("yyyy-MM-dd");

		if(gameData.dailyMissionDay != today){

			gameData.dailyMissionDay = today;

			gameData.dailyMissionCount = new int[gameData.dailyMissionCount.Length];
		}

		gameData.dailyMissionCount[(int)type] += 1;

		SaveGameData(null);
	}

	/// <summary>
	/// The match's reward coin goes to the leaderboard; the scores are not reported.
	/// </summary>
	public void ReportScore(int rewardCoin, int userScore, int enemyScore, string leaderboardID){

		GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(rewardCoin, leaderboardID, null);
	}
}
