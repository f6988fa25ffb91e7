// Stand-in for the Unity engine: the frame loop, coroutines, time, input and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	// Stand-in only: runs the scene a frame at a time.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		// Every live component of type T, as the scene stands now.
		internal static List<T> Live<T> () {
			return objects.Where (o => o.live).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		// One frame: Start, Update, due coroutines, then bodies and agents move and touch. A requested scene loads at either end.
		public static void Frame () {
			Load ();
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (!b.started) {
					b.started = true;
					b.Call ("Start", null);
				}
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (b.started) {
					b.Call ("Update", null);
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.at <= Time.time) {
					Step (r);
				}
			}
			foreach (Rigidbody body in Live<Rigidbody> ()) {
				body.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (NavMeshAgent agent in Live<NavMeshAgent> ()) {
				agent.Move ();
			}
			Touch ();
			Load ();
		}

		// Runs that many seconds of frames, calling after (if given) at the end of each.
		public static void Run (float seconds, Action after = null) {
			for (int i = (int) Math.Round (seconds / Time.deltaTime); i > 0; i--) {
				Frame ();
				after?.Invoke ();
			}
		}

		// Empties the scene and sets time, input and scenes back, so each test starts anew.
		public static void Reset () {
			Clear ();
			Time.time = 0;
			Input.axes.Clear ();
			Array.Clear (Input.buttons);
			SceneManager.scenes.Clear ();
			SceneManager.pending = null;
		}

		static void Clear () {
			foreach (GameObject o in objects.ToArray ()) {
				Object.Destroy (o);
			}
			routines.Clear ();
		}

		// Two colliders that start to overlap, one of them with a body, tell both objects' behaviours.
		static void Touch () {
			List<Collider> colliders = Live<Collider> ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((a.GetComponent<Rigidbody> () || b.GetComponent<Rigidbody> ()) && a.Overlaps (b) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						bool trigger = a.isTrigger || b.isTrigger;
						Tell (a, b, trigger);
						Tell (b, a, trigger);
					}
				}
			}
			touching = now;
		}

		static void Tell (Collider to, Collider other, bool trigger) {
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				if (other.alive) {
					b.Call (trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision { transform = other.transform });
				}
			}
		}

		static void Load () {
			if (SceneManager.pending is int index) {
				SceneManager.pending = null;
				Clear ();
				SceneManager.scenes [index] ();
			}
		}

		// Runs a coroutine to its next yield; it ends with its method or its behaviour.
		internal static void Step (Routine r) {
			if (!routines.Contains (r)) {
				return;
			}
			if (!r.owner.alive || !r.e.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			// null waits for the next frame.
			r.at = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2);
		}
	}

	class Routine {
		public MonoBehaviour owner;
		public string name;
		public IEnumerator e;
		public float at;
	}

	public static class Time {
		public static readonly float deltaTime = 0.02f;
		public static float time;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Stand-in only: what the player holds.
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly bool[] buttons = new bool[3];

		public static float GetAxis (string name) {
			return axes.GetValueOrDefault (name);
		}

		public static bool GetMouseButton (int button) {
			return buttons [button];
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Stand-in only: the builder of each scene, by index.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static int? pending;

		// The scene is built at the end of the frame.
		public static void LoadScene (int index) {
			pending = index;
		}
	}
}
