// Stand-in for the engine's objects and components (not the engine): the members that the scripts call,
// holding their values so that the player loop in Engine.cs and the host can run and read them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// The object goes at the end of the frame.
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Animation animation => (Animation)GetComponent(typeof(Animation));
		public Camera camera => (Camera)GetComponent(typeof(Camera));

		public void SendMessage(string methodName)
		{
			if (!Message(methodName, null)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Message(string methodName, object arg) =>
			components.OfType<MonoBehaviour>().ToList().Aggregate(false, (received, script) => script.Call(methodName, arg) | received);

		public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.active && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		// Calls a message by name, public or not, as the engine does; an IEnumerator result runs as a coroutine.
		internal bool Call(string methodName, object arg = null)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			if (method.Invoke(this, method.GetParameters().Length > 0 ? new[] { arg } : null) is IEnumerator routine) StartCoroutine(routine);
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		// Turns the object in place about the axis, keeping the turn.
		public void RotateAround(Vector3 axis, float angle) => eulerAngles = eulerAngles + axis * angle;
	}

	// A plain sphere about its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Camera : Behaviour
	{
		// Looks along +z with a 90 degree vertical field of view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f;
			return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) / half, (position.y - half) / half, 1));
		}
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }

	// Plays no sound: it keeps its pitch and whether it plays.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationState
	{
		public float speed = 1;
		public float time;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		public void Play(string animation) => this[animation].enabled = true;
	}

	public class TextMesh : Component
	{
		public Color color;
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}
}
