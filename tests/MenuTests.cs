// Jobs 1 to 6, 12, 16 and 17 of shared/JOBS.md, and the rules of the menu side.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this is false both for a missing object and
	/// for one that exists but is switched off.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void Splash_plays_its_clip_fills_the_bar_and_loads_the_menu()
	{
		// Reset clears the host, prefs and recorded lines, so the jingle count and the scene
		// checks start from nothing.
		Host.Reset();
		Host.Load_First_Scene(Scenes.Splash);
		Image bar = Play.Find<Image>();
		// After the first 10 steps the jingle has played once and the bar reads 0.06, compared to
		// three decimals.
		Host.Step(10);
		Assert.Equal(1, Play.Heard("splash_jingle"));
		Assert.Equal(0.06f, bar.fillAmount, 3);
		// At 165 steps in total the splash is still loaded; by 175 the main menu has replaced it.
		Host.Step(155);
		Assert.Equal(Scenes.Splash, Application.loadedLevelName);
		Host.Step(10);
		Assert.Equal(Scenes.Main_Menu, Application.loadedLevelName);
	}

	[Fact]
	public void Main_menu_requests_the_ads_hides_banner_and_dialogs_plays_music_and_registers()
	{
		Play.Menu();
		GoogleMobileAdsDemoScript ads = Play.Find<GoogleMobileAdsDemoScript>();
		MainMenuUI menu = Play.Find<MainMenuUI>();
		// The banner is loaded but not shown. The interstitial, the rewarded video and the
		// Advertisement ads are all ready after the menu's first frame.
		Assert.True(ads.bannerView.IsLoaded());
		Assert.False(ads.bannerView.shown);
		Assert.True(ads.interstitial.IsLoaded());
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		Assert.True(Advertisement.IsReady());
		// The -1 default proves the key was written as 0, not merely missing.
		Assert.Equal(0, PlayerPrefs.GetInt("removeAds", -1));
		Assert.True(menu.removeAdsButton.activeSelf);
		Assert.False(menu.SettingDialouge.activeSelf || menu.ExitDialouge.activeSelf || menu.Video_Dialouge.activeSelf);
		Assert.True(Game_Controller.Instance.ref_soundController.ref_AudioSourceBG.isPlaying);
		Assert.Same(menu, Game_Controller.Instance.ref_MainMenuUI);
	}

	[Fact]
	public void Removed_ads_load_and_show_nothing_and_hide_the_remove_ads_button()
	{
		// A saved removeAds of 1 must suppress every format and hide the purchase button.
		Play.Menu(("removeAds", 1));
		GoogleMobileAdsDemoScript ads = Play.Find<GoogleMobileAdsDemoScript>();
		Assert.False(Play.Find<MainMenuUI>().removeAdsButton.activeSelf);
		Assert.False(Advertisement.IsReady());
		// The native ad is requested here so that this format is also shown to stay unloaded.
		ads.RequestNativeExpressAdView();
		Assert.False(ads.bannerView.IsLoaded() || ads.interstitial.IsLoaded() || ads.nativeExpressAd.IsLoaded());
		Assert.False(RewardBasedVideoAd.Instance.IsLoaded());

		// The pref is lowered to 0 only while loading, then raised back to 1. The show calls must
		// therefore read the pref again at show time; a loaded ad alone must not get them shown.
		PlayerPrefs.SetInt("removeAds", 0);
		ads.RequestInterstitial();
		ads.RequestRewardBasedVideo();
		PlayerPrefs.SetInt("removeAds", 1);
		ads.ShowInterstitial();
		ads.ShowRewardBasedVideo();
		ads.ShowBanner();
		Assert.False(Play.Said("HandleInterstitialOpened event received") || Play.Said("HandleRewardBasedVideoOpened event received"));
		Assert.False(ads.bannerView.shown);
	}

	/// <summary>
	/// Exit expects no click sound while the other two expect one. All three hide the backdrops,
	/// switch on Fake_World and show the banner.
	/// </summary>
	[Theory]
	[InlineData("Setting", "Setting_Dialog", 1)]
	[InlineData("Exit", "Exit_Dialog", 0)]
	[InlineData("Daily_Reward", "Daily_Reward_Panel", 1)]
	public void Setting_exit_and_daily_reward_switch_the_world_off_open_their_dialog_and_show_the_banner(string button, string dialog, int clicks)
	{
		Play.Menu();
		Play.Find<MainMenuUI>().ButtonClicked(button);
		Assert.Equal(clicks, Play.Heard("button_click"));
		// The dialog is absent on the click frame and appears only once 0.2 seconds have run.
		Assert.False(Shown(dialog));
		Host.Run(0.2f);
		Assert.True(Shown(dialog));
		Assert.False(Shown("Backdrop_Hills") || Shown("Backdrop_Camp"));
		Assert.True(Shown("Fake_World"));
		Assert.True(Play.Find<GoogleMobileAdsDemoScript>().bannerView.shown);
	}

	[Theory]
	[InlineData("Play", "Selection")]
	[InlineData("Language", "Language_Panel")]
	[InlineData("FreeCoins", "Video_Dialog")]
	public void Play_language_and_free_coins_open_their_screen(string button, string screen)
	{
		Play.Menu();
		Play.Find<MainMenuUI>().ButtonClicked(button);
		Host.Run(0.2f);
		Assert.True(Shown(screen));
		// The main menu stays visible only for FreeCoins. Play and Language replace it with their
		// screen.
		Assert.Equal(button == "FreeCoins", Shown("Main_Menu"));
	}

	[Fact]
	public void Game_featured_opens_its_address()
	{
		Play.Menu();
		Play.Find<MainMenuUI>().ButtonClicked("Game_Featured");
		Host.Run(0.2f);
		// Only the https scheme is checked, not the exact address.
		Assert.Contains(Host.Lines, line => line.StartsWith("open url: https://"));
	}

	[Fact]
	public void Top_bar_button_changes_each_time_the_menu_hides_and_shows()
	{
		Play.Menu();
		Assert.True(Shown("Top_Bar_Gold"));
		Play.Find<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Assert.True(Shown("Top_Bar_Back") && !Shown("Top_Bar_Gold"));
		// Returning to screen 0 brings back the menu, and the top bar swaps Back for Gold again.
		ActionHandler.setUIScreen(0);
		Assert.True(Shown("Top_Bar_Gold") && !Shown("Top_Bar_Back"));
	}

	[Fact]
	public void Ui_event_hands_the_screen_to_the_action_handler()
	{
		Play.Menu();
		// Status 6 is expected to reach the action handler as the language screen and to hide the
		// main menu.
		EventManager.UIStatus(6);
		Assert.True(Shown("Language_Panel"));
		Assert.False(Shown("Main_Menu"));
	}

	[Fact]
	public void Exit_dialog_hides_the_soldier_opens_a_game_and_no_closes_it()
	{
		Play.Menu();
		Play.Find<MainMenuUI>().ButtonClicked("Exit");
		Host.Run(0.2f);
		Exit_Screen exit = Play.Find<Exit_Screen>();
		Assert.False(Shown("Menu_Soldier"));
		// Entry 1 of the hot games list shows its own sprite, and clicking it logs an "open url"
		// line with that entry's link.
		Assert.Same(exit.ref_Hot_Games[1].game_Sprite, exit.ref_Hot_Games[1].game_Image.sprite);
		exit.ButtonClicked(1);
		Host.Run(0.2f);
		Assert.True(Play.Said("open url: " + exit.ref_Hot_Games[1].game_Link));
		// NO closes the dialog and restores the soldier and backdrop. It hides the banner and does
		// not quit.
		exit.BaiscButton("NO");
		Host.Run(0.2f);
		Assert.False(Shown("Exit_Dialog"));
		Assert.True(Shown("Menu_Soldier") && Shown("Backdrop_Hills"));
		Assert.False(Play.Find<GoogleMobileAdsDemoScript>().bannerView.shown);
		Assert.False(Host.Has_Quit);
	}

	[Fact]
	public void Exit_dialog_yes_quits()
	{
		Play.Menu();
		Play.Find<MainMenuUI>().ButtonClicked("Exit");
		Host.Run(0.2f);
		Play.Find<Exit_Screen>().BaiscButton("YES");
		Host.Run(0.2f);
		Assert.True(Host.Has_Quit);
	}

	[Fact]
	public void Animal_selection_colours_the_entries_and_a_click_shows_the_animal()
	{
		// With Mission1Levels at 3, the first four entries are expected as gray, white, white,
		// black.
		Play.Menu(("Mission1Levels", 3));
		Play.Find<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Animal_Selection_Handler animals = Play.Find<Animal_Selection_Handler>();
		Color[] colours = animals.ref_Animals_Details.Select(a => a.ref_animal_image.color).ToArray();
		Assert.Equal(new[] { Color.gray, Color.white, Color.white, Color.black }, colours.Take(4));

		animals.Click_Animal(2);
		Assert.Same(animals.ref_Animals_Details[2].ref_animal_sprite, animals.animal_Image.sprite);
		Assert.Equal("elephant", animals.animal_name.text);
		Assert.True(animals.Next_Btn.activeSelf);
		animals.Click_Animal(3);
		Assert.Equal("bear", animals.animal_name.text);
		Assert.False(animals.Next_Btn.activeSelf);

		// After clicking entry 1 and setting mission 2, leaving (screen 0) and re-entering (screen
		// 2) recolours the entries to white, gray, black, black. Next stays hidden.
		animals.Click_Animal(1);
		Game_Controller.Instance.selected_Mission = 2;
		ActionHandler.setUIScreen(0);
		ActionHandler.setUIScreen(2);
		colours = animals.ref_Animals_Details.Select(a => a.ref_animal_image.color).ToArray();
		Assert.Equal(new[] { Color.white, Color.gray, Color.black, Color.black }, colours.Take(4));
		Assert.False(animals.Next_Btn.activeSelf);
	}

	[Fact]
	public void Level_selection_locks_later_levels_selects_a_click_and_next_loads_play()
	{
		Play.Menu(("Mission1Levels", 2));
		Play.Find<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Level_SelectionUI levels = Play.Find<Level_SelectionUI>();
		// A level counts as open only when its button is enabled and its lock image is hidden. A
		// saved 2 opens the first two of five.
		bool[] open = levels.ref_total_levels.Select(l => l.ref_level.GetComponent<Button>().enabled && !l.ref_lockImg.activeSelf).ToArray();
		Assert.Equal(new[] { true, true, false, false, false }, open);

		// Level numbers start at 1 while the list starts at 0, so clicking level 2 marks entry
		// index 1 with ClickedSprite.
		levels.ButtonClicked(2);
		Host.Run(0.2f);
		Assert.Equal(2, Game_Controller.Instance.selected_Level);
		Assert.Same(levels.ClickedSprite, levels.ref_total_levels[1].ref_level.GetComponent<Image>().sprite);
		Assert.Same(levels.NormalSprite, levels.ref_total_levels[0].ref_level.GetComponent<Image>().sprite);

		// Re-entering the screen resets the choice to level 1, and the sprites swap back
		// accordingly.
		ActionHandler.setUIScreen(0);
		ActionHandler.setUIScreen(2);
		Assert.Equal(1, Game_Controller.Instance.selected_Level);
		Assert.Same(levels.ClickedSprite, levels.ref_total_levels[0].ref_level.GetComponent<Image>().sprite);
		Assert.Same(levels.NormalSprite, levels.ref_total_levels[1].ref_level.GetComponent<Image>().sprite);

		// Next sets isplaypressed, shows the interstitial and loads the gameplay scene within 0.2
		// seconds.
		levels.BasicButtonClick("Next");
		Host.Run(0.2f);
		Assert.True(Game_Controller.Instance.ref_MainMenuUI.isplaypressed);
		Assert.True(Play.Said("HandleInterstitialOpened event received"));
		Assert.Equal(Scenes.Gameplay, Application.loadedLevelName);
	}

	/// <summary>
	/// (0,2,3) opens one more level. (0,5,5) is capped at the five entries. (1,2,2) changes nothing
	/// when ads are removed.
	/// </summary>
	[Theory]
	[InlineData(0, 2, 3)]
	[InlineData(0, 5, 5)]
	[InlineData(1, 2, 2)]
	public void A_finished_video_opens_one_more_level_up_to_the_last(int removeAds, int open, int opened)
	{
		Play.Menu(("removeAds", removeAds), ("Mission1Levels", open));
		Play.Find<MainMenuUI>().ButtonClicked("Play");
		Host.Run(0.2f);
		Level_SelectionUI levels = Play.Find<Level_SelectionUI>();
		levels.show_videoToUnlockLevel();
		// The default of 1 is what GetInt returns if the key was never saved.
		Assert.Equal(opened, PlayerPrefs.GetInt("Mission1Levels", 1));
		Assert.Equal(opened, levels.ref_total_levels.Count(l => !l.ref_lockImg.activeSelf));
	}

	/// <summary>
	/// (1,1,2,2): finishing level 1 with one level open raises the count to 2, and repeating it
	/// keeps 2. (5,4,5,5): finishing level 5 of 5 gives 5 and never goes past it.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2, 2)]
	[InlineData(5, 4, 5, 5)]
	public void Completing_a_level_opens_the_next_once_and_never_past_the_last(int level, int open, int first, int second)
	{
		Play.Menu(("Mission1Levels", open));
		Game_Controller game = Game_Controller.Instance;
		// totalLevels is set by hand so that the cap is a known 5.
		game.totalLevels = 5;
		game.selected_Level = level;
		game.unlockNextLevel();
		Assert.Equal(first, PlayerPrefs.GetInt("Mission1Levels", 1));
		game.unlockNextLevel();
		Assert.Equal(second, PlayerPrefs.GetInt("Mission1Levels", 1));
	}

	[Fact]
	public void Sound_controller_is_kept_across_scenes_and_rotates_its_voices()
	{
		Play.Menu();
		Sound_Controller sound = Game_Controller.Instance.ref_soundController;
		// Loading the menu again must keep the same controller. The bool check uses Unity's object
		// test to show that it was not destroyed.
		Host.Load_First_Scene(Scenes.Main_Menu);
		Host.Step();
		Assert.Same(sound, Game_Controller.Instance.ref_soundController);
		Assert.True(sound);
		// Four calls cycle through three clips as 1, 2, 3, 1, which gives the counts 2, 1, 1.
		for (int i = 0; i < 4; i++)
			sound.play_whistle_fishes();
		Assert.Equal(new[] { 2, 1, 1 }, new[] { "whistle_1", "whistle_2", "whistle_3" }.Select(Play.Heard));
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 1)]
	public void Sounds_follow_the_sound_setting_and_music_the_music_setting(int sound, int music)
	{
		// The click and the alert voice each sound once only when Sound is 1. The menu music plays
		// once only when Music is 1.
		Play.Menu(("Sound", sound), ("Music", music));
		Play.Find<MainMenuUI>().ButtonClicked("FreeCoins");
		Game_Controller.Instance.ref_soundController.play_alert_Voices();
		Assert.Equal(sound, Play.Heard("button_click"));
		Assert.Equal(sound, Play.Heard("alert_voice_1"));
		Assert.Equal(music, Play.Heard("menu_music"));
	}

	[Fact]
	public void Ads_manager_is_kept_across_scenes_shows_each_format_and_falls_back()
	{
		Play.Menu();
		GoogleMobileAdsDemoScript ads = Play.Find<GoogleMobileAdsDemoScript>();
		ads.ShowBanner();
		BannerView first = ads.bannerView;
		// After the reload, the banner held before it is neither shown nor loaded, while the
		// manager itself survives.
		Host.Load_First_Scene(Scenes.Main_Menu);
		Host.Step();
		Assert.Same(ads, GoogleMobileAdsDemoScript.ref_googleAdsInstance);
		Assert.True(ads);
		Assert.False(first.shown || first.IsLoaded());

		ads.ShowBanner();
		Assert.True(ads.bannerView.shown);
		ads.ShowInterstitial();
		Assert.True(Play.Said("HandleInterstitialOpened event received"));
		// Showing the interstitial uses it up, so it is no longer loaded afterwards.
		Assert.False(ads.interstitial.IsLoaded());
		ads.RequestNativeExpressAdView();
		Assert.True(ads.nativeExpressAd.IsLoaded());

		// The first call logs the reward line and no "Finished". The second call takes the
		// fallback path, which logs "Finished".
		ads.show_rewarded_Video_Admob_Unity();
		Assert.True(Play.Said("Obrevia HandleRewardBasedVideoRewarded event received for 1 coins"));
		Assert.False(Play.Said("Finished"));
		ads.show_rewarded_Video_Admob_Unity();
		Assert.True(Play.Said("Finished"));
	}
}
