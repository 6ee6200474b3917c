/*
 * Drives each job of the game through its buttons and the frame loop, starting from a fresh save
 * and scene. Each test checks labels, which objects are shown, the save file, achievement steps
 * and the log. Waits pass time in 0.05 second frames, so a timed step happens only once enough
 * frames have run. Count reads what the stubs printed, such as audio stops, ad results and team
 * messages.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job of the project, numbered as in JOBS.md.
/// </summary>
public class JobTests : GameTest
{
	/// <summary>
	/// The argument is a regular expression matched against everything written to the console since
	/// the test began, so a dot in it would match any character.
	/// </summary>
	int Count(string text) { return Regex.Matches(log.ToString(), text).Count; }

	[Fact]
	public void Job01_SingleMatchSetUp()
	{
		// The select is expected to show 1 on opening, even though the static count was left at 3.
		InPlayManager.quaterCount = 3;
		UI_TeamSelect select = OpenFromLobby("SingleTeamSelect");
		Assert.Equal("1", select.label_Quater.text);
		Assert.Equal("Easy", select.label_Difficulty.text);
		select.ButtonDelegate_Quater();
		select.ButtonDelegate_Difficulty();
		Assert.Equal("2", select.label_Quater.text);
		Assert.Equal("Normal", select.label_Difficulty.text);
		// Play with no team picked must not start the match.
		select.ButtonDelegate_Play();
		Assert.False(Shown("InGame"));
		select.ButtonDelegate_SelectA();
		Assert.True(select.button_Start.activeSelf);
		select.ButtonDelegate_Play();
		Assert.Equal(StateDictionary.LeagueType.LeagueType_Downtown, Manager.curLeague);
		// Only one stop of the lobby music is expected when the match starts.
		Assert.Equal(1, Count("audio_BGM stops"));
		Assert.True(Shown("InGame"));
		// A second Play during the match must leave the score as it is.
		Manager.userScore = 5;
		select.ButtonDelegate_Play();
		Assert.Equal(5, Manager.userScore);
	}

	[Fact]
	public void Job02_CareerTeamPickOpensLeagueSelectThatStartsTheRound()
	{
		UI_TeamSelect select = OpenFromLobby("CareerTeamSelect");
		// Play before a team is picked keeps the league select hidden.
		select.ButtonDelegate_Play();
		Assert.False(Shown("LeagueSelect"));
		select.ButtonDelegate_SelectB();
		select.ButtonDelegate_Play();
		// The picked team reaches the save file as soon as Play is pressed, before any round
		// starts.
		Assert.Equal(StateDictionary.TeamID.NORTH_TEAM, Saved().myTeamID);
		Assert.True(Shown("LeagueSelect"));
		Assert.Equal("Village League", Get<UI_Account>("Account").label_League.text);
		Get<UI_LeagueSelect>("LeagueSelect").ButtonDelegate_Play();
		Assert.Equal(StateDictionary.GameModeState.CAREER, Manager.gameMode);
		Assert.Equal(StateDictionary.TeamID.NORTH_TEAM, Manager.userTeamID);
		// A fresh save starts the career at round 1.
		Assert.Equal(1, Manager.curPlayRound);
		Assert.True(Shown("InGame"));
		Assert.False(Shown("Account"));
	}

	[Fact]
	public void Job03_BackToTheLobby()
	{
		OpenFromLobby("SingleTeamSelect").ButtonDelegate_Back();
		Assert.True(Shown("Lobby"));
		Assert.False(Shown("SingleTeamSelect"));
	}

	[Fact]
	public void Job04_TutorialChangesSidesAndQuitsBack()
	{
		OpenFromLobby("SingleTeamSelect").ButtonDelegate_Tutorial();
		UI_Tutorial tutorial = Get<UI_Tutorial>("Tutorial");
		PlayerInfo guard = Manager.southTeam.guard;
		Transform cam = Manager.gameViewCamera.transform;
		Assert.Equal(Manager.gameViewCamera.tutorialSpot.position, cam.position);
		Assert.Equal(Manager.tutorialSpotArray[0].position, guard.transform.position);
		// Opening the tutorial adds one step to its achievement.
		Assert.Equal(1, Steps("ACHIEVEMENT_ID_TUTORIAL"));
		// The ball is parented to the guard's ball bone while the tutorial runs.
		Assert.Same(guard.animationControl.ballAnimationBone, tutorial.ball.transform.parent);
		Assert.Equal("btn_pass_a", tutorial.sprite_A.spriteName);
		// Each Change swaps the A button sprite and the Offense or Defense label, so two presses
		// return to Offense.
		tutorial.ButtonDelegate_Change();
		Assert.Equal("btn_switch", tutorial.sprite_A.spriteName);
		Assert.Equal("Defense", tutorial.label.text);
		tutorial.ButtonDelegate_Change();
		Assert.Equal("Offense", tutorial.label.text);
		// Quit puts the camera and guard back at their lobby spots, returns the ball under the
		// tutorial and shows the select and account again.
		tutorial.ButtonDelegate_Quit();
		Assert.Equal(Manager.gameViewCamera.lobbySpot.position, cam.position);
		Assert.Equal(Manager.startSpotArray[0].position, guard.transform.position);
		Assert.Same(tutorial.transform, tutorial.ball.transform.parent);
		Assert.True(Shown("SingleTeamSelect"));
		Assert.True(Shown("Account"));
	}

	[Fact]
	public void Job05_MatchClockAndHud()
	{
		// The match has 3 second quarters and 2 quarters. At 2.5 s the start banner has gone but
		// the clock still reads 03, so the clock runs only after the banner. By 5.5 s it reads 00
		// and the end banner shows. Two more seconds bring quarter 2 and its start banner.
		PlaySingle(3, 2);
		UI_InGame ui = InGame;
		Assert.Equal("South", ui.label_TeamnameLeft.text);
		Assert.True(ui.startArray[0].gameObject.activeSelf);
		Wait(2.5f);
		Assert.False(ui.startArray[0].gameObject.activeSelf);
		Assert.Equal("03", ui.label_TimeRight.text);
		Wait(3f);
		Assert.Equal("00", ui.label_TimeRight.text);
		Assert.True(ui.endArray[0].gameObject.activeSelf);
		Wait(2f);
		Assert.Equal("2", ui.label_Quater.text);
		Assert.True(ui.startArray[1].gameObject.activeSelf);
		ui.GameInfo_BlueScore(3);
		Assert.Equal("3", ui.label_BlueScore.text);
		// The score pops to 1.3 times its size at 0.1 s, is back to 1 at 0.25 s, and its
		// TweenScale has been removed by then.
		Wait(0.1f);
		Assert.Equal(1.3f, ui.label_BlueScore.transform.localScale.x, 3);
		Wait(0.15f);
		Assert.Equal(1f, ui.label_BlueScore.transform.localScale.x, 3);
		Assert.Null(ui.label_BlueScore.GetComponent<TweenScale>());
		ui.GameInfo_OffenseTime(12, StateDictionary.TeamID.NORTH_TEAM);
		Assert.Equal("12", ui.label_BlueOffenseTime.text);
		// The alarm stays up for the given second and is gone one frame later.
		ui.Alaram_HalfCourtViolation(1f);
		Assert.True(ui.alaram_HalfCourtViolation.activeSelf);
		Wait(1.05f);
		Assert.False(ui.alaram_HalfCourtViolation.activeSelf);
	}

	[Fact]
	public void Job06_VirtualPadTellsTheTeamOnceForEachSwitch()
	{
		PlaySingle(60);
		// One frame runs first, so the HUD's first-frame setup has run before the sprite is
		// checked.
		Wait(0.05f);
		UI_InGame ui = InGame;
		Assert.Equal("btn_switch", ui.sprite_A.normalSprite);
		ui.VirtualPad_SetOffenseUI(Manager.southTeam);
		// The second call with the same team must not tell the team again, so OffenseFromDefense
		// is logged only once.
		ui.VirtualPad_SetOffenseUI(Manager.southTeam);
		Assert.Equal("btn_pass_a", ui.sprite_A.normalSprite);
		Assert.True(ui.dice_Offense.activeSelf);
		Assert.Equal(1, Count("OffenseFromDefense"));
		ui.VirtualPad_SetDefneseUI(Manager.southTeam);
		Assert.Equal("btn_jump", ui.sprite_C.normalSprite);
		Assert.Equal(1, Count("DefenseFromOffense"));
	}

	[Fact]
	public void Job07_PlayerLabels()
	{
		PlaySingle(60);
		UI_InGame ui = InGame;
		Team south = Manager.southTeam;
		Camera cam = Manager.gameViewCamera.camera;
		// Selecting the center hides the center's own label and shows the others'.
		ui.PlayerText_SetSelectedPlayer(south.center);
		Assert.True(ui.uf_Guard.gameObject.activeSelf);
		Assert.False(ui.uf_Center.gameObject.activeSelf);
		Wait(0.05f);
		// After one frame the label sits where the head projects: world point, then game camera
		// viewport, then UI camera world point.
		Assert.Equal(ui.uiCam.ViewportToWorldPoint(cam.WorldToViewportPoint(south.guard.headBone.position)), ui.uf_Guard.transform.position);
		ui.PlayerText_SetReceiveTarget(south.guard.headBone, south.forward.headBone, cam);
		// The second call, with the same head twice, leaves the A label on the guard's head.
		ui.PlayerText_SetReceiveTarget(south.center.headBone, south.center.headBone, cam);
		Assert.Same(south.guard.headBone, ui.uf_A.followTrans);
		ui.PlayerText_ClearReceiveTarget();
		Assert.False(ui.uf_A.gameObject.activeSelf);
		ui.PlayerText_SetShootSuccess(Manager.northTeam, "2 points");
		ui.PlayerText_SetShootTiming("Good");
		Assert.Equal("2 points", ui.uf_BlueShootSuccess.label.text);
		// A shot by the north team puts its text over that team's enemy goal.
		Assert.Same(Manager.northTeam.enemyGoal, ui.uf_BlueShootSuccess.followTrans);
		Assert.True(ui.label_ShootTiming.gameObject.activeSelf);
		ui.PlayerText_SetShootSpecial("Dunk", south.guard.headBone, true);
		Assert.Equal("Dunk", ui.list_ActionLabel[0].label.text);
		// All three texts are hidden after 2.05 s.
		Wait(2.05f);
		Assert.False(ui.uf_BlueShootSuccess.gameObject.activeSelf);
		Assert.False(ui.label_ShootTiming.gameObject.activeSelf);
		Assert.False(ui.list_ActionLabel[0].gameObject.activeSelf);
	}

	[Fact]
	public void Job08_ArrowShowsOnlyBeyondTheWidenedView()
	{
		UI_InGame ui = InGame;
		PlayerInfo player = Manager.northTeam.forward;
		// A player far along x must bring up the arrow.
		player.transform.position = new Vector3(40, 0, 5);
		ui.ArrowToPlayer_SetPlayer(player, Manager.gameViewCamera.camera);
		Assert.True(ui.arrowToPlayer.activeSelf);
		Assert.Equal(new Vector3(-40, 5, 0), ui.arrowToPlayer.transform.up);
		// Viewport x 1.06: off screen, but within the widened view.
		player.transform.position = new Vector3(10, 0, 5);
		ui.ArrowToPlayer_SetPlayer(player, Manager.gameViewCamera.camera);
		Assert.False(ui.arrowToPlayer.activeSelf);
	}

	[Fact]
	public void Job09_SpecialShotIllustration()
	{
		PlaySingle(60);
		UI_InGame ui = InGame;
		// The illustration is skipped while the camera is not following.
		Manager.gameViewCamera.isFollow = false;
		ui.Show_SpecialIllust(Manager.northTeam.center);
		Assert.False(ui.root_Special.activeSelf);
		Manager.gameViewCamera.isFollow = true;
		// The seed fixes which illustration is drawn; with seed 1 it is index 4.
		Random.InitState(1);
		ui.Show_SpecialIllust(Manager.northTeam.center);
		Assert.True(ui.illustArray[4].gameObject.activeInHierarchy);
		Assert.True(ui.sprite_Fantastic.enabled);
		// Throwing stays off while the illustration plays and is on again once it closes, within
		// 2.35 s.
		Assert.False(Manager.enableThrow);
		Wait(0.15f);
		// After 0.15 s the text has slid part of the way, to an x strictly between -600 and 0.
		Assert.InRange(ui.sprite_Fantastic.transform.localPosition.x, -599f, -1f);
		Wait(2.2f);
		Assert.False(ui.root_Special.activeSelf);
		Assert.False(ui.illustArray[4].gameObject.activeSelf);
		Assert.True(Manager.enableThrow);
	}

	[Fact]
	public void Job10_PauseMenu()
	{
		PlaySingle(60);
		UI_InGame ui = InGame;
		// Pause keeps the earlier time scale of 0.5 and resume restores it, rather than resetting
		// it to 1.
		Time.timeScale = 0.5f;
		ui.ButtonDelegate_Pause();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ui.root_Pause.activeSelf);
		ui.ButtonDelegate_PauseResume();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(ui.root_Pause.activeSelf);
		ui.ButtonDelegate_Exit();
		Assert.True(Manager.root_ExitPopUp.activeSelf);
		Manager.ButtonDelegate_ExitNo();
		Assert.False(Manager.root_ExitPopUp.activeSelf);
		Manager.ButtonDelegate_ExitYes();
		Assert.True(Application.isQuitRequested);
		// Restart asks for the game level again. After the load the same team plays, and the
		// restart flag has been consumed.
		ui.ButtonDelegate_PauseRestart();
		LoadRequestedLevel();
		Assert.True(Shown("InGame"));
		Assert.Equal(StateDictionary.TeamID.SOUTH_TEAM, Manager.userTeamID);
		Assert.False(InPlayManager.isReStart);
		InGame.ButtonDelegate_PauseLobby();
		LoadRequestedLevel();
		Assert.True(Shown("Lobby"));
	}

	[Fact]
	public void Job11_FinishedRewardedAdAddsAndSavesCoins()
	{
		PlaySingle(60);
		// One frame lets the scene start up. The ad stub answers Finished only after Initialize,
		// so the 3000 coins show that it ran.
		Wait(0.05f);
		InGame.View_AD();
		Assert.Equal(3000, Data.coin);
		Assert.Equal(3000, Saved().coin);
	}

	[Fact]
	public void Job12_MatchResult()
	{
		// With 1 second quarters, the result is still hidden at 5.5 s and shown by 6.1 s.
		PlaySingle(1);
		Manager.userScore = 4;
		Manager.enemyScore = 2;
		InGame.PlayerText_SetShootSpecial("Dunk", Manager.southTeam.guard.headBone, true);
		Wait(5.5f);
		Assert.False(InGame.root_Result.activeSelf);
		Wait(0.6f);
		Assert.True(InGame.root_SingleResult.activeInHierarchy);
		Assert.True(InGame.sprite_Win.enabled);
		// Basic 1000, plus 3000 for the win, plus 200 for the user's one special shot, makes 4200.
		// Coins start at 0, so 4200 is saved and posted as the best score.
		Assert.Equal("+3,000", InGame.label_WinReward.text);
		Assert.Equal("+200", InGame.label_SkillReward.text);
		Assert.Equal("+4,200", InGame.label_TotalReward.text);
		Assert.Equal(1, Count("EndWin"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQBg"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQLA"));
		Assert.Equal(4200, GooglePlayGames.PlayGamesPlatform.Instance.bestScores["CgkIzK7NwYcLEAIQCw"]);
		Assert.Equal(4200, Saved().coin);
		Assert.Equal(1, Saved().dailyMissionCount[(int)MissionType.Single_playGame]);
	}

	[Fact]
	public void Job13_ResultButtons()
	{
		// The league select reads the saved team, here north, and a 1 to 0 win moves the saved
		// round from 1 to 2.
		Data.myTeamID = StateDictionary.TeamID.NORTH_TEAM;
		Manager.quaterTime = 1;
		Get<UI_LeagueSelect>("LeagueSelect").ButtonDelegate_Play();
		Manager.userScore = 1;
		Wait(6.1f);
		Assert.Equal(2, Saved().curRound);
		// Next reloads straight into round 2 with the same team, without showing the lobby.
		InGame.ButtonDelegate_Next();
		LoadRequestedLevel();
		Assert.Equal(2, Manager.curPlayRound);
		Assert.Equal(StateDictionary.TeamID.NORTH_TEAM, Manager.userTeamID);
		Assert.True(Shown("InGame"));
		Assert.False(Shown("Lobby"));
		InGame.ButtonDelegate_ResultRestart();
		LoadRequestedLevel();
		Assert.Equal(2, Manager.curPlayRound);
		Assert.True(Shown("InGame"));
		// MyTeam reloads the scene into the career team select instead of the lobby.
		InGame.ButtonDelegate_MyTeam();
		LoadRequestedLevel();
		Assert.True(Shown("CareerTeamSelect"));
		Assert.False(Shown("Lobby"));
		InGame.ButtonDelegate_ResultLobby();
		LoadRequestedLevel();
		Assert.True(Shown("Lobby"));
	}

	[Fact]
	public void Job14_SkillUpSuccess()
	{
		UI_SkillUp skillUp = Get<UI_SkillUp>("SkillUp");
		UI_SkillUpProgress progress = Get<UI_SkillUpProgress>("SkillUpProgress");
		skillUp.gameObject.SetActive(true);
		// With seed 1, the skill up at index 4 for character 1 succeeds and raises its shoot level
		// from 1 to 2.
		skillUp.ButtonDelegate_Character(1);
		Random.InitState(1);
		skillUp.ButtonDelegate_SkillUp(4);
		Assert.True(progress.sprite_CharacterArray[1].activeSelf);
		Wait(1.5f);
		// At 1.5 s the bar is part way, 250 to 270 wide. Success shows by 3.05 s.
		Assert.InRange(progress.sprite_Progress.width, 250, 270);
		Wait(1.55f);
		Assert.True(progress.sprite_Success.activeSelf);
		Assert.Equal(2, Saved().playerAbility[1].shootLevel);
		Assert.Equal(200, skillUp.sprite_GageArray[3].width);
		// The cost of 10,000 is taken from 0 coins, so the saved total goes negative and the
		// account label shows it.
		Assert.Equal(-10000, Saved().coin);
		Assert.Equal("-10,000", Get<UI_Account>("Account").label_Coin.text);
		Assert.Equal(1, Steps("ACHIEVEMENT_ID_SKILL_UP_SUCCESS"));
	}

	[Fact]
	public void Job15_InterstitialLoadsWhenNoneIsLoaded()
	{
		AdManager ads = Get<AdManager>("AdManager");
		GoogleMobileAds.Api.InterstitialAd first = ads.interstitial;
		// The scene loads an interstitial at start.
		Assert.True(first.IsLoaded());
		ads.View_inter_ad();
		Assert.False(first.IsLoaded());
		// The second call finds none loaded and makes a new ad. The log shows two showings in all.
		ads.View_inter_ad();
		Assert.NotSame(first, ads.interstitial);
		Assert.Equal(2, Count("interstitial shown"));
	}
}
