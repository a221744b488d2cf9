// Plain stand-in for the AdMob SDK (not Google's code): no network here, so every load is filled at
// once; each call prints what a player would see or what the network would be told.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoogleMobileAds
{
	/// <summary>Where the stand-in prints its lines.</summary>
	public static class AdMobLog
	{
		public static void Print(string line) => Console.WriteLine("AdMob: " + line);
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) => AdMobLog.Print("initialised with app id " + appId);
	}

	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class RewardBasedVideoAd
	{
	}

	/// <summary>Keeps what its builder is given.</summary>
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		readonly List<string> testDevices = new List<string>(), keywords = new List<string>();
		readonly Dictionary<string, string> extras = new Dictionary<string, string>();
		Gender gender;
		DateTime? birthday;
		bool? childDirected;

		public override string ToString() =>
			"test devices " + string.Join(", ", testDevices) + "; keywords " + string.Join(", ", keywords) + "; gender " + gender +
			"; birthday " + birthday?.ToString("yyyy-MM-dd") + "; child-directed " + childDirected +
			"; extras " + string.Join(", ", extras.Select(e => e.Key + "=" + e.Value));

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public Builder AddKeyword(string keyword)
			{
				request.keywords.Add(keyword);
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				request.gender = gender;
				return this;
			}

			public Builder SetBirthday(DateTime birthday)
			{
				request.birthday = birthday;
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				request.childDirected = tagForChildDirectedTreatment;
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				request.extras[key] = value;
				return this;
			}

			public AdRequest Build() => request;
		}
	}

	/// <summary>What banners and interstitials share (stand-in only): the unit id, loading and the events.</summary>
	public abstract class Ad
	{
		readonly string kind;
		protected readonly string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad(string kind, string adUnitId)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		protected void Print(string what) => AdMobLog.Print(kind + " " + what + ": " + adUnitId);

		/// <summary>
		/// Unlike the SDK, which requests an ad over the network and raises OnAdLoaded or
		/// OnAdFailedToLoad later, this stub marks the ad loaded and raises OnAdLoaded at once,
		/// inside the call, and never raises OnAdFailedToLoad.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Print("loaded with " + request);
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
			Print("destroyed");
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId)
		{
		}

		public void Show() => Print("shown");

		public void Hide() => Print("hidden");
	}

	/// <summary>Shows once: after Show it is no longer loaded.</summary>
	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("interstitial", adUnitId)
		{
		}

		public bool IsLoaded() => loaded;

		/// <summary>
		/// The SDK raises OnAdOpening when an interstitial is shown and OnAdClosed when the player
		/// closes it, but this stub raises neither.
		/// </summary>
		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				Print("shown");
			}
		}
	}
}
