// The scene files' part: each builder makes a scene's objects and sets the fields the scripts touch,
// as the engine would load them from the scene file. Missing art is a blank placeholder named for
// what it stands for.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder is registered with Host under its scene name, and those names are what
/// Application.LoadLevel and Loading_Screen.scene_Name are given.
/// </summary>
public static class Scenes
{
	public const string Splash = "Splash";
	public const string Main_Menu = "Main_MenuS";
	public const string Gameplay = "GamePlay";

	public static void Register()
	{
		Host.Add_Scene(Splash, Build_Splash);
		Host.Add_Scene(Main_Menu, Build_Main_Menu);
		Host.Add_Scene(Gameplay, Build_Gameplay);
	}

	/// <summary>
	/// A new GameObject starts active, so SetActive(true) returns at once and only false runs
	/// Host.Sleep.
	/// </summary>
	static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The component is returned, not the object, so callers reach the object through gameObject.
	/// </summary>
	static T Make<T>(string name, bool active = true) where T : Component, new()
	{
		return Make(name, active).AddComponent<T>();
	}

	/// <summary>
	/// Clips and sprites carry only a name. AudioSource writes that name in its "sound: " lines.
	/// </summary>
	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static void Build_Splash()
	{
		GameObject splash = Make("Splash");
		Splash_settings settings = splash.AddComponent<Splash_settings>();
		settings.ref_source = splash.AddComponent<AudioSource>();
		settings.ref_audio = Clip("splash_jingle");
		settings.ref_inmg = Make<Image>("Loading_Bar");
		// The bar starts empty, with fillAmount 0.
		settings.ref_inmg.fillAmount = 0;
	}

