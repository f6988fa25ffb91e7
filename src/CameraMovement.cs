/*
 * Keeps the camera height above the target and offset behind it on the world z axis, and eases its
 * rotation toward the target each frame.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

	public float height;
	public float offset;

	public float mSpeed;
	public float rSpeed;

	public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			CamPosition ();
			CamRotation ();
		}
	}

	void CamPosition () {
		Vector3 pos = new Vector3 (target.position.x, target.position.y + height, target.position.z - offset);
		transform.position = pos;
	}

	void CamRotation () {
		Vector3 pos = target.position - transform.position;

		Quaternion look = Quaternion.LookRotation (pos);

		// rSpeed * Time.deltaTime is the Slerp fraction per frame. For example, rSpeed 5 at 60 fps
		// covers about a twelfth of the remaining angle each frame.
		transform.rotation = Quaternion.Slerp (transform.rotation, look, rSpeed * Time.deltaTime);
	}
}
