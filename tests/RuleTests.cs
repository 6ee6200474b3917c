/*
 * Checks the rules behind the jobs one at a time. Most tests set the manager's fields directly and
 * call a single HUD or button method, then read labels, achievement steps, the save file or the
 * static next-round fields. Result fakes the end of a match and waits 1.05 s, 21 frames, for the
 * result to be shown, paid and saved.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	/// <summary>The end of a match with these scores, shown on the HUD as the match clock does.</summary>
	void Result(StateDictionary.GameModeState mode, int round, int user, int enemy, int basic = 1000)
	{
		// The HUD is shown first, because these tests skip PlaySingle.
		InGame.gameObject.SetActive(true);
		Manager.gameMode = mode;
		Manager.curPlayRound = round;
		Manager.userScore = user;
		Manager.enemyScore = enemy;
		// A win is passed when the user leads, a draw when the scores are equal. The last argument
		// is the basic reward.
		InGame.Show_Result(user > enemy, user == enemy, basic);
		Wait(1.05f);
	}

	[Fact]
	public void TeamSelect_CyclesAndDeselects()
	{
		UI_TeamSelect select = Get<UI_TeamSelect>("SingleTeamSelect");
		select.gameObject.SetActive(true);
		// Four presses bring the quarter count back to 1 and three bring the difficulty back to
		// Easy, so the buttons cycle through four and three values.
		for (int i = 0; i < 4; ++i)
			select.ButtonDelegate_Quater();
		for (int i = 0; i < 3; ++i)
			select.ButtonDelegate_Difficulty();
		Assert.Equal("1", select.label_Quater.text);
		Assert.Equal("Easy", select.label_Difficulty.text);
		// Picking B deselects A. Picking B again deselects it, hides Start and clears the user's
		// team to NONE.
		select.ButtonDelegate_SelectA();
		select.ButtonDelegate_SelectB();
		Assert.False(select.sprite_SelectedA.activeSelf);
		Assert.True(select.sprite_SelectedB.activeSelf);
		select.ButtonDelegate_SelectB();
		Assert.False(select.sprite_SelectedB.activeSelf);
		Assert.False(select.button_Start.activeSelf);
		Assert.Equal(StateDictionary.TeamID.NONE, Manager.userTeamID);
	}

	[Fact]
	public void LeagueSelect_PlaysTheSavedRoundUpTo15AndItsLeague()
	{
		// A saved round of 16 is played as round 15, in the Championship league.
		Data.curRound = 16;
		Get<UI_LeagueSelect>("LeagueSelect").ButtonDelegate_Play();
		Assert.Equal(15, Manager.curPlayRound);
		Assert.Equal(StateDictionary.LeagueType.LeagueType_Championship, Manager.curLeague);
	}

	[Fact]
	public void Tutorial_FromLeagueSelectQuitsBackToIt()
	{
		// The tutorial remembers where it was opened from, so Quit returns to the league select.
		Get<UI_LeagueSelect>("LeagueSelect").ButtonDelegate_Tutorial();
		Get<UI_Tutorial>("Tutorial").ButtonDelegate_Quit();
		Assert.True(Shown("LeagueSelect"));
		Assert.False(Shown("SingleTeamSelect"));
	}

	[Fact]
	public void Reward_DrawPaysHalfMoreTruncatedLossNothingAndUserSpecialShots200()
	{
		Transform head = Manager.southTeam.guard.headBone;
		// Two special shots by the user are paid 200 each. The north team's shot, passed false,
		// adds nothing.
		InGame.PlayerText_SetShootSpecial("Dunk", head, true);
		InGame.PlayerText_SetShootSpecial("Dunk", head, true);
		InGame.PlayerText_SetShootSpecial("Dunk", Manager.northTeam.guard.headBone, false);
		// A draw pays half again the basic, truncated: 1001 gives 1501. The total is then 1001
		// plus 1501 plus 400, which is 2902.
		Result(StateDictionary.GameModeState.SINGLE, 1, 2, 2, 1001);
		Assert.Equal("+1,501", InGame.label_WinReward.text);
		Assert.Equal("+400", InGame.label_SkillReward.text);
		Assert.True(InGame.sprite_Draw.enabled);
		// Next is disabled after a draw.
		Assert.False(InGame.button_Next.isEnabled);
		// A loss pays no win reward. The special shots still count, since nothing reset them, so
		// the total is 1001 plus 400, which is 1401. The save holds both totals.
		Result(StateDictionary.GameModeState.SINGLE, 1, 1, 2, 1001);
		Assert.Equal("+0", InGame.label_WinReward.text);
		Assert.Equal("+1,401", InGame.label_TotalReward.text);
		Assert.True(InGame.sprite_Lose.enabled);
		Assert.Equal(2902 + 1401, Saved().coin);
	}

	[Fact]
	public void Achievements_SingleLossAndTripleAndFourQuarters()
	{
		InPlayManager.quaterCount = 4;
		Result(StateDictionary.GameModeState.SINGLE, 1, 1, 2);
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQGw"));
		Assert.Equal(0, Steps("CgkIzK7NwYcLEAIQCQ"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQDw"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQJQ"));
		// One achievement goes from 1 to 7, adding the user's score each time.
		Result(StateDictionary.GameModeState.SINGLE, 1, 6, 2);
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQLQ"));
		// The achievement that Job12's 4 to 2 win counted stays at 0 here, both after a 6 to 2 win
		// and after a 0 to 0 result passed as a win.
		Assert.Equal(0, Steps("CgkIzK7NwYcLEAIQLA"));
		Assert.Equal(7, Steps("CgkIzK7NwYcLEAIQJQ"));
		Manager.userScore = Manager.enemyScore = 0;
		InGame.Show_Result(true, false, 1000);
		Wait(1.05f);
		Assert.Equal(0, Steps("CgkIzK7NwYcLEAIQLA"));
	}

	[Fact]
	public void Achievements_CareerWinAtRound5AndDoubleAndLoss()
	{
		Result(StateDictionary.GameModeState.CAREER, 5, 4, 2);
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQDA"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQFg"));
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQLg"));
		// This achievement is stepped by the user's score of 4.
		Assert.Equal(4, Steps("CgkIzK7NwYcLEAIQQg"));
		Assert.True(InGame.sprite_ChampLeague.enabled);
		// With no special shots, the career best score is basic 1000 plus 3000 for the win.
		Assert.Equal(4000, GooglePlayGames.PlayGamesPlatform.Instance.bestScores["CgkIzK7NwYcLEAIQNg"]);
		Assert.Equal(1, Saved().dailyMissionCount[(int)MissionType.Career_playGame]);
		Result(StateDictionary.GameModeState.CAREER, 15, 1, 2);
		Assert.Equal(1, Steps("CgkIzK7NwYcLEAIQJA"));
		Assert.Equal(0, Steps("CgkIzK7NwYcLEAIQDg"));
	}

	[Fact]
	public void Career_ProgressOnlyMovesForward()
	{
		Data.curRound = 5;
		// A win at an earlier round leaves the saved round at 5. A loss at round 5 leaves it too.
		// Only a win at round 5 moves it to 6.
		Result(StateDictionary.GameModeState.CAREER, 3, 2, 1);
		Assert.Equal(5, Saved().curRound);
		Result(StateDictionary.GameModeState.CAREER, 5, 1, 2);
		Assert.Equal(5, Saved().curRound);
		Result(StateDictionary.GameModeState.CAREER, 5, 2, 1);
		Assert.Equal(6, Saved().curRound);
	}

	[Fact]
	public void Next_MovesUpALeagueAfterRounds5And10AndEndsAfter15()
	{
		Manager.curPlayRound = 5;
		// After round 5 the next round is 6, still in the Downtown league.
		InGame.ButtonDelegate_Next();
		Assert.Equal(6, InPlayManager.nextRound);
		Assert.Equal(StateDictionary.LeagueType.LeagueType_Downtown, InPlayManager.nextLeague);
		Manager.curPlayRound = 10;
		Manager.curLeague = StateDictionary.LeagueType.LeagueType_Downtown;
		// After round 10 the next round moves up to the Championship league.
		InGame.ButtonDelegate_Next();
		Assert.Equal(StateDictionary.LeagueType.LeagueType_Championship, InPlayManager.nextLeague);
		// The flag is cleared first, so its staying false shows that Next after round 15 does not
		// set it. The lobby is loaded instead.
		InPlayManager.isNext = false;
		Manager.curPlayRound = 15;
		InGame.ButtonDelegate_Next();
		Assert.False(InPlayManager.isNext);
		LoadRequestedLevel();
		Assert.True(Shown("Lobby"));
	}

	[Fact]
	public void SkillUp_FailStreakAchievementsAt3And5And10()
	{
		UI_SkillUp skillUp = Get<UI_SkillUp>("SkillUp");
		skillUp.gameObject.SetActive(true);
		string[] ids = { "ACHIEVEMENT_ID_FAIL_3", "ACHIEVEMENT_ID_FAIL_5", "ACHIEVEMENT_ID_FAIL_10" };
		// The three streak achievements unlock at the 3rd, 5th and 10th failure in a row, so the
		// count of unlocked ones after each attempt goes 0, 0, 1, 1, 2, 2, 2, 2, 2, 3, 3.
		int[] expected = { 0, 0, 1, 1, 2, 2, 2, 2, 2, 3, 3 };
		for (int attempt = 1; attempt <= 11; ++attempt)
		{
			// Each attempt is reseeded with 8, so every attempt fails and speed stays at level 1.
			Random.InitState(8);
			skillUp.ButtonDelegate_SkillUp(1);
			Wait(3.05f);
			Get<UI_SkillUpProgress>("SkillUpProgress").ButtonDelegate_Close();
			Assert.Equal(expected[attempt - 1], System.Array.FindAll(ids, id => Steps(id) == 1).Length);
		}
		Assert.Equal(1, Data.playerAbility[0].speedLevel);
		// Eleven attempts at 10,000 each leave the saved coins at -110,000.
		Assert.Equal(-110000, Saved().coin);
	}

	[Fact]
	public void SkillUp_ClosingDuringTheBarCancelsAndTopLevelStartsNothing()
	{
		UI_SkillUp skillUp = Get<UI_SkillUp>("SkillUp");
		UI_SkillUpProgress progress = Get<UI_SkillUpProgress>("SkillUpProgress");
		skillUp.gameObject.SetActive(true);
		skillUp.ButtonDelegate_SkillUp(2);
		// Closing at 1 s, before the bar ends, spends no coins and keeps the block level at 1,
		// even after 3 more seconds.
		Wait(1f);
		progress.ButtonDelegate_Close();
		Wait(3f);
		Assert.Equal(0, Data.coin);
		Assert.Equal(1, Data.playerAbility[0].blockLevel);
		Data.playerAbility[0].agilityLevel = 5;
		// After agilityLevel is set to 5, this call leaves the progress window hidden.
		skillUp.ButtonDelegate_SkillUp(6);
		Assert.False(progress.gameObject.activeSelf);
	}

	[Fact]
	public void Hud_TimeShotClockAndQuarterTextBounds()
	{
		UI_InGame ui = InGame;
		// 125 seconds shows as minutes "2" and seconds "05".
		ui.GameInfo_Time(125);
		Assert.Equal("2", ui.label_TimeLeft.text);
		Assert.Equal("05", ui.label_TimeRight.text);
		// A shot clock of -1 hides the red label and its sprite. 0 still shows the sprite.
		ui.GameInfo_OffenseTime(-1, StateDictionary.TeamID.SOUTH_TEAM);
		Assert.False(ui.label_RedOffenseTime.enabled);
		Assert.False(ui.sprite_RedOffenseTime.enabled);
		ui.GameInfo_OffenseTime(0, StateDictionary.TeamID.SOUTH_TEAM);
		Assert.True(ui.sprite_RedOffenseTime.enabled);
		// Quarter indices 4 and -1 are out of range and must show no banner.
		ui.Show_QuaterText(true, 4);
		ui.Show_QuaterText(false, -1);
		Assert.DoesNotContain(ui.startArray, s => s.gameObject.activeSelf);
		Assert.DoesNotContain(ui.endArray, s => s.gameObject.activeSelf);
	}

	[Fact]
	public void SpecialLabel_ReusedForTheSameHeadAndDroppedWhenAllAreBusy()
	{
		PlaySingle(60);
		UI_InGame ui = InGame;
		Team south = Manager.southTeam, north = Manager.northTeam;
		Transform[] heads = { south.guard.headBone, south.center.headBone, south.forward.headBone, north.guard.headBone, north.center.headBone, north.forward.headBone };
		ui.PlayerText_SetShootSpecial("first", heads[0], true);
		Wait(1f);
		// The same head reuses label 0 and leaves label 1 hidden.
		ui.PlayerText_SetShootSpecial("again", heads[0], true);
		Assert.False(ui.list_ActionLabel[1].gameObject.activeSelf);
		// Label 0 is still shown 2.5 s after the first call, which Job07's 2.05 s would not allow,
		// so reuse restarts its timer.
		Wait(1.5f);
		Assert.Equal("again", ui.list_ActionLabel[0].label.text);
		Assert.True(ui.list_ActionLabel[0].gameObject.activeSelf);
		// The six heads fill every label, so a seventh target is dropped.
		for (int i = 1; i < heads.Length; ++i)
			ui.PlayerText_SetShootSpecial("busy", heads[i], false);
		ui.PlayerText_SetShootSpecial("dropped", south.enemyGoal, false);
		Assert.DoesNotContain(ui.list_ActionLabel, uf => uf.label.text == "dropped");
	}

	[Fact]
	public void RewardedAd_PaysNothingWhenNotFinished()
	{
		InGame.gameObject.SetActive(true);
		// No frame has run, so the ad stub is not yet initialized and answers Failed, which pays
		// nothing.
		InGame.View_AD();
		Assert.Equal(0, Data.coin);
	}
}
