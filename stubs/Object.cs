// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the engine rules the scripts rely on (deferred Destroy,
// DontDestroyOnLoad, Find among live scene objects, Instantiate copying public fields).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Host.Copy(original is Component ? ((Component)original).gameObject : (GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject o in copy.Family())
				foreach (Component c in o.components.ToArray())
					Host.Awake(c);
			return copy;
		}

		public static void Destroy (Object obj) {
			if (obj) Host.pendingDestroys.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject o = target is Component ? ((Component)target).gameObject : (GameObject)target;
			o.transform.root.gameObject.persistent = true;
		}

		/// <summary>
		/// Returns only the name in this stub, whereas Unity's Object.ToString adds the type in
		/// parentheses.
		/// </summary>
		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool persistent;
		internal bool isPrefab;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!transform.root.gameObject.isPrefab) Host.Awake(c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T && !c.destroyed) return c as T;
			return null;
		}

		internal bool live {
			get { return !destroyed && !transform.root.gameObject.isPrefab; }
		}

		internal IEnumerable<GameObject> Family () {
			yield return this;
			foreach (Transform child in transform)
				foreach (GameObject o in child.gameObject.Family())
					yield return o;
		}

		public static GameObject Find (string name) {
			foreach (GameObject o in Host.objects)
				if (o.live && o.name == name) return o;
			return null;
		}

		/// <summary>
		/// An undefined tag just finds nothing here, unlike Unity, which throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll(o => o.live && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Host.Resume(c)) Host.coroutines.Add(c);
			return c;
		}

		/// <summary>
		/// Writes to standard error here, unlike Unity, which sends print to the debug log.
		/// </summary>
		public static void print (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	/// <summary>
	/// Position, rotation about z and scale under a parent. Translate moves along the rotation,
	/// never the scale.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : new Quaternion(parentTransform.rotation.z + localRotation.z); }
			set { localRotation = parentTransform == null ? value : new Quaternion(value.z - parentTransform.rotation.z); }
		}

		public Vector3 position {
			get {
				if (parentTransform == null) return localPosition;
				return parentTransform.position + parentTransform.rotation.Turn(Vector3.Scale(parentTransform.lossyScale, localPosition));
			}
			set {
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 scale = parentTransform.lossyScale;
				Vector3 p = new Quaternion(-parentTransform.rotation.z).Turn(value - parentTransform.position);
				localPosition = new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z);
			}
		}

		public void Translate (Vector3 translation) {
			position += rotation.Turn(translation);
		}

		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		/// <summary>
		/// Only the z angle is used and x and y are ignored, unlike Unity, which turns about all
		/// three axes.
		/// </summary>
		public void Rotate (Vector3 eulerAngles) {
			localRotation = new Quaternion(localRotation.z + eulerAngles.z);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// Matches the name against direct children only, whereas Unity also reads a name with
		/// slashes as a path down the hierarchy.
		/// </summary>
		public Transform Find (string name) {
			return children.Find(t => t.name == name && !t.destroyed);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray().GetEnumerator();
		}
	}
}
