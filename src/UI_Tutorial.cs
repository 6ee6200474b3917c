/*
 * Shows a tutorial view over the lobby scene. Enabling it hides the account UI, records the
 * tutorial achievement, puts the ball in the guard's dribble bone and shows the offense buttons;
 * ButtonDelegate_Change toggles between the offense and defense button sets. Quitting restores the
 * lobby camera, the player positions, the ball and the idle animation, then reopens the screen
 * named by the static prevUI.
 */
using UnityEngine;

public class UI_Tutorial : MonoBehaviour {

	public GameObject root_Lobby;

	public GameObject root_Account;

	public GameObject root_SingleTeamSelect;

	public GameObject root_CareerTeamSelect;

	public GameObject root_LeagueSelect;


	public PlayerInfo guard;
	public GameObject ball;

	public UILabel label;

	public UISprite sprite_A;
	public UISprite sprite_B;
	public UISprite sprite_C;

	public GameObject root_Offense;
	public GameObject root_Deffense;

	private bool isOffense = true;

	/// <summary>
	/// Set by the opener before activation. 0 returns to team select, 1 to league select, and
	/// anything else to neither; Quit resets it to -1.
	/// </summary>
	public static int prevUI = -1;


	void OnEnable(){

		root_Account.SetActive(false);

		Account_Manager.instance.IncrementAchievement("ACHIEVEMENT_ID_TUTORIAL",1,null);

		guard.inputController.Show_SelectedSprite();

		// Parenting the ball to the bone with a zero local position makes it follow the dribble
		// animation.
		ball.transform.parent = guard.animationControl.ballAnimationBone;
		
		ball.transform.localPosition = Vector3.zero;

		guard.animationControl.Play_StateName(StateDictionary.PlayerAnimationState.Dribble_Idle,false);

		isOffense = true;

		ChangeSprite_Offense();
	}


	public void ButtonDelegate_Quit(){

		this.gameObject.SetActive(false);

		InPlayManager.Instnace.GameStart_SetPlayerPosition();

		InPlayManager.Instnace.gameViewCamera.Set_LobbyCam();

		guard.inputController.DontShow_SelectedSprite();

		// Reparenting the ball back to this object detaches it from the guard's animation.
		ball.transform.parent = this.transform;
		
		ball.transform.localPosition = Vector3.zero;
		
		guard.animationControl.Play_StateName(StateDictionary.PlayerAnimationState.Idle,false);
		
		root_Account.SetActive(true);

		if(prevUI == 0){

			root_SingleTeamSelect.SetActive(true);
		}
		else if(prevUI == 1){

			root_LeagueSelect.SetActive(true);
		}

		prevUI = -1;
	}

	public void ButtonDelegate_Change(){

		if(isOffense == true){

			ChangeSprite_Deffense();

			isOffense = false;
		}
		else{

			ChangeSprite_Offense();

			isOffense = true;
		}
	}

	private void ChangeSprite_Offense(){

		sprite_A.spriteName = Localization.Get("btn_pass_a");
		sprite_B.spriteName = Localization.Get("btn_pass_b");
		sprite_C.spriteName = Localization.Get("btn_shoot");
		label.text = Localization.Get("OFFENSE");

		root_Offense.SetActive(true);
		root_Deffense.SetActive(false);
	}

	private void ChangeSprite_Deffense(){

		sprite_A.spriteName = Localization.Get("btn_switch");
		sprite_B.spriteName = Localization.Get("btn_steal");
		sprite_C.spriteName = Localization.Get("btn_jump");
		label.text = Localization.Get("DEFENSE");
		
		root_Deffense.SetActive(true);
		root_Offense.SetActive(false);
	}


}
