/*
 * Runs one match from kickoff to result, and decides which screen opens when the scene loads.
 * Awake publishes the instance. Start, which comes after every Awake, reads the static flags set
 * before a reload and either starts a career round or opens a team select. GameStart resets the
 * scores, places the six players, fills the HUD and starts Co_GameClock, which counts down each
 * quarter and then shows the result. GameReStart only sets flags and reloads, so everything that
 * is not static is rebuilt.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a match: players, camera, the HUD and the match clock. The statics carry what the result
/// and pause buttons leave over a reload of "2. Game". The play that scores is not here: the scores
/// are what the caller sets.
/// </summary>
public class InPlayManager : MonoBehaviour {

	public static InPlayManager Instnace;

	public static StateDictionary.DifficultMode difficultMode = StateDictionary.DifficultMode.Easy;
	/// <summary>
	/// Number of quarters in a match; it is static, so it outlives a reload.
	/// </summary>
	public static int quaterCount = 1;

	public static bool isMyteam = false;
	public static bool isNext = false;
	public static int nextRound;
	public static StateDictionary.LeagueType nextLeague;

	/// <summary>
	/// Start does not clear this flag; GameStart clears it once a match begins.
	/// </summary>
	public static bool isReStart = false;
	public static StateDictionary.TeamID reStartTeamID = StateDictionary.TeamID.NONE;

	public UI_InGame ui_InGame;

	public Team southTeam;
	public Team northTeam;

	public GameViewCamera gameViewCamera;

	public UI_TeamSelect ui_SingleTeamSelect;
	public UI_TeamSelect ui_CareerTeamSelect;

	public GameObject root_ExitPopUp;

	/// <summary>
	/// South guard, center, forward, then north guard, center, forward.
	/// </summary>
	public Transform[] startSpotArray;
	public Transform[] tutorialSpotArray;

	/// <summary>
	/// Seconds in a quarter.
	/// </summary>
	public int quaterTime = 60;

	public int basicRewardCoin = 1000;

	/// <summary>
	/// How long a quarter's start or end text stays up.
	/// </summary>
	public float quaterTextTime = 2f;

	[HideInInspector]
	public bool isShowingPausePopUp = false;
	[HideInInspector]
	public bool enableThrow = true;
	[HideInInspector]
	public StateDictionary.GameModeState gameMode = StateDictionary.GameModeState.SINGLE;
	[HideInInspector]
	public int curPlayRound = 1;
	[HideInInspector]
	public int userScore;
	[HideInInspector]
	public int enemyScore;
	[HideInInspector]
	public StateDictionary.LeagueType curLeague;
	[HideInInspector]
	public StateDictionary.TeamID userTeamID = StateDictionary.TeamID.NONE;

	void Awake(){

		Instnace = this;
	}

	void Start(){

		// The flags are checked in this order, so one load serves only the first one that is set.
		if(isNext == true){

			isNext = false;

			ui_CareerTeamSelect.root_Lobby.SetActive(false);
			ui_CareerTeamSelect.root_Account.SetActive(false);

			CareerStart(nextRound, nextLeague);
		}
		else if(isMyteam == true){

			isMyteam = false;

			ui_CareerTeamSelect.root_Lobby.SetActive(false);
			ui_CareerTeamSelect.gameObject.SetActive(true);
		}
		else if(isReStart == true){

			ui_SingleTeamSelect.root_Lobby.SetActive(false);
			ui_SingleTeamSelect.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Starts that career round with the saved team.
	/// </summary>
	public void CareerStart(int round, StateDictionary.LeagueType league){

		gameMode = StateDictionary.GameModeState.CAREER;

		// An unsaved team leaves NONE here, which plays as south.
		userTeamID = Account_Manager.instance.gameData.myTeamID;

		curPlayRound = round;

		curLeague = league;

		Sound_Manager.Stop_BGM();

		GameStart();
	}

	public void GameStart(){

		isReStart = false;

		userScore = 0;
		enemyScore = 0;

		enableThrow = true;

		ui_InGame.gameObject.SetActive(true);

		// Players are placed before the camera starts following and the player text is set.
		GameStart_SetPlayerPosition();

		gameViewCamera.isFollow = true;

		ui_InGame.GameInfo_Init(quaterTime, Localization.Get(southTeam.team.ToString()), Localization.Get(northTeam.team.ToString()));

		// Any id but NORTH_TEAM, NONE included, puts the user on the south team.
		Team userTeam = userTeamID == StateDictionary.TeamID.NORTH_TEAM ? northTeam : southTeam;

		ui_InGame.PlayerText_SetUserTeamPosition(userTeam, gameViewCamera.camera);

		StartCoroutine(Co_GameClock());
	}

	IEnumerator Co_GameClock(){

		// With the defaults, one quarter takes 2 + 60 + 2 = 64 seconds before the result shows.
		for(int quater = 0; quater < quaterCount; ++quater){

			ui_InGame.GameInfo_Quater(quater);

			ui_InGame.Show_QuaterText(true, quater);
			yield return new WaitForSeconds(quaterTextTime);
			ui_InGame.DontShow_QuaterText(true);

			// Shows 60 down to 1, one per second; 0 is set after the loop ends.
			for(int second = quaterTime; second > 0; --second){

				ui_InGame.GameInfo_Time(second);
				yield return new WaitForSeconds(1f);
			}

			ui_InGame.GameInfo_Time(0);

			ui_InGame.Show_QuaterText(false, quater);
			yield return new WaitForSeconds(quaterTextTime);
			ui_InGame.DontShow_QuaterText(false);
		}

		ui_InGame.HideUI_WhenResult();

		// When neither flag is set, the match is a loss; scores left at 0 give a draw.
		ui_InGame.Show_Result(userScore > enemyScore, userScore == enemyScore, basicRewardCoin);
	}

	/// <summary>
	/// Replays the same match once "2. Game" has reloaded.
	/// </summary>
	public void GameReStart(){

		// Single mode keeps the user team, career mode the round and league; Start on the reloaded
		// scene reads them.
		if(gameMode == StateDictionary.GameModeState.SINGLE){

			isReStart = true;

			reStartTeamID = userTeamID;
		}
		else{

			isNext = true;

			nextRound = curPlayRound;

			nextLeague = curLeague;
		}

		Application.LoadLevel("2. Game");
	}

	private void SetPlayerPosition(Transform[] spotArray){

		// Six players in the order of the spot arrays, which need at least six entries.
		PlayerInfo[] players = { southTeam.guard, southTeam.center, southTeam.forward, northTeam.guard, northTeam.center, northTeam.forward };

		for(int i = 0; i < players.Length; ++i){
			players[i].transform.position = spotArray[i].position;
		}
	}

	public void GameStart_SetPlayerPosition(){

		SetPlayerPosition(startSpotArray);
	}

	public void Tutorial_SetPlayerPosition(){

		SetPlayerPosition(tutorialSpotArray);
	}

	public void Show_ExitPopUp(){

		root_ExitPopUp.SetActive(true);
	}

	public void ButtonDelegate_ExitYes(){

		Application.Quit();
	}

	public void ButtonDelegate_ExitNo(){

		root_ExitPopUp.SetActive(false);
	}
}
