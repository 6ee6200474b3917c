// The scene "2. Game", built in code as Unity's scene file would be: a GameObject for each screen
// and manager with its script, each public field wired. A field's own small objects are made by
// walking the public fields; the shared ones are joined by hand. Art and audio are blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Load empties the engine and rebuilds everything, so each level load starts from fresh objects;
/// Build wires the fields while every root is inactive and wakes the roots only at its end.
/// </summary>
public static class Scene
{
	/// <summary>How many entries the walker makes for an array or list field.</summary>
	static readonly Dictionary<string, int> counts = new Dictionary<string, int> {
		{ "startArray", 4 }, { "endArray", 4 }, { "illustArray", 6 }, { "list_ActionLabel", 6 },
		{ "sprite_CharacterArray", 3 }, { "sprite_GageArray", 6 }, { "startSpotArray", 6 }, { "tutorialSpotArray", 6 } };

	/// <summary>Panels, markers, follow labels and array entries start hidden but for these; other widgets start shown but for the second set.</summary>
	static readonly HashSet<string> shown = new HashSet<string> { "root_Joystick", "root_PlayerText", "ball", "sprite_GageArray" };
	static readonly HashSet<string> hidden = new HashSet<string> { "label_ShootTiming", "label_League", "label_Round" };

	/// <summary>Objects that only mark a spot or a bone; show leaves them out.</summary>
	public static readonly HashSet<GameObject> points = new HashSet<GameObject>();

	/// <summary>Builds the scene anew, as a level load does, and runs its first frame.</summary>
	public static void Load()
	{
		Engine.Clear();
		points.Clear();
		Build();
		// One zero-second frame lets the woken scripts start before the first command.
		Engine.RunFrame(0);
	}

