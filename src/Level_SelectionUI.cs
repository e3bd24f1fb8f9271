/*
 * Level picker for the current mission: each enable reads from PlayerPrefs how many levels the
 * mission has unlocked, enables those buttons, shows lock images on the rest and resets the
 * selection to level 1. Clicking a level highlights it and stores it in
 * Game_Controller.selected_Level. Next flags play on the main menu, switches to screen 3 and shows
 * an interstitial. A fully watched getFreeCoins video unlocks a level through Game_Controller and
 * redraws the locks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class Level_SelectionUI : MonoBehaviour {
	public Sprite NormalSprite;
	public Sprite ClickedSprite;
	public GameObject LoadingScreen;
	
	public Levels_Meta[] ref_total_levels;
	public Level_Reward_Texts[] Rewarded_Texts;
	
	int availableLevels;
	int selectedMission;
	int LevelClicked;
	int pre_level_Cliked;
	/// <summary>
	/// Level numbers here are 1-based, and changeSprite turns them into array indices by
	/// subtracting 1. Starting at 1 lets the first OnEnable, which runs before Start, reset a valid
	/// entry.
	/// </summary>
	int current_level_Cliked = 1;

	public Text Level_Gold_Reward;
	public Text Level_Cash_Reward;
	public Text Level_Reward_Description;

	

	public GameObject ref_unlock_levelBtn;
	
	void Start ()
	{
		LoadingScreen.SetActive (false);
		current_level_Cliked = pre_level_Cliked = 1;
		changeSprite (current_level_Cliked);
		Singleton<Game_Controller>.Instance.ref_Level_SelectionUI = this;
		Singleton<Game_Controller>.Instance.totalLevels = ref_total_levels.Length;
	}
	
	/// <summary>
	/// Offers the unlock button only while the getFreeCoins video is ready. Each opening selects
	/// level 1 again, sprites included, and rereads the unlocked count for the current mission.
	/// </summary>
	void OnEnable ()
	{
		if (Advertisement.IsReady("getFreeCoins")){     
			ref_unlock_levelBtn.SetActive(true);
		}
		else{
			ref_unlock_levelBtn.SetActive(false);
		}
		changeSprite (1);
		Singleton<Game_Controller>.Instance.selected_Level = 1;
		selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
		availableLevels = getAvailableLevels (selectedMission);
		unlockedLevels ();
	}
	
	private void unlockedLevels ()
	{		

		// Buttons at indices below availableLevels are enabled and unlocked; for example, a saved
		// value of 3 opens levels 1 to 3 and locks 4 onward, and a value of 0 locks all of them.
		for (int i = 0; i < ref_total_levels.Length; i++) {
			if (i < availableLevels) {
				ref_total_levels [i].ref_level.GetComponent<Button> ().enabled = true;
				ref_total_levels [i].ref_lockImg.transform.gameObject.SetActive (false);
			} else {
				ref_total_levels [i].ref_level.GetComponent<Button> ().enabled = false;
				ref_total_levels [i].ref_lockImg.transform.gameObject.SetActive (true);
			}
		}			
	
	}
	
	void Update ()
	{
	}
	
	[System.Serializable]
	public class Levels_Meta
	{
		public GameObject ref_level;
		public GameObject ref_lockImg;
		public GameObject ref_SelectedImg;
	}

	[System.Serializable]
	public class Level_Reward_Texts
	{
		public string Name;
		public string L_Gold_Reward;
		public string L_Cash_Reward;
		public string L_Reward_Description;
		
	}
	
	private int getAvailableLevels (int selectedMission)
	{
		// The key is "Mission" + number + "Levels", for example Mission2Levels; a mission with no
		// saved value counts as 1 unlocked level.
		return PlayerPrefs.GetInt ("Mission" + selectedMission + "Levels",1);
	}

	public void show_videoToUnlockLevel ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("getFreeCoins", options);
	}

	private void HandleShowResult (ShowResult result)
	{
		
		switch (result)
		{
			// Only a finished view unlocks a level; the count is then reread and the lock states
			// redrawn while the panel stays open. Skipped and failed views only log.
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				Singleton<Game_Controller>.Instance.unlock_Level_Via_video();
				selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
				availableLevels = getAvailableLevels (selectedMission);
				unlockedLevels ();
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
	
	public void ButtonClicked (int levelNO)
	{
		StartCoroutine (butttonClick (levelNO));
	}
	
	private IEnumerator butttonClick (int level_NO)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds(0.1f);
		
		changeSprite (level_NO);
		LevelClicked = level_NO;
		Singleton<Game_Controller>.Instance.selected_Level = level_NO;
		
	}
	
	/// <summary>
	/// Resets the previously current entry to NormalSprite and hides its selected image, then gives
	/// the new entry ClickedSprite. levelno must be between 1 and the array length.
	/// </summary>
	private void changeSprite (int levelno)
	{
		pre_level_Cliked = current_level_Cliked;
		ref_total_levels [pre_level_Cliked - 1].ref_SelectedImg.SetActive (false);
		ref_total_levels [pre_level_Cliked - 1].ref_level.GetComponent <Image> ().sprite = NormalSprite;
		
		current_level_Cliked = levelno;
		ref_total_levels [current_level_Cliked - 1].ref_level.GetComponent <Image> ().sprite = ClickedSprite;
		
	}
	
	public void BasicButtonClick (string name)
	{
		StartCoroutine (BasicButtonClicked (name));
	}

	private void showInterstitail()
    {
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

	}

    private IEnumerator BasicButtonClicked (string name)
	{
		Singleton<Game_Controller>.Instance.ref_soundController._BtnSound ();
		yield return new WaitForSeconds(0.1f);
		switch (name) {
			case "Next":
			Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed = true;
				ActionHandler.setUIScreen (3);
                        showInterstitail();
			
				break;
		}
	}
	

}
