using UnityEngine;

/// <summary>
/// Starts the saved career round; opened by the career team select and the tutorial.
/// </summary>
public class UI_LeagueSelect : MonoBehaviour {

	public GameObject root_Account;

	public GameObject root_Tutorial;

	void OnEnable(){

		UI_Account.instance.SetUI_LeagueSelect(true);
	}

	/// <summary>
	/// Rounds 1 to 5 are the Village league, 6 to 10 Downtown and 11 to 15 the Championship.
	/// </summary>
	public static StateDictionary.LeagueType LeagueOfRound(int round){

		return (StateDictionary.LeagueType)((Mathf.Min(round, 15) - 1) / 5);
	}

	public void ButtonDelegate_Play(){

		int round = Mathf.Min(Account_Manager.instance.gameData.curRound, 15);

		this.gameObject.SetActive(false);

		root_Account.SetActive(false);

		InPlayManager.Instnace.CareerStart(round, LeagueOfRound(round));
	}

	public void ButtonDelegate_Tutorial(){

		InPlayManager.Instnace.Tutorial_SetPlayerPosition();

		InPlayManager.Instnace.gameViewCamera.Set_TutorialCam();

		// 1 makes the tutorial reopen this screen when it quits.
		UI_Tutorial.prevUI = 1;

		this.gameObject.SetActive(false);

		root_Tutorial.SetActive(true);
	}
}
