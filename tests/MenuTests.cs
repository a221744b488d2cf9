/*
 * Checks the screens outside gameplay: the splash delay, ad setup and rotation across networks,
 * the sound setting and how it persists, menu links, level locks and the level one cutscene. Tests
 * start from Splash, as Play's constructor does, so most begin with a 3 s wait to reach MainMenu,
 * while Goto and Level jump to other scenes directly. Ad and link behaviour is observed through
 * console lines checked with Printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>The "Sound" pref, the volume, the music and the button's sprite agree.</summary>
	static void AssertSound(bool on)
	{
		Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(on ? 1f : 0f, AudioListener.volume);
		Assert.Equal(on, Get<AudioSource>("BGSound").isPlaying);
		Assert.Equal(on ? "on" : "off", Get<Image>("Btn_Sound").sprite.name);
	}

	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds()
	{
		Do("wait 2.9");
		Assert.Equal("Splash", Engine.Scene);
		Do("wait 0.1");
		Assert.Equal("MainMenu", Engine.Scene);
	}

	[Fact]
	public void AdsStartOnSplashLiveOnAndRotateOverTheNetworks()
	{
		Printed("AdMob: initialised with app id ca-app-pub-0000000000000000~1111111111",
			"AdMob: banner loaded with test devices SIMULATOR, TEST_DEVICE_ID_1; keywords game; gender Male; birthday 1985-01-01; child-directed False; extras color_bg=9B30FF: ca-app-pub-0000000000000000/2222222222",
			"AdMob: interstitial loaded with test devices SIMULATOR", "Unity Ads: initialised with game id 4444444");
		// AdsManager is still active after Splash hands over to MainMenu.
		Do("wait 3");
		Assert.True(Get("AdsManager").activeInHierarchy);
		for (int turn = 0; turn < 4; turn++)
		{
			// Four calls step through AdMob, Chartboost and Unity Ads in turn; Printed checks only
			// the order of the lines, not that nothing else came between.
			AdsManager.instance.ShowAd();
		}
		AdsManager.instance.HideBanner();
		AdsManager.instance.DesroyBanner();
		Printed("AdMob: interstitial shown: ca-app-pub-0000000000000000/3333333333", "Chartboost: interstitial shown at Default", "Unity Ads: ad shown",
			"AdMob: interstitial destroyed", "AdMob: interstitial loaded", "AdMob: banner hidden", "AdMob: banner destroyed");
	}

	[Fact]
	public void MainMenuShowsTheBannerAndTurnsSoundOnAtTheFirstVisit()
	{
		// The stored 0 is overridden because Play's constructor resets soundIsFirstTime to true,
		// so the first MainMenu turns sound on.
		PlayerPrefs.SetInt("Sound", 0);
		Do("wait 3");
		Printed("AdMob: banner shown");
		AssertSound(true);
	}

	[Fact]
	public void LaterMainMenuVisitsKeepSoundOff()
	{
		Do("wait 3", "click Btn_Sound");
		// Coming back to MainMenu is no longer the first visit, so the off setting from the click
		// stays.
		Goto("MainMenu");
		AssertSound(false);
	}

	[Fact]
	public void SoundButtonTogglesAndTheSettingHoldsInLaterScenes()
	{
		Do("wait 3", "click Btn_Sound");
		AssertSound(false);
		Do("click Btn_Sound");
		AssertSound(true);
		// Sound off carries into LevelSelection, where the music stops, and into Gameplay after
		// level 1's cutscene, where the volume is 0.
		Do("click Btn_Sound", "click Play", "wait 0.1");
		Assert.False(Get<AudioSource>("BGSound").isPlaying);
		Do("click 1", "wait 12.1");
		Assert.Equal("Gameplay", Engine.Scene);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void PlayShowsAnAdThenLoadsTheLevelSelectScreen()
	{
		Do("wait 3", "click Play");
		Printed("AdMob: interstitial shown");
		Do("wait 0.02");
		Assert.Equal("LevelSelection", Engine.Scene);
	}

	[Fact]
	public void LinksOpenTheirPagesAndQuitEndsTheGame()
	{
		Do("wait 3", "click More", "click RateUs", "click Privacy", "click Quit");
		Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Publisher+One",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.dronemission", "OpenURL http://studio.example/privacy.html", "Quit");
	}

	[Fact]
	public void LevelSelectionLocksLevelsUntilTheirPrefIsFalse()
	{
		// Level 1 is open with no pref, level 2 has none and stays locked, level 3's false unlocks
		// it and level 4's true locks it.
		PlayerPrefsXY.SetBool("level3", false);
		PlayerPrefsXY.SetBool("level4", true);
		Goto("LevelSelection");
		Do("wait 0.1");
		Assert.True(Get<Button>("1").interactable);
		Assert.False(Get<Button>("2").interactable);
		Assert.True(Get("Lock2").activeSelf);
		Assert.True(Get<Button>("3").interactable);
		Assert.False(Get("Lock3").activeSelf);
		Assert.False(Get<Button>("4").interactable);
		Assert.True(Get("Lock4").activeSelf);
		// A locked button only logs that it is not interactable, and the scene stays.
		Do("click 2");
		Printed("2 is not interactable");
		Assert.Equal("LevelSelection", Engine.Scene);
	}

	[Fact]
	public void ChosenLevelIsKeptAndBackShowsAnAdThenTheMainMenu()
	{
		Level(5);
		// The chosen number is printed on its own line just before Gameplay loads.
		Printed("5" + System.Environment.NewLine + "scene Gameplay");
		Assert.Equal(5, GameManager.Instance.selected_Level);
		Goto("LevelSelection");
		Do("click Back");
		Printed("AdMob: interstitial shown");
		Do("wait 0.02");
		Assert.Equal("MainMenu", Engine.Scene);
	}

	[Fact]
	public void LevelOnePlaysTheCutsceneThenGameplayAfterTwelveSeconds()
	{
		Level(1);
		Assert.Equal(1, GameManager.Instance.selected_Level);
		// Level already waited 0.1 s, so the cutscene is still on at 11.9 s and Gameplay has
		// loaded by 12.1 s.
		Do("wait 11.8");
		Assert.Equal("Cutscene", Engine.Scene);
		Do("wait 0.2");
		Assert.Equal("Gameplay", Engine.Scene);
	}

	[Fact]
	public void CameraSweepsToItsAngleAndBack()
	{
		// 3 s to leave Splash, then 2 s into the menu camera's sweep; 15, 30, 15 degrees at 2, 4
		// and 6 s is the linear back-and-forth that iTween.RotateTo runs.
		Do("wait 3", "wait 2");
		Assert.Equal(15, Get("Camera").transform.rotation.eulerAngles.y, 0);
		Do("wait 2");
		Assert.Equal(30, Get("Camera").transform.rotation.eulerAngles.y, 0);
		Do("wait 2");
		Assert.Equal(15, Get("Camera").transform.rotation.eulerAngles.y, 0);
	}
}
