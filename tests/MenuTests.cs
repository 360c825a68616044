/*
 * Main-menu scene tests: stored Music and SFX values shown by the settings toggles, panel
 * switching, the Escape key's exit ad, the rate-us dialogue's level rule and the remove-ads
 * purchase, with ads observed through ConsoliGSSUtills.lastAd and opened links through
 * Application.lastOpenedURL.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
	const string RemoveAdsId = "com.solrator.immortal.superhero.offroad.city.bus.simulator.removeads";

	[Fact]
	public void MainMenuAppliesStoredSoundOpensPanelsAndPlays()
	{
		PlayerPrefs.SetInt("Music", 0);
		MenuManager menu = Scenes.Menu();
		PlayerLoop.Step();
		SettinsScript settings = menu.Settings.GetComponent<SettinsScript>();
		Assert.False(settings.Music.activeSelf);
		Assert.True(settings.MusicOff.activeSelf);
		// The first frame is expected to request a banner ad.
		Assert.Equal("banner", ConsoliGSSUtills.lastAd);

		menu.SettingsClicked();
		Assert.True(menu.Settings.activeSelf);
		menu.BackClicked();
		Assert.False(menu.Settings.activeSelf);
		Assert.True(menu.MainMenu.activeSelf);
		menu.AboutUsClicked();
		Assert.True(menu.AboutUs.activeSelf);

		// PressKey only queues the key; it reads as pressed in the frame the following Step runs.
		Input.PressKey(KeyCode.Escape);
		PlayerLoop.Step();
		Assert.Equal("exit ad", ConsoliGSSUtills.lastAd);
		// Cleared so the next assertion sees only what the second Escape requests: with the main
		// menu hidden it requests no ad.
		ConsoliGSSUtills.lastAd = null;
		menu.MainMenu.SetActive(false);
		Input.PressKey(KeyCode.Escape);
		PlayerLoop.Step();
		Assert.Null(ConsoliGSSUtills.lastAd);

		menu.LevelSelectionClicked();
		Assert.Equal("TaxiSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SettingsTogglesStoreAndShowTheirValues()
	{
		PlayerPrefs.SetInt("SFX", 0);
		MenuManager menu = Scenes.Menu();
		menu.SettingsClicked();
		PlayerLoop.Step();
		SettinsScript settings = menu.Settings.GetComponent<SettinsScript>();
		Assert.True(settings.SFXOff.activeSelf);
		Assert.False(settings.SFX.activeSelf);

		settings.SFXClicked();
		Assert.True(settings.SFX.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SFX"));
		// Music was never stored, yet the first click turns it off and stores 0, so a missing
		// value reads as on.
		settings.MusicClicked();
		Assert.False(settings.Music.activeSelf);
		Assert.True(settings.MusicOff.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		settings.MusicClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));

		settings.RateUsClicked();
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.lastOpenedURL);
	}

	[Fact]
	public void AboutDialogueOpensClosesAndOpensEachLink()
	{
		aboutUsScript about = Scenes.Menu().AboutUs.GetComponent<aboutUsScript>();
		about.aboutUsButtonClicked();
		Assert.True(about.aboutUsDialogue.activeSelf);
		var links = new HashSet<string>();
		// Each of the nine handlers must open a different URL, since the set drops repeats and
		// would end up with fewer than nine.
		foreach (System.Action link in new System.Action[] { about.facebookButtonClicked, about.twitterButtonClicked, about.gPlusButtonClicked, about.youtubeButtonClicked, about.moreButtonClicked, about.game1Clicked, about.game2Clicked, about.game3Clicked, about.game4Clicked })
		{
			link();
			links.Add(Application.lastOpenedURL);
		}
		Assert.Equal(9, links.Count);
		about.crossButtonClicked();
		Assert.False(about.aboutUsDialogue.activeSelf);
	}

	[Fact]
	public void RateUsOpensOnEveryThirdLevelAndNeverHidesItForGood()
	{
		PlayerPrefs.SetInt("Level", 4);
		RateUsHandler rateUs = Scenes.Menu().GetComponent<RateUsHandler>();
		PlayerLoop.Step();
		// Level 4 opens no dialogue and level 6 opens it, matching every third level.
		Assert.False(rateUs.RateUsDialogue.activeSelf);

		PlayerPrefs.SetInt("Level", 6);
		rateUs = Scenes.Menu().GetComponent<RateUsHandler>();
		PlayerLoop.Step();
		Assert.True(rateUs.RateUsDialogue.activeSelf);
		rateUs.RateUsClicked();
		Assert.False(rateUs.RateUsDialogue.activeSelf);
		Assert.NotNull(Application.lastOpenedURL);
		rateUs.RateUsDialogue.SetActive(true);
		rateUs.NotNowClicked();
		Assert.False(rateUs.RateUsDialogue.activeSelf);
		rateUs.RateUsDialogue.SetActive(true);
		rateUs.NeverClicked();
		Assert.False(rateUs.RateUsDialogue.activeSelf);

		// Level stays 6, so the dialogue would be due again, but after Never the next menu shows
		// neither button nor dialogue.
		rateUs = Scenes.Menu().GetComponent<RateUsHandler>();
		PlayerLoop.Step();
		Assert.False(rateUs.RateUsButton.activeSelf);
		Assert.False(rateUs.RateUsDialogue.activeSelf);
	}

	[Fact]
	public void RemoveAdsChangesNothingUnpaidAndRemovesAdsWhenPaid()
	{
		MenuManager menu = Scenes.Menu();
		removeAds remove = menu.RemoveAdsButton.GetComponent<removeAds>();
		remove.removeAdsButtonClicked();
		Assert.True(menu.RemoveAdsButton.activeSelf);
		// Unpaid: the button stays and ads stay on.
		Assert.False(ConsoliGSSUtills.adsRemoved);

		GSSInAppPurchases.paid = true;
		remove.removeAdsButtonClicked();
		Assert.False(menu.RemoveAdsButton.activeSelf);
		Assert.True(ConsoliGSSUtills.adsRemoved);
		PlayerLoop.Step();
		// After a paid removal the next frame requests no ad.
		Assert.Null(ConsoliGSSUtills.lastAd);

		// The menu's own purchase callback, as billing calls it.
		menu = Scenes.Menu();
		// The menu is passed as the purchase target; the unlock-all item is expected to store 8
		// unlocked levels.
		GSSInAppPurchases.PurchaseItem(RemoveAdsId, menu);
		Assert.False(menu.RemoveAdsButton.activeSelf);
		GSSInAppPurchases.PurchaseItem("com.solrator.immortal.superhero.offroad.city.bus.simulator.unlockall", menu);
		Assert.Equal(8, PlayerPrefs.GetInt("UnlockedLevels"));
	}
}
