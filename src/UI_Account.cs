/*
 * Publishes itself in Awake, refreshes coins on each enable, and sets the league and round labels
 * from the saved round.
 */
using UnityEngine;

/// <summary>
/// The account bar: coins, and the league line that the career screens show.
/// </summary>
public class UI_Account : MonoBehaviour {

	public static UI_Account instance;

	public UILabel label_Coin;

	public UILabel label_League;
	public UILabel label_Round;

	void Awake(){

		instance = this;
	}

	void OnEnable(){

		Update_CoinLabel();
	}

	public void Update_CoinLabel(){

		// N0 groups thousands, so 12500 can show as 12,500.
		label_Coin.text = string.Format("{0:N0}", Account_Manager.instance.gameData.coin);
	}

	public void SetUI_LeagueSelect(bool show){

		label_League.gameObject.SetActive(show);
		label_Round.gameObject.SetActive(show);

		if(show == true){

			int round = Account_Manager.instance.gameData.curRound;

			// Round 7 gives LeagueType_Downtown, looked up by that name.
			label_League.text = Localization.Get(UI_LeagueSelect.LeagueOfRound(round).ToString());

			label_Round.text = round.ToString();
		}
	}
}
