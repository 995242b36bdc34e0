// The runner does the engine's part for the game in src/: it registers the assets that the
// scripts load, builds each scene with the objects its scripts look up, runs 0.02 s frames, feeds
// taps, keys and contacts, and prints what the screen holds. The tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class Runner
{
	// The GUI textures that each scene's scripts look up, and what builds the rest: its script and
	// the objects beside it.
	static readonly Dictionary<string, (string textures, Action<GameObject> script)> scenes = new()
	{
		["Menu"] = ("MenuBg PlayBtn SettingsBtn rateUs help Title lBoard Achivements Google mgames", o =>
		{
			o.AddComponent<menu>();
			GameObject.Find("PlayBtn").AddComponent<Pingpong>();
		}),
		["Loading"] = ("", o => o.AddComponent<Loading>()),
		["TruckSelection"] = ("5Unlock 7Unlock 8Unlock 9Unlock fbshare lock3 lock4 lock5", o =>
		{
			o.AddComponent<selectedBikeData>();
			TruckSelection();
		}),
		["world"] = ("BG completetext title home facebook innerbox lvltext leveltext lBorad google Achievements world1 world2 world3 lock2 lock3",
			o => o.AddComponent<worldselection>()),
		["world1"] = ("BG completetext title home mgames facebook innerbox lvltext leveltext lBorad google Achievements " +
			"level1 level2 level3 level4 level5 lock2 lock3 lock4 lock5 Leftarrow Rightarrow", o => o.AddComponent<world1>()),
		["settingsnew"] = ("BG vehicle title mute home fb setting innerbox lvltext leveltext lBorad google Achievements gplus copyright webaddress",
			o => o.AddComponent<settingsnew>()),
		["settings"] = ("settingsBG production Mgames settingsTitle timuzlogo stuntmania G+ web mute copyright reset FB home twitter",
			o => o.AddComponent<settings>()),
		["levelcomplete"] = ("BG completetext title nextlevel home retry fb innerbox lvltext leveltext lBorad google Achievements 1star 2star 3star",
			o => o.AddComponent<gameWin>()),
		["levelfail"] = ("BG completetext title home replay facebook innerbox lvltext leveltext lBorad google Achievements",
			o => o.AddComponent<levelfail>()),
	};

	// Each texture name keeps one column off the screen's right side, in every scene, so that no
	// two textures overlap and a tap at the same point never lands on another texture. Textures
	// start below the screen, so that what a script tweens in is seen to move.
	static readonly Dictionary<string, int> columns = new();

	// A fresh start of the game, in scene Menu.
	public Runner()
	{
		Engine.Reset();
		PlayGameServices.signedIn = false;
		WebViewTest.ismoreGamesShowing = false;
		for (int i = 1; i <= 5; i++)
			Truck("truck" + i);
		Resources.Register("levelUnlocked", Blank<Texture2D>("levelUnlocked"));
		Resources.Register("Hondawheel", Blank<Texture2D>("Hondawheel"));
		Resources.Register("ALLSTAR4_2", Blank<Font>("ALLSTAR4_2"));
		Load("Menu");
	}

	public void Command(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "load": Load(w[1]); break;
			case "wait": Wait(F(1)); break;
			case "click" when w.Length == 3: Click(new Vector2(F(1), F(2))); break;
			case "click": Click(w[1]); break;
			case "drag": Drag(new Vector2(F(1), F(2)), new Vector2(F(3), F(4))); break;
			case "hold": Hold(Enum.Parse<KeyCode>(w[1]), F(2)); break;
			case "rpm": Rpm(F(1)); break;
			case "hit": Hit(w[1]); break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	// Destroys the scene and builds the named one; a scene that no script of this project runs
	// (Store, world2, world3) opens empty.
	public void Load(string scene)
	{
		Engine.Clear();
		Application.loadedLevelName = scene;
		if (scenes.TryGetValue(scene, out var s))
		{
			foreach (var name in s.textures.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				Texture(name, null);
			s.script(new GameObject("Scripts"));
		}
		else if (Regex.IsMatch(scene, @"^[A-Za-z]{5}[0-9]+$"))
			Level();
		Console.WriteLine("scene " + scene);
	}

	// One frame; a scene that a script asked for opens at its end.
	public void Frame()
	{
		Engine.Frame();
		string next = Application.levelToLoad;
		Application.levelToLoad = null;
		if (next != null) Load(next);
	}

	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.frameTime); i > 0; i--) Frame();
	}

	// Taps the middle of a GUI texture, or where the main camera sees an object.
	public void Click(string name)
	{
		var o = GameObject.Find(name);
		if (o == null) Console.WriteLine("no active object " + name);
		else if (o.guiTexture) Click(o.guiTexture.GetScreenRect().center);
		else Click(Camera.main.WorldToScreenPoint(o.transform.position));
	}

	// The mouse pressed at the point for one frame, released the next.
	public void Click(Vector2 point)
	{
		Input.mousePosition = point;
		Input.mouseHeld = true;
		Frame();
		Input.mouseHeld = false;
		Frame();
	}

	// One finger, and the mouse, pressed at one point, moved to the other over ten frames, lifted.
	public void Drag(Vector2 from, Vector2 to)
	{
		const int steps = 10;
		for (int i = 0; i <= steps; i++)
		{
			var p = Vector3.Lerp(from, to, i / (float)steps);
			var phase = i == 0 ? TouchPhase.Began : i == steps ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new Touch { fingerId = 0, position = p, phase = phase } };
			Input.mousePosition = p;
			Input.mouseHeld = i < steps;
			Frame();
		}
		Input.touches = new Touch[0];
	}

	public void Hold(KeyCode key, float seconds)
	{
		Input.keys.Add(key);
		Wait(seconds);
		Input.keys.Remove(key);
	}

	// Sets every wheel's rpm, as physics would.
	public void Rpm(float rpm)
	{
		foreach (var wheel in Engine.objects.SelectMany(o => o.GetComponents<WheelCollider>()))
			wheel.rpm = rpm;
	}

	// The truck touches the object, in the frame that follows.
	public void Hit(string name)
	{
		GameObject truck = GameObject.Find("truck"), other = GameObject.Find(name);
		if (truck == null || other == null)
		{
			Console.WriteLine("no truck or no active object " + name);
			return;
		}
		truck.SendMessage("OnCollisionEnter", new Collision(other));
		Frame();
	}

	public string Show()
	{
		var s = new StringBuilder();
		s.AppendLine(FormattableString.Invariant(
			$"scene {Application.loadedLevelName}  time {Time.time:0.00} s  time scale {Time.timeScale}  volume {AudioListener.volume}"));
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			s.Append($"  {o.name} {o.transform.position}");
			if (o.guiTexture is GUITexture t)
				s.Append(FormattableString.Invariant(
					$" rect {t.GetScreenRect()} texture {t.texture?.name} alpha {t.color.a:0.##} scale {o.transform.localScale}"));
			foreach (var w in o.GetComponents<WheelCollider>())
				s.Append(FormattableString.Invariant($" torque {w.motorTorque:0.###} steer {w.steerAngle:0.#} rpm {w.rpm:0.#}"));
			if (o.GetComponent<Camera>() is Camera c)
				s.Append($" field of view {c.fieldOfView}");
			s.AppendLine();
		}
		if (GameObject.Find("Controls"))
			s.AppendLine($"  controls: pedals drive {multitouch.accelG} brake {multitouch.deAccelG} reverse {multitouch.gearG}; " +
				$"other pedals drive {multitouch1.accelG} brake {multitouch1.deAccelG} gear {multitouch1.gearG}; " +
				FormattableString.Invariant($"wheel angle {steerworking.wheelAngle:0.#}"));
		foreach (var d in GUI.drawn)
			s.AppendLine(FormattableString.Invariant($"  drawn {d.kind} \"{d.content}\" at {d.rect} rotated {d.angle:0.#}"));
		s.AppendLine("  prefs " + string.Join(", ", PlayerPrefs.saved.Select(p => $"{p.Key}={p.Value}")));
		return s.ToString();
	}

	static GameObject Texture(string name, Transform parent)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		if (!columns.TryGetValue(name, out int column))
			columns[name] = column = columns.Count;
		o.transform.position = new Vector3(2 + 1.5f * column, -0.5f, 0);
		o.transform.localScale = new Vector3(0, 0, 1);
		var t = o.AddComponent<GUITexture>();
		t.texture = Blank<Texture2D>("blank");
		t.pixelInset = new Rect(0, 0, 64, 64);
		if (name == "mgames" || name == "Mgames")
			o.AddComponent<moregamesBtn>();
		if (name == "mute")
		{
			var m = o.AddComponent<mute>();
			m.muteTex = Blank<Texture2D>("muted");
			m.unMuteTex = Blank<Texture2D>("unmuted");
		}
		return o;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		var o = new GameObject(name);
		o.transform.position = position;
		o.AddComponent<Collider>().size = size;
		return o;
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	// A camera looking along z at the five trucks, and a backdrop behind them.
	static void TruckSelection()
	{
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		for (int i = 1; i <= 5; i++)
			Box("truck" + i, new Vector3(2 * i - 6, 0, 0), Vector3.one);
		Box("backdrop", new Vector3(0, 0, 50), new Vector3(1e6f, 1e6f, 1));
	}

	static void Level()
	{
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 10, -20);
		new GameObject("Playerpos").transform.position = new Vector3(0, 0.5f, 0);
		Texture("driver", null);
		Texture("pause", null);
		Texture("HelpPop", null);
		var pause = Texture("pausescreen", null);
		pause.AddComponent<pausescreen>();
		foreach (var name in new[] { "retry", "mute", "home", "mgames", "close" })
			Texture(name, pause.transform);

		var pedals = new GameObject("NewPlayareabtns");
		var controls = new GameObject("Controls");
		controls.transform.localPosition = new Vector3(700, 200, 0);
		var one = controls.AddComponent<multitouch>();
		one.GDrivee = Texture("accelerator", pedals.transform).guiTexture;
		one.Gbrake = Texture("brake", pedals.transform).guiTexture;
		var other = controls.AddComponent<multitouch1>();
		other.GDrivee = Texture("drive", null).guiTexture;
		other.Gbrake = Texture("footbrake", null).guiTexture;
		other.Ggear = Texture("gear", null).guiTexture;
		controls.AddComponent<steerworking>();
		controls.AddComponent<steering>().texture = Blank<Texture2D>("steeringwheel");

		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(1000, 1, 1000));
		Box("obstacle", new Vector3(0, 0.5f, 60), Vector3.one);
		Box("Destination", new Vector3(0, 0.5f, 120), Vector3.one);
		camera.AddComponent<newsmoothfollow>();
	}

	// A truck asset: a root holding "truck", with the rigidbody, the driving script, four wheel
	// colliders with their wheel models, and the driver's seat.
	static void Truck(string name)
	{
		var root = new GameObject(name);
		root.SetActive(false);
		var truck = new GameObject("truck");
		truck.transform.parent = root.transform;
		truck.AddComponent<Rigidbody>();
		var car = truck.AddComponent<JControlledCar>();
		car.gearratio = new[] { 4f, 3f, 2f, 1.5f, 1f };
		car.camsymbol = Blank<Texture2D>("camsymbol");
		WheelCollider Wheel(string wheel, float x, float z)
		{
			var collider = new GameObject(wheel);
			collider.transform.parent = truck.transform;
			collider.transform.localPosition = new Vector3(x, 0, z);
			var model = new GameObject(wheel + "Model");
			model.transform.parent = truck.transform;
			return model.AddComponent<wheelalign>().corresponding = collider.AddComponent<WheelCollider>();
		}
		car.frontleft = Wheel("FrontLeft", -1, 1.5f);
		car.frontright = Wheel("FrontRight", 1, 1.5f);
		car.rearleft = Wheel("RearLeft", -1, -1.5f);
		car.rearright = Wheel("RearRight", 1, -1.5f);
		var seat = new GameObject("Driverpositionnew");
		seat.transform.parent = truck.transform;
		seat.transform.localPosition = new Vector3(-0.5f, 1.5f, 0.5f);
		Resources.Register(name, root);
		root.SetActive(true);
	}
}
