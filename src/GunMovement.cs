/*
 * Aims a gun each frame. The player's gun turns toward whatever the mouse ray hits, and any other
 * gun turns toward the player while one exists. For a non-player gun, Start destroys the parent
 * object if myGun is already visible at that moment.
 */
using UnityEngine;

public class GunMovement : MonoBehaviour {

	public float rSpeed;

	public Vector3 target;

	public Transform player;
	public Transform aimObj;

	public bool isPlayer;

	public MeshRenderer myGun;

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		if (!isPlayer) {
			if (myGun.isVisible) {
				Destroy (this.transform.parent.gameObject);
			}
		}

	}

	// Update is called once per frame
	void Update () {
		if (isPlayer) {
			FindMousePos ();
		} else {
			if (player != null) {
				RotateTowardsTarget ();
			}
		}
	}

	void RotateTowardsTarget () {
		target = player.position;
		Vector3 tar = target - transform.position;

		Quaternion look = Quaternion.LookRotation (tar);

		transform.rotation = Quaternion.Slerp (transform.rotation, look, 10.0f * Time.deltaTime);
	}

	void FindMousePos () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit)) {
			// A Shootable object is aimed at by its pivot with Slerp factor 10. Any other hit is
			// aimed at the exact hit point with factor 50, so the gun turns faster there.
			if (hit.transform.tag == "Shootable") {
				Vector3 tar = hit.transform.position - transform.position;

				Quaternion look = Quaternion.LookRotation (tar);

				transform.rotation = Quaternion.Slerp (transform.rotation, look, 10.0f * Time.deltaTime);
			} else {
				Vector3 tar = hit.point - transform.position;

				Quaternion look = Quaternion.LookRotation (tar);

				transform.rotation = Quaternion.Slerp (transform.rotation, look, 50.0f * Time.deltaTime);
			}
		}
	}

	float AngleBetweenTwoPoints(Vector3 a, Vector3 b) {
		return Mathf.Atan2 (a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
	}
}
