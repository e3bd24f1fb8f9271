// Stand-in for the mobile ads plugin's API (GoogleMobileAds.Api): it shows nothing and reaches no
// network. LoadAd marks an ad loaded and raises OnAdLoaded; showing a loaded full-screen ad raises
// its opening (and for the video started and rewarded) events, then closed, and uses the ad up.
// Destroy unloads an ad, and hides a banner.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra(string key, string value) { return this; }

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition
	{
		Bottom,
		TopLeft
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>The events and the loaded state every ad format shares.</summary>
	public class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		bool loaded;

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>Releases the ad: it is no longer loaded.</summary>
		public virtual void Destroy()
		{
			loaded = false;
		}

		protected void Load()
		{
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		/// <summary>Opens a loaded ad, runs what it plays between opening and closing, and uses it up.</summary>
		protected void Open(Action playing)
		{
			if (!loaded)
				return;
			loaded = false;
			if (OnAdOpening != null)
				OnAdOpening(this, EventArgs.Empty);
			playing();
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	/// <summary>A banner shows once loaded; Show and Hide set whether it is shown.</summary>
	public class BannerView : Ad
	{
		public bool shown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Load();
			shown = true;
		}

		public void Show()
		{
			shown = true;
		}

		public void Hide()
		{
			shown = false;
		}

		public override void Destroy()
		{
			base.Destroy();
			shown = false;
		}
	}

	public class NativeExpressAdView : Ad
	{
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Load();
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Load();
		}

		public void Show()
		{
			Open(() => { });
		}
	}

	/// <summary>One shared object for the process, made anew when the host restarts.</summary>
	public class RewardBasedVideoAd : Ad
	{
		static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		static RewardBasedVideoAd()
		{
			Host.Restarted += () => instance = new RewardBasedVideoAd();
		}

		public static RewardBasedVideoAd Instance
		{
			get { return instance; }
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Load();
		}

		public void Show()
		{
			Open(() =>
			{
				if (OnAdStarted != null)
					OnAdStarted(this, EventArgs.Empty);
				if (OnAdRewarded != null)
					OnAdRewarded(this, new Reward { Type = "coins", Amount = 1 });
			});
		}
	}
}
