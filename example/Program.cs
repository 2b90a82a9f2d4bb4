// The start: plays the Unity engine's part on the real scripts (wiring each scene's fields, sending
// its messages, clicking buttons, moving time on) for the level named by the first argument.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Every object joins GameObject.scene when it is constructed, so the tag searches can find it. A
// null parent leaves it unparented.
GameObject Make(string name, bool active = true, string tag = "Untagged", Transform parent = null)
{
	GameObject gameObject = new GameObject(name) { tag = tag };
	gameObject.SetActive(active);
	gameObject.transform.parent = parent;
	return gameObject;
}
// Only active objects are named, so a hidden panel or marker drops out of the list. An empty list
// still prints the label.
void Show(string what, params GameObject[] objects) => Console.WriteLine(what + ": " + string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name)));

// Menu is recorded as the loaded scene before any script runs, as at launch.
Application.LoadLevel("Menu");

// 1. The menu scene: panels, level buttons and markers, then the player's clicks.
GameObject menu = Make("Menu");
ModeSelection modes = menu.AddComponent<ModeSelection>();
modes.levell = menu.AddComponent<Levels_>();
menu.AddComponent<VehicleSelect>();
modes.levell.Loadingscreen = Make("Loading screen", false);
// The array keeps the order Carselect, MainMenu, CareerMode, Modeselection_1, LevelSelect. The
// assignments inside it also wire each panel into the script's fields.
GameObject[] panels = { modes.Carselect = Make("Carselect", false), modes.MainMenu = Make("MainMenu"), modes.CareerMode = Make("CareerMode"), modes.Modeselection_1 = Make("Modeselection_1", false), modes.LevelSelect = Make("LevelSelect", false) };
modes._500 = Make("500 marker", false);
modes._1000 = Make("1000 marker", false);
// Each of the twenty buttons and twenty locks gets its own object, numbered from 1.
modes._lvlbtn = Enumerable.Range(1, 20).Select(i => Make("Level" + i).AddComponent<Button>()).ToArray();
modes._levelLck = Enumerable.Range(1, 20).Select(i => Make("Lock" + i).AddComponent<Button>()).ToArray();
void ShowUnlocked() => Show("Unlocked level buttons", modes._lvlbtn.Where(b => b.interactable).Select(b => b.gameObject).ToArray());
// Awake goes before Start, as in the engine. Each message reaches every enabled component on the
// menu object: ModeSelection, Levels_ and VehicleSelect.
menu.SendMessage("Awake");
menu.SendMessage("Start");
ShowUnlocked();
menu.SendMessage("PlayButton");
Show("Panels after Play", panels);
// The choice is stored first and Update then applies it; in the tests, 1 shows the 500 marker.
menu.SendMessage("vehicleButtonListner", 1);
menu.SendMessage("Update");
Show("Vehicle marker", modes._500, modes._1000);
menu.SendMessage("NextButton");
Show("Panels after Next", panels);
// The first argument picks the level button's method, so an argument of 3 sends Level3. With no
// argument, Level1 is sent.
menu.SendMessage("Level" + (args.Length > 0 ? args[0] : "1"));
Show($"Level {Levels_.LevelNum}, mode {ModeSelection.ModeNumber}", modes.levell.Loadingscreen);

// 2. Three seconds on, the game scene loads.
Time.Advance(3);
GameObject game = Make("Game");
LevelManager manager = game.AddComponent<LevelManager>();
manager.levels = Enumerable.Range(1, 20).Select(i => Make("Level " + i)).ToArray();
modenumber weather = game.AddComponent<modenumber>();
GameObject[] weathers = { weather.Snow = Make("Snow"), weather.Rain = Make("Rain"), weather.Steam = Make("Steam") };
// The names follow the order the tests check: mode 3 uses index 0, mode 4 index 1, mode 5 index 2
// and mode 2 index 3.
weather.skyboxNight = new[] { "Snow sky", "Steam sky", "Rain sky", "Day sky" }.Select(n => new Material { name = n }).ToArray();
ObjectiveScript objective = game.AddComponent<ObjectiveScript>();
objective.objective = Make("Objective panel");
game.SendMessage("Awake");
game.SendMessage("Start");
Show("Level objects", manager.levels);
// The skybox stays null unless the weather script set one, and ?. then prints an empty name.
Show($"Sky {RenderSettings.skybox?.name}, time scale {Time.timeScale}, weather", weathers);
// In the tests Start sets the time scale to 0, and BtnOk sets it back to 1.
game.SendMessage("BtnOk");
Show($"Time scale {Time.timeScale}", objective.objective);

