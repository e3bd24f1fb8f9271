using UnityEngine;

/// <summary>
/// Switches the menu's screens: setUIScreen(n) is handed on through EventManager, and the menu
/// scene's ActionHandler shows screen n and hides the others.
/// </summary>
public class ActionHandler : MonoBehaviour
{
	public GameObject[] ref_screens;

	void OnEnable()
	{
		EventManager.updateUI += showScreen;
	}

	void OnDisable()
	{
		EventManager.updateUI -= showScreen;
	}

	public static void setUIScreen(int screen_NO)
	{
		EventManager.UIStatus(screen_NO);
	}

	void showScreen(int screen_NO)
	{
		for (int i = 0; i < ref_screens.Length; i++)
		{
			ref_screens[i].SetActive(i == screen_NO);
		}
	}
}
