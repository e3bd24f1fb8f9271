// Plays the engine's and the user's part for the tests, through the example's scenes and the host.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>A fresh process with these prefs saved, in the main menu after its first frame.</summary>
	public static void Menu(params (string key, int value)[] prefs)
	{
		Host.Reset();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Host.Load_First_Scene(Scenes.Main_Menu);
		Host.Step();
	}

	/// <summary>Play, then Next: the gameplay scene of the selected level, after its first frame.</summary>
	public static UIController Level(params (string key, int value)[] prefs)
	{
		Menu(prefs);
		Find<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Find<Level_SelectionUI>().BasicButtonClick("Next");
		for (int i = 0; i < 60 && Application.loadedLevelName != Scenes.Gameplay; i++)
			Host.Step();
		Host.Step();
		return Game_Controller.Instance.ref_UIController;
	}

	public static T Find<T>() where T : Component
	{
		return Object.FindObjectOfType<T>();
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>How often the clip was played since the last Reset.</summary>
	public static int Heard(string clip)
	{
		return Host.Lines.Count(line => line == "sound: " + clip);
	}

	public static bool Said(string line)
	{
		return Host.Lines.Contains(line);
	}
}
