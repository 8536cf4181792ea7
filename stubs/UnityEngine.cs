// Stand-in for the part of Unity's engine API that src/ and the player call (UnityEngine,
// UnityEngine.UI, UnityEngine.SceneManagement). It is not Unity: SceneManager plays the host,
// building a scene's objects in code and sending the scripts their messages frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only a null check: Unity's bool conversion is also false for a destroyed object.
		/// </summary>
		public static implicit operator bool (Object o) => o is not null;

		public static Object Instantiate (Object original) {
			// Unity copies the object with its components and children and accepts any Object;
			// here a GameObject gives a new empty one named with (Clone), and anything else
			// throws.
			if (original is not GameObject go) throw new ArgumentException ("Instantiate was given no GameObject to copy");
			return new GameObject (go.name + "(Clone)");
		}

		public static T FindObjectOfType<T> () where T : Object => SceneManager.Active<T> ().FirstOrDefault ();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) { }
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) SceneManager.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
			if (value) SceneManager.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Searches inactive children too, where Unity's version without includeInactive finds
		/// components only on active objects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : class =>
			GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);

		/// <summary>
		/// Matches the name only; Unity also takes a slash path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) => SceneManager.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () where T : class => gameObject.GetComponentInChildren<T> ();
	}

	public class Behaviour : Component {
		/// <summary>
		/// Frame and Call never read enabled, so a disabled script still gets Start and Update,
		/// which Unity skips.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke (string methodName, float time) => SceneManager.invokes.Add ((this, methodName, SceneManager.time + time));
		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public void SetParent (Transform newParent) {
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
		}

		public void Rotate (float x, float y, float z) => rotation = rotation * Quaternion.Euler (x, y, z);
		public void Rotate (Vector3 eulers) => Rotate (eulers.x, eulers.y, eulers.z);
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : default;
		public override string ToString () => $"({x:0.#}, {y:0.#}, {z:0.#})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			float h = degrees * MathF.PI / 360, s = MathF.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (h));
		}

		// As in Unity: around z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);

		public Vector3 eulerAngles {
			get {
				float Deg (float r) => (MathF.Round (r * 180 / MathF.PI, 2) % 360 + 360) % 360;
				return new Vector3 (Deg (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
					Deg (MathF.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
					Deg (MathF.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}

		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized, r = Vector3.Cross (new Vector3 (0, 1, 0), f).normalized, u = Vector3.Cross (f, r);
			if (f.magnitude == 0) return identity;
			float t = r.x + u.y + f.z;
			if (t > 0) { float s = MathF.Sqrt (t + 1) * 2; return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { float s = MathF.Sqrt (1 + r.x - u.y - f.z) * 2; return new Quaternion (s / 4, (r.y + u.x) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { float s = MathF.Sqrt (1 + u.y - r.x - f.z) * 2; return new Quaternion ((r.y + u.x) / s, s / 4, (u.z + f.y) / s, (f.x - r.z) / s); }
			float q = MathF.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / q, (u.z + f.y) / q, q / 4, (r.y - u.x) / q);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0, 1);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = cos < 0 ? -1 : 1;
			cos *= sign;
			float angle = MathF.Acos (Math.Min (cos, 1)), sin = MathF.Sin (angle);
			float wa = sin < 1e-4f ? 1 - t : MathF.Sin ((1 - t) * angle) / sin, wb = (sin < 1e-4f ? t : MathF.Sin (t * angle) / sin) * sign;
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}
	}

	public static class Mathf {
		public static int Max (int a, int b) => Math.Max (a, b);
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>Saved to a file beside the program, so that values last from one run to the next.</summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> (
			File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ());

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out int v) ? v : defaultValue;
		/// <summary>
		/// Writes the whole file on every SetInt and DeleteAll, where Unity writes to disk on Save
		/// or at quit.
		/// </summary>
		public static void SetInt (string key, int value) { values[key] = value; Save (); }
		public static void DeleteAll () { values.Clear (); Save (); }
		static void Save () => File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
	}

	public static class Application {
		public static int loadedLevel => SceneManager.loaded;
		public static string loadedLevelName => SceneManager.loaded < 0 ? "" : SceneManager.scenes[SceneManager.loaded].name;
		public static void LoadLevel (int index) => SceneManager.pending = index;
		public static void LoadLevel (string name) {
			int index = SceneManager.scenes.FindIndex (s => string.Equals (s.name, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) Debug.Log ($"Scene '{name}' is not in the build, so it cannot be loaded");
			else LoadLevel (index);
		}
		/// <summary>
		/// Logs the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("Opening address " + url);
		/// <summary>
		/// Unity ends the application; this logs and sets quit, which Player.Main checks before
		/// reading another command.
		/// </summary>
		public static void Quit () { Debug.Log ("Quitting"); SceneManager.quit = true; }
	}

	public static class Resources {
		public static Object Load (string path) {
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			// Returns a new empty GameObject, outside the scene's objects, whenever a file named
			// path with any extension exists in Resources beside the program, instead of loading
			// the asset.
			return Directory.Exists (dir) && Directory.GetFiles (dir, path + ".*").Length > 0 ? new GameObject (path, false) : null;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; Debug.Log (name + ": music playing"); }
		public void Stop () { isPlaying = false; Debug.Log (name + ": music stopped"); }
	}

	public class Rigidbody : Component {
		public bool isKinematic, freezeRotation;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider {
		/// <summary>
		/// Settable here; Unity's rpm is read-only and comes from the physics.
		/// </summary>
		public float rpm;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	/// <summary>The host's part: the scenes in build order, the loaded scene's objects and the frame step.</summary>
	public static class SceneManager {
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static int? pending;
		internal static int loaded = -1;
		internal static double time;
		internal static bool building;
		public static bool quit;

		/// <summary>A new run of the host: no scene, no pending load, time running.</summary>
		public static void Reset (params (string, Action)[] buildOrder) {
			scenes.Clear ();
			scenes.AddRange (buildOrder);
			objects.Clear ();
			invokes.Clear ();
			pending = null;
			loaded = -1;
			time = 0;
			quit = false;
			Time.timeScale = 1f;
		}

		public static void Frame (float seconds) {
			if (pending is int next) {
				pending = null;
				objects.Clear ();
				invokes.Clear ();
				loaded = next;
				building = true;
				scenes[next].build ();
				building = false;
				foreach (var root in objects.Where (o => o.transform.parent == null).ToList ()) Wake (root);
			}
			for (bool again = true; again;) {
				again = false;
				foreach (var s in Active<MonoBehaviour> ().Where (s => !s.started && s.gameObject.activeInHierarchy)) {
					s.started = again = true;
					Call (s, "Start");
				}
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (var s in Active<MonoBehaviour> ()) Call (s, "Update");
			foreach (var i in invokes.Where (i => i.due <= time + 1e-6).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (i);
				Call (i.script, i.method);
			}
			foreach (var s in Active<MonoBehaviour> ()) Call (s, "LateUpdate");
		}

		/// <summary>The components of type T on the objects active in the hierarchy.</summary>
		public static List<T> Active<T> () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();

		/// <summary>Awake, once, for the scripts of an object that has become active, and of its children.</summary>
		internal static void Wake (GameObject go) {
			if (building || !go.activeInHierarchy) return;
			foreach (var s in go.components.OfType<MonoBehaviour> ().Where (s => !s.awoken).ToList ()) {
				s.awoken = true;
				Call (s, "Awake");
			}
			foreach (var c in go.transform.children.ToList ()) Wake (c.gameObject);
		}

		public static void Send (GameObject go, string message, params object[] args) {
			foreach (var s in go.components.OfType<MonoBehaviour> ().ToList ()) Call (s, message, args);
		}

		/// <summary>Calls a script's method by name, private ones too, only while its object is active; an exception is printed and the game goes on.</summary>
		public static void Call (MonoBehaviour script, string method, params object[] args) {
			var m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !script.gameObject.activeInHierarchy) return;
			try {
				m.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Debug.Log ($"{e.InnerException.GetType ().Name}: {e.InnerException.Message} ({script.GetType ().Name}.{method})");
			}
		}
	}
}
