/*
 * Registers a builder for each scene name in Engine.Scenes. Engine.Load clears the old objects and
 * runs the matching builder, which creates GameObjects with Make, adds the game's scripts and
 * fills their public references as the Inspector would. AddComponent runs each script's Awake at
 * once, so Awake sees only what was built before it and none of the fields assigned afterwards;
 * Start waits for the next Engine.Frame. Objects built inactive, such as dialogues, level lists
 * and the Prefabs holders, get no Start or Update. They are invisible to GameObject.Find, together
 * with all their children, until something activates them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with the game's scripts wired as the Unity scenes wire them.
/// Store, ProductPurchase and CarSelection have no scripts in this project and load empty.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["LevelSelection"] = LevelSelection;
		Engine.Scenes["GamePlay"] = GamePlay;
		Engine.Scenes["Fish"] = Fish;
	}

	/// <summary>
	/// Parents the object with worldPositionStays false, then sets its own active flag. A child
	/// made active under an inactive parent still stays inactive in the hierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent?.transform, false);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Always builds an active object and adds T, which runs its Awake before the caller can fill
	/// any field.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	static void MainMenu()
	{
		Make<AdInitializer>("AdInitializer");
		Make<MainMenuButtons>("Menu").RateusDialogue = Make("RateUsDialogue");
		var garage = Make<MainMenuGarage>("Garage");
		garage.CarArr = new[] { Car("Car0"), Car("Car1") };
		garage.BlackOut = Make("BlackOut", null, false);
		garage.CarSelectButton = Make("CarSelectButton");
		// Image and Button make the select button a UI press, so Commands' Click checks its
		// interactable flag.
		garage.CarSelectButton.AddComponent<Image>();
		garage.CarSelectButton.AddComponent<Button>();
		garage.CarSelectController = Make("CarSelectPanel", null, false);
		var selection = Make<SelectionMenu>("SelectionMenu");
		selection.mmGarage = garage;
		garage.sMenu = selection;
		var guest = Make<GuestController>("Guest");
		guest.NameField = Make("NameField", null, false);
		// InputText is a child of the inactive NameField, so it is inactive in the hierarchy until
		// NameField is shown. Commands.Find still returns it.
		guest.InputText = Make<Text>("InputText", guest.NameField);
		guest.HelloNameText = Make<Text>("HelloName");
		guest.HelloNameText.enabled = false;
		// The DropBar object, which hides itself through DropBarController.BarInactive.
		guest.barController = Make<DropBarController>("DropBar").gameObject;
		guest.SelectionController = selection;
		Make<FreeCash>("FreeCash").freeCashText = Make<Text>("FreeCashText");
	}

	static GameObject Car(string name)
	{
		// A garage car: a VehicleController with its two plate TextMeshes as child objects.
		var car = Make<VehicleController>(name);
		car.NumPlateTextFront = Make<TextMesh>(name + "PlateFront", car.gameObject);
		car.NumPlateTextBack = Make<TextMesh>(name + "PlateBack", car.gameObject);
		return car.gameObject;
	}

	static void LevelSelection()
	{
		var menu = Make<SelectionMenu>("SelectionMenu");
		menu.PurchaseDialogue = Make("PurchaseDialogue", null, false);
		menu.InsufficentDialogue = Make("InsufficientDialogue", null, false);
		// Five lists in a fixed order. SelectionMenu takes the first four and the lock manager
		// takes all five, with Boat as TrainingMode through Fun as funMode.
		GameObject[] lists = new[] { "Boat", "AirBalloon", "BurjKhalifa", "Robot", "Fun" }.Select(LevelList).ToArray();
		(menu.BoatLevels, menu.AirBalloonLevels, menu.BurjKhalifaLevels, menu.RobotLevels) = (lists[0], lists[1], lists[2], lists[3]);
		var locks = Make<LevelSelectionLockManager>("LevelLocks");
		(locks.TrainingMode, locks.TimeMode, locks.hardMode, locks.superHardMode, locks.funMode) = (lists[0], lists[1], lists[2], lists[3], lists[4]);
		var modes = Make<ModesContentHandler>("Modes");
		modes.sMenu = menu;
		// Five modes under Modes: Mode0 is open and free, and Mode i costs 2 × i coins, so Mode3
		// costs 6. LockController.Start clears isLock when "Mode3Unlocked" is saved as 1, so these
		// names are the save keys.
		for (int i = 0; i < 5; i++)
		{
			var mode = Make<LockController>("Mode" + i, modes.gameObject);
			mode.isLock = i > 0;
			mode.price = 2 * i;
		}
		var levels = Make<levelSelect>("LevelSelect");
		levels.levels = Make("Levels");
		levels.dashBoard = Make("DashBoard");
	}

	static GameObject LevelList(string mode)
	{
		var list = Make(mode + "Levels", null, false);
		// Twelve buttons per list. PlayLevel reads the sibling index, 0 to 11, so BoatLevel1 is
		// index 0, and with SelectedModeNum 2 the third button gives SelectedLevel 26.
		for (int i = 1; i <= 12; i++)
		{
			// Button and LevelSelectionButton share one object, so LockButton and UnlockButton
			// find the Button with GetComponent.
			Make<Button>(mode + "Level" + i, list).gameObject.AddComponent<LevelSelectionButton>();
		}
		return list;
	}

	static void GamePlay()
	{
		Make<AdInitializer>("AdInitializer");
		var game = Make<gamePlayController>("GameController");
		// 48 levels, 12 for each of four modes, so SelectedLevel 0 to 47 indexes this array. Names
		// count from 1, so Levels[26] is Level27.
		game.Levels = new LevelInfo[48];
		for (int i = 0; i < 48; i++)
		{
			game.Levels[i] = Make<LevelInfo>("Level" + (i + 1));
			game.Levels[i].RickShawPosition = Make("Level" + (i + 1) + "Start", game.Levels[i].gameObject).transform;
			// Level i starts at (i, 0, 10·i), turned 90° about y; for example, Level3 starts at
			// (2, 0, 20).
			game.Levels[i].RickShawPosition.position = new Vector3(i, 0, 10 * i);
			game.Levels[i].RickShawPosition.localEulerAngles = new Vector3(0, 90, 0);
		}
		// ProfessionalLevels holds the same 48 objects as Levels, not copies.
		game.ProfessionalLevels = game.Levels.Select(l => l.gameObject).ToArray();
		(game.BoatEnv, game.AirBalloonEnv, game.BurjKhalifaEnv, game.RobotEnv) = (Make("BoatEnv"), Make("AirBalloonEnv"), Make("BurjKhalifaEnv"), Make("RobotEnv"));
		game.BoatSkyBox = new Material { name = "BoatSkyBox" };
		game.AirBalloonSkyBox = new Material { name = "AirBalloonSkyBox" };
		game.BurjKhalifaSkyBox = new Material { name = "BurjKhalifaSkyBox" };
		game.RobotSkyBox = new Material { name = "RobotSkyBox" };
		game.ScoreDisp = Make<Text>("Coins");
		game.LvlNo = Make<Text>("LevelNumber");
		game.GameCompleteController = Make("LevelComplete", null, false);
		game.GameOverController = Make("GameOver", null, false);
		game.TimesUpController = Make("TimesUp", null, false);
		game.Helpbtn = Make("Help");
		game.RccControls = Make("Controls", null, false);
		game.RccMainCam = Make("MainCamera", null, false);
		// Everything under the inactive Prefabs holder gets no Start or Update while the holder
		// stays inactive, so the tyres don't spin.
		var prefabs = Make("Prefabs", null, false);
		game.BikeTyres = new[] { Make<TyreSpin>("Tyre0", prefabs).gameObject, Make<TyreSpin>("Tyre1", prefabs).gameObject };
		game.RickShaws = new[] { Vehicle("Vehicle0", prefabs, game, new Color(0.8f, 0.4f, 0.1f)), Vehicle("Vehicle1", prefabs, game, new Color(0.2f, 0.3f, 0.6f)) };
		Make<GameplayScreensHandler>("Screens");
		var nav = Make<NavigationCameraControl>("NavigationCamera");
		(nav.gpControl, nav.camHeight, nav.camZth) = (game, 30, -10);
		var sounds = Make<GamePlaySoundController>("Sounds");
		sounds.TrafficSourceClip = new AudioClip { name = "Traffic" };
		sounds.BgSourceClip = new AudioClip { name = "Background" };
	}

	/// <summary>
	/// Child 0 the painted body, wheel mounts 1 to 4 under child 1/0/0, both plates, and child 10 a camera view.
	/// </summary>
	static GameObject Vehicle(string name, GameObject parent, gamePlayController game, Color paint)
	{
		// Sibling order gives the layout: Body 0, Chassis 1, PlateFront 2, PlateBack 3, Part4 to
		// Part9 at 4 to 9, and the inactive CameraView at 10.
		var vehicle = Make<GamePlayVehicleController>(name, parent);
		// Tagged Player, but FindGameObjectWithTag only looks at objects active in the hierarchy,
		// so it won't return this one while it sits under the inactive Prefabs holder.
		vehicle.gameObject.tag = "Player";
		// The bike control sits on the vehicle itself and points back to the gameplay controller.
		vehicle.pbController = vehicle.gameObject.AddComponent<playerBIKEControl>();
		vehicle.pbController.mGamePlayController = game;
		Make<Renderer>("Body", vehicle.gameObject).materials = new[] { new Material { name = name + "Paint", color = paint } };
		GameObject wheels = Make("Wheels", Make("Axle", Make("Chassis", vehicle.gameObject)));
		// WheelBase takes index 0, so WheelMount1 to WheelMount4 sit at sibling indexes 1 to 4.
		for (int i = 0; i <= 4; i++)
		{
			Make(i == 0 ? "WheelBase" : "WheelMount" + i, wheels);
		}
		vehicle.NumPlateTextFront = Make<TextMesh>("PlateFront", vehicle.gameObject);
		vehicle.NumPlateTextBack = Make<TextMesh>("PlateBack", vehicle.gameObject);
		for (int i = 4; i < 10; i++)
		{
			Make("Part" + i, vehicle.gameObject);
		}
		Make("CameraView", vehicle.gameObject, false);
		return vehicle.gameObject;
	}

	static void Fish()
	{
		// The fish's Rigidbody keeps gravity on, so it gains 9.81 downward speed per second while
		// it is active.
		var fish = Make<Rigidbody>("Fish").gameObject;
		fish.AddComponent<Animator>();
		// Awake runs at this AddComponent, with the Rigidbody and Animator already present but
		// MouthJoint, the attack button and the blood prefab not yet set.
		var simulator = fish.AddComponent<FishSimulator>();
		simulator.MouthJoint = Make("Mouth", fish);
		simulator.ManualAttackButton = Make("AttackButton");
		// Blood sits under its own inactive Prefabs holder, so it runs nothing.
		simulator.BloodDefault = Make("Blood", Make("Prefabs", null, false));
		Make("Prey1").transform.position = new Vector3(3, 0, 0);
		Make("Prey2").transform.position = new Vector3(-3, 0, 2);
		// ForceBody has gravity off, so only AddForce moves it.
		var body = Make<Rigidbody>("ForceBody");
		body.useGravity = false;
		body.gameObject.AddComponent<ForceTest>().RotateValue = 90;
	}
}
