/*
 * Completion panel that turns the scene's total_Count into gold, adds it to the saved Gold total
 * and unlocks the next level, then hides the joystick and pauses time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompletePanel : MonoBehaviour {
	public int multiplier;
	public Text ref_Reward;
	private int reward;
	
	void OnEnable ()
	{
		setValues ();
		Singleton<Game_Controller>.Instance.unlockNextLevel ();
	}
	
	private void setValues ()
	{
		reward = Singleton<Game_Controller>.Instance.ref_Scene_Controller.total_Count;
		reward = reward * multiplier;
		ref_Reward.text = reward.ToString ();
		// The text already shows the unclamped product, and only the saved amount is floored at 0;
		// for example, total_Count 12 with multiplier 5 adds 60 Gold.
		if(reward <=0)
		{
			reward =  0;
		}
		PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold",0) + reward);
	}
	// Use this for initialization
	void Start () {
		if (Singleton < Game_Controller >.Instance.ref_Scene_Controller.ref_joystic != null) {
			Singleton < Game_Controller > .Instance.ref_Scene_Controller.ref_joystic.SetActive (false);
		}
		if (Singleton<Game_Controller>.Instance.ref_Store_Inventory != null) {
			Singleton<Game_Controller>.Instance.unlockNextLevel(); //unlock next level functionality
		}
		Time.timeScale = 0;
	}
}
