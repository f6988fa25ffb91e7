// Stand-in for the Unity engine: objects, components, transforms and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object tests false and equals null.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return !a && !b || ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		// Copies an object with its children and components; references among them point at the copies.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = Copy (original as GameObject, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ()) {
				Relink (c, map);
			}
			return copy as T;
		}

		static GameObject Copy (GameObject g, Dictionary<object, object> map) {
			GameObject copy = new GameObject (g.name) { tag = g.tag, active = g.active };
			map [g] = copy;
			map [g.transform] = copy.transform;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			foreach (Component c in g.components.Skip (1)) {
				Component k = (Component) c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in g.transform.children) {
				Transform k = Copy (child.gameObject, map).transform;
				k.parentTransform = copy.transform;
				copy.transform.children.Add (k);
			}
			return copy;
		}

		static void Relink (Component c, Dictionary<object, object> map) {
			for (System.Type t = c.GetType (); t != typeof (Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (c);
					if (v is Material m) {
						// Each copy has its own material.
						f.SetValue (c, new Material { color = m.color });
					} else if (v is Object[] a) {
						a = (Object[]) a.Clone ();
						for (int i = 0; i < a.Length; i++) {
							if (a [i] is Object o && map.TryGetValue (o, out object n)) {
								a [i] = (Object) n;
							}
						}
						f.SetValue (c, a);
					} else if (v is Object o && map.TryGetValue (o, out object n)) {
						f.SetValue (c, n);
					}
				}
			}
		}

		// Removes an object with its children, or one component.
		public static void Destroy (Object o) {
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray ()) {
					Destroy (child.gameObject);
				}
				foreach (Component c in g.components) {
					c.destroyed = true;
				}
				g.transform.parentTransform?.children.Remove (g.transform);
				Engine.objects.Remove (g);
				g.destroyed = true;
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		// Stand-in only: a prefab is held by the scene but does not run; its copies do.
		public bool prefab;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		internal bool live => !destroyed && active && !prefab && (transform.parentTransform == null || transform.parentTransform.gameObject.live);

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// An unknown tag just gives null here, whereas Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.live && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool alive => !destroyed && gameObject.live;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// The parent's scale is left out of world positions here, unlike Unity, where a scaled
			// parent stretches its children's offsets.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);

		// A child keeps its place in the world when its parent changes, then rides the parent.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}

		// Moves along the object's own axes.
		public void Translate (Vector3 v) {
			position += rotation * v;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Calls the behaviour's method of that name, private ones too, if it has one.
		internal object Call (string name, object arg) {
			MethodInfo m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !alive) {
				return null;
			}
			return m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { arg });
		}

		// Runs the method to its first yield; one that returns no IEnumerator is just called.
		public void StartCoroutine (string name, object arg = null) {
			if (Call (name, arg) is IEnumerator e) {
				Routine r = new Routine { owner = this, name = name, e = e };
				Engine.routines.Add (r);
				Engine.Step (r);
			}
		}

		public void StopCoroutine (string name) {
			Engine.routines.RemoveAll (r => r.owner == this && r.name == name);
		}
	}
}
