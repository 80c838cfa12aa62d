// Stand-in for the Unity engine, the host that loads the game's scripts: time, input, saved
// prefs, and the host's part, which runs the loaded scene's frames and empties it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		// One frame is one fixed step.
		internal const float step = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get { return step * timeScale; } }
	}

	// Set by the host, as a player's touch and keys are.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static HashSet<string> keysDown = new HashSet<string> ();

		public static void PressKey (string key) {
			keysDown.Add (key);
		}

		public static bool GetKeyDown (string key) { return keysDown.Contains (key); }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> saved = new Dictionary<string, int> ();

		public static int GetInt (string key) { return saved.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { saved[key] = value; }
	}

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyed = new List<Object> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		// Empties the scene, as loading another one does; PlayerPrefs stay.
		public static void LoadScene () {
			objects.Clear ();
			destroyed.Clear ();
			coroutines.Clear ();
			touching.Clear ();
		}

		// Runs frames in Unity's order, each one fixed step.
		public static void Run (int frames) {
			for (int i = 0; i < frames; i++) {
				Each (null);
				Each ("FixedUpdate");
				foreach (GameObject g in Active ()) foreach (Rigidbody body in g.components.OfType<Rigidbody> ()) body.Step (Time.deltaTime);
				Triggers ();
				Each ("Update");
				foreach (var c in coroutines.ToArray ())
					if (!c.owner.go.activeInHierarchy || !objects.Contains (c.owner.go) || !c.routine.MoveNext ()) coroutines.Remove (c);
				Each ("LateUpdate");
				Input.keysDown.Clear ();
				foreach (Object o in destroyed) {
					if (o is GameObject) Remove (o.go.transform);
					else o.go.components.Remove ((Component)o);
				}
				destroyed.Clear ();
			}
		}

		static void Remove (Transform t) {
			t.parent = null;
			objects.Remove (t.gameObject);
			foreach (Transform child in t.children.ToArray ()) Remove (child);
		}

		static List<GameObject> Active () {
			return objects.Where (g => g.activeInHierarchy).ToList ();
		}

		internal static List<Collider> Colliders () {
			return Active ().SelectMany (g => g.components.OfType<Collider> ()).ToList ();
		}

		// To each enabled behaviour on an active object, after its Start if it has had none.
		static void Each (string message) {
			foreach (MonoBehaviour b in Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ())) {
				if (!b.enabled || !b.go.activeInHierarchy) continue;
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
				if (message != null) b.Send (message);
			}
		}

		// Colliders of two objects that overlap: Enter on the first step, Stay after, to both sides.
		static void Triggers () {
			List<Collider> colliders = Colliders ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				if (a.go == b.go || !a.Overlaps (b)) continue;
				now.Add ((a, b));
				string message = touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Tell (a.go, message, b);
				Tell (b.go, message, a);
			}
			touching = now;
		}

		static void Tell (GameObject g, string message, Collider other) {
			if (g.activeInHierarchy) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) b.Send (message, other);
		}
	}
}
