/*
 * Serves ads from three networks through one persistent singleton: AdMob banners and
 * interstitials, Chartboost interstitials and Unity Ads. Awake fills in the test IDs and the test
 * device ID, and Start then reads them. Start initializes AdMob, loads a banner and an
 * interstitial, and initializes Unity Ads. Both AdMob loaders pick a test or live unit ID from
 * isTestMode, destroy any earlier ad object, attach logging handlers and load with the request
 * built by CreateAdRequest. ShowAd uses the counter field to rotate calls across the three
 * networks.
 */
using UnityEngine ;
using System ;
using GoogleMobileAds.Api ;
using GoogleMobileAds ;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can reach the manager without a reference; a second AdsManager
	/// that wakes later would replace it here.
	/// </summary>
	public static AdsManager instance ;

	public enum Mode 
	{
		Live , 
		Test
	} ;
	BannerView bannerView ;

	public enum TestingDevice
	{
		galaxyE7,
		J7,
		galaxyTabA
	}

	InterstitialAd interstitial ;
	RewardBasedVideoAd rewardBasedVideo ;
	/// <summary>
	/// Tracks the position in the ShowAd rotation; it starts at 0 and is only ever set to 0, 1 or
	/// 2.
	/// </summary>
	int counter = 0;
	Mode gameMode ;
	public TestingDevice device ;

	/// <summary>
	/// Decided in Awake from gameMode, then read by Start, RequestBanner and RequestInterstitial to
	/// choose between test and live IDs.
	/// </summary>
	bool isTestMode = false ;
	[Header("Admob")]
	[Space(1)]
	[Header("--------------------------------------------------------------------")]
	[Header("Android")]
	public string  androidAdmobAppId ;
	public string androidAdmobBanner ;
	public string  androidAdmobInterstitial ;
	string androidAdmobTestAppId;
	string androidAdmobTestBanner ;
	string androidAdmobTestInterstitial ;
	[Header("iOS")]
	public string  iosAdmobAppId ;
	public string iosAdmobBanner ;
	public string  iosAdmobInterstitial ;
	string iosAdmobTestAppId;
	string iosAdmobTestBanner ;
	string iosAdmobTestInterstitial ;
	[Header("--------------------------------------------------------------------")]
	[Space(5)]
	[Header("Unity3D")]
	[Space(1)]
	[Header("Android")]
	public string androidUnityId;
	[Header("iOS")]
	public string iosUnityId;
	[Header("--------------------------------------------------------------------")]
	[Space(5)]
	string appId;
	string adUnitIdBanner;
	string adUnitIdInterstitial;
	/// <summary>
	/// Registered as a test device on every ad request; it is set once in Awake from the device
	/// field.
	/// </summary>
	string deviceID;

	void Awake()
	{
		// Keeps this object, and so its banner and interstitial, alive across scene loads.
		DontDestroyOnLoad (this);
		instance = this;
		// The test IDs are filled here because Start reads the test app ID when isTestMode is set.
		SetUpTestIds ();
		SetTestDeviceID ();
		if (gameMode == Mode.Test) {
			isTestMode = true;
		} 
		else {
			isTestMode = false;
		}
	}

	void Start()
	{
		// Turns on Chartboost's automatic caching, so no explicit cache call is made before
		// ShowChartboost.
		Chartboost.setAutoCacheAds(true);
			if (isTestMode) 
			{
				appId = androidAdmobTestAppId;
			}
			else
			{
				appId = androidAdmobAppId;
			}
		// AdMob is initialized with the app ID before the banner and interstitial requests that
		// follow.
		MobileAds.Initialize (appId);
		RequestBanner ();
		RequestInterstitial ();
		RequestUnityAd ();

	}

	void SetUpTestIds()
	{
		androidAdmobTestAppId = "ca-app-pub-3940256099942544~3347511713";
		androidAdmobTestBanner = "ca-app-pub-3940256099942544/6300978111";
		androidAdmobTestInterstitial = "ca-app-pub-3940256099942544/1033173712" ;
		iosAdmobTestAppId = "ca-app-pub-3940256099942544~1458002511";
		iosAdmobTestBanner = "ca-app-pub-3940256099942544/2934735716";
		iosAdmobTestInterstitial = "ca-app-pub-3940256099942544/4411468910";
	}

	void SetTestDeviceID ()
	{
		if (device == TestingDevice.galaxyE7) 
		{
			deviceID = "TEST_DEVICE_ID_1";
			return  ;
		} 
		else if (device == TestingDevice.J7) 
		{
			deviceID = "TEST_DEVICE_ID_2";
			return ;
		}
		else if (device == TestingDevice.galaxyTabA) 
		{
			deviceID = "TEST_DEVICE_ID_3";
			return ;
		}
		else 
		{
			deviceID = "0123456789ABCDEF0123456789ABCDEF";
			return ;
		}
	}
	/// <summary>
	/// Builds the request shared by banner and interstitial loads. It marks the simulator and
	/// deviceID as test devices, and attaches a keyword, gender, birthday, child-directed flag and
	/// background-color extra.
	/// </summary>
	private AdRequest CreateAdRequest() 
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice(deviceID)
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	public void RequestBanner() 
	{

			if (isTestMode) 
			{
				adUnitIdBanner = androidAdmobTestBanner;
			}
			else
			{
				adUnitIdBanner = androidAdmobBanner;
			}
		// The previous banner is destroyed first, so repeated calls leave only one live banner.
		if(bannerView != null)
		{
			bannerView.Destroy();
		}
		// Create a banner at the top of the screen.
		bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);
		// Register for ad events.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		// All handlers are attached before LoadAd below, so the load result reaches HandleAdLoaded
		// or HandleAdFailedToLoad.
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(CreateAdRequest());
	}

	public void RequestInterstitial()
	{
			if (isTestMode) 
			{
				adUnitIdInterstitial = androidAdmobTestInterstitial;
			}
			else
			{
				adUnitIdInterstitial = androidAdmobInterstitial;
			}
		// The old interstitial is destroyed before it is replaced, so only the newest object keeps
		// handlers and loads.
		if(interstitial != null)
		{
			interstitial .Destroy();
		}
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitIdInterstitial);
		// Register for ad events.
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(CreateAdRequest());
	}

	public void RequestUnityAd()
	{
			// Initializes Unity Ads with the Android game ID; the false argument leaves Unity's
			// test mode off.
			Advertisement.Initialize(androidUnityId,false);
	}

	public void ShowInterstitial()
	{
		// If no interstitial has loaded yet, nothing is shown on this call; a new load starts
		// instead, so a later call can show it.
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show();
		}
		else
		{
			RequestInterstitial ();	
		}
	}

	public void ShowUnityAd()
	{
		Advertisement.Show();
	}

	public void ShowBanner()
	{
		bannerView.Show ();
	}

	public void HideBanner()
	{
		bannerView.Hide ();
	}

	public void DesroyBanner()
	{
		bannerView.Destroy ();
	}
		
	public void ShowChartboost()
	{
		// Shows a Chartboost interstitial at the default location and relies on the auto-caching
		// turned on in Start.
		Chartboost.showInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// Each call picks one network in turn: counter 0 shows the AdMob interstitial and moves to 1,
	/// counter 1 shows Chartboost and moves to 2, and counter 2 shows Unity Ads and returns to 0.
	/// Four calls therefore go AdMob, Chartboost, Unity, AdMob. The counter advances even when the
	/// AdMob interstitial was not ready and was only reloaded.
	/// </summary>
	public void ShowAd()
	{
		if (counter == 0) 
		{
			counter = 1;
			ShowInterstitial ();
		}
		else if (counter == 1) 
		{
			counter = 2 ;
			ShowChartboost ();
		}
		else 
		{
			counter = 0 ;
			ShowUnityAd ();
		}
	}

	#region Banner callback handlers

	/// <summary>
	/// The banner handlers only log events and change no state.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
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

	#region Interstitial callback handlers

	/// <summary>
	/// Like the banner handlers, the interstitial handlers only log.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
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
}
