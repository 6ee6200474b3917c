using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh save and the scene "2. Game" as the example host loads it.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Application.requestedLevel = null;
		Application.isQuitRequested = false;
		Time.timeScale = 1f;
		InPlayManager.difficultMode = StateDictionary.DifficultMode.Easy;
		InPlayManager.quaterCount = 1;
		InPlayManager.isMyteam = InPlayManager.isNext = InPlayManager.isReStart = false;
		UI_Tutorial.prevUI = -1;
		typeof(UI_SkillUpProgress).GetField("continueFail", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		UnityEngine.Advertisements.Advertisement.isInitialized = false;
		PlayGamesPlatform.Instance.achievementSteps.Clear();
		PlayGamesPlatform.Instance.bestScores.Clear();
		Console.SetOut(log);
		Scene.Load();
	}

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return GameObject.Find(name).activeInHierarchy; }

	protected static void Wait(float seconds)
	{
		for (; seconds > 0.0001f; seconds -= 0.05f)
			Engine.RunFrame(0.05f);
	}

	/// <summary>Loads the level that a button asked for, as the host does after a line.</summary>
	protected static void LoadRequestedLevel()
	{
		Assert.Equal("2. Game", Application.requestedLevel);
		Application.requestedLevel = null;
		Scene.Load();
	}

	protected static InPlayManager Manager { get { return InPlayManager.Instnace; } }
	protected static UI_InGame InGame { get { return Get<UI_InGame>("InGame"); } }
	protected static GameData Data { get { return Account_Manager.instance.gameData; } }

	protected static int Steps(string id)
	{
		int steps;
		return PlayGamesPlatform.Instance.achievementSteps.TryGetValue(id, out steps) ? steps : 0;
	}

	/// <summary>The save as it stands in the file.</summary>
	protected static GameData Saved()
	{
		string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		return JsonUtility.FromJson<GameData>(JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))["gameData"]);
	}

	/// <summary>Opens a team select from the lobby, as the lobby's buttons do.</summary>
	protected static UI_TeamSelect OpenFromLobby(string name)
	{
		GameObject.Find("Lobby").SetActive(false);
		UI_TeamSelect select = Get<UI_TeamSelect>(name);
		select.gameObject.SetActive(true);
		return select;
	}

	/// <summary>Opens the single team select from the lobby, picks the south team and plays.</summary>
	protected static void PlaySingle(int quaterTime, int quaters = 1)
	{
		UI_TeamSelect select = OpenFromLobby("SingleTeamSelect");
		select.ButtonDelegate_SelectA();
		for (int i = 1; i < quaters; ++i)
			select.ButtonDelegate_Quater();
		Manager.quaterTime = quaterTime;
		select.ButtonDelegate_Play();
	}
}
