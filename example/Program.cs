// The start: plays the path a player takes through the four scenes, by frames, clicks and the
// trigger messages that physics would deliver, and prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		MenuManager menu = Scenes.Menu();
		Print("Scene " + SceneManager.GetActiveScene().name);
		// One frame wakes the menu's scripts: in these stubs, Awake and Start run only inside
		// PlayerLoop.Step, not at the moment a component is added.
		PlayerLoop.Step();
		SettinsScript settings = menu.Settings.GetComponent<SettinsScript>();
		menu.SettingsClicked();
		settings.MusicClicked();
		Print("Settings: music on " + settings.Music.activeSelf + ", stored Music " + PlayerPrefs.GetInt("Music"));
		menu.BackClicked();
		menu.AboutUsClicked();
		menu.AboutUs.GetComponent<aboutUsScript>().youtubeButtonClicked();
		menu.AboutUs.GetComponent<aboutUsScript>().crossButtonClicked();
		menu.LevelSelectionClicked();

		// The print shows whatever scene the last click asked for; the next Scenes call then loads
		// its own scene by name, which ends every object of the old scene, and builds the new one.
		Print("Scene " + SceneManager.GetActiveScene().name);
		TaxiSelectionScript taxi = Scenes.TaxiSelection();
		PlayerLoop.Step();
		Print("XP " + taxi.XPText.text + ", music object shown " + taxi.MM_Sound.activeSelf);
		taxi.VideoButtonClicked();
		Print("After the video: XP " + taxi.XPText.text);
		taxi.RightNavButton_OnClick();
		Print("Vehicle " + taxi.selectedBusNum + ": \"" + taxi.costText.text + "\", Select shown " + taxi.SelectButton.activeSelf);
		taxi.LeftNavButton_OnClick();
		Print("Vehicle " + taxi.selectedBusNum + ": Select shown " + taxi.SelectButton.activeSelf + ", stored Selected Bus " + PlayerPrefs.GetInt("Selected Bus"));
		taxi.SelectButtonClicked();

		Print("Scene " + SceneManager.GetActiveScene().name);
		LevelSelection levels = Scenes.LevelSelection();
		// Run plays Math.Round(0.2 / 0.02) = 10 frames of 0.02 s before the shown rings are
		// counted, out of the 20 that Scenes built hidden.
		PlayerLoop.Run(0.2f);
		Print("Rings shown " + Array.FindAll(levels.Rings, ring => ring.activeSelf).Length + ", fuel packs " + Scenes.Find("FuelPacks").GetComponent<Text>().text);
		levels.LevelButtonClicked(1);
		Print("Level 1 chosen: vehicle panel shown " + levels.JeepSelections.activeSelf + ", level list shown " + levels.gameObject.activeSelf);
		// JeepSelections was built inactive, so its MenuController gets Awake and Start only on a
		// frame played after the level click has shown it.
		PlayerLoop.Step();
		levels.JeepSelections.GetComponent<MenuController>().loadGamePlayScene();

		Print("Scene " + SceneManager.GetActiveScene().name);
		GameManager game = Scenes.GamePlay();
		PlayerLoop.Step();
		GameObject car = game.newJeep;
		Print("Level " + game.level + ": " + car.name + " active " + car.activeSelf + ", engine running " + car.GetComponent<RCC_CarControllerV3>().engineRunning);
		Print("Arrow points at " + game.changeTargetDirection.target.target.name + ", quality level " + QualitySettings.GetQualityLevel());
		PlayerLoop.Run(2);
		Print("FPS text " + Scenes.Find("FPSText").GetComponent<Text>().text);

		Drive(car, 50);
		// Touch passes the car's BoxCollider as the other collider, as the physics would when the
		// car drives into the coin's trigger at z 50.
		Scenes.Touch("OnTriggerEnter", Scenes.Find("Coin"), car);
		Print("Coin picked up: coins " + Scenes.Find("CoinsText").GetComponent<Text>().text);

		Drive(car, 100);
		Image parking = Scenes.Find("Parking").GetComponent<Image>();
		GameObject pickup = Scenes.Find("Pickup");
		// The loop runs until something switches the pickup zone's collider off. Each pass sends
		// one OnTriggerStay and plays one frame, and every 25th pass, which is 0.5 s at 0.02 s a
		// frame, prints the gauge.
		for (int frame = 1; pickup.GetComponent<BoxCollider>().enabled; frame++)
		{
			Scenes.Touch("OnTriggerStay", pickup, car);
			PlayerLoop.Step();
			if (frame % 25 == 0)
			{
				Print("Parking gauge " + parking.fillAmount.ToString("0.00"));
			}
		}
		Print("Pickup: passengers board, car frozen " + car.GetComponent<Rigidbody>().isKinematic);
		PlayerLoop.Run(6);
		Print("6 s later: car frozen " + car.GetComponent<Rigidbody>().isKinematic + ", destination shown " + Scenes.Find("Destination").activeSelf + ", arrow points at " + game.changeTargetDirection.target.target.name);

		Drive(car, 420);
		// Here the trigger goes the other way: the car's own Collision child, named after the car
		// as in Taxi1Collision, is told it entered the last stop's TriggerCollider. That collider
		// is found through its parent because the bus stop has a child of the same name.
		GameObject collision = car.transform.Find(car.name + "Collision").gameObject;
		Scenes.Touch("OnTriggerEnter", collision, Scenes.Find("LastStop").transform.Find("TriggerCollider").gameObject);
		Print("Bus stop ahead: marker shown " + Scenes.Find("LastStopMarker").activeSelf + ", sudden parking image shown " + game.suddenParkingImage.activeSelf);
		Drive(car, 500);
		GameObject drop = Scenes.Find("LastStopDrop");
		// As with the pickup, the car stays in the drop zone one frame at a time until the zone's
		// collider is switched off.
		while (drop.GetComponent<BoxCollider>().enabled)
		{
			Scenes.Touch("OnTriggerStay", drop, car);
			PlayerLoop.Step();
		}
		Print("Drop: passengers get out " + Scenes.Find("LastStopTourist1").activeSelf + ", car frozen " + car.GetComponent<Rigidbody>().isKinematic);
		PlayerLoop.Run(4);
		Print("4 s later: level complete dialogue shown " + game.LevelCompleteDialogue.activeSelf + ", unlocked levels " + PlayerPrefs.GetInt("UnlockedLevels"));
	}

	/// <summary>Moves the car along z to that point, a frame at a time.</summary>
	static void Drive(GameObject car, float z)
	{
		// Each frame moves the car 0.5 along z, clamped to z, and sets x and y back to 0. Going
		// from 100 to 420 takes 640 frames, and a car already at or past z does not move.
		while (car.transform.position.z < z)
		{
			car.transform.position = new Vector3(0, 0, Math.Min(z, car.transform.position.z + 0.5f));
			PlayerLoop.Step();
		}
		Print("The car reaches z " + z);
	}

	static void Print(string line)
	{
		Console.WriteLine(line);
	}
}
