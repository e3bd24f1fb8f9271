using UnityEngine;

/// <summary>
/// The menu's top bar; ChangeButton swaps which of its two buttons shows.
/// </summary>
public class TopBarUI : MonoBehaviour
{
	public GameObject ref_button_One;
	public GameObject ref_button_Two;

	void Awake()
	{
		Singleton<Game_Controller>.Instance.ref_TopBarUI = this;
	}

	public void ChangeButton()
	{
		bool one_Shown = ref_button_One.activeSelf;
		ref_button_One.SetActive(!one_Shown);
		ref_button_Two.SetActive(one_Shown);
	}
}
