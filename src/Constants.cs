using UnityEngine;

/// <summary>
/// The player's sound and music settings, saved as "Sound" and "Music": 1 is on, and a setting
/// never saved is on.
/// </summary>
public class Constants
{
	public bool _Get_Sound_Status()
	{
		return PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	public bool _Get_Music_Status()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}
}
