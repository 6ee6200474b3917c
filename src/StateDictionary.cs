/// <summary>
/// Holds the game's shared enums and the saved ability levels; several of these values serve as
/// indexes or names elsewhere, so their order and spelling matter.
/// </summary>
public class StateDictionary {

	public enum PlayerPosition { GUARD, CENTER, FORWARD }

	public enum TeamID { NONE, SOUTH_TEAM, NORTH_TEAM }

	public enum GameModeState { SINGLE, CAREER }

	public enum DifficultMode { Easy, Normal, Hard }

	/// <summary>
	/// LeagueOfRound casts 0, 1 and 2 to this enum, so the order must stay Village, Downtown,
	/// Championship.
	/// </summary>
	public enum LeagueType { LeagueType_Village, LeagueType_Downtown, LeagueType_Championship }

	public enum PlayerAnimationState { Idle, Dribble_Idle }
}

/// <summary>
/// Its count sizes dailyMissionCount, and each value indexes that array.
/// </summary>
public enum MissionType { Single_playGame, Career_playGame }

/// <summary>
/// Sound_Manager indexes its clips by these values.
/// </summary>
public enum SoundClipType {
	SoundClipType_LevelUpTry,
	SoundClipType_LevelUpSuccess,
	SoundClipType_LevelUpFail,
	SoundClipType_EndWin,
	SoundClipType_EndLost
}

public enum CharacterModelColor { ModelColor_Red, ModelColor_Blue }

/// <summary>
/// One character's ability levels; each starts at 1.
/// </summary>
[System.Serializable]
public class PlayerAbilityInfo {

	public int speedLevel = 1;
	public int blockLevel = 1;
	public int stealLevel = 1;
	public int shootLevel = 1;
	public int reboundLevel = 1;
	public int agilityLevel = 1;
}
