// Stand-in for the engine's player loop (not the engine): frames of one fixed deltaTime, the scripts'
// messages found by name, coroutines, sphere triggers, raycasts, input set by the host and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		// The host lays out each level that is loaded.
		public static Action<string> layout;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string nextLevel;
		internal static AsyncOperation loading;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<MonoBehaviour> Scripts(bool started) => objects.ToArray().SelectMany(o => o.components)
			.OfType<MonoBehaviour>().Where(s => s.gameObject.active && s.enabled && s.started == started);

		internal static IEnumerable<Collider> Colliders() =>
			objects.Where(o => o.active).Select(o => (Collider)o.GetComponent(typeof(Collider))).Where(c => c != null);

		static void Send(string methodName)
		{
			foreach (var script in Scripts(true)) script.Call(methodName);
		}

		public static void Frame()
		{
			foreach (var script in Scripts(false))
			{
				script.started = true;
				script.Call("Start");
			}
			Send("FixedUpdate");
			Triggers();
			Send("Update");
			foreach (var coroutine in coroutines.ToArray()) coroutine.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var animation in objects.Where(o => o.active).Select(o => o.animation).Where(a => a != null && a.enabled))
				foreach (var state in animation.states.Values.Where(s => s.enabled)) state.time += Time.deltaTime * state.speed;
			Send("LateUpdate");
			Send("OnGUI");
			foreach (var gameObject in destroyed)
			{
				objects.Remove(gameObject);
				gameObject.active = false;
			}
			destroyed.Clear();
			Input.pressed = Input.released = false;
			if (nextLevel != null) Load(nextLevel);
			Time.time = ++Time.frameCount * Time.deltaTime;
		}

		// Removes the level's objects, records the loaded level's name and has the host lay out the new one.
		public static void Load(string level)
		{
			objects.ForEach(o => o.active = false);
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			nextLevel = null;
			if (loading != null) loading.isDone = true;
			Application.loadedLevelName = level;
			layout?.Invoke(level);
		}

		// Each script of both colliders hears OnTriggerEnter once, when the two spheres start to overlap.
		static void Triggers()
		{
			var colliders = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
				foreach (var b in colliders)
				{
					Vector3 apart = a.transform.position - b.transform.position;
					if (a == b || Vector3.Dot(apart, apart) >= (a.radius + b.radius) * (a.radius + b.radius)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) a.gameObject.Message("OnTriggerEnter", b);
				}
			touching = now;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
		internal int frame = -1;
		internal bool done;

		// Runs on to the next yield once its wait is over, at most once a frame; it stops with its object.
		internal void Step()
		{
			if (done || frame == Time.frameCount) return;
			if (!owner.gameObject.active)
			{
				done = true;
				return;
			}
			if (wait is WaitForSeconds ? Time.time < until : wait is Coroutine c ? !c.done : wait is AsyncOperation a && !a.isDone) return;
			frame = Time.frameCount;
			done = !routine.MoveNext();
			wait = done ? null : routine.Current;
			if (wait is WaitForSeconds seconds) until = Time.time + seconds.seconds;
			// A coroutine that waits for this one goes on in the same frame.
			if (done) Engine.coroutines.FindAll(c => c.wait == this).ForEach(c => c.Step());
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Time
	{
		// A binary fraction, so that game time adds up exactly.
		public static float deltaTime = 1 / 64f;
		public static float time;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	// The host sets the mouse position and presses or releases the button for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool pressed;
		public static bool released;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && released;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName;
		public static bool quit;

		public static void LoadLevel(string name) => LoadLevelAsync(name);

		// The level loads at the end of the frame.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.nextLevel = name;
			return Engine.loading = new AsyncOperation();
		}

		public static void Quit() => quit = true;
	}

	public static class Physics
	{
		// Hits the nearest collider that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (var collider in Engine.Colliders())
			{
				Vector3 m = ray.origin - collider.transform.position;
				float a = Vector3.Dot(ray.direction, ray.direction), b = Vector3.Dot(m, ray.direction);
				float d = b * b - a * (Vector3.Dot(m, m) - collider.radius * collider.radius);
				if (d < 0 || -b + Math.Sqrt(d) < 0) continue;
				float t = Math.Max(0, (float)(-b - Math.Sqrt(d)) / a);
				if (t >= nearest) continue;
				nearest = t;
				hitInfo.transform = collider.transform;
			}
			return hitInfo.transform != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
