using UnityEngine;

/// <summary>
/// The game's shared state, kept across scenes: the references the scripts register, the selected
/// mission and level, and the level unlock rules. Each mission's open level count is saved under
/// "Mission&lt;n&gt;Levels".
/// </summary>
public class Game_Controller : Singleton<Game_Controller>
{
	public Sound_Controller ref_soundController;
	public UIController ref_UIController;
	public MainMenuUI ref_MainMenuUI;
	public Level_SelectionUI ref_Level_SelectionUI;
	public TopBarUI ref_TopBarUI;
	public Scene_Controller ref_Scene_Controller;
	public Constants ref_Constants = new Constants();
	public GameObject ref_Store_Inventory;

	public int selected_Mission = 1;
	public int selected_Level = 1;
	public int totalLevels;

	/// <summary>
	/// Completing the selected level opens the next one, never past totalLevels. A level already
	/// open stays as it is, so a second call for the same completion changes nothing.
	/// </summary>
	public void unlockNextLevel()
	{
		int next_Level = System.Math.Min(selected_Level + 1, totalLevels);
		if (next_Level > PlayerPrefs.GetInt(missionKey(), 1))
		{
			PlayerPrefs.SetInt(missionKey(), next_Level);
		}
	}

	/// <summary>
	/// A finished video opens one more level of the selected mission, never past totalLevels.
	/// </summary>
	public void unlock_Level_Via_video()
	{
		int available_Levels = PlayerPrefs.GetInt(missionKey(), 1);
		if (available_Levels < totalLevels)
		{
			PlayerPrefs.SetInt(missionKey(), available_Levels + 1);
		}
	}

	string missionKey()
	{
		return "Mission" + selected_Mission + "Levels";
	}
}
