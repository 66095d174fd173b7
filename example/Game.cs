// The start: does the engine's part for the game's three scenes, built here in code with plain objects,
// and takes the player's typed commands, one a line: wait, tap, drive, hit, back, look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code, wires each script's fields to the objects it needs, and turns
/// typed commands into calls and frames. The button map and the set of triggers the taxi is within
/// are static, so they live across scene loads and across games.
/// </summary>
public static class Game
{
	/// <summary>What each button calls when tapped.</summary>
	static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
	/// <summary>The triggers the taxi is within.</summary>
	static List<GameObject> inside = new List<GameObject>();

	/// <summary>
	/// Reads standard input until it ends or the game quits.
	/// </summary>
	public static void Main() => Play(Console.In);

	/// <summary>Starts a fresh game on scene 0 and plays the commands until they end or the game quits.</summary>
	public static void Play(TextReader input)
	{
		// Must be set before Start, which loads scene 0 at once by indexing this array. The order
		// fixes the build indices: 0 loading, 1 menu, 2 gameplay.
		Engine.scenes = new Action[] { LoadingScene, MenuScene, GameplayScene };
		// Resets time scale, audio pause, quit and clock, so a second Play in the same process
		// begins fresh.
		Engine.Start(0);
		string line;
		// Short-circuit order means no further line is read once quit is set; lines after a
		// quitting command are never echoed.
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			// The echo puts each command just before the output it causes, which is how output can
			// be read back command by command.
			Console.WriteLine("> " + line);
			// RemoveEmptyEntries makes runs of spaces harmless. An empty line gives no words, and
			// FirstOrDefault then yields null, which falls to the default case.
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	/// <summary>Each command but wait is followed by one frame.</summary>
	static void Command(string[] words)
	{
		// Only the second word counts; further words are ignored.
		var arg = words.Length > 1 ? words[1] : null;
		// Only a shown object counts, so in the menu, or before a taxi is shown, this is null.
		var taxi = GameObject.FindGameObjectWithTag("Player");
		switch (words.FirstOrDefault())
		{
			case "wait":
				// Seconds become 0.02 s frames, rounded: "wait 4.48" is 224 frames, and a bare
				// "wait" is 1 s, or 50 frames. The invariant culture keeps "4.48" parsing the same
				// on any locale, and a quit stops the run early.
				for (int frames = (int)Math.Round(float.Parse(arg ?? "1", CultureInfo.InvariantCulture) / 0.02); frames > 0 && !Engine.quit; frames--)
					Engine.Frame();
				// Returns so that wait adds no extra frame of its own.
				return;
			case "tap":
				// Restart and Main_Menu exist on several panels under one name, so the first shown
				// one wins. A hidden panel's buttons are not found.
				var button = Engine.Shown().FirstOrDefault(o => o.name == arg && buttons.ContainsKey(o));
				if (button == null) { Console.WriteLine("no button " + arg + " is shown"); return; }
				// Runs the bound script method directly, as a tap would.
				buttons[button]();
				break;
			case "drive":
				// Matches by name or tag, never the taxi itself. "drive pickf1" finds
				// FemalePickup1 by its tag, and "drive SpawnPoint" matches by name.
				var place = Engine.Shown().FirstOrDefault(o => o != taxi && (o.name == arg || o.tag == arg));
				if (taxi == null || place == null) { Console.WriteLine("no taxi or no " + arg + " is shown"); return; }
				Drive(taxi, place);
				break;
			case "hit":
				var other = Engine.Shown().FirstOrDefault(o => o.tag == arg);
				if (taxi == null || other == null) { Console.WriteLine("no taxi or no " + arg + " is shown"); return; }
				// Every component on the taxi that has a one-argument OnCollisionEnter receives
				// it.
				taxi.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				break;
			case "back":
				// Seen by Input.GetKeyUp only during the frame below, since Frame clears the set
				// after Update and coroutines.
				Engine.keysUp.Add(KeyCode.Escape);
				break;
			case "look":
				Look(arg);
				break;
			default:
				Console.WriteLine("unknown command; try wait SECONDS, tap BUTTON, drive PLACE, hit TAG, back, look [NAME]");
				return;
		}
		// Every acting command is followed by one frame, so Update, coroutines and any scene load
		// it asked for run before the next command.
		Engine.Frame();
	}

	/// <summary>Moves the taxi onto the place; it leaves each trigger it is no longer within 2 units of and enters each it now is.</summary>
	static void Drive(GameObject taxi, GameObject place)
	{
		// A jump with no path, so triggers between the old and the new spot are never crossed.
		taxi.transform.position = place.transform.position;
		// Takes every shown object with a Collider within 2 units of the new position, so a stop
		// and its marker at the same point are both near. Stops are 10 or more units apart, so one
		// drive touches one place.
		var near = Engine.Shown().Where(o => o.GetComponent<Collider>() != null && Vector3.Distance(o.transform.position, taxi.transform.position) <= 2).ToList();
		// Exits come before enters. A trigger destroyed or hidden since the last drive is no
		// longer shown, so it gets an exit here too.
		foreach (var o in inside.Except(near).ToList()) taxi.SendMessage("OnTriggerExit", o.GetComponent<Collider>());
		// Both sets are snapshotted with ToList before any message is sent.
		foreach (var o in near.Except(inside).ToList()) taxi.SendMessage("OnTriggerEnter", o.GetComponent<Collider>());
		inside = near;
	}

	/// <summary>
	/// Prints the scene, time scale and both steering flags, then every shown object, or only those
	/// with the given name, with world pose plus any text and image fill.
	/// </summary>
	static void Look(string name)
	{
		var steering = RCC_Settings.instance;
		Console.WriteLine($"scene {Engine.scene}, time scale {Time.timeScale}, steering wheel {steering.useSteeringWheelForSteering}, tilt {steering.useAccelerometerForSteering}");
		foreach (var o in Engine.Shown().Where(o => name == null || o.name == name))
		{
			var text = o.GetComponent<Text>();
			var image = o.GetComponent<Image>();
			// Fill is printed with two decimals, so 0.1 shows as "fill 0.10".
			Console.WriteLine($"  {o.name} at {o.transform.position} turned {o.transform.rotation}"
				+ (text != null ? " text " + text.text : "")
				+ (image != null ? $" fill {image.fillAmount:F2}, image {(image.enabled ? "on" : "off")}" : ""));
		}
	}

	/// <summary>
	/// Position is set before the parent because the parent setter keeps the world pose; at
	/// therefore stays the world position. Built during a scene load, these calls print nothing.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool shown = true, string tag = "Untagged", Vector3 at = default)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = at;
		o.transform.parent = parent?.transform;
		o.SetActive(shown);
		return o;
	}

