/*
 * Main menu controller that sets up ads in Awake, hides dialogs and starts music in Start, and
 * routes named button clicks to screens, dialogs, the fake world and the banner. Every click
 * except Exit plays the button sound, and each waits 0.1 s before acting. Enable and disable also
 * keep the top bar's button in step with whether the menu is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;



public class MainMenuUI : MonoBehaviour {
    public GameObject ref_soldier;
    public GameObject SettingDialouge;
	public GameObject ExitDialouge;
	public GameObject removeAdsButton;
	public GameObject Daily_Panel;
	private bool enable;
	public GameObject Video_Dialouge;
	public GameObject Language_Pannel;
	public bool isplaypressed;
	
	
	/// <summary>
	/// enable is set only by OnDisable, so ChangeButton runs once per disable and once on the
	/// enable that follows, while the very first enable skips it.
	/// </summary>
	void OnEnable(){
		if(enable){
		Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
		enable = false;
		Debug.Log("OnEnalbe called ");
		}

		// Cleared on every enable; the level picker's Next button sets it to true before switching
		// screens.
		isplaypressed = false;
		Language_Pannel.SetActive(false);
	}
	void OnDisable(){
		Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
		enable = true;
	}
	
	 void Awake(){

		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();

		// Unity Ads is initialized whenever removeAds is 0, on any platform; the isSupported
		// branch below repeats that on supported platforms and logs otherwise.
		if(PlayerPrefs.GetInt("removeAds",0) == 0){
			Advertisement.Initialize("UNITY_ADS_GAME_ID");
		}
		//Ads  	
		if(Advertisement.isSupported){
		if(PlayerPrefs.GetInt("removeAds",0) == 0){
 	  		Advertisement.Initialize("UNITY_ADS_GAME_ID");
		 }
		}else{
			Debug.Log("Platform not supported");
		}

		// A missing removeAds key is written as 0 and the button shown. A stored 1 hides the
		// button, and any other stored value leaves the button as it is.
		if(PlayerPrefs.HasKey("removeAds")){
		if(PlayerPrefs.GetInt("removeAds",0) == 1){
			removeAdsButton.SetActive(false);
		}
		}else{
			PlayerPrefs.SetInt("removeAds",0);
			removeAdsButton.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {

		if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
		{
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
		}
		Debug.Log("EASY PISSY MAN");
		Singleton<Game_Controller>.Instance.ref_MainMenuUI = this;
		Video_Dialouge.SetActive(false);
		SettingDialouge.SetActive(false);
		ExitDialouge.SetActive(false);
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();
	 
	}
	void ShowChart()
	{
		Debug.Log("showing chart boost ");
	}
	
	public void ButtonClicked(string name)
	{
		StartCoroutine(butttonClick(name));
	}

	private void showInterstitail()
    {
		if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().interstitial != null){
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}
	private IEnumerator butttonClick(string name)
	{
		 

		// Exit skips the click sound but still waits 0.1 s like the other names.
		if (name != "Exit") {
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		}
		
		yield return new WaitForSeconds(0.1f);

		switch(name)
		{	
			
			case "Play":
				   ActionHandler.setUIScreen(2);				
			break;
		
			// MoreApps, RateUs and remove_ads match but do nothing, and names with no matching
			// case also do nothing.
			case "MoreApps":
			
			break;

			case "RateUs":
				
			break;
			
			// Setting, Exit and Daily_Reward each deactivate the fake world, and they show the
			// banner only when it has already been created.
			case "Setting":
				GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
				SettingDialouge.SetActive(true);
				if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
				{
					GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
				}
						
			break;
			
			case "FreeCoins":
			Video_Dialouge.SetActive(true);
			break;
			
			case "Exit":
				GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
				if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
                {
					GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
                }
				ExitDialouge.SetActive(true);
				break;
			
			case "Daily_Reward":
				ref_soldier.SetActive(false);
				GameObject.Find("Fake_World").gameObject.GetComponent<Handle_fakeWorld>().is_worldActive(false);
				Daily_Panel.SetActive(true);
				if(GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView != null)
                {
					GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Show();
                }
				break;

			case "Game_Featured":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.featuredgame");
				break;

			case "Language":
			ActionHandler.setUIScreen(6);
				break;
				
				case "remove_ads":
				break;
				
				
		}
		
	}
		/// <summary>
		/// Waits the full 8 seconds no matter when a reply arrives, then prints whether the ping
		/// has completed by that time.
		/// </summary>
		IEnumerator CheckForConnection(){
    Ping png=new Ping("8.8.8.8");
    float startTime=Time.time;
    while(Time.time<startTime+8f){//wait the feedback from the 8.8.8.8
        yield return new WaitForSeconds(0.1f);
    }
    if(png.isDone){MonoBehaviour.print("Connected!");}
    else{MonoBehaviour.print("Not Connected!");}
}
}
