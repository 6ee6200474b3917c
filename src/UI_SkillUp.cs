using UnityEngine;

/// <summary>
/// Shows one character's six ability gauges and opens a skill-up attempt for one of them.
/// Abilities are counted from 1 as UI_SkillUpProgress counts them: speed, block, steal, shoot,
/// rebound, agility.
/// </summary>
public class UI_SkillUp : MonoBehaviour {

	public UI_SkillUpProgress ui_SkillUpProgress;

	public GameObject[] sprite_CharacterArray;

	public UISprite[] sprite_GageArray;

	/// <summary>
	/// Gauge width for each level.
	/// </summary>
	public int gageStep = 100;

	/// <summary>
	/// The probability table of UI_SkillUpProgress has 8 entries, indexed by twice the level less 2.
	/// </summary>
	private const int probabilityCount = 8;

	private int characterIndex = 0;

	void OnEnable(){

		ButtonDelegate_Character(characterIndex);
	}

	private PlayerAbilityInfo CurAbility(){

		return Account_Manager.instance.gameData.playerAbility[characterIndex];
	}

	private int[] Levels(PlayerAbilityInfo a){

		return new int[] { a.speedLevel, a.blockLevel, a.stealLevel, a.shootLevel, a.reboundLevel, a.agilityLevel };
	}

	public void ButtonDelegate_Character(int index){

		characterIndex = index;

		for(int i = 0; i < sprite_CharacterArray.Length; ++i){
			sprite_CharacterArray[i].SetActive(i == index);
		}

		Init_GageSprite();
	}

	public void Init_GageSprite(){

		int[] levels = Levels(CurAbility());

		for(int i = 0; i < sprite_GageArray.Length; ++i){
			sprite_GageArray[i].width = levels[i] * gageStep;
		}
	}

	public void ButtonDelegate_SkillUp(int abilityIndex){

		PlayerAbilityInfo ability = CurAbility();

		int level = Levels(ability)[abilityIndex - 1];

		// An ability at its top level has no entry left in the table.
		if(level * 2 - 2 >= probabilityCount){
			return;
		}

		ui_SkillUpProgress.characterIndex = characterIndex;

		ui_SkillUpProgress.Init_Ability(abilityIndex, level, level, ability);

		ui_SkillUpProgress.gameObject.SetActive(true);
	}
}
