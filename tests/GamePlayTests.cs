/*
 * Gameplay-scene tests: each builds the level with Play, steps whole frames with PlayerLoop and
 * sends trigger messages by hand with Scenes.Touch, then checks dialogues, PlayerPrefs, UI text
 * and whether the car is held. Enter, Exit and Frozen use the car the latest Play set, and a
 * second Play starts a fresh level while PlayerPrefs keep their values. Each step counts as 20 ms.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : SceneTest
{
	GameManager game;
	GameObject car;

	/// <summary>Builds the level and plays its first frame, with the car at z.</summary>
	void Play(float z = 0)
	{
		game = Scenes.GamePlay();
		PlayerLoop.Step();
		car = game.newJeep;
		// Set after the first frame, so it overrides wherever that frame left the car; tests pick
		// z to put the car at a chosen distance from the level's markers.
		car.transform.position = new Vector3(0, 0, z);
	}

	/// <summary>
	/// The touch comes from the car's direct child named after it plus Collision, so car Taxi2 uses
	/// Taxi2Collision; Transform.Find here looks only at direct children.
	/// </summary>
	void Enter(string trigger) => Scenes.Touch("OnTriggerEnter", car.transform.Find(car.name + "Collision").gameObject, Scenes.Find(trigger));

	void Exit(string trigger) => Scenes.Touch("OnTriggerExit", car.transform.Find(car.name + "Collision").gameObject, Scenes.Find(trigger));

	bool Frozen => car.GetComponent<Rigidbody>().isKinematic;

	[Fact]
	public void LevelStartsWithTheChosenVehicleTheArrowQualityAndFps()
	{
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Selected Bus", 2);
		Play();
		Assert.Equal(3, game.level);
		Assert.Equal("Taxi2", car.name);
		Assert.True(car.activeSelf);
		Assert.False(game.Jeeps[0].activeSelf);
		Assert.True(car.GetComponent<RCC_CarControllerV3>().engineRunning);
		Assert.True(game.isStartTime);
		Transform arrow = game.changeTargetDirection.target.transform;
		Assert.Equal("PickupPoint", game.changeTargetDirection.target.target.name);
		// A yaw of atan2(20, 100), about 11.31 degrees, points 20 along x per 100 along z, taking
		// yaw as atan2(x, z) as LookAt does.
		Assert.Equal(Math.Atan2(20, 100) * 180 / Math.PI, arrow.eulerAngles.y, 3);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		PlayerLoop.Run(2);
		Assert.Equal("20.0 ms (50 fps)", Scenes.Find("FPSText").GetComponent<Text>().text);

		// A fresh scene with 2048 of graphics memory is expected to choose quality level 5, where
		// the reset value of 0 gave level 1.
		SystemInfo.graphicsMemorySize = 2048;
		Scenes.GamePlay();
		QualityCheckScript quality = Scenes.Find("QualityCheck").GetComponent<QualityCheckScript>();
		quality.showDeviceStats = true;
		PlayerLoop.Step();
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Assert.Contains("graphics memory size 2048", quality.GraphicsInfo.text);
	}

	[Fact]
	public void PickupFillsTheGaugeBoardsAndDrivesOnSixSecondsLater()
	{
		Play(100);
		GameObject pickup = Scenes.Find("Pickup");
		Image parking = Scenes.Find("Parking").GetComponent<Image>();
		Stay(pickup, car, 1);
		// Half full after one second (50 frames, checked to one decimal); leaving the zone then
		// resets it to 0, so the next stay starts empty.
		Assert.Equal(0.5f, parking.fillAmount, 1);
		Assert.True(parking.gameObject.activeSelf);
		Scenes.Touch("OnTriggerExit", pickup, car);
		Assert.Equal(0, parking.fillAmount);
		Assert.False(parking.gameObject.activeSelf);

		Stay(pickup, car, 2.1f);
		PicUpScript2 script = pickup.GetComponent<PicUpScript2>();
		Assert.True(script.StopSound.isPlaying);
		Assert.True(Frozen);
		Assert.True(script.Tourists[0].GetComponent<Animation>().isPlaying);
		Assert.True(car.transform.GetChild(7).gameObject.activeSelf);
		Assert.False(pickup.GetComponent<BoxCollider>().enabled);
		// Still held at 5.8 seconds and released by 6.0, which brackets the six-second wait; the
		// arrow then points at StopPoint.
		PlayerLoop.Run(5.8f);
		Assert.True(Frozen);
		PlayerLoop.Run(0.2f);
		Assert.False(Frozen);
		Assert.False(car.transform.GetChild(7).gameObject.activeSelf);
		Assert.Equal("StopPoint", game.changeTargetDirection.target.target.name);
		Assert.True(script.destination.activeSelf);
		Assert.False(script.pickupDot.activeSelf);
	}

	[Fact]
	public void WalkingPassengersReachTheCheckInAndThenTheCarDrivesOn()
	{
		Play(200);
		GameObject zone = Scenes.Find("WalkingPickup");
		CustomPickUpScript pickup = zone.GetComponent<CustomPickUpScript>();
		Stay(zone, car, 2.1f);
		Assert.True(pickup.isMove);
		Assert.True(Frozen);
		GameObject passenger = pickup.Tourists[0];
		Assert.True(passenger.GetComponent<BoxCollider>().enabled);
		Assert.True(passenger.GetComponent<Animator>().GetBool("Walking"));

		GameObject checkIn = pickup.checkInScriptHandler;
		// Steps until the first passenger's x drops to the check-in's x, asserting the car stays
		// held on every frame of the walk.
		while (passenger.transform.position.x > checkIn.transform.position.x)
		{
			Assert.True(Frozen);
			PlayerLoop.Step();
		}
		Scenes.Touch("OnTriggerEnter", checkIn, passenger);
		PlayerLoop.Step();
		Assert.False(Frozen);
		Assert.False(pickup.isMove);
		Assert.True(pickup.destination.activeSelf);
		Assert.True(pickup.nextIndicators.activeSelf);
		Assert.False(pickup.currentIndicators.activeSelf);
	}

	[Fact]
	public void DropLetsPassengersOutThenDrivesOnOrCompletesTheLevel()
	{
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		// Level 2 equals the unlocked count of 2, so completing it should raise the count to 3.
		Play(300);
		GameObject stop = Scenes.Find("BusStopDrop");
		Stay(stop, car, 1);
		Assert.True(stop.GetComponent<BoxCollider>().enabled);
		// The drop fires between 1.0 and 1.1 seconds of staying: the collider is still on after
		// the first stay and off after the extra 0.1.
		Stay(stop, car, 0.1f);
		Assert.False(stop.GetComponent<BoxCollider>().enabled);
		Assert.False(Scenes.Find("BusStop").transform.Find("TriggerCollider").gameObject.activeSelf);
		GameObject tourist = Scenes.Find("BusStopTourist1");
		Assert.True(tourist.activeSelf);
		Assert.True(tourist.GetComponent<Animator>().GetBool("Walking"));
		PlayerLoop.Run(6);
		// Six seconds later the tourist has walked past z 305, five units beyond where the car was
		// placed, and the car is free.
		Assert.True(tourist.transform.position.z > 305);
		Assert.False(Frozen);
		Assert.True(Scenes.Find("BusStopDestination").activeSelf);

		Stay(Scenes.Find("LastStopDrop"), car, 1.1f);
		Assert.True(Frozen);
		PlayerLoop.Run(4);
		Assert.True(game.LevelCompleteDialogue.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));

		// A level below the last unlocked one unlocks nothing more.
		PlayerPrefs.SetInt("UnlockedLevels", 5);
		// PlayerPrefs persist across Play, so Level is still 2; with 5 unlocked, finishing it
		// leaves the count at 5.
		Play(500);
		Stay(Scenes.Find("LastStopDrop"), car, 1.1f);
		PlayerLoop.Run(4);
		Assert.True(game.LevelCompleteDialogue.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void TurnIndicatorShowsTheDistanceInBandsUntilHidden()
	{
		// At z 103 the band reads 40 Yards; moving to 125 gives 20 Yards, read only after two
		// further steps.
		Play(103);
		Enter("Left");
		Text text = game.getIndicatorText(0);
		Assert.True(game.indicators[0].activeSelf);
		PlayerLoop.Step();
		Assert.Equal("40 Yards", text.text);
		car.transform.position = new Vector3(0, 0, 125);
		PlayerLoop.Step();
		PlayerLoop.Step();
		Assert.Equal("20 Yards", text.text);
		Enter("HideIndicator");
		Assert.False(game.indicators[0].activeSelf);

		Enter("Right");
		Assert.True(game.indicators[1].activeSelf);
		Exit("Right");
		Assert.False(game.indicators[1].activeSelf);
		Enter("Forward");
		Assert.True(game.indicators[2].activeSelf);
	}

	[Fact]
	public void WrongWayCountsDownToAFailUnlessTurnedBack()
	{
		Play(250);
		Enter("Wrongway");
		Text text = game.getIndicatorText(3);
		// The countdown starts at 10 and drops one per second: 3.1 seconds give 7; turning back
		// resets it to 10 and it stays there.
		Assert.Equal("10", text.text);
		Assert.True(Scenes.Find("WrongWaySign").activeSelf);
		Assert.False(Scenes.Find("RightWaySign").activeSelf);
		PlayerLoop.Run(3.1f);
		Assert.Equal("7", text.text);
		Enter("WriteWay");
		Assert.Equal("10", text.text);
		Assert.False(game.indicators[3].activeSelf);
		Assert.True(Scenes.Find("RightWaySign").activeSelf);
		PlayerLoop.Run(3);
		Assert.Equal("10", text.text);

		// Back on the wrong way within a second of turning back: one countdown runs, not two.
		Enter("Wrongway");
		PlayerLoop.Run(0.5f);
		Enter("WriteWay");
		Enter("Wrongway");
		// Counted from the last entry, 5.1 seconds leave 5 and five more reach 0, the fail
		// dialogue and a near-zero time scale.
		PlayerLoop.Run(5.1f);
		Assert.Equal("5", text.text);
		PlayerLoop.Run(5);
		Assert.Equal("0", text.text);
		Assert.True(game.LevelFailDialogue.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void CollisionsFailTheLevelOnlyWithTheRestrictionOn()
	{
		Play(150);
		Enter("Walker1");
		GameObject walker = Scenes.Find("Walker2");
		Assert.True(walker.GetComponent<Animation>().isPlaying);
		PlayerLoop.Step();
		Assert.True(walker.transform.position.z > 152);

		game.levelTrafficRestrictionOn[0] = false;
		Enter("Traffic");
		Assert.False(game.LevelFailCollisionRestrictionDialogue.activeSelf);
		Assert.Equal(1, Time.timeScale);

		game.levelTrafficRestrictionOn[0] = true;
		// With it on, the fail stops time and holds the car, the traffic car and the walker, and
		// shows the car's rewind camera.
		Enter("Traffic");
		Assert.True(game.LevelFailCollisionRestrictionDialogue.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(game.isStartTime);
		Assert.True(Frozen);
		Assert.False(car.GetComponent<RCC_CarControllerV3>().engineRunning);
		GameObject traffic = Scenes.Find("Traffic");
		Assert.True(traffic.GetComponent<Rigidbody>().isKinematic);
		Assert.False(traffic.GetComponent<RCC_CarControllerV3>().engineRunning);
		Assert.False(traffic.GetComponent<RCC_AICarController>().enabled);
		Assert.False(walker.GetComponent<Animation>().isPlaying);
		Assert.False(car.GetComponent<CustomTimeController>().canRecord);
		Assert.True(car.transform.Find("RewindCamera").gameObject.activeSelf);

		Play(150);
		Enter("PeopleBody");
		Assert.True(game.LevelFailCollisionRestrictionDialogue.activeSelf);
	}

	[Fact]
	public void BusStopEnteredFromFarShowsItsMarkerAndLeavingCostsCoins()
	{
		Play(450);
		// Entered from z 450 the stop shows neither marker nor sudden-parking image; from 420 it
		// shows both.
		Enter("TriggerCollider");
		Assert.False(Scenes.Find("LastStopMarker").activeSelf);
		Assert.False(game.suddenParkingImage.activeSelf);

		Play(420);
		Enter("TriggerCollider");
		Assert.True(Scenes.Find("LastStopMarker").activeSelf);
		Assert.True(game.suddenParkingImage.activeSelf);
		Exit("TriggerCollider");
		// Leaving takes 400 from the stored coins, which start at 0, so they go negative; the
		// missed-stop image hides within 2.1 seconds.
		Assert.Equal(-400, PlayerPrefs.GetInt("Coins"));
		Assert.True(game.missedTheStopImage.activeSelf);
		PlayerLoop.Run(2.1f);
		Assert.False(game.missedTheStopImage.activeSelf);
	}

	[Fact]
	public void CoinAddsToTheStoredCoins()
	{
		Play(50);
		GameObject coin = Scenes.Find("Coin");
		Scenes.Touch("OnTriggerEnter", coin, car);
		Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("150", Scenes.Find("CoinsText").GetComponent<Text>().text);
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		Assert.False(coin.activeSelf);
	}

	[Fact]
	public void BarrierRisesForTheTaxiAndFallsBehindIt()
	{
		Play(400);
		GameObject trigger = Scenes.Find("BarrierTrigger");
		Transform barrier = Scenes.Find("Barrier").transform;
		Scenes.Touch("OnTriggerEnter", trigger, car);
		PlayerLoop.Run(0.6f);
		// The stub wraps angles into 0..360, so 270 is -90 and 359 is -1; at 0.6 s the barrier is
		// partway, between 300 and 340.
		Assert.InRange(barrier.localEulerAngles.z, 300, 340);
		PlayerLoop.Run(1);
		Assert.Equal(270, barrier.localEulerAngles.z);
		Scenes.Touch("OnTriggerExit", trigger, car);
		PlayerLoop.Run(2);
		Assert.Equal(359, barrier.localEulerAngles.z);

		// Leaving before it is fully up lowers it back all the same.
		Scenes.Touch("OnTriggerEnter", trigger, car);
		PlayerLoop.Run(0.6f);
		Scenes.Touch("OnTriggerExit", trigger, car);
		PlayerLoop.Run(2);
		Assert.Equal(359, barrier.localEulerAngles.z);
	}

	[Theory]
	[InlineData("ANimatedCamer1", 230, 8)]
	[InlineData("AnimatedCamer3", 240, 5)]
	[InlineData("AnimatedCamera4", 40, 5)]
	[InlineData("AnimatedCamera8", 75, 5)]
	[InlineData("AnimatedDropcamera", 160, 10)]
	[InlineData("Animatedcamera", 5, 6)]
	[InlineData("Animatedcamera5", 60, 5)]
	[InlineData("Animatedcamera5a", 5, 5)]
	[InlineData("Animatedcamera6", 150, 10)]
	[InlineData("Animatedcamera6a", 110, 5)]
	[InlineData("Animatedcamera7", 60, 5)]
	[InlineData("Animatedcamera7a", 280, 5)]
	[InlineData("AnimatedcameraDrop", 15, 5)]
	public void IntroCameraTurnsAtItsRateUntilItsLimit(string camera, float limit, float rate)
	{
		// Yaw falls at rate degrees per second, then stops within one frame's turn of limit: at 8,
		// ANimatedCamer1 loses 4 degrees in 0.5 s and ends within 0.16 of 230.
		Play();
		Transform transform = Scenes.Find(camera).transform;
		float start = transform.eulerAngles.y;
		PlayerLoop.Run(0.5f);
		Assert.Equal(start - rate * 0.5f, transform.eulerAngles.y, 1);
		PlayerLoop.Run(10);
		Assert.InRange(transform.eulerAngles.y, limit - rate * 0.02f, limit);
		if (camera == "ANimatedCamer1")
		{
			// 120 - 3 × 1.26 = 116.22, compared to zero decimals, so the position must round to
			// 116.
			Assert.Equal(120 - 3 * 1.26, transform.position.z, 0);
		}
	}
}
