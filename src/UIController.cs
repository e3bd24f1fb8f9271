/*
 * Runs the in-level UI and its flow. It registers itself on Game_Controller in Start, throttles
 * held fire, drives the health bar and medkit refill, handles jump and crosshair toggles, and
 * routes button names to pause, resume, home, restart, next-level and intro-skip actions.
 * ref_gameStatus moves from None to Complete on either a win or a loss, and the guards in
 * GameCompleted and GameFailed keep the result panels and ads from being scheduled twice. Pausing
 * sets Time.timeScale to 0; Resume, Home, Restart and Next set it back to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIController : MonoBehaviour
{
    #region UNITY_VARIABALES

    public GameObject ref_fpsPlayer_root;
    public GameObject ref_fpsPlayer;
    public GameObject ref_fpsWeapons;
    public Camera ref_mainCam;
    public FPSPlayer ref_FPSPlayer_component;

    public GameObject[] ref_GamePlay_panels;

    public GameObject[] ref_objects_fake_Intro;

    /// <summary>
    /// None is the playing state; a win or a loss sets Complete, after which Escape no longer
    /// pauses and further win or fail calls are ignored.
    /// </summary>
    public enum GameStatus
    {
        None,
        Running,
        Complete
    }

    public float oxygen_Value;
    public Image ref_crossHair;
    public AudioSource ref_oxygenSoud;

    public GameObject ref_skip;
    public GameObject ref_LoadingScreen;

    public GameObject[] ref_gameStatusPanel;

    public GameObject[] ref_objs_To_Hide;
    public GameObject ref_fake_World;

    [HideInInspector]
    public bool can_Jump;

    public GameObject ref_painObj;
    public Text ref_ammos_Info;
    public Image ref_HealthBar;
    public Image ref_OxygenBar;
    public Text ref_availble_HealthTEXT;
    [HideInInspector]
    public bool canFire;

    float lastFireTime;

    int weaponIndex;

    public GameObject[] ref_basicUI;
    public GameObject ref_damgaeFader;

    public GameStatus ref_gameStatus;

    [HideInInspector]
    public bool is_Firing;
    [HideInInspector]
    public bool is_reloading;

    public GameObject ChangeModeButton;
    /// <summary>
    /// Blocks new jumps until reset_jumpTime runs, one second after a jump.
    /// </summary>
    bool can_Click = true;

    bool can_call_Status = true;

    public Text Remaining_Time;

    #endregion UNITY_VARIABALES

    void Awake()
    {
        // The sound controller may be absent, so it is checked before its background source is
        // stopped.
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController.ref_AudioSourceBG.Stop();
    }

    void Start()
    {
        // Publishes this instance on Game_Controller; until Start runs, the singleton does not
        // point to it.
        Singleton<Game_Controller>.Instance.ref_UIController = this;
        weaponIndex = 0;
        ref_HealthBar.color = Color.green;
        update_Health();
    }

    void disableObjectsForGameFail_VIDEO()
    {
        foreach (GameObject item in ref_objs_To_Hide)
        {
            item.SetActive(false);
        }
    }

    void Update()
    {
        // While fire is held, FireG is called at most once per 0.27 s. lastFireTime holds the time
        // of the last call: a call at 10.00 allows the next after 10.27.
        if (canFire)
        {
            if ((Time.time - lastFireTime) > 0.27f)
            {
                FireG();
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true on every frame the key is held, so the activeSelf check stops the
            // pause, and its click sound, from being reapplied. Pausing only happens while the
            // status is None.
            if (ref_gameStatus.Equals(GameStatus.None) && !ref_gameStatusPanel[0].activeSelf)
            {
                if (Singleton<Game_Controller>.Instance.ref_soundController != null)
                    Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
                Time.timeScale = 0;
                ref_gameStatusPanel[0].SetActive(true);
            }
        }
    }

    public void play_whistle()
    {
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController.play_whistle_fishes();
    }

    void GameCompleteVoiceOver()
    {
        Singleton<Game_Controller>.Instance.ref_soundController.playGameComplete();
    }

    public void GameCompleted()
    {
        // Once Complete, a later win or loss does nothing, so the voice-over and the result panel
        // are scheduled only once.
        if (ref_gameStatus.Equals(GameStatus.Complete))
            return;

        // Invoke runs on scaled time: the voice-over plays 2 s and the result panel 7 s after the
        // win, and both wait while timeScale is 0.
        Invoke("GameCompleteVoiceOver", 2f);
        Invoke("GameComplete", 7f);

        ref_gameStatus = GameStatus.Complete;
    }

    public void GameFailed()
    {
        // A loss after a win is ignored, and so is a second loss, since both paths set Complete.
        if (ref_gameStatus.Equals(GameStatus.Complete))
            return;

        can_call_Status = false;
        Invoke("GameFail", 0.24f);

        ref_gameStatus = GameStatus.Complete;
    }

    void GameComplete()
    {
        ref_gameStatusPanel[1].SetActive(true);
		// GameObject.Find returns only active objects, so an active object named Admob with
		// GoogleMobileAdsDemoScript must exist when the panel opens.
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_rewarded_Video_Admob_Unity();


    }
    void GameFail()
    {
        ref_gameStatusPanel[2].SetActive(true);
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_rewarded_Video_Admob_Unity();


    }

    public void ResetTime()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Any name not matched in butttonClick only plays the click sound.
    /// </summary>
    public void ButtonClicked(string name)
    {
        StartCoroutine(butttonClick(name));
    }

    IEnumerator butttonClick(string btn_name)
    {
        if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

        yield return new WaitForSeconds(0.1f);

        switch (btn_name)
        {
            case "featured_game":
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.featured.game");
            break;

            case "Pause":

            // The joystick reference may be null, so it is checked before being hidden here and
            // shown again on Resume and Skip.
            if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(false);

			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_rewarded_Video_Admob_Unity();

            // Panel 0 is the pause panel, the same one Escape opens in Update.
            Time.timeScale = 0f;
            ref_gameStatusPanel[0].SetActive(true);
            break;
            case "Resume":
            Time.timeScale = 1f;

            if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(true);

            ref_gameStatusPanel[0].SetActive(false);


            break;

            case "Home":
            
			// bannerView may be null, so Hide is called only when it is set.
			if ( GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView!=null){
			
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
			
			}
			
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_rewarded_Video_Admob_Unity();

			// Time is restored before the loading screen, so a game left through Home from the
			// pause panel does not stay frozen.
			Time.timeScale = 1f;
            ref_LoadingScreen.SetActive(true);
            break;

            case "Restart":

			if ( GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView!=null){
			
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerView.Hide();
			
			             }

            Time.timeScale = 1f;
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().show_rewarded_Video_Admob_Unity();
            // Reloads the active scene by name; timeScale is reset first because it persists
            // across scene loads.
            SceneManager.LoadScene(Application.loadedLevelName);
            break;

            case "Next":

            // The ad shows only when the getFreeCoins placement is ready and the removeAds pref is
            // still 0.
            if (Advertisement.IsReady("getFreeCoins") && PlayerPrefs.GetInt("removeAds", 0) == 0)
            {
                //show ad
                Advertisement.Show("getFreeCoins");
            }
            Time.timeScale = 1f;
            ref_LoadingScreen.SetActive(true);
            // The level counter on Game_Controller is raised before the same scene is reloaded.
            Singleton<Game_Controller>.Instance.selected_Level += 1;
            SceneManager.LoadScene(Application.loadedLevelName);
            break;

            case "Skip":

            if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic != null)
                Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_joystic.SetActive(true);

            ref_skip.SetActive(false);
            break;
            case "Skip_Intro":
            // Intro objects are hidden at once, while the player root and gameplay panels are
            // enabled 0.1 s later by enable_Player.
            Invoke("enable_Player", 0.1f);
            foreach (GameObject item in ref_objects_fake_Intro)
            {
                item.SetActive(false);
            }
            break;
        }
    }

    void enable_Player()
    {
        ref_fpsPlayer_root.SetActive(true);
        foreach (GameObject item in ref_GamePlay_panels)
        {
            item.SetActive(true);
        }
    }

    /// <summary>
    /// Turns player, weapons and main camera on or off together.
    /// </summary>
    public void set_obj_status(bool status)
    {
        ref_fpsPlayer.SetActive(status);
        ref_fpsWeapons.SetActive(status);
        ref_mainCam.enabled = status;
    }

    public void set_Ammos_Status(int bullet_Left, int total_Ammos)
    {
        // Formats as loaded/total, for example 12 and 60 give 12/60.
        ref_ammos_Info.text = bullet_Left + "/" + total_Ammos;
    }

    public void damage_HealthBAR(float damge)
    {
        if (ref_painObj != null)
            ref_painObj.SetActive(true);

        // damge is a percentage of a full bar: 35 takes fillAmount from 1.0 to 0.65. Unity clamps
        // fillAmount to the 0 to 1 range.
        ref_HealthBar.fillAmount -= damge / 100;
        if (ref_damgaeFader != null)
        {
            ref_damgaeFader.SetActive(true);
        }

        // The bounds are strict: 0.65 turns yellow, 0.35 red, and exactly 0.4 or 0.7 keeps the
        // previous colour; only reset_HealthBAR sets green again.
        if (ref_HealthBar.fillAmount > 0.4f && ref_HealthBar.fillAmount < 0.7f)
        {
            ref_HealthBar.color = Color.yellow;
        }
        if (ref_HealthBar.fillAmount < 0.4f)
        {
            ref_HealthBar.color = Color.red;
        }

        // fillAmount bottoms out at 0, so a hit that empties the bar calls GameFailed, which
        // ignores repeats.
        if (ref_HealthBar.fillAmount <= 0)
        {
            GameFailed();
        }
    }

    public void reset_HealthBAR()
    {
        ref_HealthBar.fillAmount = 1;
        ref_HealthBar.color = Color.green;
    }
    void update_Health()
    {
    }
    public void consume_Health()
    {
        // The pref defaults to 1, so a player with no saved value has one medkit; with none left
        // nothing happens.
        int madikit = PlayerPrefs.GetInt("Madikit", 1);
        if (madikit > 0)
        {
            reset_HealthBAR();
            PlayerPrefs.SetInt("Madikit", madikit - 1);
            // Oxygen is raised by 15 one second after the refill.
            Invoke("AddingTimeEffect", 1);
            update_Health();
        }

    }

    void AddingTimeEffect()
    {
        oxygen_Value += 15f;
    }

    public void firePressed()
    {
        canFire = true;
    }

    public void fireReleased()
    {
        canFire = false;
    }

    public void weaponChange()
    {
        ref_crossHair.enabled = true;
        // The mode button is locked for 2 s after a change, until VisibleChangeModeButton
        // re-enables it.
        ChangeModeButton.GetComponent<Button>().interactable = false;
        weaponIndex++;
        Debug.Log("sam gee" + weaponIndex);
        Invoke("VisibleChangeModeButton", 2f);
    }
    void VisibleChangeModeButton()
    {
        ChangeModeButton.GetComponent<Button>().interactable = true;
    }

    public void zoom()
    {
        if (ref_crossHair.enabled == true)
        {
            ref_crossHair.enabled = false;
        }
        else
        {
            ref_crossHair.enabled = true;
        }
    }

    public void jump()
    {
        if (!can_Click)
            return;

        // can_Jump is a 0.1 s pulse, and can_Click blocks taps for 1 s: a tap at 5.0 s sets
        // can_Jump until 5.1 s, and the next tap counts after 6.0 s.
        can_Jump = true;
        can_Click = false;
        Invoke("jump_back", 0.1f);
        Invoke("reset_jumpTime", 1f);
    }
    public void jump_back()
    {
        can_Jump = false;
    }

    void reset_jumpTime()
    {
        can_Click = true;
    }

    public void FireG()
    {
        lastFireTime = Time.time;
    }


    public void restrat()
    {
        // Reloads the current scene by build index without touching Time.timeScale.
        Application.LoadLevel(Application.loadedLevel);
    }

    void set_UIStatus(bool UI_Status)
    {
        foreach (GameObject item in ref_basicUI)
        {
            item.SetActive(UI_Status);
        }
    }
}
