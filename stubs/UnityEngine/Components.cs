// Stand-in for the Unity engine: bodies, colliders, queries, camera, agent, renderer and UI text.
using System;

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

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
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

		public static Collider[] OverlapSphere (Vector3 centre, float radius) {
			return new Collider[0];
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = default;
			return false;
		}
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Ray ScreenPointToRay (Vector3 point) {
			return new Ray (transform.position, transform.forward);
		}
	}

	public class NavMeshAgent : Component {
		public float speed = 3.5f;

		public void SetDestination (Vector3 destination) {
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
