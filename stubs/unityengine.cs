// Stand-in for the Unity engine (UnityEngine): the members the game's scripts call, and a frame loop
// that keeps Unity's order of messages. No physics and no rendering; a host builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static Object[] FindObjectsOfType (Type type) {
			var found = Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
			var typed = Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return (Object[]) typed;
		}
		public static T[] FindObjectsOfType<T> () where T : Object {
			return (T[]) FindObjectsOfType (typeof (T));
		}
		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: setting it runs no OnEnable or OnDisable, as Unity's enabled would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (this, routine);
		}
		public void Invoke (string methodName, float time) {
			StartCoroutine (Later (methodName, time));
		}
		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Send (this, methodName);
		}
		public static void print (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) {
			activeSelf = value;
			if (value)
				Engine.Wake ();
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T> () where T : Component, new () {
			// Unlike Unity, which calls Awake at once on a component added to an active object, a
			// script added here wakes only at the next Wake, from Frame or SetActive (true).
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);
		public Transform parent;
		public void LookAt (Transform target) {
			forward = (target.position - position).normalized;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here, where Unity's normalized returns the zero
		/// vector.
		/// </summary>
		public Vector3 normalized { get { return new Vector3 (x / magnitude, y / magnitude, z / magnitude); } }
		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}
	}

	public class Collider : Component {
	}

	public class Sprite : Object {
	}

	public class AudioListener : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool mute;
	}

	public class Animation : Behaviour {
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
		}
	}

	public static class RenderSettings {
		public static bool fog;
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Only ints, held in memory for the process, unlike Unity's PlayerPrefs, which are saved
		/// to storage.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}
		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}
		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.pending = index;
		}
		/// <summary>
		/// The address is written to standard output instead of being opened.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine (url);
		}
		/// <summary>
		/// Only sets Engine.quit; Unity would close the player.
		/// </summary>
		public static void Quit () {
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The loaded scene and its frame loop: what Unity's player does between the scripts.
	/// </summary>
	public static class Engine {
		public const float frameTime = .02f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<int> build;
		public static bool quit;
		internal static int pending = -1;
		static int frame;
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wait;
			public int frame;
		}

		public static void Load (int level) {
			Application.loadedLevel = level;
			pending = -1;
			objects.Clear ();
			routines.Clear ();
			build (level);
		}

		public static void Frame () {
			frame++;
			Wake ();
			foreach (var b in Live ())
				if (b.awoken && !b.started && Running (b)) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (var b in Live ())
				if (b.started && Running (b))
					Send (b, "Update");
			foreach (var r in routines.ToArray ()) {
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && (r.wait -= frameTime * Time.timeScale) < 1e-5)
					Step (r);
			}
			// Every live script gets the render messages here, unlike Unity, which sends
			// OnPreRender and OnPostRender only to scripts on a camera.
			foreach (var b in Live ())
				Send (b, "OnPreRender");
			foreach (var b in Live ())
				Send (b, "OnPostRender");
			if (pending >= 0)
				Load (pending);
		}

		public static void Wake () {
			foreach (var o in objects.ToArray ())
				if (o.activeInHierarchy)
					foreach (var b in o.components.OfType<MonoBehaviour> ().ToArray ())
						if (!b.awoken) {
							b.awoken = true;
							Send (b, "Awake");
						}
		}

		static MonoBehaviour[] Live () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToArray ();
		}

		static bool Running (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			try {
				if (r.body.MoveNext ()) {
					r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
					r.frame = frame;
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine (e);
			}
			routines.Remove (r);
		}

		/// <summary>
		/// Calls a message by name, private ones included; an exception is logged and the frame goes on.
		/// </summary>
		public static void Send (object target, string message, params object[] args) {
			var key = (target.GetType (), message);
			if (!methods.TryGetValue (key, out var method))
				methods [key] = method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}
}
