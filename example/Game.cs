// The host: plays Unity's part for the scripts in src/. It builds one scene holding the menu and a level, as Unity's
// inspector would wire it, then runs commands, one a line from standard input, at 50 frames a second of game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// One step of game time, so 50 steps make a second: Frames("1") gives 50, and a click, which
	/// is one held step plus one release step, takes 0.04 seconds.
	/// </summary>
	const float Frame = 0.02f;
	/// <summary>
	/// Every object Make created, keyed by name; a later object with the same name replaces the
	/// entry, and Find reads from here.
	/// </summary>
	static Dictionary<string, GameObject> objects;

	public static void Main()
	{
		// The scene must exist before the first command; the loop ends at the end of input, when
		// ReadLine gives null.
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Build()
	{
		// The invariant culture makes float.Parse and every printed number use a dot, whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Engine.Reset clears the world, time and input but not the scripts' static fields, so the
		// lines below reset those by hand, and Build can run again from a clean state.
		Engine.Reset();
		objects = new Dictionary<string, GameObject>();
		GameManager.levelToLoad = null;
		GameManager.currentLevel = 0;
		LevelManager.gameEnded = false;
		LevelManager.control = "wheel";

		// Tagged so that Camera.main finds it; its ScreenPointToRay starts at the pixel's x, y and
		// runs along +z, which reaches the Solid buttons laid out in pixel coordinates at z 0.
		Make("Main Camera", 400, 240, -10).AddComponent<Camera>().tag = "MainCamera";
		AudioSource click = Make("SonClick").AddComponent<AudioSource>();

		// the menu
		for (int level = 1; level <= 3; level++)
			Solid<BtSelect>(level.ToString(), 150 * level - 50, 420);
		// The level buttons above, named 1 to 3, sit at x 100, 250 and 400 (150 × level − 50), so
		// this one continues the row at 550.
		Solid<BtRate>("RateGGPlay", 550, 420);
		Solid<BtTwitter>("BtTwitter", 700, 420);
		Gui<opendorrara>("MoreGames", 100, 330);

		// the level
		LevelManager levelManager = Make("LevelManager").AddComponent<LevelManager>();
		levelManager.controlPanel = Make("ControlPanel");
		// Children of the control panel: once controlselected deactivates the panel, their Update
		// stops, because the engine runs scripts only on objects that are active in the hierarchy.
		Gui<BtGyro>("BtGyro", 250, 330, levelManager.controlPanel);
		Gui<BtWheel>("BtWheel", 400, 330, levelManager.controlPanel);
		levelManager.messageText = Make("Message").AddComponent<GUIText>();
		levelManager.gameOverPanel = Make("GameOverPanel");
		// Hidden until GameOver activates it; BtHome, its child, gets neither Start nor Update
		// until then.
		levelManager.gameOverPanel.SetActive(false);
		Gui<BtHome>("BtHome", 550, 330, levelManager.gameOverPanel);

		GameObject pausePanel = Make("PausePanel");
		Make("GlobalPause").AddComponent<GlobalPause>().pausePanel = pausePanel;
		ClosePause closePause = Gui<ClosePause>("ClosePause", 100, 240, pausePanel);
		closePause.pausePanel = pausePanel;
		closePause.ClickSound = click;
		Gui<UnPauseGame>("Resume", 250, 240, pausePanel).PausePanel = pausePanel;
		BackHome backHome = Gui<BackHome>("BackHome", 400, 240, pausePanel);
		backHome.SceneToLoad = "main_menu";
		backHome.ClickSound = click;

		GameObject truck = Make("Truck");
		Rigidbody body = truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		CamionManejo camion = truck.AddComponent<CamionManejo>();
		camion.CenterOfMass = Make("CenterOfMass", 0, -0.5f, 0, truck).transform;
		camion.FrontLeftWheel = Make("FrontLeftWheel", -1, 0, 2, truck).AddComponent<WheelCollider>();
		camion.FrontRightWheel = Make("FrontRightWheel", 1, 0, 2, truck).AddComponent<WheelCollider>();
		camion.MiddleLeftWheel = Make("MiddleLeftWheel", -1, 0, -1, truck).AddComponent<WheelCollider>();
		camion.MiddleRightWheel = Make("MiddleRightWheel", 1, 0, -1, truck).AddComponent<WheelCollider>();
		camion.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		camion.sonMarcheArriere = Make("ReverseBeep", 0, 0, 0, truck).AddComponent<AudioSource>();
		camion.CrashSound = new AudioClip { name = "crash" };
		camion.contactObject = Make("Contact").transform;
		camion.levelManager = levelManager;
		camion.pedalAcelerador = Gui<PedalAcelerador>("Acelerador", 700, 100);
		camion.pedalFreno = Gui<PedalFreno>("Freno", 550, 100);
		camion.palancaCambios = Gui<PalancaCambios>("Palanca", 400, 100);
		// The wheel is larger, 200 by 160, so its rect spans x 30–230 and y 20–180; its centre
		// (130, 100) is the pivot that RotableGui measures the press angle from.
		camion.volante = Gui<RotableGui>("Volante", 130, 100, null, 200, 160);

		// the truck's hitch, the trailer and its hitch
		GameObject trailer = Make("Acoplado", 0, 0, -8);
		trailer.AddComponent<Collider>();
		Make("EngancheAcoplado", 0, 0, -3, trailer).AddComponent<Collider>().tag = "EngancheAcoplado";
		Make("EngancheCamion", 0, 0, -2.5f, truck).AddComponent<Collider>().tag = "EngancheCamion";
		// Looked up by name so that the script sits on the same object as the truck's hitch
		// collider; the stay and exit commands send their trigger messages to this object.
		EngancheCamion enganche = objects["EngancheCamion"].AddComponent<EngancheCamion>();
		BotonEngancharDesenganchar boton = Gui<BotonEngancharDesenganchar>("BtEnganche", 700, 330);
		enganche.guiEnganche = boton.guiTexture;
		enganche.guiEnganche.enabled = false;
		enganche.texturaEnganchar = new Texture2D { name = "hitch" };
		enganche.texturatDesenganchar = new Texture2D { name = "unhitch" };
		// The joint sits on the trailer, while the truck's Rigidbody is handed over separately as
		// engancheCamion.
		enganche.cfgJoint = trailer.AddComponent<ConfigurableJoint>();
		enganche.engancheCamion = body;
		boton.truckScript = camion;
		boton.engancheAcopladoScript = enganche;

		// the cameras
		Camera cameraA = Make("CameraA", 0, 5, -10).AddComponent<Camera>();
		boton.smoothFollow = cameraA.gameObject.AddComponent<SmoothFollow>();
		boton.smoothFollow.target = truck.transform;
		Camera cameraB = Make("CameraB", 10, 10, 0).AddComponent<Camera>();
		// Only CameraA starts enabled, which is the state switchTo leaves after choosing CameraA.
		cameraB.enabled = false;
		ScreenCamSwitcher switcher = Make("CamSwitcher").AddComponent<ScreenCamSwitcher>();
		switcher.cameras = new[] { cameraA, cameraB };
		foreach (Camera cam in switcher.cameras)
		{
			// name.Last() gives the A or B from the camera's name, so the buttons are BtCamA at x
			// 550 and BtCamB at x 700; direction carries the full camera name, the string that
			// switchTo compares.
			BtCamPan pan = Gui<BtCamPan>("BtCam" + cam.name.Last(), cam == cameraA ? 550 : 700, 240);
			pan.direction = cam.name;
			pan.camScript = switcher;
		}

		Make("ZoneParking", 10, 0, 20);
		Make("Arrow", 0, 3, 0).AddComponent<lookatParking>();
		Make("Ground", 0, -1, 0).AddComponent<Collider>();
		Make("Wall", 5, 0, 10).AddComponent<Collider>();
		// One step now runs Start on the enabled scripts of active objects, then one Update, all
		// before the first command.
		Engine.Step(Frame);
	}

	/// <summary>
	/// The position is set before the parent, and the stub keeps positions in world space, so x, y,
	/// z are world coordinates even for children; the object is stored under its name and returned.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent?.transform;
		return objects[name] = g;
	}

	// A 3D button: a collider seen by the main camera, its position in screen pixels.
	static T Solid<T>(string name, float x, float y) where T : Component, new()
	{
		GameObject g = Make(name, x, y);
		// A scale of 100 by 60 gives the raycast box ±50 by ±30 pixels and ±0.5 in z, so level
		// button 1 at (100, 420) covers x 50–150 and y 390–450.
		g.transform.localScale = new Vector3(100, 60, 1);
		g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	// A GUI button: a GUITexture with its own pixelInset, centred on x, y.
	static T Gui<T>(string name, float x, float y, GameObject parent = null, float width = 80, float height = 60) where T : Component, new()
	{
		GameObject g = Make(name, 0, 0, 0, parent);
		// Worked from the centre: Acelerador at (700, 100) with the default size gets x 660–740
		// and y 70–130.
		g.AddComponent<GUITexture>().pixelInset = new Rect(x - width / 2, y - height / 2, width, height);
		return g.AddComponent<T>();
	}

	public static GameObject Find(string name)
	{
		// An unknown name throws ArgumentException, which Run catches and prints.
		if (!objects.ContainsKey(name))
			throw new ArgumentException("unknown object: " + name);
		return objects[name];
	}

	/// <summary>
	/// A missing component gives null instead of throwing; Point relies on this to tell Solid
	/// buttons from GUI ones.
	/// </summary>
	public static T Get<T>(string name) where T : Component => (T)Find(name).GetComponent(typeof(T));

	// Runs one command line.
	public static void Run(string line)
	{
		// A blank line gives no words, so FirstOrDefault returns null and the line is skipped.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.FirstOrDefault())
			{
				case null: break;
				// Any word other than android selects the desktop player; iPhone cannot be chosen
				// here.
				case "platform": Application.platform = w[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer; break;
				case "click": Press(w.Skip(1).ToArray(), 1); break;
				// The last word is the duration: "hold Acelerador 0.5" presses for 25 steps and
				// then releases.
				case "hold": Press(w.Skip(1).SkipLast(1).ToArray(), Frames(w.Last())); break;
				case "key":
					// Enum.Parse is case-sensitive here, so the name must match a KeyCode exactly;
					// the key is held for a single step only.
					Input.keysHeld.Add(Enum.Parse<KeyCode>(w[1]));
					Engine.Step(Frame);
					Input.keysHeld.Clear();
					break;
				// acceleration is a field, so only its x changes, and the value stays until the
				// next tilt.
				case "tilt": Input.acceleration.x = float.Parse(w[1]); break;
				case "rpm":
					CamionManejo camion = Get<CamionManejo>("Truck");
					// The stub has no physics, so these rpm values stay until they are set again.
					camion.FrontLeftWheel.rpm = camion.FrontRightWheel.rpm = camion.MiddleLeftWheel.rpm = camion.MiddleRightWheel.rpm = float.Parse(w[1]);
					break;
				case "speed": Get<Rigidbody>("Truck").velocity = new Vector3(0, 0, float.Parse(w[1])); break;
				// The message is delivered at once, with no step; the effects reach the scripts'
				// Update at the next stepping command.
				case "stay": Find("EngancheCamion").SendMessage("OnTriggerStay", Get<Collider>(w[1])); break;
				case "exit": Find("EngancheCamion").SendMessage("OnTriggerExit", Get<Collider>(w[1])); break;
				case "collide":
					Collider other = Get<Collider>(w[1]);
					// The contact point is placed at the other object's position.
					ContactPoint contact = new ContactPoint { point = other.transform.position };
					Find("Truck").SendMessage("OnCollisionEnter", new Collision { collider = other, other = other, contacts = new[] { contact } });
					break;
				case "move": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); break;
				case "wait":
					// "wait 1" runs 50 steps; a duration that rounds to zero runs none.
					for (int i = Frames(w[1]); i > 0; i--)
						Engine.Step(Frame);
					break;
				case "show": Show(w.Skip(1).FirstOrDefault()); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			// Only bad input is caught: unknown names or keys (ArgumentException), unparsable
			// numbers and missing words; any other exception ends the program.
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>
	/// Converts seconds to whole steps, rounded to the nearest: 0.5 / 0.02 gives 25.
	/// </summary>
	static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds) / Frame);

	// Presses the targets for that many frames (android: one touch a target; desktop: the mouse on the first), then releases.
	static void Press(string[] targets, int frames)
	{
		// The targets are resolved once, before the first step, so moving an object during a hold
		// does not move the press.
		Vector3[] points = targets.Select(Point).ToArray();
		for (int i = 0; i < frames; i++)
		{
			// On Android each target gets one touch, in the Began phase on the first step and
			// Stationary afterwards, so GuiPress.Began fires only once. On the desktop only the
			// first target counts, and an empty list throws IndexOutOfRange, which Run catches.
			if (Application.platform == RuntimePlatform.Android)
				Input.touches = points.Select(p => new Touch { position = new Vector2(p.x, p.y), phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary }).ToArray();
			else
			{
				Input.mousePosition = points[0];
				Input.mouseHeld = true;
			}
			Engine.Step(Frame);
		}
		// The release step lets the scripts see the button go up: Input.EndFrame has recorded the
		// held state, so GetMouseButtonUp is true during this step.
		Input.touches = new Touch[0];
		Input.mouseHeld = false;
		Engine.Step(Frame);
	}

	// NAME or NAME:dx,dy: the centre of its GUITexture's pixelInset, else its position's x, y; moved by dx, dy.
	static Vector3 Point(string target)
	{
		string[] parts = target.Split(':');
		GUITexture gui = Get<GUITexture>(parts[0]);
		Vector3 point = gui != null ? gui.pixelInset.center : Find(parts[0]).transform.position;
		// "Acelerador:10,-5" gives (700, 100) + (10, −5) = (710, 95); an offset with only one
		// number throws IndexOutOfRange.
		float[] offset = parts.Length > 1 ? parts[1].Split(',').Select(float.Parse).ToArray() : new float[] { 0, 0 };
		return new Vector3(point.x + offset[0], point.y + offset[1], 0);
	}

	static void Show(string name)
	{
		if (name == null)
		{
			// With no name, this prints the global state and the public static fields of
			// GameManager and LevelManager.
			Console.WriteLine("timeScale=" + Time.timeScale + " loadedLevel=" + Application.loadedLevelName);
			foreach (Type type in new[] { typeof(GameManager), typeof(LevelManager) })
				Console.WriteLine(type.Name + ": " + Fields(type.GetFields(BindingFlags.Public | BindingFlags.Static), null));
			return;
		}
		GameObject g = Find(name);
		// This is activeSelf only, so a hidden parent does not show here.
		Console.WriteLine(name + " active=" + g.activeSelf);
		// Lists every component, Transform included, with its public fields, inherited ones such
		// as Behaviour.enabled too.
		foreach (Component c in g.GetComponents(typeof(Component)))
			Console.WriteLine("  " + c.GetType().Name + ": " + Fields(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), c));
	}

	/// <summary>
	/// owner is null for static fields.
	/// </summary>
	static string Fields(FieldInfo[] fields, object owner) => string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(owner))));

	/// <summary>
	/// Arrays are printed element by element, recursively, so GearRatio shows [4.31, 2.71, 1.88,
	/// 1.41, 1.13, 0.93]; engine objects print their name.
	/// </summary>
	static string Format(object value) => value == null ? "null"
		: value is Array array ? "[" + string.Join(", ", array.Cast<object>().Select(Format)) + "]" : value.ToString();
}
