using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Keeps one ad manager alive across scenes. Every load and show checks the "removeAds" PlayerPrefs
/// flag, and a missing key counts as 0, so ads stay on.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
        public static GoogleMobileAdsDemoScript ref_googleAdsInstance;
        public NativeExpressAdView nativeExpressAd;
        public BannerView bannerView;
        public InterstitialAd interstitial;
        public RewardBasedVideoAd rewardBasedVideo;
        public float deltaTime = 0.0f;
        /// <summary>
        /// The first instance becomes the shared reference and survives scene loads. Any later
        /// copy, such as one in a reloaded scene, destroys itself so only one set of ad objects
        /// exists.
        /// </summary>
        void Awake()
        {
                if (!ref_googleAdsInstance)
                {
                        ref_googleAdsInstance = this;
                        DontDestroyOnLoad(gameObject);
                }
                else
                {
                        Destroy(gameObject);
                }
        }

        public static string outputMessage = string.Empty;
        public static string OutputMessage
        {
                set { outputMessage = value; }
        }
        /// <summary>
        /// RewardBasedVideoAd.Instance is one shared SDK object, so the handlers attached here also
        /// fire for loads started by RequestRewardBasedVideo.
        /// </summary>
        void Start()
        {
                // Get singleton reward based video ad reference.
                this.rewardBasedVideo = RewardBasedVideoAd.Instance;

                // Called when an ad request has successfully loaded.
                rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
                // Called when an ad request failed to load.
                rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
                // Called when an ad is shown.
                rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
                // Called when the ad starts to play.
                rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
                // Called when the user should be rewarded for watching a video.
                rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
                // Called when the ad is closed.
                rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
                // Called when the ad click caused the user to leave the application.
                rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }
        // Update is called once per frame



        void Update()
        {
                // Moving average of frame time with weight 0.1. From an average of 0.016 s, one
                // 0.116 s frame moves it only to 0.016 + 0.1 × 0.1 = 0.026 s.
                deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        }
        /////########################################################################################################################
        //admob banner at bottom
        public void RequestBanner()
        {
                // Each call destroys the previous BannerView and builds a new one in the field.
                // Handlers are attached before LoadAd so the load result is caught. The view is
                // created even when ads are removed, but it is then never loaded.
                string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
                if (bannerView != null)
                {
                        bannerView.Destroy();
                }
                // Create a 320x50 banner at the bottom of the screen.
                bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

                // Called when an ad request has successfully loaded.
                this.bannerView.OnAdLoaded += this.HandleAdLoaded;
                // Called when an ad request failed to load.
                this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
                // Called when an ad is clicked.
                this.bannerView.OnAdOpening += this.HandleAdOpened;
                // Called when the user returned from the app after an ad click.
                this.bannerView.OnAdClosed += this.HandleAdClosed;
                // Called when the ad click caused the user to leave the application.
                this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
                if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                {
                        bannerView.LoadAd(createAdRequest());
                        //loading banner with banner request
                }
        }

        /// <summary>
        /// Same pattern as the banner: a new InterstitialAd replaces the destroyed one on every
        /// call. ShowInterstitial needs this to have run at least once, because it reads the field
        /// without a null check.
        /// </summary>
        public void RequestInterstitial()
        {
                string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
                if (interstitial != null)
                {
                        interstitial.Destroy();
                }
                //instace of interstitial with adunit id
                interstitial = new InterstitialAd(adUnitId);

                // Called when an ad request has successfully loaded.
                this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
                // Called when an ad request failed to load.
                this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
                // Called when an ad is clicked.
                this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
                // Called when the user returned from the app after an ad click.
                this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
                // Called when the ad click caused the user to leave the application.
                this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
                if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                {
                        interstitial.LoadAd(createAdRequest());
                        //loading interstitial ad with ad request created by us
                }
        }

        /// <summary>
        /// Shared request for the banner, interstitial and rewarded video. The native ad builds its
        /// own empty request instead.
        /// </summary>
        public AdRequest createAdRequest()
        {
                //creating ad request by builder methode and adding test devide and keywords and gender or birthday and about child and color in background
                return new AdRequest.Builder()
                        .AddTestDevice("SIMULATOR")  // Simulator. This is for Editor
                        .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
                        .AddKeyword("game")
                        .SetGender(Gender.Male)
                        .SetBirthday(new DateTime(1985, 1, 1))
                        .TagForChildDirectedTreatment(false)
                        .AddExtra("color_bg", "9B30FF")
                        .Build();
        }

        /// admob rewarded video
        public void RequestRewardBasedVideo()
        {
                // The local has the same name as the field, but both point at the same SDK
                // singleton, so a video loaded here is shown through the field.
                string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
                RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

                if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                {
                        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
                }
        }
        /// /ad methods show video and banners
        //show admob interstial ad
        public void ShowInterstitial()
        {
                //checking if its loaded show ad
                if (interstitial.IsLoaded())
                {
                        // The flag is checked again at show time, so an ad that loaded before the
                        // flag was set is still not shown.
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        {
                                interstitial.Show();
                        }
                        //to show interstitial
                }
                else
                {
                        Debug.Log("Interstitial is not ready yet.");
                }
        }

        //show admob banner
        public void ShowBanner()
        {
                if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                {
                        bannerView.Show();
                }
                //to show banner at its adposition top or bottom
        }

        //hide banner
        public void HideBanner()
        {
                // Needs RequestBanner to have run first. The view is only hidden, not destroyed,
                // so ShowBanner can bring it back.
                bannerView.Hide();
        }
        /// admob methods as a fallback to show video
        public void show_custom_Video()
        {
                // Unity Ads is tried first and AdMob rewarded video only as a fallback. If neither
                // is ready, nothing is shown and nothing is logged.
                if (Advertisement.IsReady())
                {
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        { Advertisement.Show(); }

                }
                else if (rewardBasedVideo.IsLoaded())
                {
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        { rewardBasedVideo.Show(); }
                        //if admob video is loaded show it

                }
        }

        /// <summary>
        /// Opposite order to show_custom_Video: AdMob is tried first, then Unity Ads.
        /// </summary>
        public void show_rewarded_Video_Admob_Unity()
        {
                if (rewardBasedVideo.IsLoaded())
                {
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        {
                                rewardBasedVideo.Show();
                        }
                }
                else
                {
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        {
                                ShowOptions options = new ShowOptions();
                                options.resultCallback = result =>
                                {
                                        Debug.Log(result.ToString());
                                };
                                // A null placement uses the default Unity Ads placement. The
                                // result is only logged, so this path grants no reward.
                                Advertisement.Show(null, options);
                        }

                }
        }
        //show admob reward based vidoes
        public void ShowRewardBasedVideo()
        {
                if (rewardBasedVideo.IsLoaded())
                {
                        if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                        {
                                rewardBasedVideo.Show();
                        }
                }
                else
                {
                        MonoBehaviour.print("Reward based video ad is not ready yet.");
                }
        }

        /// /////////////////************************ad methods after ad
        /// loads show show successfful admob messages
        //1 BANNER ADS events to get feedback from user

        #region Banner callback handlers

        public void HandleAdLoaded(object sender, EventArgs args)
        {
                print("HandleAdLoaded event received.");
        }

        public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
                print("HandleFailedToReceiveAd event received with message: "
                   + args.Message);
        }

        public void HandleAdOpened(object sender, EventArgs args)
        {
                print("HandleAdOpened event received");
        }

        void HandleAdClosing(object sender, EventArgs args)
        {
                print("HandleAdClosing event received");
        }

        public void HandleAdClosed(object sender, EventArgs args)
        {
                print("HandleAdClosed event received");
        }

        public void HandleAdLeftApplication(object sender, EventArgs args)
        {
                print("HandleAdLeftApplication event received");
        }

        #endregion
        //////////////////***********************************ADMOB INTERSTIAL VIDEOS EVENT METHODS.
        #region Interstitial callback handlers

        public void HandleInterstitialLoaded(object sender, EventArgs args)
        {
                print("HandleInterstitialLoaded event received.");
        }

        public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
                print("HandleInterstitialFailedToLoad event received with message: "
                   + args.Message);
        }

        public void HandleInterstitialOpened(object sender, EventArgs args)
        {
                print("HandleInterstitialOpened event received");
        }

        void HandleInterstitialClosing(object sender, EventArgs args)
        {
                print("HandleInterstitialClosing event received");
        }

        public void HandleInterstitialClosed(object sender, EventArgs args)
        {
                print("HandleInterstitialClosed event received");
        }

        public void HandleInterstitialLeftApplication(object sender, EventArgs args)
        {
                print("HandleInterstitialLeftApplication event received");
        }

        #endregion
        ///#####################ADMOB REWARD BASED VIDEO ADS EVENT METHODS.
        #region RewardBasedVideo callback handlers

        public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
        {
                print("HandleRewardBasedVideoLoaded event received.");
        }

        public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
                print("HandleRewardBasedVideoFailedToLoad event received with message: "
                                    + args.Message);
        }

        public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
        {
                print("HandleRewardBasedVideoOpened event received");
        }

        public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
        {
                print("HandleRewardBasedVideoStarted event received");
        }

        public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
        {
                print("HandleRewardBasedVideoClosed event received");
        }

        /// <summary>
        /// Only logs the reward type and amount. Nothing here credits the player.
        /// </summary>
        public void HandleRewardBasedVideoRewarded(object sender, Reward args)
        {
                string type = args.Type;
                double amount = args.Amount;
                print("Obrevia HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " " + type);
        }

        public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
        {
                print("HandleRewardBasedVideoLeftApplication event received");
        }

        #endregion

        #region NativeExpressInitialization

        /// <summary>
        /// Unlike the other requests, this one skips the shared request settings; like them, it
        /// loads nothing while ads are removed. The 320x150 view is anchored at the top left.
        /// </summary>
        public void RequestNativeExpressAdView()
        {
                string adUnitId = "YOUR_NATIVE_EXPRESS_AD_UNIT_ID";
                if (nativeExpressAd != null)
                {
                        nativeExpressAd.Destroy();
                }
                nativeExpressAd = new NativeExpressAdView(adUnitId,
                    new AdSize(320, 150), AdPosition.TopLeft);

                if (PlayerPrefs.GetInt("removeAds", 0) == 0)
                {
                        nativeExpressAd.LoadAd(new AdRequest.Builder().Build());
                }

                // Called when an ad request has successfully loaded.
                this.nativeExpressAd.OnAdLoaded += this.HandleOnAdLoaded;
                // Called when an ad request failed to load.
                this.nativeExpressAd.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
                // Called when an ad is clicked.
                this.nativeExpressAd.OnAdOpening += this.HandleOnAdOpened;
                // Called when the user returned from the app after an ad click.
                this.nativeExpressAd.OnAdClosed += this.HandleOnAdClosed;
                // Called when the ad click caused the user to leave the application.
                this.nativeExpressAd.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
                Debug.Log("native ad initializzed");
        }
        public void showNativeAd()
        {

        }

        #endregion

        #region NativeExpress callback handlers

        public void HandleOnAdLoaded(object sender, EventArgs args)
        {
                MonoBehaviour.print("Ad loaded");
        }

        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
                MonoBehaviour.print("Ad failed to load: " + args.Message);
        }

        public void HandleOnAdOpened(object sender, EventArgs args)
        {
                MonoBehaviour.print("Ad opened: ");
        }

        public void HandleOnAdClosed(object sender, EventArgs args)
        {
                MonoBehaviour.print("Ad opened: ");
        }

        public void HandleOnAdLeavingApplication(object sender, EventArgs args)
        {
                MonoBehaviour.print("Ad opened: ");
        }

        #endregion
}
