/*
 * Drives the team-choice screen in two modes set by isMyTeamSelect. When it is true, the chosen
 * team is saved to the account with the village league and the league-select screen opens.
 * Otherwise the player picks a side, a quarter count and a difficulty; the difficulty decides the
 * league, and the match starts through InPlayManager. Both modes keep the choice in
 * InPlayManager's userTeamID, which the selection buttons toggle. In the second mode a restart
 * flag skips the screen and replays the previous team.
 */
using UnityEngine;

public class UI_TeamSelect : MonoBehaviour {

	public GameObject root_Lobby;
	public GameObject root_Account;

	public GameObject sprite_SelectedA;
	public GameObject sprite_SelectedB;

	public GameObject button_Start;

	public UILabel label_Quater;
	public UILabel label_Difficulty;

	public GameObject root_Tutorial;

	/// <summary>
	/// Mirrors userTeamID when isMyTeamSelect is true; in that mode ButtonDelegate_Play reads this
	/// field rather than InPlayManager.
	/// </summary>
	private StateDictionary.TeamID selectedTeamID = StateDictionary.TeamID.NONE;

	public bool isMyTeamSelect = true;

	public GameObject root_CareerTeamSelect;

	public GameObject root_LeagueSelect;


	/// <summary>
	/// Set when a match starts so repeated Play calls return early; this class never sets it back.
	/// </summary>
	private bool isPlay = false;


	public void ButtonDelegate_Tutorial(){

		InPlayManager.Instnace.Tutorial_SetPlayerPosition();

		InPlayManager.Instnace.gameViewCamera.Set_TutorialCam();

		UI_Tutorial.prevUI = 0;

		this.gameObject.SetActive(false);

		root_Tutorial.SetActive(true);
	}

	void OnEnable(){
	
		UI_Account.instance.SetUI_LeagueSelect(false);

		if(isMyTeamSelect == false){

			// On restart the previous team is reused and its stored value cleared before Play
			// runs, so the match starts without waiting for input.
			if(InPlayManager.isReStart == true){
				
				InPlayManager.Instnace.userTeamID = InPlayManager.reStartTeamID;
				
				InPlayManager.reStartTeamID = StateDictionary.TeamID.NONE;
				
				ButtonDelegate_Play();
			}
			else{

				// A fresh visit resets to Easy and one quarter, and hides both selection marks and
				// Start until a team is picked.
				InPlayManager.Instnace.userTeamID = StateDictionary.TeamID.NONE;

				InPlayManager.difficultMode = StateDictionary.DifficultMode.Easy;
		
				InPlayManager.quaterCount = 1;
		
				label_Difficulty.text = Localization.Get(InPlayManager.difficultMode.ToString());
		
				label_Quater.text = InPlayManager.quaterCount.ToString();
		
				sprite_SelectedA.SetActive(false);
				sprite_SelectedB.SetActive(false);
				button_Start.SetActive(false);
			}
		}
		else{

			InPlayManager.Instnace.userTeamID = StateDictionary.TeamID.NONE;
		
			selectedTeamID = StateDictionary.TeamID.NONE;
			
			sprite_SelectedA.SetActive(false);
			sprite_SelectedB.SetActive(false);
			button_Start.SetActive(false);
		}
	}

	public void ButtonDelegate_SelectA(){

		ButtonDelegate_Select(sprite_SelectedB,sprite_SelectedA,StateDictionary.TeamID.SOUTH_TEAM);
	}

	public void ButtonDelegate_SelectB(){

		ButtonDelegate_Select(sprite_SelectedA,sprite_SelectedB,StateDictionary.TeamID.NORTH_TEAM);
	}

	private void ButtonDelegate_Select(GameObject otherSprite,GameObject selectedSprite,StateDictionary.TeamID id){
		// Pressing the team that is already chosen deselects it and hides Start; choosing the
		// other team moves the mark.
		if(InPlayManager.Instnace.userTeamID == id){

			InPlayManager.Instnace.userTeamID = StateDictionary.TeamID.NONE;
			
			selectedTeamID = StateDictionary.TeamID.NONE;
			
			otherSprite.SetActive(false);
			selectedSprite.SetActive(false);
			button_Start.SetActive(false);
		}
		else{
			
			InPlayManager.Instnace.userTeamID = id;
			
			selectedTeamID = id;
			
			otherSprite.SetActive(false);
			selectedSprite.SetActive(true);
			button_Start.SetActive(true);
		}
	}

	public void ButtonDelegate_Play(){

		if(isPlay == true){
			return;
		}

	
		if(isMyTeamSelect == true){


			if(selectedTeamID == StateDictionary.TeamID.NONE){

				return;
			}

			
			// The saved game data gets the team and the village league before saving, and
			// InPlayManager is given the same league.
			Account_Manager.instance.gameData.curLeague = StateDictionary.LeagueType.LeagueType_Village;
				
			Account_Manager.instance.gameData.myTeamID = selectedTeamID;

			Account_Manager.instance.SaveGameData(null);


			InPlayManager.Instnace.curLeague = StateDictionary.LeagueType.LeagueType_Village;

		

			this.gameObject.SetActive(false);

			root_LeagueSelect.SetActive(true);
		}
		else{

			if(InPlayManager.Instnace.userTeamID == StateDictionary.TeamID.NONE){

				return;
			}

			isPlay = true;

			// Easy, Normal and Hard map to the village, downtown and championship leagues; any
			// other mode leaves curLeague as it was.
			if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Easy){
				
				InPlayManager.Instnace.curLeague = StateDictionary.LeagueType.LeagueType_Village;
			}
			else if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Normal){
				
				InPlayManager.Instnace.curLeague = StateDictionary.LeagueType.LeagueType_Downtown;
			}
			else if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Hard){
				
				InPlayManager.Instnace.curLeague = StateDictionary.LeagueType.LeagueType_Championship;
			}

			Sound_Manager.Stop_BGM();

			GameStart();
		}
	}

	private void GameStart(){

		root_Account.SetActive(false);
		
		this.gameObject.SetActive(false);
		
		InPlayManager.Instnace.GameStart();
	}

	public void ButtonDelegate_Quater(){

		// Cycles 1, 2, 3, 4, then back to 1.
		if(InPlayManager.quaterCount == 4){

			InPlayManager.quaterCount =  1;
		}
		else{
			InPlayManager.quaterCount ++;
		}

		label_Quater.text = InPlayManager.quaterCount.ToString();

	}

	public void ButtonDelegate_Difficulty(){

		// Cycles Easy, Normal, Hard and back to Easy; the label is refreshed either way.
		if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Easy){

			InPlayManager.difficultMode = StateDictionary.DifficultMode.Normal;

		}
		else if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Normal){
			
			InPlayManager.difficultMode = StateDictionary.DifficultMode.Hard;
			
		}
		else if(InPlayManager.difficultMode == StateDictionary.DifficultMode.Hard){

			InPlayManager.difficultMode = StateDictionary.DifficultMode.Easy;

		}

		label_Difficulty.text = Localization.Get(InPlayManager.difficultMode.ToString());
	}

	public void ButtonDelegate_Back(){

		this.gameObject.SetActive(false);
		root_Lobby.SetActive(true);
	}
}
