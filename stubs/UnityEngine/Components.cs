// Stand-in for the Unity engine: bodies, colliders, queries, camera, agent, renderer and UI text.
using System;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse }

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass);
		}
	}

	// Colliders are boxes, axis-aligned.
	public class Collider : Component {
		public bool isTrigger;
		internal virtual Vector3 half => default;
		internal Vector3 lo => transform.position - half;
		internal Vector3 hi => transform.position + half;

		internal bool Overlaps (Collider other) {
			return lo.x < other.hi.x && other.lo.x < hi.x && lo.y < other.hi.y && other.lo.y < hi.y && lo.z < other.hi.z && other.lo.z < hi.z;
		}
	}

	// size is centred on the object.
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
		internal override Vector3 half => size * 0.5f;
	}

	public class Collision {
		public Transform transform;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		// Every collider whose box comes within radius of the centre.
		public static Collider[] OverlapSphere (Vector3 centre, float radius) {
			return Engine.Live<Collider> ().Where (c => (new Vector3 (Math.Clamp (centre.x, c.lo.x, c.hi.x), Math.Clamp (centre.y, c.lo.y, c.hi.y), Math.Clamp (centre.z, c.lo.z, c.hi.z)) - centre).sqrMagnitude <= radius * radius).ToArray ();
		}

		// The nearest box, trigger zones left out, that the ray enters.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = default;
			float best = float.MaxValue;
			foreach (Collider c in Engine.Live<Collider> ()) {
				float near = float.MinValue, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float t1 = (c.lo [i] - ray.origin [i]) / ray.direction [i], t2 = (c.hi [i] - ray.origin [i]) / ray.direction [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (!c.isTrigger && near >= 0 && near <= far && near < best) {
					best = near;
					hit = new RaycastHit { transform = c.transform, point = ray.origin + ray.direction * near };
				}
			}
			return best < float.MaxValue;
		}
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		// A plain orthographic mapping: from the camera moved point.x along its right and point.y along its up, along its forward.
		public Ray ScreenPointToRay (Vector3 point) {
			return new Ray (transform.position + transform.rotation * new Vector3 (point.x, point.y, 0), transform.forward);
		}
	}

	public class NavMeshAgent : Component {
		public float speed = 3.5f;
		Vector3? destination;

		public void SetDestination (Vector3 destination) {
			this.destination = destination;
		}

		// No mesh: straight toward the destination at speed, facing its way.
		internal void Move () {
			if (destination is Vector3 d && d != transform.position) {
				transform.rotation = Quaternion.LookRotation (d - transform.position);
				transform.position = Vector3.MoveTowards (transform.position, d, speed * Time.deltaTime);
			}
		}
	}

	public class Material {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class MeshRenderer : Component {
		public Material material = new Material ();
		// Nothing renders here.
		public bool isVisible;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public bool enabled = true;
	}
}
