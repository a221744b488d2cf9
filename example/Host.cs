// The start: plays the engine's part. It builds each scene the scripts load, loads Splash and reads
// the player's commands from standard input: wait S, click NAME, trigger NAME OTHER,
// collide NAME OTHER, show NAME.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		bool quit = false;
		// Application.Quit raises quitting, so a Quit button ends the loop before the next line is
		// read; end of input also ends it.
		Application.quitting += () => quit = true;
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Do(line);
		}
	}

	/// <summary>Gives the engine the scene builders and opens the game on Splash.</summary>
	public static void Start()
	{
		Application.identifier = "com.example.dronemission";
		Engine.Scenes["Splash"] = Splash;
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["LevelSelection"] = LevelSelection;
		// Cutscene has no builder method of its own: its scene is one object carrying
		// CutSceneScript.
		Engine.Scenes["Cutscene"] = () => Add<CutSceneScript>("CutSceneScript");
		Engine.Scenes["Gameplay"] = Gameplay;
		// LoadScene only records the name. The one-frame Run that follows loads Splash at the
		// start of that frame and sends its scripts Awake, Start and a first FixedUpdate and
		// Update, all before the first command is read.
		SceneManager.LoadScene("Splash");
		Engine.Run(Engine.Frame);
	}

	/// <summary>Carries out one command; a wrong command or name is reported.</summary>
	public static void Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// The case key joins the verb and the word count, so matching also checks the argument
			// count. "click Play" gives "click2", while "click" alone gives "click1", matches
			// nothing and falls to the unknown-command line; an empty line does the same with its
			// key "".
			switch (w.Length > 0 ? w[0] + w.Length : "")
			{
				case "wait2":
					// Seconds become whole frames of Engine.Frame, so wait 1 runs 50 frames. A bad
					// number throws FormatException, which is reported below, and zero or a
					// negative runs no frame.
					Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
					return;
				case "click2":
					// Only active objects count, so a button inside a hidden panel is reported as
					// missing; the first active match carrying a Button wins.
					var button = Engine.Objects.Where(o => o.name == w[1] && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null)
						?? throw new ArgumentException("no active button named " + w[1]);
					// A button that is not interactable is reported rather than pressed, so its
					// listeners do not run.
					if (button.interactable)
					{
						button.onClick.Invoke();
					}
					else
					{
						Console.WriteLine(w[1] + " is not interactable");
					}
					return;
				case "trigger3":
					// Every script on the first object gets OnTriggerEnter with the second
					// object's Collider. Find prefers active objects, and a second object without
					// a Collider is rejected before anything is sent.
					Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>() ?? throw new ArgumentException(w[2] + " has no Collider"));
					return;
				case "collide3":
					// Unlike trigger, no Collider is needed: the Collision only wraps the second
					// object.
					Find(w[1]).SendMessage("OnCollisionEnter", new Collision(Find(w[2])));
					return;
				case "show2":
					Show(Find(w[1]));
					return;
			}
			// Each case returns, so only an unmatched key reaches this line.
			Console.WriteLine("unknown command: " + line);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>The object of that name, active or not, the active one first.</summary>
	public static GameObject Find(string name) =>
		Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

	/// <summary>
	/// The first line lists activity and transform plus whichever of the listed components the
	/// object carries; the second gives the global time scale and volume.
	/// </summary>
	static void Show(GameObject go)
	{
		var parts = new List<string> { go.name + ": active " + go.activeInHierarchy, "position " + go.transform.position, "rotation " + go.transform.rotation };
		if (go.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text + "\"");
		if (go.GetComponent<Image>() is Image image) parts.Add("sprite " + (image.sprite?.name ?? "none") + ", color " + image.color);
		if (go.GetComponent<Button>() is Button button) parts.Add("interactable " + button.interactable);
		if (go.GetComponent<AudioSource>() is AudioSource audio) parts.Add("playing " + audio.isPlaying);
		if (go.GetComponent<Animator>() is Animator animator) parts.Add("animator " + animator.state);
		if (go.GetComponent<Canvas>() is Canvas canvas) parts.Add("canvas enabled " + canvas.enabled);
		if (go.GetComponent<Rigidbody>() is Rigidbody body) parts.Add("velocity " + body.velocity);
		Console.WriteLine(string.Join(", ", parts));
		Console.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Each GameObject registers itself with the engine when it is constructed. The position is in
	/// world space, and an inactive object also hides its children, since activeInHierarchy checks
	/// every parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent?.transform);
		go.transform.position = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

	static Button Click(string name, GameObject parent, UnityAction action)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(action);
		return button;
	}

	/// <summary>The menus' music, playing as it starts.</summary>
	static void Music() => Add<AudioSource>("BGSound").Play();

	/// <summary>
	/// The AdsManager fields are set as soon as it is created; its Awake runs only later in the
	/// same frame, after the builder has returned.
	/// </summary>
	static void Splash()
	{
		Add<SplashScreen>("SplashScreen");
		var ads = Add<AdsManager>("AdsManager");
		ads.androidAdmobAppId = "ca-app-pub-0000000000000000~1111111111";
		ads.androidAdmobBanner = "ca-app-pub-0000000000000000/2222222222";
		ads.androidAdmobInterstitial = "ca-app-pub-0000000000000000/3333333333";
		ads.androidUnityId = "4444444";
	}

	static void MainMenu()
	{
		var menu = Add<MainMenu>("MainMenu");
		menu.loading = Obj("Loading", null, false);
		Music();
		// Btn_Sound also carries an Image, so show reports its sprite and color.
		Click("Btn_Sound", null, menu.Sound_On_Off).gameObject.AddComponent<Image>();
		Click("Play", null, menu.Play);
		Click("More", null, menu.More);
		Click("RateUs", null, menu.RateUs);
		Click("Privacy", null, menu.PrivacyLink);
		Click("Quit", null, menu.Quit);
		var camera = Add<CameraMovement>("Camera");
		camera.y = 30;
		camera.t = 4;
	}

	static void LevelSelection()
	{
		var select = Add<LevelSelection>("LevelSelection");
		select.loading = Obj("Loading", null, false);
		Music();
		var levels = Obj("Levels");
		for (int i = 1; i <= 10; i++)
		{
			// The copy gives each closure its own number. Capturing i directly would make every
			// button see 11, its value after the loop.
			int level = i;
			Click(i.ToString(), levels, () => select.levelToLoad(level));
			if (i > 1)
			{
				// Levels 2 to 10 get images named Lock2 to Lock10, made at the top level rather
				// than under Levels; level 1 has none.
				Add<Image>("Lock" + i);
			}
		}
		Click("Back", null, select.Back);
	}

	static void Gameplay()
	{
		var game = Add<Gameplay>("Gameplay");
		game.ObjectivePanelOn = true;
		// Each button on a panel passes its own Button to GameplayButtons, so one handler serves
		// all panels.
		GameObject Panel(string name, bool active, params string[] buttons)
		{
			var panel = Obj(name, null, active);
			foreach (var b in buttons)
			{
				var button = Add<Button>(b, panel);
				button.onClick.AddListener(() => game.GameplayButtons(button));
			}
			return panel;
		}
		game.LevelCompletePanel = Panel("LevelCompletePanel", false, "next", "levels");
		game.LevelFaillPanel = Panel("LevelFaillPanel", false, "restart", "home");
		game.LevelPausePanel = Panel("LevelPausePanel", false, "resume");
		game.LevelObjectivePanel = Panel("LevelObjectivePanel", false, "ObjectiveOk");
		Add<Text>("ObjectiveText", game.LevelObjectivePanel);
		// Only the Controls panel starts visible, with its pause button.
		Panel("Controls", true, "pause");

		// Each level holds its spawn (child 0); the mission levels their start point and pickups.
		string[] pickups = { null, "Briefcase", "Guncase", "BombToPlace", "CD", "Briefcase", "BombToPlace", null, "CD", null };
		game.levels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			var level = game.levels[i] = Obj("Level" + (i + 1), null, false);
			// For index i, the spawn sits at x = 100·(i+1) and is turned 10·(i+1) degrees about y.
			// For example, Level3 has Spawn3 at (300, 10, 0), facing 30 degrees.
			Obj("Spawn" + (i + 1), level, true, "Untagged", 100 * (i + 1), 10, 0).transform.rotation = Quaternion.Euler(0, 10 * (i + 1), 0);
			// Level8 and Level10 hold only their spawn.
			if (i == 7 || i == 9)
			{
				continue;
			}
			Obj("InitialPoint", level, true, "InitialPoint", 100 * (i + 1), 10, 50).AddComponent<Collider>();
			// pickups is read by level index. Index 3 puts a CD in Level4 at (400, 10, 80), while
			// a null entry leaves that level with just its InitialPoint.
			if (pickups[i] != null)
			{
				Obj(pickups[i], level, true, "Untagged", 100 * (i + 1), 10, 80).AddComponent<Collider>();
			}
			if (i == 8)
			{
				// Level9 alone also gets an EnemyRange.
				Obj("EnemyRange", level, true, "Untagged", 920, 10, 60).AddComponent<Collider>();
			}
		}
		// FinalPoint starts inactive under an active FinalPointTrigger that belongs to no level.
		Obj("FinalPoint", Obj("FinalPointTrigger"), false, "FinalPoint", 500, 10, 200).AddComponent<Collider>();

		var drone = game.MyDrone = Obj("Drone");
		drone.AddComponent<DroneLogic>();
		foreach (var part in new[] { "DroneBriefcase", "DroneGun", "DroneBomb", "DroneCD" })
		{
			// The four carried items start as inactive children of the drone.
			Obj(part, drone, false);
		}
		var timer = Add<timerscript>("Timer");
		timer.timetext = timer.gameObject.AddComponent<Text>();
		game.arrow = Obj("Arrow");
		game.informationPanel = Obj("InformationPanel");
		// Information starts inactive, so its ObjectiveTextTyper gets no Awake or Start until the
		// object is shown.
		var information = Add<Text>("Information", game.informationPanel, false);
		information.text = "Follow the arrow to the finish";
		information.gameObject.AddComponent<ObjectiveTextTyper>();
		Add<AudioSource>("GameLoseSound");

		// Combat levels: the heli's gun aims along the main camera at the enemies, the wall behind them.
		var heli = game.heliFireController = Obj("HeliFire", null, false);
		// HeliFire starts inactive, so FireProjectile and its Fire button stay idle until it is
		// shown.
		var gun = heli.AddComponent<FireProjectile>();
		gun.crossHair = Add<Image>("Crosshair", heli).gameObject;
		// Positions are world positions here, so MissileSpawn sits at (0, 5, -18), just ahead of
		// the main camera at (0, 5, -20).
		gun.spawnPosition = Obj("MissileSpawn", heli, true, "Untagged", 0, 5, -18).transform;
		// Missile and Impact stay inactive; Missile is the one projectile handed to the gun.
		var missile = Obj("Missile", null, false);
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<ProjectileScript>().impactParticle = Obj("Impact", null, false);
		gun.projectiles = new[] { missile };
		Click("Fire", heli, gun.Fire);
		var attack = Obj("HeliAttackMode");
		Obj("HeliGunner", attack, false);
		Obj("HeliHud", attack, false);
		var enemies = Obj("Enemies");
		for (int i = 1; i <= 2; i++)
		{
			// Enemy1 sits at (0, 5, 10) and Enemy2 at (30, 5, 10), each with its ragdoll as an
			// inactive child.
			var enemy = Obj("Enemy" + i, enemies, true, "Enemy", 30 * (i - 1), 5, 10);
			enemy.AddComponent<Collider>();
			Obj("Ragdoll" + i, enemy, false);
		}
		Obj("Wall", null, true, "Untagged", 0, 5, 40).AddComponent<Collider>();
		var president = Obj("President", null, true, "President", -30, 0, 10);
		president.AddComponent<Animator>();
		president.AddComponent<Collider>();
		Obj("Freed", president, false);
		Add<Canvas>("HeliControlsCanvas", Obj("HeliControls"));
		// The MainCamera tag lets Camera.main find this object. With no rotation it faces +z, so a
		// ray along its forward meets Enemy1 30 units ahead before the Wall at 60; Enemy2 and the
		// President lie off the ray, and the car behind is excluded.
		Obj("MainCamera", null, true, "MainCamera", 0, 5, -20).AddComponent<Camera>();

		var car = Obj("Car", null, true, "Untagged", 0, 0, -60);
		car.AddComponent<CharacterController>();
		var traffic = car.AddComponent<TraficAI>();
		traffic.Points = Obj("Points");
		for (int i = 0; i < 3; i++)
		{
			// The waypoints run (0, 0, -40), (20, 0, -40) and (20, 0, -60), the last at the car's
			// own z.
			Obj("Waypoint" + (i + 1), traffic.Points, true, "Untagged", i == 0 ? 0 : 20, 0, i == 2 ? -60 : -40);
		}
		traffic.wayPoints = new Transform[3];
		// Wheel1 to Wheel4 are children of the car and are handed over as their transforms.
		traffic.tyer = Enumerable.Range(1, 4).Select(i => Obj("Wheel" + i, car).transform).ToArray();
		traffic.speed = 10;
		traffic.rotationSpeed = 5;
		Add<GODestroy>("Smoke").Time = 5;
	}
}
