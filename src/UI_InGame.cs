/*
 * Drives the in-game heads-up display of a basketball match. This covers the virtual pad's offense
 * and defense button sets, the pause popup, floating player and shot labels, the clock and score
 * board, quarter banners, the off-screen player arrow and the special-shot illustration. Other
 * scripts reach it through the static instance set in Awake and push match events in. At match
 * end, Show_Result waits one second, then reports daily missions, achievements and leaderboard
 * scores through Account_Manager. It also works out the coin reward, adds it to the saved coin
 * total and saves. The result and pause buttons either restart through InPlayManager or reload the
 * "2. Game" scene, setting static InPlayManager flags first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_InGame : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so callers must not use it before this component has woken; a second
	/// instance overwrites it.
	/// </summary>
	public static UI_InGame instance;

	public string iosGameId = "YOUR_UNITY_ADS_GAME_ID";
	public string androidGameId = "YOUR_UNITY_ADS_GAME_ID";
	public bool enableTestMode = false;
	/// <summary>
	/// Shared by OnBtnUnityAds and View_AD; its resultCallback stays set once View_AD has assigned
	/// it.
	/// </summary>
	private UnityEngine.Advertisements.ShowOptions _ShowOpt = new UnityEngine.Advertisements.ShowOptions();
	
	public UIButton sprite_A;
	public UIButton sprite_B;
	public UIButton sprite_C;
	public GameObject dice_Defense;
	public GameObject dice_Offense;

	public GameObject root_Pause;
	/// <summary>
	/// Holds the time scale captured by ButtonDelegate_Pause so ButtonDelegate_PauseResume can
	/// restore it.
	/// </summary>
	private float prevTimeScale;
	public UI_Follow3D uf_Guard;
	public UI_Follow3D uf_Center;
	public UI_Follow3D uf_Foward;
	public UI_Follow3D uf_A;
	public UI_Follow3D uf_B;
	public UI_Follow3D uf_SpecialShoot;
	public UI_Follow3D uf_RedShootSuccess;
	public UI_Follow3D uf_BlueShootSuccess;
	public UILabel label_ShootTiming;

	public GameObject root_Result;
	public GameObject root_Joystick;
	public GameObject root_PlayerText;
	public GameObject root_Morecoin;
	public GameObject root_CareerResult;
	public GameObject root_SingleResult;
	/// <summary>
	/// Pool of floating labels reused by PlayerText_SetShootSpecial; an inactive entry counts as
	/// free.
	/// </summary>
	public List<UI_Follow3D> list_ActionLabel = new List<UI_Follow3D>();
	public UISprite sprite_Win;
	public UISprite sprite_Lose;
	public UISprite sprite_Draw;
	public UISprite sprite_ChampLeague;
	public UISprite sprite_ChampShip;
	public UILabel label_BasicReward;
	public UILabel label_WinReward;
	public UILabel label_SkillReward;
	public UILabel label_TotalReward;
	public UIButton button_Next;

	public UILabel label_TimeLeft;
	public UILabel label_TimeRight;
	public UILabel label_RedScore;
	public UILabel label_BlueScore;
	public UILabel label_RedOffenseTime;
	public UILabel label_BlueOffenseTime;
	public UILabel label_Quater;
	public UILabel label_TeamnameLeft;
	public UILabel label_TeamnameRight;
	public UISprite sprite_RedOffenseTime;
	public UISprite sprite_BlueOffenseTime;
	public UISprite[] startArray;
	public UISprite[] endArray;

	public GameObject alaram_OverOffenseTime;
	public GameObject alaram_HalfCourtViolation;
	
	public GameObject arrowToPlayer;
	public Camera uiCam;

	public GameObject root_Special;
	public TweenPosition sprite_Fantastic;
	public TweenPosition sprite_Awesome;
	public UISprite[] illustArray;

	/// <summary>
	/// Counts special shots by the user's team during the match; Co_DelayShow_Reult turns it into
	/// the skill reward at 200 coins each.
	/// </summary>
	private int specialShootCount;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		// Passing null applies the defense button set without notifying any team; if dice_Defense
		// is already active in the scene, the call changes nothing.
		VirtualPad_SetDefneseUI(null);
		
		// Initialization always uses androidGameId, and it only runs when that id is non-empty,
		// ads are supported and the SDK is not yet initialized.
		string gameId = androidGameId;
		
		if (string.IsNullOrEmpty(gameId))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!UnityEngine.Advertisements.Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (UnityEngine.Advertisements.Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
		}
		else
		{
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.",
			                              gameId, enableTestMode ? "enabled" : "disabled"));
			UnityEngine.Advertisements.Advertisement.Initialize(gameId, enableTestMode);
		}
	}

	public void OnBtnUnityAds()
	{
		// Shows the default placement with whatever resultCallback _ShowOpt currently holds, so a
		// call before View_AD grants no reward.
		UnityEngine.Advertisements.Advertisement.Show(null, _ShowOpt ); // 광고 띄워주는 곳
	}

	private void OnAdsShowResultCallBack( UnityEngine.Advertisements.ShowResult result ) // 광고 보고 난 다음
	{
		// Only a fully watched ad pays out; skipped or failed results leave the coins untouched.
		// On Finished it adds 3000 coins and saves at once.
		if ( result == UnityEngine.Advertisements.ShowResult.Finished )
		{
			Account_Manager.instance.gameData.coin += 3000;
			Debug.Log( "money : "+ Account_Manager.instance.gameData.coin);
			Account_Manager.instance.SaveGameData(null);
		}
	}

	public void TeenDelegate_BlackTweenFinish(GameObject black)
	{
		black.SetActive(false);
	}
	
	public void VirtualPad_SetOffenseUI(Team team)
	{
		// The activeSelf guard makes repeated calls harmless: button sprites are swapped and the
		// team is notified only on the actual switch from defense.
		if (!dice_Offense.activeSelf)
		{
			sprite_A.normalSprite = Localization.Get("btn_pass_a");
			sprite_B.normalSprite = Localization.Get("btn_pass_b");
			sprite_C.normalSprite = Localization.Get("btn_shoot");

			dice_Defense.SetActive(false);
			dice_Offense.SetActive(true);

			if (team != null)
				team.OffenseFromDefense_ToAndroid();
		}
	}
	
	public void VirtualPad_SetDefneseUI(Team team)
	{
		// Mirror of VirtualPad_SetOffenseUI; the team switch callback runs only when the defense
		// set was not already showing.
		if (!dice_Defense.activeSelf)
		{
			sprite_A.normalSprite = Localization.Get("btn_switch");
			sprite_B.normalSprite = Localization.Get("btn_steal");
			sprite_C.normalSprite = Localization.Get("btn_jump");

			dice_Defense.SetActive(true);
			dice_Offense.SetActive(false);

			if (team != null)
				team.DefenseFromOffense_ToAndroid();
		}
	}

	public void ButtonDelegate_Pause()
	{
		// Pausing an inactive HUD is ignored so Time.timeScale is not frozen with no popup visible
		// to resume from.
		if (!gameObject.activeSelf)
		{
			Debug.Log("Ingame False");
			return;
		}

		prevTimeScale = Time.timeScale;
		Time.timeScale = 0f;

		root_Pause.SetActive(true);
		InPlayManager.Instnace.isShowingPausePopUp = true;
	}

	public void ButtonDelegate_PauseResume()
	{
		// Restores the scale saved on pause; calling this without a prior pause would set
		// Time.timeScale to 0.
		Time.timeScale = prevTimeScale;
		prevTimeScale = 0f;

		root_Pause.SetActive(false);
		InPlayManager.Instnace.isShowingPausePopUp = false;
	}
	
	public void View_AD() // 광고 click
	{
		// Binds the reward callback before showing, so the coin reward is tied to ads launched
		// from this button.
		this._ShowOpt.resultCallback = this.OnAdsShowResultCallBack;
		this.OnBtnUnityAds();
	}

	public void ButtonDelegate_PauseRestart()
	{
		// Restart forces normal speed instead of restoring prevTimeScale, so the new game runs at
		// 1 even if the game was slowed before pausing.
		Time.timeScale = 1f;
		root_Pause.SetActive(false);
		InPlayManager.Instnace.isShowingPausePopUp = false;
		InPlayManager.Instnace.GameReStart();
	}

	public void ButtonDelegate_PauseLobby()
	{
		Time.timeScale = 1f;
		InPlayManager.Instnace.isShowingPausePopUp = false;
		// Loading the scene replaces this HUD, so the pause root is not hidden here; only the time
		// scale and pause flag are reset.
		Application.LoadLevel("2. Game");
	}

	public void ButtonDelegate_Exit()
	{
		InPlayManager.Instnace.Show_ExitPopUp();
	}

	public void PlayerText_SetUserTeamPosition(Team userTeam, Camera gameCam)
	{
		uf_Guard.gameObject.SetActive(true);
		uf_Center.gameObject.SetActive(true);
		uf_Foward.gameObject.SetActive(true);
		
		// Each label follows the head bone of its teammate and is projected through gameCam.
		uf_Guard.Set_Info(userTeam.guard.headBone, gameCam);
		uf_Center.Set_Info(userTeam.center.headBone, gameCam);
		uf_Foward.Set_Info(userTeam.forward.headBone, gameCam);
	}

	public void PlayerText_SetSelectedPlayer(PlayerInfo player)
	{
		// Hides the label over the selected player and shows the other two; a position other than
		// these three leaves the labels as they were.
		if (player.playerPosition == StateDictionary.PlayerPosition.CENTER)
		{
			uf_Guard.gameObject.SetActive(true);
			uf_Center.gameObject.SetActive(false);
			uf_Foward.gameObject.SetActive(true);
		}
		else if (player.playerPosition == StateDictionary.PlayerPosition.FORWARD)
		{
			uf_Guard.gameObject.SetActive(true);
			uf_Center.gameObject.SetActive(true);
			uf_Foward.gameObject.SetActive(false);
		}
		else if (player.playerPosition == StateDictionary.PlayerPosition.GUARD)
		{
			uf_Guard.gameObject.SetActive(false);
			uf_Center.gameObject.SetActive(true);
			uf_Foward.gameObject.SetActive(true);
		}
	}

	public void PlayerText_SetReceiveTarget(Transform headBone_A, Transform headBone_B, Camera gameCam)
	{
		// While uf_A is showing, new targets are ignored, so the first pair stays until
		// PlayerText_ClearReceiveTarget hides both labels.
		if (!uf_A.gameObject.activeSelf)
		{
			uf_A.gameObject.SetActive(true);
			uf_B.gameObject.SetActive(true);
			
			uf_A.Set_Info(headBone_A, gameCam);
			uf_B.Set_Info(headBone_B, gameCam);
		}
	}

	public void PlayerText_ClearReceiveTarget()
	{
		uf_A.gameObject.SetActive(false);
		uf_B.gameObject.SetActive(false);
	}

	public void PlayerText_SetShootSuccess(Team team, string text)
	{
		// South team uses the red label, every other team the blue one; both anchor to the goal
		// the team attacks and hide after 2 seconds.
		if (team.team == StateDictionary.TeamID.SOUTH_TEAM)
		{
			uf_RedShootSuccess.Set_Info(team.enemyGoal, InPlayManager.Instnace.gameViewCamera.camera);
			StartCoroutine(Co_SetShootText(uf_RedShootSuccess.label, text, 2f));
		}
		else
		{
			uf_BlueShootSuccess.Set_Info(team.enemyGoal, InPlayManager.Instnace.gameViewCamera.camera);
			StartCoroutine(Co_SetShootText(uf_BlueShootSuccess.label, text, 2f));
		}
	}

	public void PlayerText_SetShootTiming(string text)
	{
		StartCoroutine(Co_SetShootText(label_ShootTiming, text, 2f));
	}

	public void PlayerText_SetShootSpecial(string text, Transform headBone, bool isUserTeam)
	{
		// The counter rises before a label is found, so a user special shot is still rewarded when
		// every pooled label is busy.
		if (isUserTeam == true)
			specialShootCount++;

		// If a label already follows this head bone, its running hide coroutine is stopped so the
		// new text restarts the 2-second timer instead of being cut short by the old one.
		UI_Follow3D findFollow = list_ActionLabel.Find((x) => x.followTrans == headBone);
		if (findFollow != null)
		{
			StopCoroutine(findFollow.curCo);
			findFollow.curCo = null;
		}
		else
		{
			// Otherwise a free pooled label is taken; with none free, no text is shown.
			findFollow = list_ActionLabel.Find(x => !x.gameObject.activeSelf);
			if (findFollow == null)
				return;
		}

		findFollow.Set_Info(headBone, InPlayManager.Instnace.gameViewCamera.camera);
		// The coroutine is stored on the label so a later special shot on the same player can stop
		// it.
		findFollow.curCo = Co_SetShootText(findFollow.label, text, 2f, findFollow);
		StartCoroutine(findFollow.curCo);
	}

	private IEnumerator Co_SetShootText(UILabel label, string text, float disableTime, UI_Follow3D uf = null)
	{
		label.text = text;
		label.gameObject.SetActive(true);
		yield return new WaitForSeconds(disableTime);
		// After the delay the label is hidden and, for pooled labels, followTrans is cleared so
		// the head-bone lookup no longer matches this label.
		label.gameObject.SetActive(false);

		if (uf != null)
			uf.followTrans = null;
	}

	public void HideUI_WhenResult()
	{
		root_Joystick.SetActive(false);
		root_PlayerText.SetActive(false);
		// Only the sprite component is turned off; the arrow GameObject itself is not deactivated.
		arrowToPlayer.GetComponent<UISprite>().enabled = false;
	}

	public void Show_Result(bool win, bool draw, int basicRewardCoin)
	{
		StartCoroutine(Co_DelayShow_Reult(win, draw, basicRewardCoin));
	}

	private IEnumerator Co_DelayShow_Reult(bool win, bool draw, int basicRewardCoin)
	{
		// WaitForSeconds runs on scaled time, so the result appears one game-second after the
		// final whistle.
		yield return new WaitForSeconds(1.0f);

		// Any mode other than SINGLE takes the career branch below.
		if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.SINGLE) // 싱글
		{
			Account_Manager.instance.IncreamentDailyMission(MissionType.Single_playGame);
			if (win)
			{
				//난이도에 따른 승리하기 업적 처리
				string achID = string.Empty;
				// A difficulty outside Easy, Normal or Hard leaves achID empty and no difficulty
				// achievement is sent.
				if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Easy)
				{
					achID = "CgkIzK7NwYcLEAIQBg";
				}
				else if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Normal)
				{
					achID = "CgkIzK7NwYcLEAIQBw";
				}
				else if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Hard)
				{
					achID = "CgkIzK7NwYcLEAIQCA";
				}

				if (!string.IsNullOrEmpty(achID))
				{
					Account_Manager.instance.IncrementAchievement(achID, 1, null);
				}

				//경기횟수(싱글)
				achID = "CgkIzK7NwYcLEAIQCQ";
				Account_Manager.instance.IncrementAchievement(achID, 1, null);

				//점수 차이
				string[] temp = {
									"CgkIzK7NwYcLEAIQEg",
									"CgkIzK7NwYcLEAIQEw",
									"CgkIzK7NwYcLEAIQFA",
									"CgkIzK7NwYcLEAIQFQ",
									"CgkIzK7NwYcLEAIQOQ",
									"CgkIzK7NwYcLEAIQOg",
									"CgkIzK7NwYcLEAIQOw"
							   };
				// On a single-mode win every id in this list is incremented by one.
				for (int i = 0; i < temp.Length; ++i)
				{
					achID = temp[i];
					Account_Manager.instance.IncrementAchievement(achID, 1, null);
				}
			}

			//점수 차이
			if (win == false && draw == false)
			{
				string[] temp = {
									"CgkIzK7NwYcLEAIQGw",
									"CgkIzK7NwYcLEAIQHA",
									"CgkIzK7NwYcLEAIQHQ",
									"CgkIzK7NwYcLEAIQHg",
									"CgkIzK7NwYcLEAIQHw"
							   };
				for (int i = 0; i < temp.Length; ++i)
				{
					string achID = temp[i];
					Account_Manager.instance.IncrementAchievement(achID, 1, null);
				}
			}

			// Checked for every single-mode result, whether won, drawn or lost.
			if (InPlayManager.quaterCount == 4)
			{
				//난이도에 따른 논스톱 처리
				string achID = string.Empty;
				if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Easy)
				{
					achID = "CgkIzK7NwYcLEAIQDw";
				}
				else if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Normal)
				{
					achID = "CgkIzK7NwYcLEAIQEA";
				}
				else if (InPlayManager.difficultMode == StateDictionary.DifficultMode.Hard)
				{
					achID = "CgkIzK7NwYcLEAIQEQ";
				}

				if (!string.IsNullOrEmpty(achID))
				{
					Account_Manager.instance.IncrementAchievement(achID, 1, null);
				}
			}
		}
		else // 커리어
		{
			Account_Manager.instance.IncreamentDailyMission(MissionType.Career_playGame);
			if (win) // 승리하기 업적 처리
			{
				// Round milestone achievements exist only for rounds 5, 10 and 15; other multiples
				// of 5 send nothing.
				if (InPlayManager.Instnace.curPlayRound % 5 == 0)
				{
					string achID = string.Empty;
					if (InPlayManager.Instnace.curPlayRound == 5)
					{
						achID = "CgkIzK7NwYcLEAIQDA";
					}
					else if (InPlayManager.Instnace.curPlayRound == 10)
					{
						achID = "CgkIzK7NwYcLEAIQDQ";
					}
					else if (InPlayManager.Instnace.curPlayRound == 15)
					{
						achID = "CgkIzK7NwYcLEAIQDg";
					}

					if (!string.IsNullOrEmpty(achID))
					{
						Account_Manager.instance.IncrementAchievement(achID, 1, null);
					}
				}

				// 승리 업적
				string winAchID = "CgkIzK7NwYcLEAIQFg";
				Account_Manager.instance.IncrementAchievement(winAchID, 1, null);
			}

			if(win == false && draw == false)
			{
				string[] temp = {
									"CgkIzK7NwYcLEAIQIg",
									"CgkIzK7NwYcLEAIQIw",
									"CgkIzK7NwYcLEAIQJA"
							   };
				for(int i = 0; i < temp.Length; ++i)
				{
					string achID = temp[i];
					Account_Manager.instance.IncrementAchievement(achID, 1, null);
				}
			}
		}

			root_Result.SetActive(true);
			// The result panel opens before the coin values are filled in below; both happen in
			// the same frame.
			if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.SINGLE)
				root_SingleResult.SetActive(true);
			else
				root_CareerResult.SetActive(true);


			#region [ Coin 처리 ]
			int winRewawrdCoin = 0;
			// Example: basic 100 with 2 special shots gives skill 400; a win adds 300 for a total
			// of 800, a draw adds 150 for 650 and a loss adds 0 for 500.
			int skillRewardCoin = specialShootCount * 200;
			int totalRewardCoin = 0;

			if (win)
			{
				Sound_Manager.PlaySound_Effect(SoundClipType.SoundClipType_EndWin);
				Sound_Manager.PlaySound_InGameBGMWin();

				sprite_ChampShip.enabled = false;
				sprite_ChampLeague.enabled = false;
				sprite_Win.enabled = false;
				sprite_Lose.enabled = false;
				sprite_Draw.enabled = false;

				// The round test reads curPlayRound in both modes; round 15 shows the championship
				// sprite, other multiples of 5 the league sprite, and other rounds the plain win
				// sprite.
				if (InPlayManager.Instnace.curPlayRound % 5 == 0)
				{
					if (InPlayManager.Instnace.curPlayRound == 15)
					{
						sprite_ChampShip.enabled = true;
					}
					else
					{
						sprite_ChampLeague.enabled = true;
					}

					sprite_Win.enabled = false;
				}
				else
				{
					sprite_Win.enabled = true;
				}

				winRewawrdCoin = basicRewardCoin * 3;
			}
			else
			{
				// Next stays disabled on a draw as well as a loss, so only a win lets the player
				// move on to the next round.
				button_Next.isEnabled = false;


				Sound_Manager.PlaySound_Effect(SoundClipType.SoundClipType_EndLost);
				Sound_Manager.PlaySound_InGameBGMLose();

				sprite_Win.enabled = false;
				if (draw)
				{
					sprite_Lose.enabled = false;
					sprite_Draw.enabled = true;
					// The float product is truncated, so basic 101 gives 151, not 152.
					winRewawrdCoin = (int)(basicRewardCoin * 1.5f);
				}
				else
				{
					sprite_Lose.enabled = true;
					sprite_Draw.enabled = false;
					winRewawrdCoin = basicRewardCoin * 0;
				}
			}

			totalRewardCoin = basicRewardCoin + winRewawrdCoin + skillRewardCoin;
			label_BasicReward.text = string.Format("+{0:N0}", basicRewardCoin);
			label_WinReward.text = string.Format("+{0:N0}", winRewawrdCoin);
			label_SkillReward.text = string.Format("+{0:N0}", skillRewardCoin);
			label_TotalReward.text = string.Format("+{0:N0}", totalRewardCoin);
			// The reward is added to the saved total here but only stored by the SaveGameData call
			// at the end of this coroutine.
			Account_Manager.instance.gameData.coin += totalRewardCoin;
			#endregion \ [ Coin 처리 ]

			// 리더보드 업데이트 시도
			if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.SINGLE)
			{
				Account_Manager.instance.ReportScore(totalRewardCoin
													,InPlayManager.Instnace.userScore
													,InPlayManager.Instnace.enemyScore
													,"CgkIzK7NwYcLEAIQCw");

				string[] temp = {
									"CgkIzK7NwYcLEAIQJQ",
									"CgkIzK7NwYcLEAIQJg",
									"CgkIzK7NwYcLEAIQJw",
									"CgkIzK7NwYcLEAIQKA"
							   };
				for(int i = 0; i < temp.Length; ++i )
				{
					string achID = temp[i];
					// These achievements are incremented by the user's points this match, not by
					// one.
					Account_Manager.instance.IncrementAchievement(achID, InPlayManager.Instnace.userScore, null);
				}

				if(win == true)
				{
					// The nonzero check stops a 0 to 0 result from matching; the triple test is
					// only reached when the double test fails, e.g. 40 to 20 counts as double and
					// 60 to 20 as triple.
					if(InPlayManager.Instnace.userScore == InPlayManager.Instnace.enemyScore * 2 && InPlayManager.Instnace.userScore != 0)
					{
						// 더블버블
						string achID = "CgkIzK7NwYcLEAIQLA";
						Account_Manager.instance.IncrementAchievement(achID, 1, null);
					}
					else if(InPlayManager.Instnace.userScore == InPlayManager.Instnace.enemyScore * 3 && InPlayManager.Instnace.userScore != 0)
					{
						// 3배득점
						string achID = "CgkIzK7NwYcLEAIQLQ";
						Account_Manager.instance.IncrementAchievement(achID, 1, null);
					}
				}
			}
			else if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.CAREER)
			{
				Account_Manager.instance.ReportScore(totalRewardCoin
													,InPlayManager.Instnace.userScore
													,InPlayManager.Instnace.enemyScore
													,"CgkIzK7NwYcLEAIQNg");

				string[] temp = {
									"CgkIzK7NwYcLEAIQKQ",
									"CgkIzK7NwYcLEAIQKg",
									"CgkIzK7NwYcLEAIQKw",
									"CgkIzK7NwYcLEAIQPA",
									"CgkIzK7NwYcLEAIQPQ",
									"CgkIzK7NwYcLEAIQPg",
									"CgkIzK7NwYcLEAIQPw",
									"CgkIzK7NwYcLEAIQQA",
									"CgkIzK7NwYcLEAIQQQ",
									"CgkIzK7NwYcLEAIQQg"
							   };
				for(int i = 0; i < temp.Length; ++i )
				{
					string achID = temp[i];
					Account_Manager.instance.IncrementAchievement(achID, InPlayManager.Instnace.userScore, null);
				}

				if(win == true)
				{
					// Same double and triple rules as single mode, sent to the career ids.
					if(InPlayManager.Instnace.userScore == InPlayManager.Instnace.enemyScore * 2 && InPlayManager.Instnace.userScore != 0)
					{
						// 더블버블
						string achID = "CgkIzK7NwYcLEAIQLg";
						Account_Manager.instance.IncrementAchievement(achID, 1, null);
					}
					else if(InPlayManager.Instnace.userScore == InPlayManager.Instnace.enemyScore * 3 && InPlayManager.Instnace.userScore != 0)
					{
						// 3배득점
						string achID = "CgkIzK7NwYcLEAIQLw";
						Account_Manager.instance.IncrementAchievement(achID, 1, null);
					}
				}
			}

			if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.SINGLE)
			{
				// Do nothing
			}
			else if (InPlayManager.Instnace.gameMode == StateDictionary.GameModeState.CAREER)
			{
				// Progress only moves forward: winning a replayed earlier round leaves the stored
				// curRound unchanged, while winning round 7 with curRound 7 stores 8.
				if (win && InPlayManager.Instnace.curPlayRound >= Account_Manager.instance.gameData.curRound)
				{
					Account_Manager.instance.gameData.curRound = InPlayManager.Instnace.curPlayRound + 1;
				}
			}

			Account_Manager.instance.SaveGameData(null);
	}

		public void ButtonDelegate_ResultRestart()
		{
			root_Result.SetActive(false);
			InPlayManager.Instnace.GameReStart();
		}

		public void ButtonDelegate_ResultLobby()
		{
			root_Result.SetActive(false);
			Application.LoadLevel("2. Game");
		}

		public void ButtonDelegate_MyTeam()
		{
			root_Result.SetActive(false);
			InPlayManager.isMyteam = true;
			Application.LoadLevel("2. Game");
		}

		public void ButtonDelegate_Next()
		{
			// Round 15 is treated as the last one, so Next leads back to the lobby instead of
			// another round.
			if (InPlayManager.Instnace.curPlayRound == 15)
			{
				ButtonDelegate_ResultLobby();
			}
			else
			{
				root_Result.SetActive(false);

				// These statics survive the scene load, letting the next scene start the following
				// round.
				InPlayManager.isNext = true;
				InPlayManager.nextRound = InPlayManager.Instnace.curPlayRound + 1;
				// Every fifth round moves to the next league value unless the league is already
				// Championship; e.g. round 5 leads to round 6 in the following league.
				if (InPlayManager.Instnace.curPlayRound % 5 == 0 && InPlayManager.Instnace.curLeague != StateDictionary.LeagueType.LeagueType_Championship)
				{
					InPlayManager.nextLeague = InPlayManager.Instnace.curLeague + 1;
				}
				else
				{
					InPlayManager.nextLeague = InPlayManager.Instnace.curLeague;
				}

				Application.LoadLevel("2. Game");
			}
		}

	public void ButtonDelegate_Morecoin()
	{
	}

	public void GameInfo_Init(int initTime, string teamNameLeft, string teamNameRight)
	{
		// A score of 0 skips the pulse animation, so resetting does not flash the score labels.
		GameInfo_Time(initTime);
		GameInfo_RedScore(0);
		GameInfo_BlueScore(0);
		this.label_TeamnameLeft.text = teamNameLeft;
		this.label_TeamnameRight.text = teamNameRight;
	}

	public void GameInfo_Time(int second)
	{
		// Example: 125 seconds shows "2" and "05"; the minute field grows past one digit when
		// needed.
		int minute = second / 60;
		int real_second = second % 60;

		label_TimeLeft.text = string.Format("{0:D1}", minute);
		label_TimeRight.text = string.Format("{0:D2}", real_second);
	}

	public void GameInfo_Quater(int curQuater)
	{
		// The quarter arrives zero-based and is displayed one-based.
		label_Quater.text = (curQuater + 1).ToString();
	}

	public void GameInfo_RedScore(int score)
	{
		label_RedScore.text = score.ToString();
		if (score > 0)
			this.StartCoroutine( Co_ScoreScale( this.label_RedScore ) );
	}

	IEnumerator Co_ScoreScale( UILabel label )
	{
		float time = 0.1f;

		// Scales the label to 1.3 over 0.1 seconds, then back to 1; ignoreTimeScale is false, so
		// pausing freezes the pulse.
		TweenScale ts = TweenScale.Begin( label.gameObject, time, new Vector3( 1.3f, 1.3f, 1 ) );
		ts.ignoreTimeScale = false;
		yield return new WaitForSeconds( time );

		ts = TweenScale.Begin( label.gameObject, time, Vector3.one );
		ts.ignoreTimeScale = false;
		yield return new WaitForSeconds( time );

		// Removes the TweenScale component that the second TweenScale.Begin returned once the
		// pulse is done.
		UnityEngine.Object.Destroy( ts );
	}

	public void GameInfo_BlueScore(int score)
	{
		label_BlueScore.text = score.ToString();
		if (score > 0)
			this.StartCoroutine( Co_ScoreScale( this.label_BlueScore ) );
	}

	public void GameInfo_OffenseTime(int time, StateDictionary.TeamID team)
	{
		UISprite offenseTimeSprite = null;
		UILabel offenseTimelabel = null;
		
		// North team maps to the blue widgets; every other team value maps to red.
		if (team == StateDictionary.TeamID.NORTH_TEAM)
		{
			offenseTimeSprite = sprite_BlueOffenseTime;
			offenseTimelabel = label_BlueOffenseTime;
		}
		else
		{
			offenseTimeSprite = sprite_RedOffenseTime;
			offenseTimelabel = label_RedOffenseTime;
		}

		// A negative time hides the shot clock for that team; any value of 0 or more shows it
		// again and updates the text.
		if (time < 0)
		{
			offenseTimelabel.enabled = false;
			offenseTimeSprite.enabled = false;
			return;
		}
		else
		{
			if (offenseTimelabel.enabled == false)
			{
				offenseTimelabel.enabled = true;
				offenseTimeSprite.enabled = true;
			}
		}

		offenseTimelabel.text = time.ToString();
	}

	public void Show_QuaterText(bool isStart, int quater)
	{
		UISprite[] targetArray = null;

		if (isStart == true)
			targetArray = startArray;
		else
			targetArray = endArray;

		// Guards the index into startArray or endArray; an out-of-range quarter only logs and
		// shows nothing.
		if (quater < 0 || quater >= targetArray.Length)
		{
			Debug.Log("Index Error!!!");
			return;
		}

		targetArray[quater].gameObject.SetActive(true);
	}

	public void DontShow_QuaterText(bool isStart)
	{
		UISprite[] targetArray = null;

		if (isStart == true)
			targetArray = startArray;
		else
			targetArray = endArray;

		// Hides every banner of the chosen kind, whichever one was shown.
		for (int i = 0; i < targetArray.Length; ++i)
			targetArray[i].gameObject.SetActive(false);
	}

	public void Alaram_OverOffenseTime(float time)
	{
		StartCoroutine(Co_Alaram(alaram_OverOffenseTime, time));
	}

	public void Alaram_HalfCourtViolation(float time)
	{
		StartCoroutine(Co_Alaram(alaram_HalfCourtViolation, time));
	}

	/// <summary>
	/// Each call starts its own coroutine, so overlapping alarms on the same object hide it when
	/// the earliest timer ends.
	/// </summary>
	private IEnumerator Co_Alaram(GameObject text, float time)
	{
		text.SetActive(true);
		yield return new WaitForSeconds(time);
		text.SetActive(false);
	}

	// Camera를 기준으로 화살표가 회전
	public void ArrowToPlayer_SetPlayer(PlayerInfo player, Camera gameCam)
	{
		Vector3 targetPos = player.headBone.position;

		Vector3 viewPos = gameCam.WorldToViewportPoint(targetPos);
		// The arrow stays hidden while the head is within a 0.1 margin around the viewport, i.e.
		// viewport coordinates from -0.1 to 1.1 on both axes.
		if (viewPos.x >= -0.1f && viewPos.x <= 1.1f && viewPos.y >= -0.1f && viewPos.y <= 1.1f)
		{
			if (arrowToPlayer.activeSelf == true)
				arrowToPlayer.SetActive(false);

			return;
		}
		else
		{
			if (arrowToPlayer.activeSelf == false)
				arrowToPlayer.SetActive(true);
		}

		// The arrow turns from the camera position toward the target, as the comment
		// above says, not from the screen centre.
		Vector3 normalDir = (targetPos - gameCam.transform.position);
		// When the camera's right vector points toward negative world x, the horizontal offset is
		// mirrored so the arrow still points to the correct screen side.
		if (gameCam.transform.right.x < 0)
			normalDir.x *= -1;

		// The vertical part is fixed and depth is dropped, so only the horizontal offset sets the
		// tilt; e.g. an offset x of 10 yields (10, -5, 0), which is negated to (-10, 5, 0) before
		// being applied.
		normalDir.y = -5f;
		normalDir.z = 0f;

		normalDir *= -1;
		arrowToPlayer.transform.up = normalDir;
	}

	public void ArrowToPlayer_Disalble()
	{
		if (arrowToPlayer.activeSelf == true)
			arrowToPlayer.SetActive(false);
	}

	public void Show_SpecialIllust(PlayerInfo player)
	{
		// The illustration is skipped unless the game camera is following play.
		if (InPlayManager.Instnace.gameViewCamera.isFollow == false)
			return;

		StartCoroutine(Co_SpecialIllust(player));
	}

	private IEnumerator Co_SpecialIllust(PlayerInfo player)
	{
		root_Special.SetActive(true);
		// Throwing is blocked for the 2.3 seconds the illustration shows, and is allowed again at
		// the end.
		InPlayManager.Instnace.enableThrow = false;

		int index = 0;
		// Blue models use the second block of three illustrations; the position enum value then
		// picks within the block, e.g. blue with position value 1 gives index 4.
		if (player.animationControl.modelColor == CharacterModelColor.ModelColor_Blue)
			index = 3;
		index += (int)player.playerPosition;

		TweenPosition tweenText = null;
		// Random.Range with ints returns 0 to 99, so Fantastic is picked in 51 of 100 cases and
		// Awesome in 49.
		if (Random.Range(0, 100) <= 50)
		{
			tweenText = sprite_Fantastic;
		}
		else
		{
			tweenText = sprite_Awesome;
		}

		illustArray[index].gameObject.SetActive(true);
		tweenText.enabled = true;
		tweenText.PlayForward();
		yield return new WaitForSeconds(2.3f);
		tweenText.enabled = false;

		// Rewinds the tween so the next special shot plays the text motion from its start.
		tweenText.ResetToBeginning();
		illustArray[index].gameObject.SetActive(false);
		root_Special.SetActive(false);
		InPlayManager.Instnace.enableThrow = true;
	}
}
