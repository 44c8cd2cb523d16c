// Stand-in for the Google Mobile Ads Unity plug-in (AdMob), namespace GoogleMobileAds.Api: only
// the members the game calls (AdController, and the types src/GoogleMobileAds/Common names).
// No ad network is reached. Ads load at once, unless the environment variable ADS_OFFLINE is "1"
// when LoadAd is called: then the load fails and OnAdFailedToLoad is raised. A shown ad prints one
// line to the console; a shown rewarded video rewards and closes before Show returns.
using System;

namespace GoogleMobileAds.Api
{
	// An ad request, made with new AdRequest.Builder().Build().
	public class AdRequest
	{
		private AdRequest() { }

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	// What a rewarded video grants; the game only needs to know that it rewarded.
	public class Reward : EventArgs
	{
	}

	internal static class AdNetwork
	{
		// Read at each load, so a test or player can go offline and back.
		internal static bool IsOffline()
		{
			return Environment.GetEnvironmentVariable("ADS_OFFLINE") == "1";
		}
	}

	// Rewarded video; one shared instance, as in the plug-in.
	public class RewardBasedVideoAd
	{
		private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

		private bool loaded;

		public static RewardBasedVideoAd Instance
		{
			get { return instance; }
		}

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		private RewardBasedVideoAd() { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			if (AdNetwork.IsOffline())
			{
				loaded = false;
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
				return;
			}
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Console.Out.WriteLine("Ad shown: rewarded video");
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	// Full-screen interstitial ad.
	public class InterstitialAd
	{
		private bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = !AdNetwork.IsOffline();
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Console.Out.WriteLine("Ad shown: interstitial");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
