/*
 * Level-selection scene tests: how many level rings show for the stored unlock count, what
 * choosing a level stores and opens, and that the unlock-all and fuel-pack purchases change
 * PlayerPrefs only when GSSInAppPurchases.paid is set, or, for one pack, after a rewarded video.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : SceneTest
{
	const string UnlockLevelsId = "com.elritro.offroad.deep.drive.adventures.unlocklevels";

	/// <summary>
	/// Counts active rings; the tests compare it with the stored unlock count.
	/// </summary>
	static int RingsShown(LevelSelection levels) => levels.Rings.Count(ring => ring.activeSelf);

	[Fact]
	public void LevelsShowUnlockedRingsScrollAndChoosingOneShowsTheVehiclePanel()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		PlayerPrefs.SetInt("Level", 2);
		// Time is stopped before the scene is built, and three rings are still expected after a
		// second of frames.
		Time.timeScale = 0;
		LevelSelection levels = Scenes.LevelSelection();
		PlayerLoop.Run(1);
		Assert.Equal(3, RingsShown(levels));
		Assert.False(levels.PurchasedImage.activeSelf);
		Assert.Equal(-200, levels.Slider.content.anchoredPosition.x);

		levels.LevelButtonClicked(3);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		// Level 3 animates ring index 2, the rings being zero-based.
		Assert.True(levels.Rings[2].GetComponent<Animation>().isPlaying);
		Assert.True(levels.RingSound2.isPlaying);
		Assert.True(levels.JeepSelections.activeSelf);
		Assert.False(levels.gameObject.activeSelf);

		PlayerPrefs.SetInt("UnlockedAllLevels", 1);
		levels = Scenes.LevelSelection();
		PlayerLoop.Step();
		Assert.True(levels.PurchasedImage.activeSelf);
	}

	[Fact]
	public void VehiclePanelShowsItsFirstPanelAndPlayStartsTheLevel()
	{
		GameObject panel = Scenes.LevelSelection().JeepSelections;
		panel.SetActive(true);
		PlayerLoop.Step();
		MenuController controller = panel.GetComponent<MenuController>();
		Assert.True(controller.menuPanels[0].activeSelf);
		controller.loadGamePlayScene();
		Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
		Assert.Equal("GamePlayScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void UnlockAllLevelsIsBoughtOnlyWhenPaid()
	{
		LevelSelection levels = Scenes.LevelSelection();
		PlayerLoop.Step();
		levels.UnlockAllLevelsClicked();
		// With no stored values only one ring shows; the paid purchase shows all 20 and stores the
		// unlock flag.
		Assert.Equal(1, RingsShown(levels));
		Assert.False(levels.PurchasedImage.activeSelf);

		GSSInAppPurchases.paid = true;
		levels.UnlockAllLevelsClicked();
		Assert.Equal(20, RingsShown(levels));
		Assert.True(levels.PurchasedImage.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedAllLevels"));
	}

	[Fact]
	public void FuelPacksAreAddedOnlyWhenPaidOrForAVideo()
	{
		PlayerPrefs.SetInt("FuelPacks", 3);
		Scenes.LevelSelection();
		PlayerLoop.Step();
		Store store = Scenes.Find("Store").GetComponent<Store>();
		Assert.Equal("3", store.FuelPacks.text);
		store.PackClicked(3);
		Assert.Equal(3, PlayerPrefs.GetInt("FuelPacks"));

		GSSInAppPurchases.paid = true;
		store.PackClicked(1);
		store.PackClicked(2);
		store.PackClicked(3);
		store.PackClicked(4);
		// Paid packs 1 to 4 together raise 3 to 20, adding 17; the unpaid click before them
		// changed nothing.
		Assert.Equal(20, PlayerPrefs.GetInt("FuelPacks"));
		Assert.Equal("20", store.FuelPacks.text);

		store.watchVideoButtonClicked();
		// The video adds one pack.
		Assert.Equal(21, PlayerPrefs.GetInt("FuelPacks"));
		Assert.Equal("21", store.FuelPacks.text);
	}
}