	static void Build_Main_Menu()
	{
		GameObject sound = Make("Sound_Controller");
		AudioSource source = sound.AddComponent<AudioSource>();
		source.clip = Clip("menu_music");
		Sound_Controller sound_Controller = sound.AddComponent<Sound_Controller>();
		// One AudioSource serves both the enemy and the VIP references, so both play through the
		// object that has menu_music as its clip.
		sound_Controller.ref_AudioSource_Enemies = source;
		sound_Controller.ref_AudioSource_VIP = source;
		sound_Controller.ButtonSound = Clip("button_click");
		sound_Controller.cage_hit = Clip("cage_hit");
		sound_Controller.gameComplete = Clip("game_complete");
		sound_Controller.gameFailed = Clip("game_failed");
		sound_Controller.Voices_Alert = new[] { Clip("alert_voice_1"), Clip("alert_voice_2") };
		sound_Controller.DeathVoiceOvers = new[] { Clip("death_voice_1"), Clip("death_voice_2") };
		sound_Controller.ref_whistles = new[] { Clip("whistle_1"), Clip("whistle_2"), Clip("whistle_3") };
		sound_Controller.civilianIntraction_Sound = Clip("civilian_interaction");
		sound_Controller.head_shoot = Clip("head_shot");
		sound_Controller.ref_bombPlanted = Clip("bomb_planted");
		sound_Controller.ref_bombDefused = Clip("bomb_defused");
		sound_Controller.ref_terrorsitWin = Clip("terrorists_win");
		// Eight clips, named voice_over_1 to voice_over_8 because i + 1 makes the numbering start
		// at one.
		sound_Controller.VoiceOvers = new AudioClip[8];
		for (int i = 0; i < sound_Controller.VoiceOvers.Length; i++)
			sound_Controller.VoiceOvers[i] = Clip("voice_over_" + (i + 1));
		sound_Controller.ref_vip_voices = new[] { Clip("vip_voice_1") };

		Make<GoogleMobileAdsDemoScript>("Admob");
		// The object is named "Fake_World" because Handle_fakeWorld is looked up by that name, and
		// it hides only the two backdrops, never this object.
		Make<Handle_fakeWorld>("Fake_World").ref_world_Objects = new[] { Make("Backdrop_Hills"), Make("Backdrop_Camp") };
		GameObject soldier = Make("Menu_Soldier");
		TopBarUI top_Bar = Make<TopBarUI>("Top_Bar");
		top_Bar.ref_button_One = Make("Top_Bar_Gold");
		// Only the gold button starts shown. ChangeButton reads button one's activeSelf and flips
		// both, so exactly one of the pair stays shown.
		top_Bar.ref_button_Two = Make("Top_Bar_Back", false);

		// Seven screens with only index 0 active, matching ActionHandler.showScreen, which
		// activates index n and hides every other one. Indexes 1, 4 and 5 keep their Screen_i
		// names.
		GameObject[] screens = new GameObject[7];
		for (int i = 0; i < screens.Length; i++)
			screens[i] = Make("Screen_" + i, i == 0);
		screens[0].name = "Main_Menu";
		screens[2].name = "Selection";
		screens[3].name = "Loading_Screen";
		screens[6].name = "Language_Panel";
		// Loading_Screen loads scene_Name in OnEnable, so showing screen 3 loads the gameplay
		// scene.
		screens[3].AddComponent<Loading_Screen>().scene_Name = Gameplay;
		Make<ActionHandler>("Action_Handler").ref_screens = screens;

		MainMenuUI menu = screens[0].AddComponent<MainMenuUI>();
		menu.ref_soldier = soldier;
		menu.SettingDialouge = Make("Setting_Dialog", false);
		menu.ExitDialouge = Make("Exit_Dialog", false);
		menu.removeAdsButton = Make("Remove_Ads_Button");
		menu.Daily_Panel = Make("Daily_Reward_Panel", false);
		menu.Video_Dialouge = Make("Video_Dialog", false);
		// The language panel is the same object as screens[6], not a separate dialog.
		menu.Language_Pannel = screens[6];

		Exit_Screen exit = menu.ExitDialouge.AddComponent<Exit_Screen>();
		exit.ref_soldier = soldier;
		// Two hot games with ids 0 and 1, each with its own placeholder icon and Image.
		exit.ref_Hot_Games = new Exit_Screen.Ref_HotGames_Meta[2];
		for (int i = 0; i < exit.ref_Hot_Games.Length; i++)
		{
			exit.ref_Hot_Games[i] = new Exit_Screen.Ref_HotGames_Meta
			{
				item_Name = "Hot_Game_" + i,
				iD = i,
				game_Sprite = Art("hot_game_icon_" + i),
				game_Image = Make<Image>("Hot_Game_Image_" + i),
				game_Link = "https://example.com/hot-game-" + i
			};
		}

		Level_SelectionUI levels = screens[2].AddComponent<Level_SelectionUI>();
		levels.NormalSprite = Art("level_normal");
		levels.ClickedSprite = Art("level_clicked");
		// LoadingScreen points to screen 3, the screen whose Loading_Screen loads Gameplay.
		levels.LoadingScreen = screens[3];
		levels.ref_unlock_levelBtn = Make("Unlock_Level_Button");
		// Five levels, Level_1 to Level_5. Each starts with its lock shown and its selected marker
		// hidden.
		levels.ref_total_levels = new Level_SelectionUI.Levels_Meta[5];
		for (int i = 0; i < levels.ref_total_levels.Length; i++)
		{
			GameObject level = Make("Level_" + (i + 1));
			level.AddComponent<Image>();
			level.AddComponent<Button>();
			levels.ref_total_levels[i] = new Level_SelectionUI.Levels_Meta
			{
				ref_level = level,
				ref_lockImg = Make("Level_Lock_" + (i + 1)),
				ref_SelectedImg = Make("Level_Selected_" + (i + 1), false)
			};
		}

		Animal_Selection_Handler animals = screens[2].AddComponent<Animal_Selection_Handler>();
		animals.animal_name = Make<Text>("Animal_Name");
		animals.animal_name.gameObject.AddComponent<Text_Handler>();
		animals.animal_Image = Make<Image>("Animal_Image");
		animals.Next_Btn = Make("Animal_Next_Button");
		// There is one entry per Text_Handler.Text_Name member, in enum order, so entry i matches
		// enum value i. Text_Handler also writes the member name as the text.
		string[] names = Enum.GetNames(typeof(Text_Handler.Text_Name));
		animals.ref_Animals_Details = new Animal_Selection_Handler.Animals_Details[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			animals.ref_Animals_Details[i] = new Animal_Selection_Handler.Animals_Details
			{
				ref_animal_name = names[i],
				ref_animal_sprite = Art(names[i]),
				ref_animal_image = Make<Image>("Animal_" + names[i])
			};
		}
	}

