/*
 * Plays a three-second skill-up attempt. Enabling the panel shows the chosen character and starts
 * Co_Progress, which fills the bar, rolls against a chance table indexed by the two levels,
 * charges coins, saves, and refreshes the account and skill-up views. Success raises the ability
 * picked by abilityIndex, while Fail counts consecutive failures for achievements. characterIndex
 * must be set before activation and the Init_Ability values before the bar finishes; disabling
 * clears them all.
 */
using UnityEngine;
using System.Collections;


public class UI_SkillUpProgress : MonoBehaviour {

	public GameObject[] sprite_CharacterArray;

	public UI_SkillUp root_SkillUp;


	public GameObject button_Check;


	public GameObject sprite_Success;
	public GameObject sprite_Fail;

	public UISprite sprite_Progress;
	public UISprite sprite_ProgressBlack;

	public UI_Account ui_Account;

	/// <summary>
	/// Static, so the failure streak is shared by every instance and survives the panel closing;
	/// only Success resets it.
	/// </summary>
	private static int continueFail = 0;


	[HideInInspector]
	public int characterIndex;

	[HideInInspector]
	public int abilityIndex;
	[HideInInspector]
	public int uiLevel;
	[HideInInspector]
	public int curLevel;
	[HideInInspector]
	public PlayerAbilityInfo ability;


	void OnEnable(){
		// characterIndex must already hold a valid index here, because OnDisable leaves it at -1.
		sprite_CharacterArray[characterIndex].SetActive(true);

		button_Check.SetActive(false);

		sprite_Success.SetActive(false);
		sprite_Fail.SetActive(false);

		sprite_Progress.gameObject.SetActive(false);
		sprite_ProgressBlack.gameObject.SetActive(true);
		StartCoroutine(Co_Progress(3.0f));
	}

	public void Init_Ability(int abilityIndex,int uiLevel,int curLevel,PlayerAbilityInfo ability){

		this.abilityIndex = abilityIndex;
		this.uiLevel = uiLevel;
		this.curLevel = curLevel;
		this.ability = ability;
	}

	void OnDisable(){
		sprite_CharacterArray[characterIndex].SetActive(false);

		// Stopping the coroutine on close means an attempt cut short never rolls, charges coins or
		// saves.
		StopAllCoroutines();

		characterIndex = -1;


		abilityIndex = -1;
		uiLevel = -1;
		curLevel = -1;
		
		ability = null;
	}

	public void ButtonDelegate_Close(){
		
		this.gameObject.SetActive(false);
	}

	IEnumerator Co_Progress(float time){

		float curTime = 0;
		float rate = 0;

		sprite_Progress.gameObject.SetActive(true);

		Sound_Manager.PlaySound_Effect(SoundClipType.SoundClipType_LevelUpTry);

		while(true){
			curTime += Time.deltaTime;

			rate = Mathf.Clamp(curTime/time,0,1);

			// Example: at 1.5 s of 3 s, rate is 0.5 and the width is 260.
			sprite_Progress.width = (int)(520 * rate);

			if(curTime >= time){

				break;
			}
			yield return null;
		}
		
		sprite_Progress.gameObject.SetActive(false);
		
		sprite_ProgressBlack.gameObject.SetActive(false);
		
		button_Check.SetActive(true);
	
		float[] probabilityArray = {0.9f,0.75f,0.52f,0.36f,0.22f,0.1f,0.07f,0.03f};

		// uiLevel plus curLevel must be 2 to 9 to stay inside the eight-entry table. For example,
		// levels 1 and 1 give index 0 and a 0.9 chance.
		int probabilitIndex = uiLevel + curLevel - 2;

		float randomValue = UnityEngine.Random.value;

		float probability = probabilityArray[probabilitIndex];

		if (randomValue <= probability)
	    {
			Success();
	    }
	    else
	    {
			Fail();
   		}

		// Coins are taken after either outcome.
		Account_Manager.instance.gameData.coin -= 10000;

		Account_Manager.instance.SaveGameData(null);

		ui_Account.Update_CoinLabel();

		root_SkillUp.Init_GageSprite();
	}

	void Success(){

		sprite_Success.SetActive(true);

		string achievementID = string.Empty;
		
		int abilityValue = 0;

		// Indices 1 to 6 pick the ability. Any other value changes nothing and leaves
		// achievementID empty, which suppresses the success sound and achievement below.
		if(abilityIndex == 1){
			ability.speedLevel += 1;

			abilityValue = ability.speedLevel;

			achievementID = "Speed";
		}
		else if(abilityIndex == 2){
			ability.blockLevel += 1;

			abilityValue = ability.blockLevel;

			achievementID = "Block";
		}
		else if(abilityIndex == 3){
			ability.stealLevel += 1;

			abilityValue = ability.stealLevel;

			achievementID = "Steal";
		}
		else if(abilityIndex == 4){
			ability.shootLevel += 1;

			abilityValue = ability.shootLevel;

			achievementID = "Shoot";
		}
		else if(abilityIndex == 5){
			ability.reboundLevel += 1;

			abilityValue = ability.reboundLevel;

			achievementID = "Rebound";
		}
		else if(abilityIndex == 6){
			ability.agilityLevel += 1;

			abilityValue = ability.agilityLevel;

			achievementID = "Agility";
		}
		else {

			Debug.LogWarning("abilityIndex : " + abilityIndex + ", Error!!!");
		}

		if(!string.IsNullOrEmpty(achievementID)){


			Sound_Manager.PlaySound_Effect(SoundClipType.SoundClipType_LevelUpSuccess);

			Account_Manager.instance.IncrementAchievement("ACHIEVEMENT_ID_SKILL_UP_SUCCESS",1,null);
		}

		// Any success ends the failure streak, even one with an unknown index.
		continueFail = 0;
	}

	void Fail(){

		Sound_Manager.PlaySound_Effect(SoundClipType.SoundClipType_LevelUpFail);

		sprite_Fail.SetActive(true);

		continueFail += 1;

		// These are exact matches, so each achievement fires once per streak as it passes 3, 5 and
		// 10.
		if(continueFail == 3){

			Account_Manager.instance.IncrementAchievement("ACHIEVEMENT_ID_FAIL_3",1,null);
		}
		else if(continueFail == 5){

			Account_Manager.instance.IncrementAchievement("ACHIEVEMENT_ID_FAIL_5",1,null);
		}
		else if(continueFail == 10){

			Account_Manager.instance.IncrementAchievement("ACHIEVEMENT_ID_FAIL_10",1,null);
		}
	}

}
