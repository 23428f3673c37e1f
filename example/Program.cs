// The start: the host's part of the engine. It lays out each level that the scripts load, with the objects
// that they find by name and tag, and runs the stand-in's frames (stubs/). Arguments: screen points "x,y"
// to click, one a second from demoscene's start.
using System;
using System.Linq;
using UnityEngine;

var clicks = args.Select(a => a.Split(',').Select(float.Parse).ToArray()).ToArray();
int clicked = 0;
float demoStart = -1;
Levels.Start("splash");
while (Time.time < 60 && !Application.quit && Levels.known.Contains(Application.loadedLevelName))
{
	if (demoStart < 0 && Application.loadedLevelName == "demoscene") demoStart = Time.time;
	if (demoStart >= 0 && clicked < clicks.Length && Time.time >= demoStart + clicked + 1)
		Levels.Click(clicks[clicked][0], clicks[clicked++][1]);
	else
		Levels.Step();
}
Console.WriteLine(Application.quit ? "Application quit" : "Stopped in " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
Console.WriteLine(Collector.scoreText);

public static class Levels
{
	public static readonly string[] known = { "splash", "demoscene", "loading_intermission" };

	public static void Start(string level)
	{
		Engine.layout = Layout;
		Engine.Load(level);
	}

	// One frame; the kart first takes its place on the track from the ride's animation time.
	public static void Step()
	{
		GameObject kart = GameObject.Find("Kart");
		if (kart != null) kart.transform.position = Track(GameObject.Find("Loopingcoaster").animation["Default Take"].time);
		Engine.Frame();
	}

	public static void Run(float seconds)
	{
		for (float end = Time.time + seconds - 0.001f; Time.time < end;) Step();
	}

	// A press in one frame and the release in the next.
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.pressed = true;
		Step();
		Input.released = true;
		Step();
	}

	// Hills from the high point (y 10) down to the low point (y 0) and up again, every 10 of animation time.
	public static Vector3 Track(float t) => new Vector3(4 * t, 5 + 5 * (float)Math.Cos(Math.PI * t / 5), -20);

	public static GameObject Make(string name, Vector3 position = default, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.position = position;
		return gameObject;
	}

	public static AudioSource Sound(GameObject gameObject)
	{
		var source = gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		return source;
	}

	public static void Layout(string level)
	{
		Console.WriteLine("Level loaded: " + level + " at " + Time.time.ToString("0.00") + " s");
		if (level == "splash")
		{
			GameObject splash = Make("Splash");
			splash.AddComponent<splashscreen>().guiObject = splash.AddComponent<GUITexture>();
		}
		if (level == "loading_intermission")
		{
			GameObject intermission = Make("Intermission");
			intermission.AddComponent<Menu>().fadeOutTexture = new Texture2D();
			intermission.AddComponent<loadlevel>();
		}
		if (level != "demoscene") return;
		Make("StartScreenManager").AddComponent<startscreen>();
		Make("StartScreenCamera").AddComponent<Camera>();
		foreach (string name in new[] { "Camera_left", "Camera_right", "Camera_mono" })
		{
			GameObject rideCamera = Make(name);
			rideCamera.AddComponent<Camera>();
			rideCamera.AddComponent<settings>();
		}
		Make("MenuPage");
		Make("PlayPage", new Vector3(-1, 0, 0));
		Make("ExitPage", new Vector3(1, 0, 0));
		// The menu camera sees these at z 10: Play at (310,300), Exit at (490,300), 3dmode at (400,210).
		foreach (var (name, x, y) in new[] { ("Play", -3, 0), ("Exit", 3, 0), ("3dmode", 0, -3) })
		{
			GameObject item = Make(name, new Vector3(x, y, 10));
			item.AddComponent<TextMesh>();
			item.AddComponent<Collider>().radius = 1.5f;
		}
		Make("Play_Show");
		Make("Play_Away");
		Make("hook");

		GameObject settingsObject = Make("SettingsObject");
		Sound(settingsObject).Play();
		Menu menu = settingsObject.AddComponent<Menu>();
		menu.fadeOutTexture = new Texture2D();
		menu.programmed_nextlevel = "level2";
		GameObject kart = Make("Kart", Track(0));
		kart.AddComponent<Collider>().radius = 1;
		Collector collector = kart.AddComponent<Collector>();
		collector.SettingsObject = settingsObject;
		collector.sound = new AudioClip();

		GameObject coaster = Make("Loopingcoaster");
		coaster.AddComponent<Animation>();
		sliderspeed speed = coaster.AddComponent<sliderspeed>();
		// Held until startRide.
		speed.enabled = false;
		speed.speedhighpoint = Make("SpeedHighPoint", new Vector3(0, 10, -20));
		speed.speedlowpoint = Make("SpeedLowPoint", new Vector3(0, 0, -20));
		speed.heightofkart = kart;
		coaster.AddComponent<ride>();

		for (int i = 1; i <= 3; i++)
		{
			GameObject coin = Make("Coin" + i, Track(1 + 2 * i), "Coin");
			coin.AddComponent<Collider>().radius = 1;
			Sound(coin);
			coin.AddComponent<Animation>();
			coin.AddComponent<rotate>();
			if (i == 3) coin.AddComponent<move_animate>().move_y_dist = 0.5f;
		}
		GameObject gate = Make("Gate", Track(10), "Endlevel");
		gate.AddComponent<Collider>().radius = 1;
		Sound(gate);
	}
}