	static void Build_Gameplay()
	{
		// Player_Root starts inactive while Player is a separate, active object.
		GameObject player_Root = Make("Player_Root", false);
		GameObject player = Make("Player");
		Scene_Controller scene = Make<Scene_Controller>("Scene_Controller");
		scene.ref_joystic = Make("Joystick");
		scene.player_fake_pos = player.transform;
		scene.ref_Player_LookAT = player.transform;
		scene.ref_Player_hit_PT = player.transform;

		UIController ui = Make<UIController>("UIController");
		ui.ref_fpsPlayer_root = player_Root;
		ui.ref_fpsPlayer = player;
		ui.ref_FPSPlayer_component = player.AddComponent<FPSPlayer>();
		ui.ref_fpsWeapons = Make("Weapons");
		ui.ref_mainCam = Make<Camera>("Main_Camera");
		ui.ref_GamePlay_panels = new[] { Make("Gameplay_HUD", false) };
		ui.ref_objects_fake_Intro = new[] { Make("Intro_Camera") };
		ui.ref_crossHair = Make<Image>("Cross_Hair");
		ui.ref_skip = Make("Skip_Button");
		ui.ref_LoadingScreen = Make("Loading_Screen", false);
		ui.ref_LoadingScreen.AddComponent<Loading_Screen>().scene_Name = Main_Menu;
		// Empty arrays rather than null, so a loop over them does nothing.
		ui.ref_objs_To_Hide = new GameObject[0];
		ui.ref_basicUI = new GameObject[0];
		ui.ref_painObj = Make("Pain", false);
		ui.ref_damgaeFader = Make("Damage_Fader", false);
		ui.ref_ammos_Info = Make<Text>("Ammo_Info");
		ui.ref_HealthBar = Make<Image>("Health_Bar");
		ui.ref_OxygenBar = Make<Image>("Oxygen_Bar");
		ui.ChangeModeButton = Make("Change_Mode_Button");
		ui.ChangeModeButton.AddComponent<Button>();

		GameObject pause = Make("Pause_Panel", false);
		GameObject complete = Make("Complete_Panel", false);
		GameObject fail = Make("Fail_Panel", false);
		// The order is pause, complete, fail, and Program's Show prints the active ones by name.
		ui.ref_gameStatusPanel = new[] { pause, complete, fail };
		GameCompletePanel complete_Panel = complete.AddComponent<GameCompletePanel>();
		complete_Panel.multiplier = 50;
		complete_Panel.ref_Reward = Make<Text>("Reward_Text");
		fail.AddComponent<LevelFailedPanel>();
		fail.AddComponent<GameOverPanel>();

		Make<Change_Weapons_Button>("Weapon_Buttons").weapons_Buttons = new[] { Make("Rifle_Button", false), Make("Sniper_Button", false), Make("Grenade_Button", false) };

		// Every soldier's AI shares this registry and adds itself to it in Start, so the Npcs list
		// fills once the soldiers start.
		NPCRegistry registry = Make<NPCRegistry>("NPC_Registry");
		Soldier<Enemy_AI_Human>("Soldier_1", new Vector3(30, 0, 0), registry);
		Soldier<Enemy_AI_Human>("Soldier_2", new Vector3(-30, 0, 10), registry);
		// Soldier_3 gets the other AI type and so takes the Enemy_AI_Human1 branch of Soldier.
		Soldier<Enemy_AI_Human1>("Soldier_3", new Vector3(0, 0, 22), registry);

		GameObject animal = Make("Animal");
		animal.transform.position = new Vector3(-20, 0, -20);
		animal.AddComponent<NavMeshAgent>();
		// The animal's Enemy_Destination is the player object itself.
		animal.AddComponent<Animal_Enemy_Handler>().Enemy_Destination = player;

		GameObject flag = Make("Flag");
		// The parent setter keeps the world position. The player is at the origin here, so the
		// flag's local offset is zero and it follows the player.
		flag.transform.parent = player.transform;
		flag.AddComponent<Unparent_ME>();
		GameObject skin = Make("Soldier_Skin");
		skin.AddComponent<SkinnedMeshRenderer>();
		skin.AddComponent<change_Material>().ref_matType = new[] { new Material { name = "camo_green" }, new Material { name = "camo_desert" }, new Material { name = "camo_snow" } };
	}

	static void Soldier<T>(string name, Vector3 position, NPCRegistry registry) where T : MonoBehaviour, new()
	{
		GameObject soldier = Make(name);
		// Scene_Controller counts objects with the "Enemy" tag as the kills needed, so every
		// soldier gets it.
		soldier.tag = "Enemy";
		soldier.transform.position = position;
		soldier.AddComponent<NavMeshAgent>();
		soldier.AddComponent<Animator>();
		soldier.AddComponent<AudioSource>();
		// The registry is set right after AddComponent because AI.Start calls RegisterNPC on it.
		soldier.AddComponent<AI>().NPCRegistryComponent = registry;
		T script = soldier.AddComponent<T>();
		// The type test picks the field set. A T of any other type gets only the shared
		// components.
		if (script is Enemy_AI_Human human)
		{
			human.player_damage_Dist = 15;
			human.petroling_area = 4;
			human.firing_dist = 8;
			human.anger_Threshold = 100;
			human.basic_speed = 1.5f;
			human.player_chase_speed = 4;
			human.fake_chase_speed = 3;
			// Both types start happy and idle, which Program's Show prints as mode/status.
			human.ref_enemyMode = Enemy_AI_Human.enemyMode.happy;
			human.ref_enemyStatus = Enemy_AI_Human.enemyStatus.idle;
			// Each soldier gets its own inactive muzzle object, named after it, such as
			// "Soldier_1_Muzzle".
			human.ref_muzzle = Make(name + "_Muzzle", false);
			human.ref_audios = new[] { Clip("rifle_shot"), Clip("rifle_reload") };
		}
		else if (script is Enemy_AI_Human1 simple)
		{
			simple.ref_Alert_Range = 12;
			simple.attacking_Dist = 8;
			simple.anger_Threshold = 100;
			simple.basic_speed = 1.5f;
			simple.player_chase_speed = 4;
			simple.fake_chase_speed = 3;
			simple.ref_enemyMode = Enemy_AI_Human1.enemyMode.happy;
			simple.ref_enemyStatus = Enemy_AI_Human1.enemyStatus.idle;
		}
	}
}
