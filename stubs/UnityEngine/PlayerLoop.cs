/*
 * Stand-in for the engine's player loop, which the engine owns: Awake when the scene is loaded or
 * an object first becomes active, Start once before a component's first Update, Update on active
 * components each frame, then the coroutines; OnDestroy when the scene unloads. A callback that
 * throws is logged and the loop goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {

	public static class PlayerLoop {
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<GameObject> destroyQueue = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		public static bool loaded;
		public static bool quit;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
			public int frame;
		}

		// The root objects of the scene, in the order they were made.
		public static GameObject[] scene { get { return roots.ToArray (); } }

		internal static void addRoot (GameObject go) {
			if (!roots.Contains (go)) {
				roots.Add (go);
			}
		}

		// Loads the scene made so far: Awake for every component of an active object.
		public static void Load () {
			loaded = true;
			foreach (GameObject go in roots.ToArray ()) {
				awakeTree (go);
			}
		}

		// Unloads the scene, with OnDestroy for every component that woke, so that another one can
		// be made and loaded.
		public static void Reset () {
			foreach (GameObject go in roots.ToArray ()) {
				destroyTree (go);
			}
			roots.Clear ();
			destroyQueue.Clear ();
			routines.Clear ();
			loaded = false;
			quit = false;
			Time.frameCount = 0;
		}

		internal static void awakeTree (GameObject go) {
			if (!loaded || !go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				awake (c);
			}
			foreach (Transform t in go.transform.children.ToArray ()) {
				awakeTree (t.gameObject);
			}
		}

		static void destroyTree (GameObject go) {
			foreach (Component c in go.components.ToArray ()) {
				if (c.awoken) {
					call (c, "OnDestroy");
				}
			}
			foreach (Transform t in go.transform.children.ToArray ()) {
				destroyTree (t.gameObject);
			}
		}

		internal static void awake (Component c) {
			if (!c.awoken) {
				c.awoken = true;
				call (c, "Awake");
			}
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.frameCount++;

			List<Component> live = new List<Component> ();
			foreach (GameObject go in roots.ToArray ()) {
				gather (go, live);
			}
			foreach (Component c in live) {
				if (!c.started && alive (c)) {
					c.started = true;
					call (c, "Start");
				}
			}
			foreach (Component c in live) {
				if (c.started && alive (c)) {
					call (c, "Update");
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.dead) {
					routines.Remove (r);
					continue;
				}
				if (r.frame == Time.frameCount) {
					continue;
				}
				if (r.wait > 0) {
					r.wait -= deltaTime;
					if (r.wait > 0) {
						continue;
					}
				}
				AsyncOperation op = r.steps.Current as AsyncOperation;
				if (op != null && !op.isDone) {
					continue;
				}
				if (!step (r)) {
					routines.Remove (r);
				}
			}
			foreach (GameObject go in destroyQueue) {
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove (go.transform);
					go.transform.parent = null;
				}
				roots.Remove (go);
			}
			destroyQueue.Clear ();
		}

		static bool alive (Component c) {
			return !c.dead && c.gameObject.activeInHierarchy;
		}

		static void gather (GameObject go, List<Component> live) {
			if (!go.activeSelf || go.destroyed) {
				return;
			}
			live.AddRange (go.components);
			foreach (Transform t in go.transform.children) {
				gather (t.gameObject, live);
			}
		}

		static void call (Component c, string message) {
			Type type = c.GetType ();
			MethodInfo m;
			if (!messages.TryGetValue (type.FullName + "." + message, out m)) {
				m = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages [type.FullName + "." + message] = m;
			}
			if (m == null) {
				return;
			}
			try {
				m.Invoke (c, null);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		// Runs the routine to its first yield, as the engine does, and keeps it if it goes on.
		internal static void startCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine ();
			r.owner = owner;
			r.steps = steps;
			if (step (r)) {
				routines.Add (r);
			}
		}

		static bool step (Routine r) {
			try {
				if (!r.steps.MoveNext ()) {
					return false;
				}
			} catch (Exception e) {
				Debug.Log (e);
				return false;
			}
			r.frame = Time.frameCount;
			WaitForSeconds w = r.steps.Current as WaitForSeconds;
			r.wait = w != null ? w.seconds : 0;
			return true;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static int frameCount;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		Task task;

		internal AsyncOperation (Task task) {
			this.task = task;
		}

		public bool isDone { get { return task.IsCompleted; } }
	}
}
