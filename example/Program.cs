// The start: plays the engine's part (the scenes of Scenes.cs, the frames) and the user's (each click
// through the public handler its button calls), and writes a line a step with what the game shows.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Counts the Host.Lines already reported. Show reports only the sound lines written after this
	/// point, then moves it to the end of the list.
	/// </summary>
	static int lines_Shown;

	/// <summary>
	/// Each action is followed by Host.Run or Host.Step before Show. Application.LoadLevel only
	/// records a pending scene that loads at the end of a frame, so a click that changes scene
	/// shows its result only after frames run.
	/// </summary>
	static void Main()
	{
		Scenes.Register();
		Host.Load_First_Scene(Scenes.Splash);
		Host.Run(3f);
		Show("the splash fills its bar and opens the menu");

		Object.FindObjectOfType<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Show("Play");

		Level_SelectionUI levels = Object.FindObjectOfType<Level_SelectionUI>();
		levels.ButtonClicked(1);
		Host.Run(0.2f);
		Show("level 1 clicked, selected_Level " + Game_Controller.Instance.selected_Level);

		levels.BasicButtonClick("Next");
		Host.Run(0.2f);
		Show("Next: the loading screen loads the gameplay scene");

		// The UIController is reached through Game_Controller. Singleton keeps that object across
		// scene loads when it has to make one.
		UIController ui = Game_Controller.Instance.ref_UIController;
		ui.ButtonClicked("Skip_Intro");
		Host.Run(0.5f);
		Show("Skip_Intro: the player is on, the intro off");

		GameObject.Find("Soldier_1").GetComponent<Enemy_AI_Human>().ApplyDamage(25);
		Host.Step();
		Show("Soldier_1 is shot: every soldier turns aggressive");

		// Scene_Controller's player points all use this same transform, so moving the player moves
		// the points the soldiers use. At z 12 the player is 10 units from Soldier_3 at (0, 0,
		// 22).
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 12);
		Host.Run(15f);
		Show("the player walks forward; the soldiers chase and fire");

		// Scene_Controller completes the level when its kill count equals the number of
		// "Enemy"-tagged objects it counted in Awake, so every tagged soldier has to die.
		GameObject.Find("Soldier_1").GetComponent<Enemy_AI_Human>().ApplyDamage(100);
		GameObject.Find("Soldier_2").GetComponent<Enemy_AI_Human>().ApplyDamage(100);
		// Soldier_3 carries Enemy_AI_Human1, so GetComponent<Enemy_AI_Human> would return null on
		// it.
		GameObject.Find("Soldier_3").GetComponent<Enemy_AI_Human1>().ApplyDamage(100);
		Host.Run(8f);
		Show("the player shoots every soldier dead: the level completes");

		// The Home button calls ResetTime, then ButtonClicked: the complete panel froze time.
		ui.ResetTime();
		ui.ButtonClicked("Home");
		Host.Run(0.5f);
		Show("Home: back to the menu");
	}

	static void Show(string step)
	{
		Console.WriteLine("== " + step);
		// The defaults given here, Gold 0 and Mission1Levels 1, are what the game reads for a key
		// never saved.
		Console.WriteLine("   scene " + Application.loadedLevelName + ", Gold " + PlayerPrefs.GetInt("Gold", 0)
			+ ", Mission1Levels " + PlayerPrefs.GetInt("Mission1Levels", 1) + ", timeScale " + Time.timeScale);
		// The menu and gameplay lines print only when that scene's component exists, so the splash
		// step prints neither.
		ActionHandler menu = Object.FindObjectOfType<ActionHandler>();
		if (menu != null)
			Console.WriteLine("   screen: " + Active(menu.ref_screens));
		UIController ui = Object.FindObjectOfType<UIController>();
		if (ui != null)
		{
			Console.WriteLine("   panels: " + Active(ui.ref_gameStatusPanel) + "; HUD: " + Active(ui.ref_GamePlay_panels)
				+ "; health bar " + ui.ref_HealthBar.fillAmount.ToString("0.00") + " " + ui.ref_HealthBar.color);
			Console.WriteLine("   soldiers: " + string.Join(", ", new[] { "Soldier_1", "Soldier_2", "Soldier_3" }.Select(Soldier)));
		}
		// Only lines written since the last Show are read. Cutting the 7-character "sound: "
		// prefix leaves the clip name, and grouping gives counts such as "rifle_shot x3".
		var sounds = Host.Lines.Skip(lines_Shown).Where(line => line.StartsWith("sound: ")).GroupBy(line => line.Substring(7));
		Console.WriteLine("   sounds: " + string.Join(", ", sounds.Select(s => s.Key + " x" + s.Count())));
		lines_Shown = Host.Lines.Count;
	}

	static string Active(GameObject[] objects)
	{
		return string.Join(" ", objects.Where(go => go.activeSelf).Select(go => go.name));
	}

	/// <summary>
	/// GameObject.Find skips inactive objects and returns null for them, so "gone" also covers a
	/// soldier that was only deactivated. The two AI types are tried in turn, and the last branch
	/// assumes Enemy_AI_Human1.
	/// </summary>
	static string Soldier(string name)
	{
		GameObject soldier = GameObject.Find(name);
		if (soldier == null)
			return name + " gone";
		Enemy_AI_Human human = soldier.GetComponent<Enemy_AI_Human>();
		if (human != null)
			return name + " " + human.ref_enemyMode + "/" + human.ref_enemyStatus;
		Enemy_AI_Human1 simple = soldier.GetComponent<Enemy_AI_Human1>();
		return name + " " + simple.ref_enemyMode + "/" + simple.ref_enemyStatus;
	}
}
