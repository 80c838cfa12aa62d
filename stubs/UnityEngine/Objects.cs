// Stand-in for the Unity engine, the host that loads the game's scripts: objects, their
// components and the transform hierarchy of the one loaded scene.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal GameObject go;

		public string name { get { return go.objectName; } set { go.objectName = value; } }

		// Copies the object with its components and children; for a component, returns the copy's.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Copy (original.go, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[original.go.components.IndexOf (original as Component)];
		}

		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.go = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children.ToArray ()) Copy (child.gameObject, copy.transform);
			return copy;
		}

		// Gone at the end of the frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		internal string objectName;
		internal bool active = true;
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) {
			go = this;
			objectName = name;
			transform = new Transform { go = this };
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// Unlike Unity, adding sends no Awake or OnEnable; the engine's frames send Start later.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { go = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here; Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T> () where T : Component {
			return go.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs to its first yield now, then one step a frame.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.coroutines.Add ((this, routine));
		}

		// Calls the script's method of that name, private ones included, if it has one.
		internal void Send (string message, params object[] args) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (this, args);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		/// <summary>
		/// A world rotation kept apart from the parent's, so a child does not turn with its parent,
		/// unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// Keeps localPosition, so the world position shifts with the new parent; Unity's
			// parent setter keeps the world position instead.
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		// In the world: a child keeps its place beside its parent as the parent moves and turns.
		public Vector3 position {
			// Ignores the parent's scale, which Unity applies to a child's offset.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform FindChild (string name) {
			return children.Find (c => c.name == name);
		}
	}
}
