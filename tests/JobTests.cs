using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test wires a scene as the engine would and drives the real scripts through the stand-in:
// one test a job of shared/JOBS.md, then the rules that they rest on.
public class JobTests
{
	// The level number that the game starts with, read before any test sets it.
	static readonly int startLevel = Levels_.LevelNum;

	/// <summary>
	/// Runs before every test because xUnit makes a new instance each time. Stored prefs, the scene
	/// list, the clock with its pending Invokes and the scripts' statics all outlive a test, so one
	/// test's clicks would otherwise leak into the next.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		GameObject.scene.Clear();
		Time.Reset();
		Application.LoadLevel("Menu");
		ModeSelection.ModeNumber = VehicleSelect.iD = detectionOfItems.CoinsDetection = 0;
		Levels_.LevelNum = startLevel;
	}

	/// <summary>
	/// Naming the object after the component type gives every created object a readable name. The
	/// tag is set before AddComponent, so the component's tag property already sees it.
	/// </summary>
	static T Add<T>(string tag = "Untagged") where T : Component, new() => new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

	static GameObject Make(bool active = true, Transform parent = null)
	{
		GameObject gameObject = new GameObject();
		gameObject.SetActive(active);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	/// <summary>
	/// The active flags match the menu's starting layout, with MainMenu and CareerMode shown and
	/// the rest hidden. The panel tests check their expected strings against this layout.
	/// </summary>
	static ModeSelection Menu()
	{
		ModeSelection menu = Add<ModeSelection>();
		menu.Carselect = Make(false);
		menu.MainMenu = Make();
		menu.CareerMode = Make();
		menu.Modeselection_1 = Make(false);
		menu.LevelSelect = Make(false);
		menu._500 = Make(false);
		menu._1000 = Make(false);
		menu._lvlbtn = Enumerable.Range(0, 5).Select(i => Add<Button>()).ToArray();
		menu._levelLck = Enumerable.Range(0, 5).Select(i => Add<Button>()).ToArray();
		return menu;
	}

	// Which level buttons are interactable; each lock must show exactly on a locked button.
	static bool[] Unlocked(ModeSelection menu)
	{
		Assert.Equal(menu._lvlbtn.Select(b => !b.interactable), menu._levelLck.Select(l => l.gameObject.activeSelf));
		return menu._lvlbtn.Select(b => b.interactable).ToArray();
	}

	/// <summary>
	/// Radius plus suspension distance is 1, so in the stub a wheel is grounded while its centre is
	/// at most 1 above y = 0.
	/// </summary>
	static Array AntiRollForces(float heightL, float heightR)
	{
		AntiRoll antiRoll = Add<AntiRoll>();
		Rigidbody body = antiRoll.gameObject.AddComponent<Rigidbody>();
		antiRoll.WheelL = Add<WheelCollider>();
		antiRoll.WheelR = Add<WheelCollider>();
		antiRoll.WheelL.radius = antiRoll.WheelL.suspensionDistance = antiRoll.WheelR.radius = antiRoll.WheelR.suspensionDistance = 0.5f;
		antiRoll.WheelL.transform.position = new Vector3(-1, heightL, 0);
		antiRoll.WheelR.transform.position = new Vector3(1, heightR, 0);
		antiRoll.gameObject.SendMessage("FixedUpdate");
		return body.forces.ToArray();
	}

	[Fact]
	public void AntiRollPushesEachGroundedWheelByTheTravelDifference()
	{
		// Travel 0.5 on the left and 0.25 on the right: (0.5 - 0.25) x 3000 = 750.
		Assert.Equal(new[] { (new Vector3(0, -750, 0), new Vector3(-1, 0.75f, 0)), (new Vector3(0, 750, 0), new Vector3(1, 0.625f, 0)) }, AntiRollForces(0.75f, 0.625f));
	}

	[Fact]
	public void AnAirborneWheelGetsNoForceAndCountsAsFullTravel()
	{
		// Height 2 is above 1, so the right wheel has no ground hit and gets no force. The left
		// travel 0.5 against a full travel of 1 gives (0.5 − 1) × 3000 = −1500, applied with the
		// sign flipped on the left, hence 1500 up.
		Assert.Equal(new[] { (new Vector3(0, 1500, 0), new Vector3(-1, 0.75f, 0)) }, AntiRollForces(0.75f, 2));
	}

	[Fact]
	public void GoldIsLoadedFromTheTilesAndDumpedOnTheTruck()
	{
		CabRotation cab = Add<CabRotation>();
		dipperRotation dipper = Make(true, Make(true, cab.transform).transform).AddComponent<dipperRotation>();
		GoldLoadingScript gold = Make(true, dipper.transform).AddComponent<GoldLoadingScript>();
		gold.ArrowGold = Make();
		gold.ArrowTruck = Make(false);
		gold.GoldForTruck = Make();
		gold.GoldInBucket = Make(false);
		gold.Button = Make(false);
		// The two pieces are children of GoldInBucket with gravity off, so a true useGravity
		// afterwards can only come from the script.
		Rigidbody[] pieces = { Make(true, gold.GoldInBucket.transform).AddComponent<Rigidbody>(), Make(true, gold.GoldInBucket.transform).AddComponent<Rigidbody>() };
		foreach (Rigidbody piece in pieces) piece.useGravity = false;
		// The GoldTurnOn parent and JoyStick are not wired into fields, so they can only be
		// reached by their tags. Both children start hidden, so the assertion later shows that
		// only the first one is turned on.
		Transform turnOn = new GameObject { tag = "GoldTurnOn" }.transform;
		GameObject[] onTruck = { Make(false, turnOn), Make(false, turnOn) };
		GameObject joyStick = new GameObject { tag = "JoyStick" };

		gold.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("GoldTiles"));
		// The stub's Destroy removes an object from the scene list, so its absence means the
		// script destroyed it.
		Assert.DoesNotContain(gold.ArrowGold, GameObject.scene);
		Assert.Equal((true, false, true), (gold.ArrowTruck.activeSelf, gold.GoldForTruck.activeSelf, gold.GoldInBucket.activeSelf));

		gold.gameObject.SendMessage("OnTriggerEnter", new GameObject("GoldTrig").AddComponent<Collider>());
		Assert.DoesNotContain(gold.ArrowTruck, GameObject.scene);
		Assert.Equal((true, false), (onTruck[0].activeSelf, onTruck[1].activeSelf));
		Assert.All(pieces, piece => Assert.True(piece.useGravity));
		// Dumping the gold hides the joystick, disables both rotation scripts and shows the
		// button.
		Assert.Equal((false, false, false, true), (joyStick.activeSelf, cab.enabled, dipper.enabled, gold.Button.activeSelf));
	}

	[Fact]
	public void TheJoystickTurnsTheCabAndDipperOnlyWhileEnabled()
	{
		CabRotation cab = Add<CabRotation>();
		dipperRotation dipper = Add<dipperRotation>();
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		// A half-second step sets deltaTime to 0.5. The cab turns 1 × 30 × 0.5 = 15 degrees about
		// y, and the dipper turns −0.5 × 30 × 0.5 = −7.5 degrees about x.
		Time.Advance(0.5f);
		// A second Update while disabled leaves both as the first one turned them.
		foreach (bool enabled in new[] { true, false })
		{
			cab.enabled = dipper.enabled = enabled;
			cab.gameObject.SendMessage("Update");
			dipper.gameObject.SendMessage("Update");
			// The stub's SendMessage skips a disabled Behaviour, so the second pass must leave
			// both angles unchanged.
			Assert.Equal((new Vector3(0, 15, 0), new Vector3(-7.5f, 0, 0)), (cab.transform.eulerAngles, dipper.transform.eulerAngles));
		}
	}

	[Fact]
	public void TheVehicleFinishesTheLevelAndUnlocksTheMenuButtons()
	{
		Levels_.LevelNum = 2;
		Application.LoadLevel("off-Road_Day");
		Add<LevelCompleteScript>().gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Vehicle"));
		Assert.Equal("Game Over", Application.loadedLevelName);
		ModeSelection menu = Menu();
		menu.gameObject.SendMessage("Start");
		// With level 2 finished, Start unlocks the first three of the five buttons.
		Assert.Equal(new[] { true, true, true, false, false }, Unlocked(menu));
	}

	[Fact]
	public void TheUnlockValueOnlyGrowsAndOnlyTheVehicleFinishes()
	{
		PlayerPrefs.SetInt("Active_Levels", 4);
		GameObject finish = Add<LevelCompleteScript>().gameObject;
		// A collider tagged Item must not finish the level, so the scene name stays at the Menu
		// set by the constructor.
		finish.SendMessage("OnTriggerEnter", Add<Collider>("Item"));
		Assert.Equal("Menu", Application.loadedLevelName);
		finish.SendMessage("OnTriggerEnter", Add<Collider>("Vehicle"));
		// Finishing from the starting level must not lower the stored value of 4.
		Assert.Equal((4, "Game Over"), (PlayerPrefs.GetInt("Active_Levels"), Application.loadedLevelName));
	}

	[Fact]
	public void OnlyTheChosenLevelStaysActive()
	{
		LevelManager manager = Add<LevelManager>();
		manager.levels = new[] { Make(), Make(false), Make() };
		// The weather buttons set no level, so the first one shows.
		foreach (var (level, shown) in new[] { (Levels_.LevelNum, "100"), (2, "010") })
		{
			Levels_.LevelNum = level;
			manager.gameObject.SendMessage("Start");
			// Each digit is one level object, 1 when active. Level 2 shows only the second object:
			// it started hidden and is turned on, while the others are hidden.
			Assert.Equal(shown, string.Concat(manager.levels.Select(l => l.activeSelf ? 1 : 0)));
		}
	}

	[Fact]
	public void ALevelButtonSetsLevelAndModeThenLoadsTheDaySceneAfterThreeSeconds()
	{
		StringWriter output = new StringWriter();
		// Debug.Log writes to the console in the stub, so redirecting it is the only way to count
		// the ad initialisations. Two lines appear because both Awake and Start initialise the
		// ads.
		Console.SetOut(output);
		Levels_ levels = Add<Levels_>();
		levels.Loadingscreen = Make(false);
		levels.gameObject.SendMessage("Awake");
		levels.gameObject.SendMessage("Start");
		Assert.Equal(2, Regex.Matches(output.ToString(), "Ads initialised").Count);

		levels.gameObject.SendMessage("Level3");
		Assert.Equal((3, 4, true), (Levels_.LevelNum, ModeSelection.ModeNumber, levels.Loadingscreen.activeSelf));
		// After two seconds nothing has loaded yet. One more second runs the Invoke, so the delay
		// is over two and at most three seconds.
		Time.Advance(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Time.Advance(1);
		Assert.Equal("off-Road_Day", Application.loadedLevelName);
	}

	[Fact]
	public void FirstRunSeedsTheKeysAndUnlocksOnlyTheFirstLevel()
	{
		ModeSelection menu = Menu();
		menu.gameObject.SendMessage("Start");
		// With no keys stored, Start seeds both keys to 1, and only the first button is unlocked.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("_levels"), PlayerPrefs.GetInt("Active_Levels")));
		Assert.Equal(new[] { true, false, false, false, false }, Unlocked(menu));
	}

	[Fact]
	public void APickedLevelIsStoredAndKeptByStart()
	{
		ModeSelection menu = Menu();
		// The level is picked before Start runs, so the check shows that Start keeps an existing
		// value rather than reseeding it.
		menu.gameObject.SendMessage("levelButtonListner", 4);
		menu.gameObject.SendMessage("Start");
		Assert.Equal(4, PlayerPrefs.GetInt("_levels"));
	}

	[Fact]
	public void MenuButtonsSwitchThePanels()
	{
		ModeSelection menu = Menu();
		GameObject[] panels = { menu.Carselect, menu.MainMenu, menu.CareerMode, menu.Modeselection_1, menu.LevelSelect };
		// Digits follow the panel order Carselect, MainMenu, CareerMode, Modeselection_1,
		// LevelSelect. For example, "10100" after Play means Carselect and CareerMode are shown.
		foreach (var (button, shown) in new[] { ("PlayButton", "10100"), ("BackButton", "01100"), ("PlayButton", "10100"), ("StartButton", "00010"), ("PlayButton", "10010"), ("NextButton", "00011") })
		{
			menu.gameObject.SendMessage(button);
			Assert.Equal(shown, string.Concat(panels.Select(p => p.activeSelf ? 1 : 0)));
		}
	}

	[Fact]
	public void WeatherButtonsSetTheModeAndLoadTheirScene()
	{
		ModeSelection menu = Menu();
		foreach (var (button, mode, scene) in new[] { ("Day", 2, "off-Road_Day"), ("Snow", 3, "off-Road_Day"), ("Steam", 4, "off-Road_Day"), ("Rain", 5, "off-Road_Day"), ("Night", 5, "Off-Road_Night") })
		{
			// Resetting the scene name before each press stops the previous press's scene from
			// satisfying the check.
			Application.LoadLevel("Menu");
			menu.gameObject.SendMessage(button);
			Assert.Equal((mode, scene), (ModeSelection.ModeNumber, Application.loadedLevelName));
		}
	}

	[Fact]
	public void TheChosenVehicleShowsItsMarker()
	{
		ModeSelection menu = Menu();
		menu.gameObject.AddComponent<VehicleSelect>();
		foreach (var (vehicle, shows500, shows1000) in new[] { (1, true, false), (2, false, true), (0, false, false) })
		{
			menu.gameObject.SendMessage("vehicleButtonListner", vehicle);
			// The choice only shows after Update. Vehicle 1 shows the 500 marker, 2 shows the 1000
			// marker, and 0 hides both.
			menu.gameObject.SendMessage("Update");
			Assert.Equal((shows500, shows1000), (menu._500.activeSelf, menu._1000.activeSelf));
		}
	}

	[Fact]
	public void TheObjectivePausesUntilOkAndFillingFinishesTheLevel()
	{
		Levels_.LevelNum = 2;
		Application.LoadLevel("off-Road_Day");
		ObjectiveScript objective = Add<ObjectiveScript>();
		objective.objective = Make();
		objective.particleSys = Make(false);
		objective.wheatontruck = Make(false);
		objective.gameObject.SendMessage("Start");
		// Start pauses the game with time scale 0 and leaves the Objective key at 0.
		Assert.Equal((0f, 0), (Time.timeScale, PlayerPrefs.GetInt("Objective")));

		objective.gameObject.SendMessage("BtnFill");
		// With time scale 0, Advance(10) moves time by 10 × 0 = 0 seconds, so the particles come
		// on at once but the delayed wheat stays hidden.
		Time.Advance(10);
		Assert.Equal((true, false), (objective.particleSys.activeSelf, objective.wheatontruck.activeSelf));

		objective.gameObject.SendMessage("BtnOk");
		Assert.Equal((1f, false, 1), (Time.timeScale, objective.objective.activeSelf, PlayerPrefs.GetInt("Objective")));
		// After three seconds the wheat shows but the scene has not changed yet. One more second
		// finishes the level, storing Active_Levels 3 (level 2 plus one) and Earning 200 and
		// loading Game Over.
		Time.Advance(3);
		Assert.Equal((true, "off-Road_Day"), (objective.wheatontruck.activeSelf, Application.loadedLevelName));
		Time.Advance(1);
		Assert.Equal((3, 200, "LevelComplete", "Game Over"), (PlayerPrefs.GetInt("Active_Levels"), PlayerPrefs.GetInt("Earning"), PlayerPrefs.GetString("GameOver"), Application.loadedLevelName));
	}

	[Fact]
	public void TheSecondObjectiveShowsForTheVehicleAndHidesOnItsButton()
	{
		Objective2 second = Add<Objective2>();
		second.obj = Make(false);
		// Only a collider tagged Vehicle shows the second objective, and btnOn2 hides it again.
		second.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Item"));
		Assert.False(second.obj.activeSelf);
		second.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Vehicle"));
		Assert.True(second.obj.activeSelf);
		second.gameObject.SendMessage("btnOn2");
		Assert.False(second.obj.activeSelf);
	}

	[Fact]
	public void ItemsAreCountedAndTheVehicleCollectsTheCoins()
	{
		PlayerPrefs.SetInt("Coins", 50);
		detectionOfItems pickup = Add<detectionOfItems>();
		pickup.coin1 = Add<Text>();
		pickup.box = Add<Text>();
		pickup.boxdroped = Add<Text>();
		pickup.gameObject.SendMessage("Start");
		// Start copies the stored coins into the static counter.
		Assert.Equal(50, detectionOfItems.CoinsDetection);

		Collider item = Add<Collider>("Item");
		pickup.gameObject.SendMessage("OnTriggerEnter", item);
		Assert.Equal((1, "1", "1"), (pickup.BoxDrop, pickup.box.text, pickup.boxdroped.text));
		Assert.DoesNotContain(item.gameObject, GameObject.scene);

		pickup.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Vehicle"));
		// The vehicle adds 100 to the stored 50 coins. The pickup object then leaves the scene.
		Assert.Equal((150, 150, "150"), (PlayerPrefs.GetInt("Coins"), detectionOfItems.CoinsDetection, pickup.coin1.text));
		Assert.DoesNotContain(pickup.gameObject, GameObject.scene);
	}

	[Fact]
	public void TheModeSetsTheSkyAndWeatherOfTheGameScene()
	{
		Material sceneSky = new Material();
		// Mode, then the skybox index (-1: the scene's own), then whether Snow, Rain and Steam stay.
		foreach (var (mode, sky, snow, rain, steam) in new[] { (2, 3, false, false, false), (3, 0, true, false, false), (4, 1, false, false, true), (5, 2, false, true, false), (6, -1, true, true, true) })
		{
			RenderSettings.skybox = sceneSky;
			ModeSelection.ModeNumber = mode;
			modenumber weather = Add<modenumber>();
			weather.Snow = Make();
			weather.Rain = Make();
			weather.Steam = Make();
			weather.skyboxNight = new[] { new Material(), new Material(), new Material(), new Material() };
			weather.gameObject.SendMessage("Awake");
			Assert.Equal((sky < 0 ? sceneSky : weather.skyboxNight[sky], snow, rain, steam), (RenderSettings.skybox, weather.Snow.activeSelf, weather.Rain.activeSelf, weather.Steam.activeSelf));
		}
	}
}