	/// <summary>
	/// The Collider is what makes Drive treat the object as a trigger.
	/// </summary>
	static GameObject Trigger(string name, string tag, Vector3 at, GameObject parent = null, bool shown = true)
	{
		var o = Make(name, parent, shown, tag, at);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>A button on the panel for each of the script's methods, named after it.</summary>
	static GameObject[] Buttons(GameObject panel, object script, string methods) => methods.Split(' ').Select(method =>
	{
		// Each name becomes both the button's name and the method it calls, so "tap Play" runs the
		// script's Play.
		var button = Make(method, panel);
		// Binding throws if the script has no matching parameterless method of that name.
		buttons[button] = (Action)Delegate.CreateDelegate(typeof(Action), script, method);
		return button;
	}).ToArray();

	static void LoadingScene()
	{
		var screen = Make("LoadingScreen");
		screen.AddComponent<Loading>();
		screen.AddComponent<Loading_Ad>();
		var bar = Make("Bar", screen);
		// The Bar script's bar field is the Image on its own object, the fill that look reports.
		bar.AddComponent<Bar>().bar = bar.AddComponent<Image>();
	}

	static void MenuScene()
	{
		var menuObject = Make("MainMenu");
		menuObject.AddComponent<AudioSource>();
		var menu = menuObject.AddComponent<MainMenu>();
		var main = menu.MainPanel = Make("MainPanel");
		// The array is discarded, but ToArray inside Buttons has already made the buttons.
		Buttons(main, menu, "Play Quit More RateUs");
		menu.SOundOn = Buttons(main, menu, "SoundOn")[0];
		menu.SOundOff = Buttons(main, menu, "SoundOff")[0];
		// SoundOff starts hidden, so SoundOn is the one that can be tapped first.
		menu.SOundOff.SetActive(false);
		// Index 0 is Previous_Car and index 1 is Next_Car.
		menu.Next_Previous_Car = Buttons(main, menu, "Previous_Car Next_Car");
		Buttons(main, main.AddComponent<demoTest>(), "NativeLarge");
		menu.LevelSelection = Make("LevelSelection", null, false);
		Buttons(menu.LevelSelection, menu, "LevelOne LevelTwo LevelThree LevelFour LevelFive LevelSix LevelSeven LevelEight LevelNine LevelTen LevelEleven LevelTwelve Back");
		// lockImages[i - 1] is Lock i, children of the hidden level panel, so they show only with
		// it.
		menu.lockImages = Enumerable.Range(1, 12).Select(i => Make("Lock" + i, menu.LevelSelection)).ToArray();
		menu.Quitpanel = Make("QuitPanel", null, false);
		Buttons(menu.Quitpanel, menu, "Yes No");
		menu.Loading = Make("LoadingPanel", null, false);
		menu.Loading.AddComponent<Loading_Ad>();
		var stand = Make("CarStand");
		// All three cars start hidden, and the menu script shows the chosen one.
		menu.Cars = Enumerable.Range(1, 3).Select(i =>
		{
			var car = Make("Car" + i, stand, false);
			for (int w = 1; w <= 4; w++) Make("Wheel" + w, car).AddComponent<WheelRotate>().speed = 10;
			return car;
		}).ToArray();
		Make("MenuCamera", null, true, "Untagged", new Vector3(0, 2, -6)).AddComponent<Camera_Rotate>().Target = stand;
		Make("BackKey").AddComponent<StartAppBackPlugin>();
	}

	/// <summary>A passenger waiting at the point, its script off until the taxi enables it.</summary>
	static PassengerScript Passenger(string name, PassengerScript.gender gender, Vector3 at)
	{
		var o = Make(name, null, true, "Untagged", at);
		o.AddComponent<Animation>();
		var p = o.AddComponent<PassengerScript>();
		p.Gender = gender;
		p.speedMoving = 2;
		p.busDoor = new Transform[2];
		// Left disabled, so it never becomes live and its Start and Update do not run until a
		// collision script enables it.
		p.enabled = false;
		return p;
	}

	/// <summary>Three pickup stops with a passenger each, and three drop stops, hidden until their pickup, each with
	/// the passenger who gets off there and walks to a house near it. The letter is f or m.</summary>
	static (PassengerScript[] pick, PassengerScript[] drop, GameObject[] dropStops) Route(string letter, PassengerScript.gender gender, float z)
	{
		// For i = 0 on the female route: FemalePickup1 is at (20, 0, 20) tagged pickf1, Female1 is
		// at (24, 0, 20), and FemaleDrop1 is at (20, 0, 60) tagged dropf1. FemaleDropped1 stands
		// at (21.5, 0, 60) and FemaleHouse1 at (25, 0, 60).
		var route = (pick: new PassengerScript[3], drop: new PassengerScript[3], dropStops: new GameObject[3]);
		for (int i = 0; i < 3; i++)
		{
			var stop = new Vector3(20 * (i + 1), 0, z);
			var pickStop = Trigger(gender + "Pickup" + (i + 1), "pick" + letter + (i + 1), stop);
			Trigger(pickStop.name + "Marker", "pick" + letter, stop, pickStop);
			// Without ToString, an enum plus an int would be enum arithmetic rather than text.
			route.pick[i] = Passenger(gender.ToString() + (i + 1), gender, stop + new Vector3(4, 0, 0));
			// Tripling z puts each drop stop three times as far from the road's centre as its
			// pickup.
			stop.z *= 3;
			var dropStop = route.dropStops[i] = Trigger(gender + "Drop" + (i + 1), "drop" + letter + (i + 1), stop, null, false);
			// The marker is a child of the hidden drop stop, so it shows only with it.
			Trigger(dropStop.name + "Marker", "drop" + letter, stop, dropStop);
			route.drop[i] = Passenger(gender + "Dropped" + (i + 1), gender, stop + new Vector3(1.5f, 0, 0));
			var house = Make(gender + "House" + (i + 1), null, true, "Untagged", stop + new Vector3(5, 0, 0)).transform;
			route.drop[i].busDoor = new[] { house, house };
		}
		return route;
	}

	static void GameplayScene()
	{
		var canvas = Make("Canvas");
		var control = canvas.AddComponent<CanvasControl>();
		// Restart and Main_Menu below are bound to the same control methods from three panels;
		// only one of those panels is meant to be shown at a time.
		Buttons(canvas, control, "Pause");
		control.PausePanel = Make("PausePanel", canvas, false);
		control.PausePanel.AddComponent<Pause_Ad>();
		Buttons(control.PausePanel, control, "Resume Restart Main_Menu");
		var win = Make("WinPanel", canvas, false);
		win.AddComponent<Complete_Ad>();
		Buttons(win, control, "Next Restart Main_Menu");
		var lose = Make("FailPanel", canvas, false);
		lose.AddComponent<Fail_Ad>();
		Buttons(lose, control, "Restart Main_Menu");
		var selection = canvas.AddComponent<ControlSelection>();
		selection.settingpanel = Make("ControlPanel", canvas);
		Buttons(selection.settingpanel, selection, "steeringcontrol Buttoncontrol Tiltcontrol");
		selection.Map = Make("Map", canvas, false);
		var timer = Make("TimerText", canvas);
		var countdown = timer.AddComponent<Timer>();
		countdown.timeText = timer.AddComponent<Text>();
		countdown.LFail = lose;
		// 75 seconds is shown as 1:15.
		countdown.startTime = 75;
		var flash = Make("Flash", canvas);
		flash.AddComponent<Flickering>().brightimage = flash.AddComponent<Image>();

		var female = Route("f", PassengerScript.gender.Female, 20);
		var male = Route("m", PassengerScript.gender.Male, -20);
		// Cubes at z 10, 20, 30 and 40, each 10 apart, so driving to one is near only that one.
		var glowCubes = Enumerable.Range(1, 4).Select(i => Trigger("GlowCube" + i, "GloCube", new Vector3(-20, 0, 10 * i))).ToArray();
		Trigger("Puddle", "watersplash", new Vector3(-40, 0, 0));
		Trigger("MaleVoiceZone", "malevoice", new Vector3(-60, 0, 0));
		Trigger("FemaleVoiceZone", "femalevoice", new Vector3(-60, 0, 20));
		// These five have no Collider; they are reached by hit through their tags.
		Make("FinishLine", null, true, "Finish");
		Make("Wall", null, true, "Crash");
		Make("Pedestrian", null, true, "Human");
		Make("OtherCar", null, true, "carcolide");
		Make("Barrier", null, true, "damage");
		// The indices used below: 0 DropArrow, 1 ParkingArrow, 2 CrashSign, 3 DeadPedestrianSign,
		// 4 Driver, 5 MaleVoice, 6 FemaleVoice.
		var signs = "DropArrow ParkingArrow CrashSign DeadPedestrianSign Driver MaleVoice FemaleVoice".Split(' ').Select(name => Make(name, null, false)).ToArray();
		var spawn = Make("SpawnPoint", null, true, "Untagged", new Vector3(0, 0, -5));

		var menu = Make("GameplayMenu").AddComponent<Gameply_Menu>();
		(menu.Lev_1, menu.Lev_2, menu.Lev_3, menu.Lev_4, menu.Lev_5, menu.Lev_6) = (Level(1), Level(2), Level(3), Level(4), Level(5), Level(6));
		(menu.Lev_7, menu.Lev_8, menu.Lev_9, menu.Lev_10, menu.Lev_11, menu.Lev_12) = (Level(7), Level(8), Level(9), Level(10), Level(11), Level(12));
		// One hidden taxi per menu car, each with its own full set of scripts bound to the same
		// shared scene objects.
		menu.Player = Enumerable.Range(1, 3).Select(i =>
		{
			// Hidden and tagged Player, so the command finder sees only the taxi a script has
			// shown.
			var taxi = Make("Taxi" + i, null, false, "Player");
			taxi.AddComponent<Rigidbody>();
			// The taxi is still at the origin here, so the doors sit at world x -1 and 1.
			Make("Door1", taxi, true, "Untagged", new Vector3(-1, 0, 0));
			Make("Door2", taxi, true, "Untagged", new Vector3(1, 0, 0));
			var f = taxi.AddComponent<Femalecollision>();
			(f.f1, f.FD1, f.f2, f.FD2, f.f3, f.FD3, f.dropstop, f.comp) = (female.pick[0], female.drop[0], female.pick[1], female.drop[1], female.pick[2], female.drop[2], female.dropStops, win);
			var m = taxi.AddComponent<MaleCollision>();
			(m.M1, m.MD1, m.M2, m.MD2, m.M3, m.MD3, m.dropstop, m.comp) = (male.pick[0], male.drop[0], male.pick[1], male.drop[1], male.pick[2], male.drop[2], male.dropStops, win);
			var markers = taxi.AddComponent<EnableDisable>();
			(markers.Drop, markers.Parking) = (signs[0], signs[1]);
			var outcome = taxi.AddComponent<levelcomplete>();
			(outcome.levelcomp, outcome.levelfail, outcome.Crash, outcome.HumanDead) = (win, lose, signs[2], signs[3]);
			var failure = taxi.AddComponent<fail>();
			(failure.faillev, failure.malevoice, failure.femalevoice) = (lose, signs[5], signs[6]);
			taxi.AddComponent<BeCarefull>().driver = signs[4];
			var wheels = taxi.AddComponent<BikeWhele>();
			(wheels.tyre1, wheels.tyre2, wheels.tyre1splash, wheels.tyre2splash) = (Make("Tyre1", taxi, false), Make("Tyre2", taxi, false), Make("Splash1", taxi, false), Make("Splash2", taxi, false));
			taxi.AddComponent<GlowCubeCar3>().GloCube = glowCubes;
			var spawning = taxi.AddComponent<TaxiSpawn>();
			(spawning.taxi, spawning.point) = (taxi, spawn);
			return taxi;
		}).ToArray();
	}

	/// <summary>
	/// Levels start hidden; only the chosen one is shown later.
	/// </summary>
	static GameObject Level(int number) => Make("Level" + number, null, false);
}