	static T Root<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		// The object is made inactive before the script is added, so it does not wake until Build
		// has wired it.
		go.SetActive(false);
		return (T)go.AddComponent(typeof(T));
	}

	static void Build()
	{
		GameObject lobby = Root<Transform>("Lobby").gameObject;
		UI_Account account = Root<UI_Account>("Account");
		UI_TeamSelect single = Root<UI_TeamSelect>("SingleTeamSelect");
		UI_TeamSelect career = Root<UI_TeamSelect>("CareerTeamSelect");
		UI_LeagueSelect league = Root<UI_LeagueSelect>("LeagueSelect");
		UI_Tutorial tutorial = Root<UI_Tutorial>("Tutorial");
		UI_SkillUp skillUp = Root<UI_SkillUp>("SkillUp");
		UI_SkillUpProgress progress = Root<UI_SkillUpProgress>("SkillUpProgress");
		UI_InGame inGame = Root<UI_InGame>("InGame");
		InPlayManager manager = Root<InPlayManager>("InPlayManager");
		GameViewCamera gameCam = Root<GameViewCamera>("GameViewCamera");
		gameCam.gameObject.AddComponent<Camera>();
		Team south = Root<Team>("SouthTeam");
		Team north = Root<Team>("NorthTeam");
		Root<Account_Manager>("AccountManager");
		Sound_Manager sound = Root<Sound_Manager>("SoundManager");
		Root<AdManager>("AdManager");

		// The career select is the one whose flag is true; both selects share the screens they
		// open below.
		single.isMyTeamSelect = false;
		career.isMyTeamSelect = true;
		foreach (UI_TeamSelect select in new[] { single, career })
		{
			select.root_Lobby = lobby;
			select.root_Account = account.gameObject;
			select.root_Tutorial = tutorial.gameObject;
			select.root_CareerTeamSelect = career.gameObject;
			select.root_LeagueSelect = league.gameObject;
		}
		league.root_Account = account.gameObject;
		league.root_Tutorial = tutorial.gameObject;
		tutorial.root_Lobby = lobby;
		tutorial.root_Account = account.gameObject;
		tutorial.root_SingleTeamSelect = single.gameObject;
		tutorial.root_CareerTeamSelect = career.gameObject;
		tutorial.root_LeagueSelect = league.gameObject;
		skillUp.ui_SkillUpProgress = progress;
		progress.root_SkillUp = skillUp;
		progress.ui_Account = account;
		manager.ui_InGame = inGame;
		manager.southTeam = south;
		manager.northTeam = north;
		manager.gameViewCamera = gameCam;
		manager.ui_SingleTeamSelect = single;
		manager.ui_CareerTeamSelect = career;
		south.team = StateDictionary.TeamID.SOUTH_TEAM;
		north.team = StateDictionary.TeamID.NORTH_TEAM;
		// One clip per SoundClipType, in enum order, so Sound_Manager's cast of the type picks the
		// right clip; because it is set before the walk, the walk keeps it.
		sound.clip_EffectArray = Array.ConvertAll(Enum.GetNames(typeof(SoundClipType)), n => new AudioClip(n));

		// Teams are filled first so that south.guard exists when the tutorial is given it; the
		// walk that follows skips fields already set, so the tutorial gets no guard of its own.
		Fill(south);
		Fill(north);
		tutorial.guard = south.guard;
		foreach (GameObject go in Engine.AllObjects())
			foreach (Component c in go.GetComponents())
				Fill(c);

		// Fill made these under InGame; moving them under their panels means hiding a panel also
		// hides them.
		Under(inGame.root_Result, inGame.root_SingleResult.transform, inGame.root_CareerResult.transform, inGame.sprite_Win, inGame.sprite_Lose, inGame.sprite_Draw,
			inGame.sprite_ChampLeague, inGame.sprite_ChampShip, inGame.label_BasicReward, inGame.label_WinReward, inGame.label_SkillReward, inGame.label_TotalReward, inGame.button_Next);
		Under(inGame.root_Special, inGame.sprite_Fantastic, inGame.sprite_Awesome);
		Under(inGame.root_Special, inGame.illustArray);
		Under(inGame.root_PlayerText, inGame.uf_Guard, inGame.uf_Center, inGame.uf_Foward, inGame.uf_A, inGame.uf_B);
		// A GameObject field gets a bare object, so a sprite is added here for show to list it.
		inGame.arrowToPlayer.AddComponent<UISprite>();
		foreach (TweenPosition tween in new[] { inGame.sprite_Fantastic, inGame.sprite_Awesome })
		{
			// Each one slides in from 600 to the left to its default target, the origin, over 0.3
			// seconds.
			tween.from = tween.transform.localPosition = new Vector3(-600, 0, 0);
			tween.duration = 0.3f;
		}
		foreach (Team team in new[] { south, north })
		{
			PlayerInfo[] players = { team.guard, team.center, team.forward };
			for (int i = 0; i < 3; ++i)
			{
				// i = 0, 1, 2 give GUARD, CENTER, FORWARD, the order of the array above.
				players[i].playerPosition = (StateDictionary.PlayerPosition)i;
				players[i].animationControl.modelColor = team == south ? CharacterModelColor.ModelColor_Red : CharacterModelColor.ModelColor_Blue;
				players[i].headBone.localPosition = new Vector3(0, 2, 0);
				players[i].animationControl.ballAnimationBone.localPosition = new Vector3(0.5f, 1, 0);
			}
			// South attacks the goal at z 14, north the one at -14.
			team.enemyGoal.position = new Vector3(0, 3, team == south ? 14 : -14);
		}
		for (int i = 0; i < 6; ++i)
		{
			// i 0 to 2 are south at z -5 and 3 to 5 are north at z 5; i=2 gives x 4 and i=4 gives
			// x 0. Tutorial spots sit 3 apart at z -10 and 10.
			manager.startSpotArray[i].position = new Vector3(i % 3 * 4 - 4, 0, i < 3 ? -5 : 5);
			manager.tutorialSpotArray[i].position = new Vector3(i % 3 * 3 - 3, 0, i < 3 ? -10 : 10);
		}
		// Detached so that moving the camera to a spot does not carry the spot along.
		gameCam.lobbySpot.parent = null;
		gameCam.tutorialSpot.parent = null;
		gameCam.lobbySpot.position = new Vector3(0, 2, -20);
		gameCam.tutorialSpot.position = new Vector3(0, 2, -15);
		gameCam.transform.position = gameCam.lobbySpot.position;

		// Managers wake first, then the screens that start shown.
		foreach (string name in new[] { "AccountManager", "SoundManager", "AdManager", "GameViewCamera", "SouthTeam", "NorthTeam", "InPlayManager", "Account", "Lobby" })
			GameObject.Find(name).SetActive(true);
	}

	static void Under(GameObject parent, params Component[] children)
	{
		foreach (Component child in children)
			child.transform.parent = parent.transform;
	}

	/// <summary>Gives each empty public field of a script its own small object, array or list.</summary>
	static void Fill(Component owner)
	{
		// Fields marked HideInInspector are skipped, so runtime state such as followTrans stays
		// null.
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.IsDefined(typeof(HideInInspector)))
				continue;
			Type type = f.FieldType;
			object value = f.GetValue(owner);
			string name = owner.name + "." + f.Name;
			if (type.IsArray || type.IsGenericType)
			{
				IList list = (IList)value;
				// A non-empty array or list is kept, so hand-set ones and second passes are left
				// alone.
				if (list != null && list.Count > 0)
					continue;
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				// Every array or list field the walk reaches must be named in counts.
				int count = counts[f.Name];
				if (type.IsArray)
					f.SetValue(owner, list = Array.CreateInstance(element, count));
				for (int i = 0; i < count; ++i)
				{
					// All entries of a field share one visibility, chosen by the field name:
					// sprite_GageArray entries start shown and startSpotArray entries start
					// hidden.
					object item = Small(element, name + "[" + i + "]", f.Name + "[" + i + "]", owner, shown.Contains(f.Name));
					if (type.IsArray)
						list[i] = item;
					else
						list.Add(item);
				}
			}
			else if (value == null && (type == typeof(GameObject) || type == typeof(AudioClip) || typeof(Component).IsAssignableFrom(type)))
			{
				// GameObject and UI_Follow3D fields start hidden unless listed in shown; other
				// components start shown unless listed in hidden, so label_Coin shows and
				// label_League does not.
				bool show = type == typeof(GameObject) || type == typeof(UI_Follow3D) ? shown.Contains(f.Name) : !hidden.Contains(f.Name);
				f.SetValue(owner, Small(type, name, f.Name, owner, show));
			}
		}
	}

	static object Small(Type type, string name, string fieldName, Component owner, bool show)
	{
		if (type == typeof(AudioClip))
			return new AudioClip(fieldName);
		GameObject go = new GameObject(name);
		// Parented to the owner, so an inactive owner also hides it.
		go.transform.parent = owner.transform;
		go.SetActive(show);
		if (type == typeof(GameObject))
			return go;
		if (type == typeof(Transform))
		{
			// Transform fields only mark a spot, so show leaves them out.
			points.Add(go);
			return go.transform;
		}
		Component c = go.AddComponent(type);
		if (c is UI_Follow3D)
		{
			((UI_Follow3D)c).label = go.AddComponent<UILabel>();
			((UI_Follow3D)c).label.text = fieldName;
		}
		if (c is UISprite)
			((UISprite)c).spriteName = fieldName;
		if (c is UITweener)
			((UITweener)c).enabled = false;
		// Recurses into the new script's fields: a PlayerInfo gets a head bone, an
		// AnimationControl with its ball bone, and an InputController with its selected sprite.
		Fill(c);
		return c;
	}
}
