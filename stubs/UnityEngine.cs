// Stand-in for the Unity engine: only the members that the game's scripts call, each doing the
// engine's work (objects, scripts and their callbacks, messages, invokes, scenes, saved values).
// Members marked "stand-in's own" are not Unity's: the example uses them to play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// Unity's null rule: a destroyed object equals null and converts to false.
		static bool missing (Object o) => ReferenceEquals (o, null) || o.destroyed;
		public static bool operator == (Object a, Object b) => missing (a) || missing (b) ? missing (a) && missing (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !missing (o);
		public override bool Equals (object o) => this == o as Object;
		public override int GetHashCode () => base.GetHashCode ();

		// Destroyed at the end of the frame.
		public static void Destroy (Object obj) => Engine.doomed.Add (obj);

		// Kept across scene loads, with the rest of its root object.
		public static void DontDestroyOnLoad (Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).keep ();

		internal virtual void destroy_now () => destroyed = true;
	}

	public sealed class GameObject : Object {
		bool active_self = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active_self;
		public bool activeInHierarchy => active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active_self = value;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// The first active object of that name.
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		internal void keep () {
			if (transform.parent == null)
				kept = true;
			else
				transform.parent.gameObject.keep ();
		}

		internal override void destroy_now () {
			if (destroyed)
				return;
			base.destroy_now ();
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.destroy_now ();
			foreach (Component component in components.ToList ())
				component.destroy_now ();
			transform.parent = null;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Calls the method on every script of this object and of its active children.
		public void BroadcastMessage (string methodName, SendMessageOptions options) {
			if (!gameObject.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToList ())
				script.call (methodName);
			foreach (Transform child in transform.children.ToList ())
				child.BroadcastMessage (methodName, options);
		}

		internal override void destroy_now () {
			base.destroy_now ();
			gameObject.components.Remove (this);
		}
	}

	public class Transform : Component {
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position { get; set; }

		public Transform parent {
			get => parent_transform;
			set {
				parent_transform?.children.Remove (this);
				parent_transform = value;
				value?.children.Add (this);
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		// A repeat rate of 0 calls it once.
		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add (new Engine.Invocation { script = this, method = methodName, due = Engine.clock + time, rate = repeatRate });

		public static void print (object message) => Debug.Log (message);

		// Calls a method of this script by its name, as Unity's messages do; what it throws is logged.
		internal void call (string methodName) {
			MethodInfo method = null;
			for (Type type = GetType (); method == null && type != typeof (MonoBehaviour); type = type.BaseType)
				method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			try {
				method?.Invoke (this, null);
			} catch (TargetInvocationException e) {
				Debug.Log ($"{e.InnerException.GetType ().Name} in {GetType ().Name}.{methodName}: {e.InnerException.Message}");
			}
		}
	}

	public class Camera : Behaviour { }

	public class AudioClip : Object { }

	// What is heard goes to the log.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			PlayOneShot (clip);
		}

		public void Pause () => isPlaying = false;

		public void PlayOneShot (AudioClip clip) {
			if (!mute)
				Debug.Log ("sound: " + clip.name);
		}
	}

	public enum PlayMode { StopAll }

	public class AnimationState {
		public float speed = 1;
	}

	// Plays one clip at a time; the clips loop until another is played.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string playing { get; private set; } // stand-in's own

		public AnimationState this [string name] => states.TryGetValue (name, out AnimationState state) ? state : states [name] = new AnimationState ();

		public bool Play (string animation) {
			playing = animation;
			return true;
		}

		public bool Play (string animation, PlayMode mode) => Play (animation);

		public bool IsPlaying (string name) => playing == name;
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public enum KeyCode { Escape }

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) => value < min ? min : value > max ? max : value;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) => Engine.key_down == key;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		// Takes effect at the next frame.
		public static void LoadLevel (int index) => Engine.scene_to_load = index;
	}

	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key) => values.TryGetValue (key, out object value) && value is int i ? i : 0;
		public static string GetString (string key) => values.TryGetValue (key, out object value) && value is string s ? s : "";
		public static void SetInt (string key, int value) => values [key] = value;
		public static void SetString (string key, string value) => values [key] = value;
		public static IEnumerable<KeyValuePair<string, object>> all => values; // stand-in's own
	}

	// Stand-in's own: the part of the engine that the example drives.
	public static class Engine {
		public const double frame_time = 0.02;
		// The scenes of the build, by index: each builds its objects and fills their fields.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static int? scene_to_load;
		internal static double clock;
		internal static KeyCode? key_down;
		static KeyCode? key_pressed;

		internal class Invocation {
			public MonoBehaviour script;
			public string method;
			public double due, rate;
		}

		public static IEnumerable<GameObject> active_objects => objects.Where (o => o.activeInHierarchy).ToList ();

		// Seen by the next frame.
		public static void press (KeyCode key) => key_pressed = key;

		public static void run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame_time); i++)
				frame ();
		}

		public static void frame () {
			if (scene_to_load is int index) {
				scene_to_load = null;
				load (index);
			}
			key_down = key_pressed;
			key_pressed = null;
			clock += frame_time * Time.timeScale;
			List<MonoBehaviour> scripts = active_objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.awoken)) {
				script.awoken = true;
				script.call ("Awake");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && !s.started && s)) {
				script.started = true;
				script.call ("Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && s.started && s && s.gameObject.activeInHierarchy))
				script.call ("Update");
			// Due by this frame; the microsecond spares what sums of frames lose.
			foreach (Invocation invocation in invokes.Where (i => i.due <= clock + 1e-6).OrderBy (i => i.due).ToList ()) {
				if (invocation.rate > 0)
					invocation.due += invocation.rate;
				else
					invokes.Remove (invocation);
				if (invocation.script)
					invocation.script.call (invocation.method);
			}
			foreach (Object obj in doomed.ToList ())
				obj.destroy_now ();
			doomed.Clear ();
			invokes.RemoveAll (i => !i.script);
			key_down = null;
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene is built.
		static void load (int index) {
			if (!scenes.TryGetValue (index, out Action build)) {
				Debug.Log ($"Scene {index} couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject obj in objects.Where (o => !o.kept && o.transform.parent == null).ToList ())
				obj.destroy_now ();
			Application.loadedLevel = index;
			build ();
		}

		// A new game, for the tests: no objects, invokes or saved values.
		internal static void reset () {
			foreach (GameObject obj in objects.ToList ())
				obj.destroy_now ();
			invokes.Clear ();
			doomed.Clear ();
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			scene_to_load = null;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text { get; set; } = "";
	}

	public class Slider : Behaviour {
		public float value { get; set; }
	}

	public class Image : Behaviour { }
}
