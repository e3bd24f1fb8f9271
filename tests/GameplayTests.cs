// Jobs 7 to 11, 13 to 15 and 18 to 20 of shared/JOBS.md, and the rules of the gameplay side.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	static GameObject Joystick
	{
		get { return Game_Controller.Instance.ref_Scene_Controller.ref_joystic; }
	}

	/// <summary>The statuses a soldier goes through, each once per change, over that many seconds.</summary>
	static List<T> Statuses<T>(System.Func<T> status, float seconds)
	{
		// Starts with the status before any frame, then steps seconds × 60 single frames (22 s
		// gives 1320) and appends a status only when it differs from the last one kept, so a
		// status lasting many frames counts once but one that comes back later is listed again.
		List<T> seen = new List<T> { status() };
		for (int i = 0; i < seconds * 60; i++)
		{
			Host.Step();
			if (!EqualityComparer<T>.Default.Equals(seen[seen.Count - 1], status()))
				seen.Add(status());
		}
		return seen;
	}

	[Fact]
	public void Hud_stops_the_menu_music_pauses_and_resumes()
	{
		UIController ui = Play.Level();
		Assert.False(Game_Controller.Instance.ref_soundController.ref_AudioSourceBG.isPlaying);
		ui.ButtonClicked("Pause");
		// 0.2 s rounds to 12 frames. While timeScale is 0, Host steps with deltaTime 0, so
		// Time.time stands still: Update and coroutines that yield null still run, but Invoke
		// timers and WaitForSeconds do not come due until time runs again.
		Host.Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ui.ref_gameStatusPanel[0].activeSelf);
		Assert.False(Joystick.activeSelf);
		ui.ResetTime();
		ui.ButtonClicked("Resume");
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ui.ref_gameStatusPanel[0].activeSelf);
		Assert.True(Joystick.activeSelf);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void Escape_pauses_only_while_the_status_is_none(bool completed, bool paused)
	{
		UIController ui = Play.Level();
		// With the status still None, three frames of Escape should pause (panel shown, timeScale
		// 0); after GameCompleted they must leave both alone.
		if (completed)
			ui.GameCompleted();
		Host.Hold(KeyCode.Escape);
		Host.Step(3);
		Host.Release(KeyCode.Escape);
		Assert.Equal(paused, ui.ref_gameStatusPanel[0].activeSelf);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
	}

	[Fact]
	public void Skip_intro_brings_the_player_and_skip_the_joystick()
	{
		UIController ui = Play.Level();
		ui.ButtonClicked("Skip_Intro");
		// 0.15 s is 9 frames and the next Run adds 6 more, so the player root is expected hidden
		// at 0.15 s but shown by 0.25 s.
		Host.Run(0.15f);
		Assert.False(ui.ref_objects_fake_Intro[0].activeSelf);
		Assert.False(ui.ref_fpsPlayer_root.activeSelf);
		Host.Run(0.1f);
		Assert.True(ui.ref_fpsPlayer_root.activeSelf && ui.ref_GamePlay_panels[0].activeSelf);

		Joystick.SetActive(false);
		ui.ButtonClicked("Skip");
		Host.Run(0.2f);
		Assert.True(Joystick.activeSelf);
		Assert.False(ui.ref_skip.activeSelf);
	}

	[Fact]
	public void Home_shows_the_loading_screen_back_to_the_menu()
	{
		UIController ui = Play.Level();
		ui.ButtonClicked("Home");
		Host.Run(0.2f);
		Assert.Equal(Scenes.Main_Menu, Application.loadedLevelName);
		Assert.True(GameObject.Find("Main_Menu") != null);
		Assert.False(Play.Find<GoogleMobileAdsDemoScript>().bannerView.shown);
	}

	[Theory]
	[InlineData("Restart", 1)]
	[InlineData("Next", 2)]
	public void Restart_and_next_reload_the_level(string button, int level)
	{
		UIController ui = Play.Level();
		ui.ButtonClicked(button);
		Host.Run(0.2f);
		Assert.True(ui == null);
		Assert.Equal(Scenes.Gameplay, Application.loadedLevelName);
		Assert.Equal(level, Game_Controller.Instance.selected_Level);
		Assert.NotNull(Play.Find<UIController>());
	}

	[Fact]
	public void Fire_held_calls_fire_at_most_every_027_seconds()
	{
		UIController ui = Play.Level();
		// lastFireTime is private, so it is read by reflection; each new value seen after a frame
		// stands for one shot.
		System.Reflection.FieldInfo last_Shot = typeof(UIController).GetField("lastFireTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		List<float> shots = new List<float>();
		ui.firePressed();
		for (int i = 0; i < 60; i++)
		{
			Host.Step();
			float shot = (float)last_Shot.GetValue(ui);
			if (shots.Count == 0 || shots[shots.Count - 1] != shot)
				shots.Add(shot);
		}
		ui.fireReleased();
		Host.Run(0.5f);
		// After release, 30 more frames must pass with lastFireTime unchanged, so no shot fires
		// once the button is up.
		Assert.Equal(shots[shots.Count - 1], (float)last_Shot.GetValue(ui));
		// Over 60 frames the test expects four shots 0.27 to 0.3 s apart, a range that allows for
		// 1/60 s frames: e.g. shots on frames 1, 18, 35 and 52 are 17 frames (about 0.283 s)
		// apart, and a fifth would need frame 69.
		Assert.Equal(4, shots.Count);
		Assert.All(shots.Zip(shots.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.27f, 0.3f));
	}

	[Fact]
	public void Weapon_change_zoom_jump_ammo_and_player_calls()
	{
		UIController ui = Play.Level();
		UnityEngine.UI.Button change = ui.ChangeModeButton.GetComponent<UnityEngine.UI.Button>();
		ui.weaponChange();
		Assert.True(ui.ref_crossHair.enabled);
		Assert.False(change.interactable);
		// 2.1 s is 126 frames; the change button, made non-interactable by weaponChange, is
		// expected usable again within that time.
		Host.Run(2.1f);
		Assert.True(change.interactable);
		ui.zoom();
		Assert.False(ui.ref_crossHair.enabled);
		ui.zoom();
		Assert.True(ui.ref_crossHair.enabled);

		// can_Jump is expected true right after a jump, false 12 frames later, not set by a second
		// jump then, and set again once a further 60 frames have passed.
		ui.jump();
		Assert.True(ui.can_Jump);
		Host.Run(0.2f);
		Assert.False(ui.can_Jump);
		ui.jump();
		Assert.False(ui.can_Jump);
		Host.Run(1f);
		ui.jump();
		Assert.True(ui.can_Jump);

		ui.set_Ammos_Status(12, 90);
		Assert.Equal("12/90", ui.ref_ammos_Info.text);
		ui.set_obj_status(false);
		Assert.False(ui.ref_fpsPlayer.activeSelf || ui.ref_fpsWeapons.activeSelf || ui.ref_mainCam.enabled);
	}

	[Theory]
	[InlineData(20f, 0.8f, "green")]
	[InlineData(50f, 0.5f, "yellow")]
	[InlineData(70f, 0.3f, "red")]
	public void Health_bar_takes_damage_in_percent_and_colours_itself(float damage, float fill, string colour)
	{
		UIController ui = Play.Level();
		// Damage is in percent of a full bar: 20 leaves 0.8, 50 leaves 0.5 and 70 leaves 0.3, each
		// compared to three decimals.
		ui.damage_HealthBAR(damage);
		Assert.Equal(fill, ui.ref_HealthBar.fillAmount, 3);
		// The colour is looked up by name among Color's static properties, so the InlineData
		// strings must match property names exactly; the boxed struct then compares field by
		// field.
		Assert.Equal(typeof(Color).GetProperty(colour).GetValue(null), ui.ref_HealthBar.color);
		Assert.True(ui.ref_painObj.activeSelf && ui.ref_damgaeFader.activeSelf);
		Assert.Equal(UIController.GameStatus.None, ui.ref_gameStatus);
	}

	[Fact]
	public void Level_failed_at_an_empty_health_bar_hides_the_joystick_and_freezes_time()
	{
		UIController ui = Play.Level();
		ui.damage_HealthBAR(60);
		ui.damage_HealthBAR(60);
		Assert.Equal(0f, ui.ref_HealthBar.fillAmount);
		Host.Run(0.3f);
		Assert.True(ui.ref_gameStatusPanel[2].activeSelf);
		Assert.False(Joystick.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Said("HandleRewardBasedVideoOpened event received"));
	}

	[Fact]
	public void Medikit_refills_the_bar_only_while_one_is_left()
	{
		UIController ui = Play.Level();
		ui.damage_HealthBAR(70);
		ui.consume_Health();
		Assert.Equal(1f, ui.ref_HealthBar.fillAmount);
		Assert.Equal(Color.green, ui.ref_HealthBar.color);
		// GetInt would give its default of 1 for a missing key, so reading 0 shows the stored
		// count was written down to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Madikit", 1));
		Host.Run(1.1f);
		Assert.Equal(15f, ui.oxygen_Value);
		ui.damage_HealthBAR(70);
		ui.consume_Health();
		Assert.Equal(0.3f, ui.ref_HealthBar.fillAmount, 3);
	}

	[Fact]
	public void Game_completed_and_failed_open_their_panel_once()
	{
		UIController ui = Play.Level();
		ui.GameCompleted();
		ui.GameCompleted();
		ui.GameFailed();
		// 6.9 s is 414 frames and the next 0.2 s brings the total to 426, so the complete panel
		// must open between those frame counts, once, despite the repeated call and the later
		// GameFailed.
		Host.Run(6.9f);
		Assert.False(ui.ref_gameStatusPanel[1].activeSelf);
		Host.Run(0.2f);
		Assert.True(ui.ref_gameStatusPanel[1].activeSelf);
		Assert.False(ui.ref_gameStatusPanel[2].activeSelf);
		Assert.Equal(1, Play.Heard("game_complete"));
		Assert.Equal(1, Host.Lines.Count(line => line == "HandleRewardBasedVideoOpened event received"));
	}

	[Fact]
	public void Level_complete_pays_the_kills_times_the_multiplier_opens_the_next_level_and_freezes_time()
	{
		UIController ui = Play.Level(("Gold", 10));
		Game_Controller.Instance.ref_Scene_Controller.total_Count = 4;
		ui.GameCompleted();
		Host.Run(7.1f);
		// Gold started at 10 and four kills at 50 each add 200, giving 210; the panel's reward
		// text shows only the 200 earned.
		Assert.Equal(10 + 4 * 50, PlayerPrefs.GetInt("Gold", 0));
		Assert.Equal("200", ui.ref_gameStatusPanel[1].GetComponent<GameCompletePanel>().ref_Reward.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1Levels", 1));
		Assert.False(Joystick.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Killing_every_soldier_completes_the_level()
	{
		UIController ui = Play.Level();
		Play.Find<Enemy_AI_Human>("Soldier_1").ApplyDamage(100);
		Play.Find<Enemy_AI_Human>("Soldier_2").ApplyDamage(100);
		Assert.Equal(UIController.GameStatus.None, ui.ref_gameStatus);
		// Soldier_3 is found as Enemy_AI_Human1, not Enemy_AI_Human; its death as the last of
		// three should switch the status to Complete at once.
		Play.Find<Enemy_AI_Human1>("Soldier_3").ApplyDamage(100);
		Assert.Equal(3, Game_Controller.Instance.ref_Scene_Controller.total_Count);
		Assert.Equal(UIController.GameStatus.Complete, ui.ref_gameStatus);
		Host.Run(7.1f);
		// Three kills from no stored gold give 3 × 50 = 150 once the panel's delay has passed.
		Assert.Equal(150, PlayerPrefs.GetInt("Gold", 0));
	}

	[Fact]
	public void Game_over_panel_plays_the_click_sound()
	{
		UIController ui = Play.Level();
		int clicks = Play.Heard("button_click");
		ui.ref_gameStatusPanel[2].SetActive(true);
		ui.ref_gameStatusPanel[2].GetComponent<GameOverPanel>().ButtonClicked("Home");
		Assert.Equal(clicks + 1, Play.Heard("button_click"));
	}

	[Fact]
	public void Weapon_buttons_show_one_at_a_time_and_wrap_both_ways()
	{
		Play.Level();
		int clicks = Play.Heard("button_click");
		Change_Weapons_Button buttons = Play.Find<Change_Weapons_Button>();
		System.Func<int[]> shown = () => Enumerable.Range(0, 3).Where(i => buttons.weapons_Buttons[i].activeSelf).ToArray();
		Assert.Equal(new[] { 0 }, shown());
		// From button 0, Back wraps to 2 and Next wraps back to 0; two Nexts then reach 2 and Back
		// returns to 1, five presses with one click sound each.
		buttons.Back_button();
		Assert.Equal(new[] { 2 }, shown());
		buttons.Next_button();
		Assert.Equal(new[] { 0 }, shown());
		buttons.Next_button();
		buttons.Next_button();
		Assert.Equal(new[] { 2 }, shown());
		buttons.Back_button();
		Assert.Equal(new[] { 1 }, shown());
		Assert.Equal(clicks + 5, Play.Heard("button_click"));
	}

	[Fact]
	public void Soldier_patrols_then_alerted_chases_fires_falls_back_reloads_and_dies()
	{
		UIController ui = Play.Level();
		Enemy_AI_Human soldier = Play.Find<Enemy_AI_Human>("Soldier_1");
		Enemy_AI_Human other = Play.Find<Enemy_AI_Human>("Soldier_2");
		Host.Run(5f);
		Assert.Equal(Enemy_AI_Human.enemyStatus.petroling, soldier.ref_enemyStatus);
		// After 300 frames of patrol the soldier is expected to have left its origin but stayed
		// within 4 units of it.
		Assert.InRange(Vector3.Distance(soldier.transform.position, soldier.ref_gameObj_origin), 0.1f, 4f);

		soldier.ApplyDamage(10);
		Host.Step();
		Assert.True(Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode);
		Assert.Equal(Enemy_AI_Human.enemyMode.aggressive, other.ref_enemyMode);
		List<Enemy_AI_Human.enemyStatus> seen = Statuses(() => soldier.ref_enemyStatus, 22f);
		Assert.Equal(new[] { Enemy_AI_Human.enemyStatus.chasing, Enemy_AI_Human.enemyStatus.attacking, Enemy_AI_Human.enemyStatus.fake_chasing,
			Enemy_AI_Human.enemyStatus.fake_attacking, Enemy_AI_Human.enemyStatus.chasing }, seen.Take(5));
		Assert.True(Play.Heard("rifle_shot") > 0 && Play.Heard("rifle_reload") > 0);
		Assert.True(ui.ref_HealthBar.fillAmount < 1f);

		NPCRegistry registry = Play.Find<NPCRegistry>();
		AI ai = soldier.GetComponent<AI>();
		Assert.Contains(ai, registry.Npcs);
		soldier.ApplyDamage(100);
		// This second hit lands on a dead soldier; total_Count staying at 1 shows the death is
		// counted once.
		soldier.ApplyDamage(100);
		Assert.DoesNotContain(ai, registry.Npcs);
		Assert.Equal(1, Game_Controller.Instance.ref_Scene_Controller.total_Count);
		Host.Run(2.9f);
		// Object's implicit bool turns false once destroyed: 174 frames after death the soldier
		// still exists, and by 186 frames it is gone.
		Assert.True(soldier);
		Host.Run(0.2f);
		Assert.False(soldier);
	}

	[Fact]
	public async Task Soldier_alerted_with_no_reachable_point_near_its_spawn_goes_on()
	{
		Play.Level();
		Enemy_AI_Human soldier = Play.Find<Enemy_AI_Human>("Soldier_1");
		soldier.ref_gameObj_origin = new Vector3(30, 10, 0);
		Task alert = Task.Run(soldier.alert_Enemy);
		// alert_Enemy runs on a thread-pool task; WhenAny returning it rather than the 10 s delay
		// shows the call ended instead of searching without end.
		Assert.Same(alert, await Task.WhenAny(alert, Task.Delay(10000)));
		Assert.Equal(Enemy_AI_Human.enemyMode.aggressive, soldier.ref_enemyMode);
	}

	[Theory]
	[InlineData(1, 0.02f)]
	[InlineData(7, 0.02f)]
	[InlineData(12, 0.09f)]
	public void Soldier_fire_hurts_the_player_by_level(int level, float damage)
	{
		UIController ui = Play.Level();
		Game_Controller.Instance.selected_Level = level;
		Play.Find<Enemy_AI_Human>("Soldier_1").ApplyDamage(10);
		List<float> drops = new List<float>();
		float fill = 1f;
		for (int i = 0; i < 9 * 60; i++)
		{
			Host.Step();
			if (ui.ref_HealthBar.fillAmount < fill)
				drops.Add(fill - ui.ref_HealthBar.fillAmount);
			fill = ui.ref_HealthBar.fillAmount;
		}
		Assert.NotEmpty(drops);
		// Each frame's fall of the bar is recorded over 540 frames, and the smallest is expected
		// to match one hit for that level: 0.02 of the bar at levels 1 and 7, 0.09 at level 12.
		Assert.Equal(damage, drops.Min(), 3);
		// The bar and the player's hit points must agree: a bar at 0.9 means 90 hit points,
		// checked to two decimals.
		Assert.Equal((1f - fill) * 100f, 100f - ui.ref_FPSPlayer_component.hitPoints, 2);
	}

	[Fact]
	public void Simple_soldier_alerts_in_range_chases_attacks_falls_back_and_dies_once()
	{
		UIController ui = Play.Level();
		Enemy_AI_Human1 soldier = Play.Find<Enemy_AI_Human1>();
		Host.Run(1f);
		Assert.Equal(Enemy_AI_Human1.enemyMode.happy, soldier.ref_enemyMode);
		// Moving the player to (0, 0, 12) is expected to bring the soldier from happy to
		// aggressive within the next 20 s.
		ui.ref_fpsPlayer.transform.position = new Vector3(0, 0, 12);
		List<Enemy_AI_Human1.enemyStatus> seen = Statuses(() => soldier.ref_enemyStatus, 20f);
		Assert.Equal(Enemy_AI_Human1.enemyMode.aggressive, soldier.ref_enemyMode);
		Assert.Equal(new[] { Enemy_AI_Human1.enemyStatus.petroling, Enemy_AI_Human1.enemyStatus.chasing, Enemy_AI_Human1.enemyStatus.attacking,
			Enemy_AI_Human1.enemyStatus.fake_chasing, Enemy_AI_Human1.enemyStatus.fake_attacking, Enemy_AI_Human1.enemyStatus.chasing }, seen.Take(6));

		soldier.ApplyDamage(100);
		soldier.ApplyDamage(100);
		Assert.Equal(0f, soldier.health);
		Assert.Equal(1, Game_Controller.Instance.ref_Scene_Controller.total_Count);
		Host.Run(5.1f);
		Assert.False(soldier);
	}

	[Fact]
	public void Animal_follows_its_destination_while_near()
	{
		UIController ui = Play.Level();
		Animal_Enemy_Handler animal = Play.Find<Animal_Enemy_Handler>();
		Vector3 start = animal.transform.position;
		Host.Run(1f);
		Assert.Equal(start, animal.transform.position);
		animal.isEnemy_Near_to_Player = true;
		ui.ref_fpsPlayer.transform.position = new Vector3(-20, 0, 0);
		Host.Run(1f);
		Assert.Equal(ui.ref_fpsPlayer.transform.position, animal.GetComponent<NavMeshAgent>().destination);
		Assert.True(Vector3.Distance(animal.transform.position, ui.ref_fpsPlayer.transform.position) < 20f);
	}

	[Fact]
	public void Unparented_object_leaves_its_parent_after_a_tenth_of_a_second_keeping_its_place()
	{
		UIController ui = Play.Level();
		Transform flag = Play.Find<Unparent_ME>().transform;
		ui.ref_fpsPlayer.transform.position = new Vector3(1, 0, 0);
		// The flag starts as a child that follows the player; after 6 frames it should have no
		// parent, keep its place and no longer follow.
		Assert.Equal(new Vector3(1, 0, 0), flag.position);
		Host.Run(0.1f);
		Assert.Null(flag.parent);
		Assert.Equal(new Vector3(1, 0, 0), flag.position);
		ui.ref_fpsPlayer.transform.position = new Vector3(5, 0, 0);
		Assert.Equal(new Vector3(1, 0, 0), flag.position);
	}

	[Fact]
	public void Random_material_is_one_of_the_materials()
	{
		Play.Level();
		change_Material skin = Play.Find<change_Material>();
		// The check holds whichever index the random pick lands on; it only asks that the material
		// comes from ref_matType.
		Assert.Contains(skin.GetComponent<SkinnedMeshRenderer>().material, skin.ref_matType);
	}
}
