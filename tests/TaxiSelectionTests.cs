/*
 * Vehicle-selection scene tests: browsing with the arrow buttons, which vehicle and price show,
 * buying with stored XP, the rewarded video and the paid unlock-all, and the scene loads from
 * Select and Back. Vehicles are stored as Bus1 to Bus4 flags, with the choice in Selected Bus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TaxiSelectionTests : SceneTest
{
	/// <summary>
	/// An arrow counts as shown when its Image is enabled, whether or not its object is active.
	/// </summary>
	static bool Shown(GameObject button) => button.GetComponent<Image>().enabled;

	[Fact]
	public void BrowsingShowsEachVehicleItsPriceAndArrowsAtTheEnds()
	{
		PlayerPrefs.SetInt("Bus2", 1);
		PlayerPrefs.SetInt("Selected Bus", 2);
		PlayerPrefs.SetInt("SFX", 0);
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Run(1);
		// Stored bus 2 shows child index 1, so the children are zero-based by bus number.
		Assert.True(taxi.buses.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(taxi.buses.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(taxi.busesPreferences.transform.GetChild(1).gameObject.activeSelf);
		Assert.True(taxi.SelectButton.activeSelf);
		Assert.True(taxi.MM_Sound.activeSelf);
		Assert.False(taxi.ButtonSound.activeSelf);
		Assert.Equal(5, taxi.buses.transform.GetChild(1).eulerAngles.y, 1);

		taxi.RightNavButton_OnClick();
		Assert.Equal("Use $ 2,000 to unlock this Bus", taxi.costText.text);
		Assert.False(taxi.SelectButton.activeSelf);
		Assert.True(taxi.lockedImg.activeSelf);
		// A locked bus is browsed but not stored; the stored choice stays 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		taxi.RightNavButton_OnClick();
		// Bus 4 is the last, so its right arrow is hidden; three steps left reach bus 1, which has
		// no left arrow and no price.
		Assert.False(Shown(taxi.rightButton));

		taxi.LeftNavButton_OnClick();
		taxi.LeftNavButton_OnClick();
		taxi.LeftNavButton_OnClick();
		Assert.True(Shown(taxi.rightButton));
		Assert.False(Shown(taxi.leftButton));
		Assert.Equal("", taxi.costText.text);
		// Bus 1 needs no stored flag to be selectable: reaching it stores 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Selected Bus"));

		PlayerPrefs.SetInt("Selected Bus", 4);
		taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		Assert.False(Shown(taxi.rightButton));
		Assert.True(Shown(taxi.leftButton));
	}

	[Fact]
	public void BuyingWithEnoughXpUnlocksAndSelectsTooLittleChangesNothing()
	{
		PlayerPrefs.SetInt("XP", 1500);
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		taxi.RightNavButton_OnClick();
		Assert.Equal("Use $ 1,000 to unlock this Bus", taxi.costText.text);
		taxi.BuyButtonClicked();
		// 1500 less the 1,000 price leaves 500; bus 3's 2,000 is more than that, so the second buy
		// changes nothing.
		Assert.Equal(500, PlayerPrefs.GetInt("XP"));
		Assert.Equal("$ 500", taxi.XPText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2"));
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		Assert.True(taxi.SelectButton.activeSelf);

		taxi.RightNavButton_OnClick();
		taxi.BuyButtonClicked();
		Assert.Equal(500, PlayerPrefs.GetInt("XP"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus3"));
		Assert.False(taxi.SelectButton.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
	}

	[Fact]
	public void RewardedVideoPaysOncePerClick()
	{
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		taxi.VideoButtonClicked();
		Assert.Equal(300, PlayerPrefs.GetInt("XP"));
		Assert.Equal("$ 300", taxi.XPText.text);
		ConsoliGSSUtills.showRewardedVideo();
		// Calling the reward video directly afterwards adds nothing, so only the click's video
		// pays.
		Assert.Equal(300, PlayerPrefs.GetInt("XP"));
	}

	[Fact]
	public void UnlockAllIsBoughtOnlyWhenPaid()
	{
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		taxi.UnlockAllBusClick();
		Assert.Equal(0, PlayerPrefs.GetInt("Bus4"));
		Assert.True(taxi.unlockAllButton.activeSelf);

		GSSInAppPurchases.paid = true;
		taxi.UnlockAllBusClick();
		for (int bus = 1; bus <= 4; bus++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus));
		}
		Assert.False(taxi.unlockAllButton.activeSelf);
		taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		// The paid unlock stays hidden after the scene is rebuilt.
		Assert.False(taxi.unlockAllButton.activeSelf);
	}

	[Fact]
	public void SelectLoadsLevelSelectionAndBackLoadsTheMenu()
	{
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		taxi.SelectButtonClicked();
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
		Assert.True(taxi.Loading.activeSelf);
		taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		taxi.BackButtonClicked();
		Assert.Equal("TukTukMenu", SceneManager.GetActiveScene().name);
	}
}
