// Stand-in for the engine: objects, the scene's registry of GameObjects and their components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		// Copies a GameObject with its components and children, at the root, on the original's pose.
		public static Object Instantiate(Object original) {
			var src = (GameObject)original;
			var copy = Clone(src, null);
			copy.name = src.name + "(Clone)";
			copy.transform.position = src.transform.position;
			copy.transform.rotation = src.transform.rotation;
			return copy;
		}

		private static GameObject Clone(GameObject src, Transform parent) {
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.SetActive(src.activeSelf);
			go.transform.Attach(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach(var c in src.components.Where(c => !(c is Transform))) {
				var copy = (Component)c.MemberwiseClone();
				var mb = copy as MonoBehaviour;
				if(mb) {
					mb.awoken = mb.started = false;
				}
				go.Add(copy);
			}
			foreach(var child in src.transform.children.ToList()) {
				Clone(child.gameObject, go.transform);
			}
			return go;
		}

		// Destroys a GameObject with its children.
		public static void Destroy(Object obj) {
			var go = obj as GameObject;
			if(go) {
				go.transform.Attach(null);
				go.Kill();
			}
		}

		public static Object FindObjectOfType(Type type) {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = Add(new Transform());
			all.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		internal bool activeInHierarchy {
			get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return Add(Activator.CreateInstance<T>());
		}

		internal T Add<T>(T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal void Kill() {
			destroyed = true;
			all.Remove(this);
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(t => t.gameObject.Kill());
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		// Itself and its children, recursively; inactive objects are left out.
		public T[] GetComponentsInChildren<T>() {
			if(!activeSelf) {
				return new T[0];
			}
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		// Calls the named method on each script, with the value where the method takes one.
		public void SendMessage(string methodName, object value) {
			foreach(var mb in GetComponents<MonoBehaviour>()) {
				var m = MonoBehaviour.FindMethod(mb.GetType(), methodName);
				if(m != null) {
					mb.Run(m, m.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}
}
