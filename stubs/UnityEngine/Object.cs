/*
 * Stand-in for the Unity engine's scene objects: GameObject trees, their components and
 * transforms, with only the members the scripts call, each behaving as the engine does for it.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool dead { get { return destroyed; } }

		static bool isNull (Object o) {
			return (object)o == null || o.dead;
		}

		// Like the engine, a destroyed object compares equal to null and converts to false.
		public static implicit operator bool (Object o) {
			return !isNull (o);
		}

		public static bool operator == (Object a, Object b) {
			if (isNull (a) || isNull (b)) {
				return isNull (a) && isNull (b);
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		// The object is gone at once for the scripts; it leaves its parent at the end of the frame.
		public static void Destroy (Object o) {
			// Only a GameObject can be destroyed in this stub: a component argument fails this
			// cast with InvalidCastException, where Unity removes just that component.
			GameObject go = (GameObject)o;
			go.markDestroyed ();
			PlayerLoop.destroyQueue.Add (go);
		}

		public static T Instantiate<T> (T original) where T : Object {
			// Only a GameObject original is copied here: a component original makes the as-cast
			// null, so copyTree throws, where Unity clones the component's whole object and
			// returns the clone's component.
			GameObject copy = (original as GameObject).copyTree ();
			PlayerLoop.addRoot (copy);
			PlayerLoop.awakeTree (copy);
			return copy as T;
		}

		internal Object shallowCopy () {
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			PlayerLoop.addRoot (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			if (value) {
				PlayerLoop.awakeTree (this);
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			// No Awake is called here, where Unity calls Awake at once for a component added to an
			// active object; in this stub it waits for a later awakeTree, though Frame still calls
			// Start.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		// Self first, then depth first, skipping inactive objects.
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			collect (found);
			return found.ToArray ();
		}

		void collect<T> (List<T> found) {
			if (!active || destroyed) {
				return;
			}
			found.AddRange (components.OfType<T> ());
			foreach (Transform c in transform.children) {
				c.gameObject.collect (found);
			}
		}

		// Active objects of the scene only, depth first.
		public static GameObject Find (string name) {
			foreach (GameObject root in PlayerLoop.roots.ToArray ()) {
				GameObject go = root.findActive (name);
				if (go != null) {
					return go;
				}
			}
			return null;
		}

		GameObject findActive (string n) {
			if (!active || destroyed) {
				return null;
			}
			if (name == n) {
				return this;
			}
			foreach (Transform c in transform.children) {
				GameObject go = c.gameObject.findActive (n);
				if (go != null) {
					return go;
				}
			}
			return null;
		}

		internal void markDestroyed () {
			destroyed = true;
			foreach (Transform c in transform.children) {
				c.gameObject.markDestroyed ();
			}
		}

		internal GameObject copyTree () {
			GameObject copy = new GameObject (name);
			PlayerLoop.roots.Remove (copy);
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) {
					continue;
				}
				Component cc = (Component)c.shallowCopy ();
				cc.gameObject = copy;
				cc.awoken = false;
				cc.started = false;
				copy.components.Add (cc);
			}
			foreach (Transform c in transform.children) {
				c.gameObject.copyTree ().transform.SetParent (copy.transform, false);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool dead { get { return destroyed || gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Transform parent;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		// Direct children only, inactive ones included.
		public Transform Find (string n) {
			return children.FirstOrDefault (c => c.name == n);
		}

		public void DetachChildren () {
			foreach (Transform c in children.ToArray ()) {
				c.SetParent (null);
			}
		}

		public void SetParent (Transform p) {
			SetParent (p, true);
		}

		/// <summary>
		/// worldPositionStays is ignored and localScale is left unchanged, where Unity, when it is
		/// true, changes the local values so that the world ones stay.
		/// </summary>
		public void SetParent (Transform p, bool worldPositionStays) {
			if (parent != null) {
				parent.children.Remove (this);
			} else {
				PlayerLoop.roots.Remove (gameObject);
			}
			parent = p;
			if (p != null) {
				p.children.Add (this);
			} else {
				PlayerLoop.addRoot (gameObject);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (System.Collections.IEnumerator routine) {
			PlayerLoop.startCoroutine (this, routine);
		}
	}
}