// The Vehicle tag is what the pickup and finish triggers react to in the tests.
GameObject vehicle = Make("Vehicle", tag: "Vehicle");
Collider vehicleCollider = vehicle.AddComponent<Collider>();
Rigidbody body = vehicle.AddComponent<Rigidbody>();
AntiRoll antiRoll = vehicle.AddComponent<AntiRoll>();
// With radius and suspension both 0.5, the stub counts a wheel as grounded while its centre is at
// most 1 above y = 0.
WheelCollider Wheel(float x, float height)
{
	WheelCollider wheel = Make("Wheel").AddComponent<WheelCollider>();
	wheel.radius = wheel.suspensionDistance = 0.5f;
	wheel.transform.position = new Vector3(x, height, 0);
	return wheel;
}
// Heights 0.75 and 0.625 give travels 0.5 and 0.25. The printed forces are therefore 750 down at
// the left wheel and 750 up at the right.
antiRoll.WheelL = Wheel(-1, 0.75f);
antiRoll.WheelR = Wheel(1, 0.625f);
vehicle.SendMessage("FixedUpdate");
foreach (var (force, position) in body.forces) Console.WriteLine($"Anti-roll force {force} at {position}");

detectionOfItems pickup = Make("Pickup").AddComponent<detectionOfItems>();
pickup.box = Make("Boxes").AddComponent<Text>();
pickup.boxdroped = Make("Boxes dropped").AddComponent<Text>();
pickup.coin1 = Make("Coins").AddComponent<Text>();
pickup.gameObject.SendMessage("Start");
// The box is counted and destroyed first. The vehicle then banks the coins and the pickup object
// leaves the scene, though its Text fields can still be read.
pickup.gameObject.SendMessage("OnTriggerEnter", Make("Box", tag: "Item").AddComponent<Collider>());
pickup.gameObject.SendMessage("OnTriggerEnter", vehicleCollider);
Console.WriteLine($"Boxes {pickup.box.text}, coins {pickup.coin1.text}");

// The excavator: cab > boom > dipper > bucket.
CabRotation cab = Make("Cab").AddComponent<CabRotation>();
dipperRotation dipper = Make("Dipper", parent: Make("Boom", parent: cab.transform).transform).AddComponent<dipperRotation>();
GoldLoadingScript gold = Make("Bucket", parent: dipper.transform).AddComponent<GoldLoadingScript>();
// The GoldTurnOn child and JoyStick are found by tag, not wired fields, so they are made with
// those tags and printed with the rest.
GameObject[] golds = { gold.ArrowGold = Make("Arrow to gold"), gold.ArrowTruck = Make("Arrow to truck", false), gold.GoldForTruck = Make("Gold for truck"), gold.GoldInBucket = Make("Gold in bucket", false), gold.Button = Make("Button", false), Make("Gold on truck", false, parent: Make("GoldTurnOn", tag: "GoldTurnOn").transform), Make("JoyStick", tag: "JoyStick") };
Rigidbody[] pieces = { Make("Gold piece", parent: gold.GoldInBucket.transform).AddComponent<Rigidbody>(), Make("Gold piece", parent: gold.GoldInBucket.transform).AddComponent<Rigidbody>() };
// Gravity starts off on both pieces, so the count printed after GoldTrig shows how many pieces the
// dump released.
foreach (Rigidbody piece in pieces) piece.useGravity = false;
gold.gameObject.SendMessage("OnTriggerEnter", Make("Tiles", tag: "GoldTiles").AddComponent<Collider>());
Show("After the gold tiles", golds);
gold.gameObject.SendMessage("OnTriggerEnter", Make("GoldTrig").AddComponent<Collider>());
Show($"After GoldTrig ({pieces.Count(p => p.useGravity)} pieces falling, cab {cab.enabled}, dipper {dipper.enabled})", golds);

// The vehicle entering the finish ends the level; in the tests this loads the Game Over scene.
Make("Finish").AddComponent<LevelCompleteScript>().gameObject.SendMessage("OnTriggerEnter", vehicleCollider);

// 3. Back in the menu.
Application.LoadLevel("Menu");
// Only Start runs again, rereading the stored unlock value, so the finished level can change which
// buttons are listed.
menu.SendMessage("Start");
ShowUnlocked();
