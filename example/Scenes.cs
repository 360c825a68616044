// The host's part: the engine would load each scene from its file; here each scene's objects are
// built in code, with the fields wired as the scene would, blank objects standing for the art.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and keeps a lookup by name, so the host program can reach
/// objects that no field exposes.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Open clears this map, so it covers only the scene built last. Make overwrites an entry when
	/// a name repeats, so the second TriggerCollider replaces the first, and Find throws for a name
	/// that was never made.
	/// </summary>
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	/// <summary>An object of the scene built last, by name.</summary>
	public static GameObject Find(string name) => named[name];

	/// <summary>
	/// Settings and AboutUs start hidden. The menu's click sound is shared with the remove-ads and
	/// rate-us scripts.
	/// </summary>
	public static MenuManager Menu()
	{
		GameObject canvas = Open("TukTukMenu");
		MenuManager menu = canvas.AddComponent<MenuManager>();
		menu.ButtonClickSound = canvas.AddComponent<AudioSource>();
		menu.MainMenu = Make("MainMenu", canvas);
		menu.Settings = Make("Settings", canvas, false);
		SettinsScript settings = menu.Settings.AddComponent<SettinsScript>();
		settings.Music = Make("Music", menu.Settings);
		settings.MusicOff = Make("MusicOff", menu.Settings);
		settings.SFX = Make("SFX", menu.Settings);
		settings.SFXOff = Make("SFXOff", menu.Settings);
		menu.AboutUs = Make("AboutUs", canvas, false);
		aboutUsScript about = menu.AboutUs.AddComponent<aboutUsScript>();
		about.aboutUsDialogue = menu.AboutUs;
		about.otherDilogues = new[] { menu.MainMenu, menu.Settings };
		menu.RemoveAdsButton = Make("RemoveAdsButton", menu.MainMenu);
		removeAds remove = menu.RemoveAdsButton.AddComponent<removeAds>();
		remove.removeAdsButton = menu.RemoveAdsButton;
		remove.buttonSound = menu.ButtonClickSound;
		RateUsHandler rateUs = canvas.AddComponent<RateUsHandler>();
		rateUs.RateUsButton = Make("RateUsButton", menu.MainMenu);
		rateUs.RateUsDialogue = Make("RateUsDialogue", canvas, false);
		rateUs.ButtonClick = menu.ButtonClickSound;
		return menu;
	}

	/// <summary>
	/// Bus1 to Bus4 pair by position with BusDetails1 to BusDetails4 and with the four entries of
	/// cost, so Bus1 goes with cost[0], which is 0.
	/// </summary>
	public static TaxiSelectionScript TaxiSelection()
	{
		GameObject canvas = Open("TaxiSelection");
		TaxiSelectionScript taxi = canvas.AddComponent<TaxiSelectionScript>();
		taxi.buses = Make("Buses");
		taxi.busesPreferences = Make("BusesPreferences", canvas);
		for (int i = 1; i <= 4; i++)
		{
			Make("Bus" + i, taxi.buses).AddComponent<RotateCar>();
			Make("BusDetails" + i, taxi.busesPreferences);
		}
		taxi.rightButton = Make<Image>("RightButton", canvas).gameObject;
		taxi.leftButton = Make<Image>("LeftButton", canvas).gameObject;
		taxi.unlockAllButton = Make("UnlockAllButton", canvas);
		taxi.lockedImg = Make("LockedImage", canvas, false);
		taxi.Loading = Make("Loading", canvas, false);
		taxi.XPText = Make<Text>("XPText", canvas);
		taxi.costText = Make<Text>("CostText", canvas);
		taxi.cost = new[] { 0, 1000, 2000, 3000 };
		taxi.VideoButton = Make("VideoButton", canvas);
		// MM_Sound and the object that holds buttonSound both start hidden; Program prints whether
		// the selection script shows MM_Sound.
		taxi.MM_Sound = Make("MM_Sound", canvas, false);
		taxi.ButtonSound = Make("ButtonSound", canvas, false);
		taxi.buttonSound = taxi.ButtonSound.AddComponent<AudioSource>();
		taxi.navButtonSound = canvas.AddComponent<AudioSource>();
		taxi.SelectButton = Make("SelectButton", canvas);
		return taxi;
	}

	/// <summary>
	/// Twenty rings start hidden inside the slider's content. AutoScrollingArray holds 21
	/// positions, one more than there are rings, stepping by -100 from 0, so entry 20 is -2000.
	/// </summary>
	public static LevelSelection LevelSelection()
	{
		GameObject canvas = Open("LevelSelection");
		LevelSelection levels = Make<LevelSelection>("Levels", canvas);
		levels.Slider = Make<ScrollRect>("Slider", levels.gameObject);
		levels.Slider.content = Make<RectTransform>("Content", levels.Slider.gameObject);
		levels.Rings = Enumerable.Range(1, 20).Select(i => Make<Animation>("Ring" + i, levels.Slider.content.gameObject, false).gameObject).ToArray();
		levels.PurchasedImage = Make("PurchasedImage", levels.gameObject, false);
		levels.AutoScrollingArray = Enumerable.Range(0, 21).Select(i => -100f * i).ToArray();
		levels.RingSound2 = levels.gameObject.AddComponent<AudioSource>();
		levels.JeepSelections = Make("JeepSelections", canvas, false);
		levels.JeepSelections.AddComponent<MenuController>().menuPanels = new[] { Make("VehiclePanel", levels.JeepSelections, false) };
		// The store's FuelPacks text is the one Program reads; the store gets no rings of its own.
		Store store = Make<Store>("Store", canvas);
		store.FuelPacks = Make<Text>("FuelPacks", store.gameObject);
		store.Rings = new GameObject[0];
		return levels;
	}

	/// <summary>A level laid along z: coin at 50, pickup at 100, walking pickup at 200, a stop
	/// beside the road at 300, the last stop at 500; the chosen vehicle starts at 0.</summary>
	public static GameManager GamePlay()
	{
		GameObject canvas = Open("GamePlayScene");
		// The GameManager is made before its Jeeps are set. This works because in these stubs its
		// Awake, which picks and shows a vehicle, waits for the first PlayerLoop.Step.
		GameManager game = Make<GameManager>("GameManager");
		game.levelTrafficRestrictionOn = Enumerable.Repeat(true, 20).ToArray();
		game.levelPassangerRestrictionOn = Enumerable.Repeat(true, 20).ToArray();
		// Taxi1 to Taxi4 are built hidden; Awake shows only Jeeps[Selected Bus - 1], so a stored 2
		// shows Taxi2.
		game.Jeeps = Enumerable.Range(1, 4).Select(i => Vehicle("Taxi" + i, game)).ToArray();
		// This order fixes the index that showIndicator and getIndicatorText take: 0 is Left, 1
		// Right, 2 Forward and 3 WrongWay.
		game.indicatorTexts = new[] { "Left", "Right", "Forward", "WrongWay" }.Select(slot => Make<Text>(slot + "Indicator", canvas, false)).ToArray();
		game.indicators = game.indicatorTexts.Select(text => text.gameObject).ToArray();
		game.suddenParkingImage = Make("SuddenParkingImage", canvas, false);
		game.missedTheStopImage = Make("MissedTheStopImage", canvas, false);
		game.LevelFailCollisionRestrictionDialogue = Make("CollisionFailDialogue", canvas, false);
		game.LevelFailDialogue = Make("LevelFailDialogue", canvas, false);
		game.LevelCompleteDialogue = Make("LevelCompleteDialogue", canvas, false);
		game.changeTargetDirection = Make<ChangeTargetDirection>("ChangeTargetDirection");
		// The arrow stands at x -20. GameManager.Start aims it at the first child of targetParent,
		// which the level script hands over in its Awake.
		game.changeTargetDirection.target = At(Make("Arrow"), -20, 0).AddComponent<ArrowScript>();
		Level5Script level = Make<Level5Script>("Level");
		level.GameManagerHandler = game;
		level.targets = Make("Targets");
		// PickupPoint at z 100 is the first child of targets, so it is the first thing the arrow
		// points at.
		At(Make("PickupPoint", level.targets), 0, 100);
		// StopTargets is the target group used after the pickup and by both stops; its StopPoint
		// sits at the last stop, z 500.
		GameObject stopTargets = Make("StopTargets");
		At(Make("StopPoint", stopTargets), 0, 500);
		Make<QualityCheckScript>("QualityCheck").GraphicsInfo = Make<Text>("GraphicsInfo", canvas);
		Make<FPSDisplay>("FPSDisplay").fpsText = Make<Text>("FPSText", canvas);
		// The parking gauge is one hidden Image, filled to 0, that the pickup and both drop zones
		// share.
		GameObject parking = Make<Image>("Parking", canvas, false).gameObject;
		parking.GetComponent<Image>().fillAmount = 0;
		GameObject mainCamera = Make("MainCamera");
		AudioSource stopSound = mainCamera.AddComponent<AudioSource>();

		// Program drives to z 100 and then holds the car in this zone by sending OnTriggerStay
		// each frame.
		PicUpScript2 pickup = Zone<PicUpScript2>("Pickup", 0, 100);
		pickup.MainCamera = mainCamera;
		pickup.Parking = parking;
		pickup.speed = 0.5f;
		pickup.GameManagerHandler = game;
		pickup.Tourists = new List<GameObject> { Make<Animation>("Tourist1").gameObject, Make<Animation>("Tourist2").gameObject };
		pickup.destination = Make("Destination", null, false);
		pickup.pickupDot = Make("PickupDot");
		pickup.nextTarget = stopTargets;
		pickup.StopSound = stopSound;
		Make("PickupMarker", pickup.gameObject);

		// A second pickup at z 200 whose passengers walk. It has a check-in trigger at x 2 and two
		// walkers at x 6 and 8 (from 4 + 2 * i), facing yaw 270, with their colliders off and the
		// tag Pessenger.
		CustomPickUpScript walkingPickup = Zone<CustomPickUpScript>("WalkingPickup", 0, 200);
		walkingPickup.MainCamera = mainCamera;
		walkingPickup.Parking = parking;
		walkingPickup.speed = 0.5f;
		walkingPickup.GameManagerHandler = game;
		walkingPickup.checkInScriptHandler = Zone<PessengerTrigerScript>("CheckIn", 2, 200).gameObject;
		walkingPickup.Tourists = new List<GameObject>();
		for (int i = 1; i <= 2; i++)
		{
			MoveScript walker = Zone<MoveScript>("Passenger" + i, 4 + 2 * i, 200);
			walker.PicUpScript2Handler = walkingPickup;
			walker.gameObject.tag = "Pessenger";
			walker.GetComponent<BoxCollider>().enabled = false;
			walker.gameObject.AddComponent<Animator>();
			walker.transform.eulerAngles = new Vector3(0, 270, 0);
			walkingPickup.Tourists.Add(walker.gameObject);
		}
		walkingPickup.destination = Make("WalkingDestination", null, false);
		walkingPickup.currentIndicators = Make("WalkingPickupIndicators");
		walkingPickup.nextIndicators = Make("AfterWalkingPickupIndicators", null, false);
		walkingPickup.StopSound = stopSound;
		Make("WalkingPickupMarker", walkingPickup.gameObject);

		// BusStop stands beside the road at x 30, z 300 and is marked as the next destination;
		// LastStop, at z 500, is not. Both get the same gauge, camera, manager, sound, pickup dot
		// and target group.
		foreach (CustomTouristDropScript drop in new[] { Stop("BusStop", 30, 300, true), Stop("LastStop", 0, 500, false) })
		{
			drop.Parking = parking;
			drop.MainCamera = mainCamera;
			drop.GameManagerHandler = game;
			drop.StopSound = stopSound;
			drop.pickupDot = pickup.pickupDot;
			drop.targets = stopTargets;
		}

		CoinCollection coin = Zone<CoinCollection>("Coin", 0, 50);
		coin.CoinsText = Make<Text>("CoinsText", canvas);
		coin.CoinsToBeAwarded = 50;
		coin.CoinCollectSound = coin.gameObject.AddComponent<AudioSource>();
		// The barrier trigger at z 400 holds one barrier object, whose z angle starts at 359.
		BarrierOpenClose barrier = Zone<BarrierOpenClose>("BarrierTrigger", 0, 400);
		barrier.barriers = Make("Barrier");
		barrier.barriers.transform.localEulerAngles = new Vector3(0, 0, 359);

		// Five triggers share the point z 150 and differ only in tag; each object is named after
		// its tag.
		foreach (string tag in new[] { "Left", "Right", "Forward", "HideIndicator", "PeopleBody" })
		{
			Zone<Collider>(tag, 0, 150).gameObject.tag = tag;
		}
		GameObject wrongWay = Make("WrongWaySigns");
		Make("RightWaySign", wrongWay);
		Make("WrongWaySign", wrongWay, false);
		// The wrong-way triggers at z 250 and 260 sit under WrongWaySigns, whose right-way sign
		// starts shown and whose wrong-way sign starts hidden.
		Zone<Collider>("Wrongway", 0, 250, wrongWay).gameObject.tag = "Wrongway";
		Zone<Collider>("WriteWay", 0, 260, wrongWay).gameObject.tag = "WriteWay";
		// Zone adds the BoxCollider, then adds a Rigidbody because none exists yet. This traffic
		// car at x 5, z 150 has its engine running and an AI controller.
		GameObject traffic = Zone<Rigidbody>("Traffic", 5, 150).gameObject;
		traffic.tag = "Traffic";
		traffic.AddComponent<RCC_CarControllerV3>().engineRunning = true;
		traffic.AddComponent<RCC_AICarController>();
		GameObject people = Make("People");
		for (int i = 1; i <= 3; i++)
		{
			// Three walkers at x -5 and z 151 to 153, tagged People, with their waypoint movers
			// switched off.
			GameObject walker = Zone<Animation>("Walker" + i, -5, 150 + i, people).gameObject;
			walker.tag = "People";
			walker.AddComponent<SWS.splineMove>().enabled = false;
		}

		// The intro cameras and props, each set a little above the angle where it stops turning.
		At(Intro<ANimatedCamer1>(240), 0, 120);
		Intro<AnimatedCamer3>(250);
		Intro<AnimatedCamera4>(50);
		Intro<AnimatedCamera8>(85);
		Intro<AnimatedDropcamera>(170);
		Intro<Animatedcamera>(15);
		Intro<Animatedcamera5>(70);
		Intro<Animatedcamera5a>(15);
		Intro<Animatedcamera6>(160);
		Intro<Animatedcamera6a>(120);
		Intro<Animatedcamera7>(70);
		Intro<Animatedcamera7a>(290);
		Intro<AnimatedcameraDrop>(25);
		Make<Animatio>("Prop");
		return game;
	}

	/// <summary>
	/// Makes a top-level object named after the script type, turned about y to that yaw.
	/// </summary>
	static GameObject Intro<T>(float yaw) where T : MonoBehaviour, new()
	{
		GameObject camera = Make<T>(typeof(T).Name).gameObject;
		camera.transform.eulerAngles = new Vector3(0, yaw, 0);
		return camera;
	}

	/// <summary>
	/// Builds a hidden vehicle tagged TukTuk. Its BoxCollider is added first, so it is the collider
	/// that Touch passes when the car is the other object.
	/// </summary>
	static GameObject Vehicle(string name, GameManager game)
	{
		GameObject car = Make(name, null, false);
		car.tag = "TukTuk";
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<StartEngineScript>();
		car.AddComponent<CustomTimeController>();
		// Child 7 holds the passengers on board; 10 and 11 are the parts shown while driving.
		for (int i = 0; i < 12; i++)
		{
			Make(name + "Part" + i, car, i != 7);
		}
		Make("RewindCamera", car, false);
		// The car's own trigger, Taxi1Collision for Taxi1, reports to the GameManager; Program
		// finds it by that name under the car.
		Zone<CollisionScript>(name + "Collision", 0, 0, car).gamePlayController = game;
		return car;
	}

	/// <summary>A bus stop: its trigger, its marker, and the drop zone with its passengers.</summary>
	static CustomTouristDropScript Stop(string name, float x, float z, bool isNextDestination)
	{
		// Every part of a stop sits at the same x and z. All their names start with the stop's
		// name except TriggerCollider, which repeats from one stop to the next.
		GameObject stop = At(Make(name), x, z);
		Zone<Collider>("TriggerCollider", x, z, stop).gameObject.tag = "BusStopTrigger";
		Make(name + "Marker", stop, false);
		CustomTouristDropScript drop = Zone<CustomTouristDropScript>(name + "Drop", x, z, stop);
		drop.isNextDestination = isNextDestination;
		drop.Tourists = new List<GameObject>();
		for (int i = 1; i <= 2; i++)
		{
			// The tourists stand hidden at x + 2, at the top level rather than under the stop,
			// each with an Animator and a DropMoveTo.
			GameObject tourist = At(Make(name + "Tourist" + i, null, false), x + 2, z);
			tourist.AddComponent<Animator>();
			tourist.AddComponent<DropMoveTo>();
			drop.Tourists.Add(tourist);
		}
		drop.destination = Make(name + "Destination", null, false);
		drop.currentIndicators = Make(name + "Indicators");
		drop.nextIndicators = Make(name + "NextIndicators", null, false);
		Make(name + "DropMarker", drop.gameObject);
		return drop;
	}

	/// <summary>The physics' part: a trigger message reaches an object only while it is active
	/// and its collider enabled; it carries the other object's collider.</summary>
	public static void Touch(string message, GameObject target, GameObject other)
	{
		// GetComponent takes the object's first collider, and the check uses the bool conversion,
		// which is false for null or destroyed. If other has no collider, null is sent.
		Collider collider = target.GetComponent<Collider>();
		if (target.activeInHierarchy && collider && collider.enabled)
		{
			target.SendMessage(message, other.GetComponent<Collider>());
		}
	}

	/// <summary>
	/// LoadScene runs first: it ends and forgets every existing object and pending coroutine. So
	/// the Canvas made after it survives, and named is cleared to match.
	/// </summary>
	static GameObject Open(string scene)
	{
		SceneManager.LoadScene(scene);
		named.Clear();
		return Make("Canvas");
	}

	/// <summary>
	/// The constructor adds the object to the scene list. An object made inactive, or placed under
	/// an inactive parent, gets no Awake, Start or Update until it and its parents are shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent?.transform);
		gameObject.SetActive(active);
		named[name] = gameObject;
		return gameObject;
	}

	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>An object with a trigger collider at x, z.</summary>
	static T Zone<T>(string name, float x, float z, GameObject parent = null) where T : Component, new()
	{
		// The BoxCollider comes first, so Zone<Collider> gets that box back instead of adding a
		// second collider, and Zone<Rigidbody> adds the rigidbody beside it.
		GameObject gameObject = At(Make(name, parent), x, z);
		gameObject.AddComponent<BoxCollider>();
		return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
	}

	static GameObject At(GameObject gameObject, float x, float z)
	{
		gameObject.transform.position = new Vector3(x, 0, z);
		return gameObject;
	}
}
