/*
 * Drives the player's vehicle from the Vertical and Horizontal axes while PlayerMeters reports
 * fuel above zero. Each frame, Move steps two momentum values toward input times tSpeed and writes
 * them into the Rigidbody velocity. It also sets isDriving, which PlayerMeters reads to burn fuel.
 * A Rotate coroutine turns the vehicle toward its input direction at crSpeed. Move raises crSpeed
 * toward rSpeed while there is input and lowers it when there is none.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleMovement : MonoBehaviour {

	public float tSpeed;
	public float cSpeed;
	public float rSpeed;

	public float crSpeed;
	public float acceleration;
	public float deceleration;

	public float inertia;
	public float momentumX;
	public float momentumY;

	public Vector2 momentum;

	public Vector3 oldPos;

	public bool isDriving;

	Rigidbody rigbod;
	PlayerMeters myFuel;

	// Use this for initialization
	void Start () {
		rigbod = GetComponent<Rigidbody> ();
		myFuel = GetComponent<PlayerMeters> ();
		oldPos = this.transform.position;
		inertia = rigbod.mass * acceleration;
		StartCoroutine ("Rotate", this.transform.position);
		StartCoroutine ("Inertia", this.transform.position);
	}

	void Update () {
		Move ();
	}

	void Move () {
		Vector2 inputs = new Vector2 (0, 0);
		if (myFuel.fuel > 0) {
			inputs = new Vector2 (Input.GetAxis ("Vertical"), Input.GetAxis ("Horizontal"));
		}

		if (Mathf.Abs (inputs.x) > 0 || Mathf.Abs (inputs.y) > 0) {
			isDriving = true;
			momentum = inputs;

			// Momentum moves by acceleration per frame, not scaled by time. For example, tSpeed
			// 10, acceleration 2 and full forward input take momentumX from 0 to 10 in five
			// frames.
			if (momentumX < inputs.x * tSpeed) {
				momentumX += acceleration;
			} else if (momentumX > inputs.x * tSpeed) {
				momentumX -= acceleration;
			}
			if (momentumY < inputs.y * tSpeed) {
				momentumY += acceleration;
			} else if (momentumY > inputs.y * tSpeed) {
				momentumY -= acceleration;
			}

			if (crSpeed < rSpeed) {
				crSpeed += acceleration;
			}
		} else if (Mathf.Abs (inputs.x) == 0 || Mathf.Abs (inputs.y) == 0) {
			if (momentumX < inputs.x * tSpeed) {
				momentumX += acceleration;
			} else if (momentumX > inputs.x * tSpeed) {
				momentumX -= acceleration;
			}
			if (momentumY < inputs.y * tSpeed) {
				momentumY += acceleration;
			} else if (momentumY > inputs.y * tSpeed) {
				momentumY -= acceleration;
			}

			// Turn speed falls at twice the deceleration and is then held at zero, so the vehicle
			// stops turning soon after input ends.
			if (crSpeed > 0) {
				crSpeed -= deceleration * 2;
			} else if (crSpeed < 0) {
				crSpeed = 0;
			}
		}

		if (Mathf.Abs (inputs.x) == 0 && Mathf.Abs (inputs.y) == 0) {
			isDriving = false;
		}

		momentum = new Vector2 (momentumX, momentumY);

		// The Vertical momentum goes to world z and the Horizontal momentum to world x. The y
		// velocity is set to zero each frame and the clamp keeps it there.
		rigbod.velocity = new Vector3 (momentum.y, 0.0f, momentum.x);

		rigbod.velocity = new Vector3 (Mathf.Clamp (rigbod.velocity.x, -tSpeed, tSpeed), rigbod.velocity.y, Mathf.Clamp (rigbod.velocity.z, -tSpeed, tSpeed));

		oldPos = this.transform.position;
	}

	Vector3 Inertia (Vector3 mOldPos) {
		Vector3 newPos = this.transform.position;
		Vector3 force = new Vector3 (0.0f, 0.0f, 0.0f);
		if (newPos != mOldPos) {
			inertia = rigbod.mass * acceleration;
		}
		return force;
	}

	IEnumerator Rotate (Vector3 oldPos) {
		yield return new WaitForSeconds (0.005f);
		oldPos = this.transform.position;
		Vector3 newPos = new Vector3 (this.transform.position.x + Input.GetAxis ("Horizontal") * tSpeed, this.transform.position.y, this.transform.position.z + Input.GetAxis ("Vertical") * tSpeed);
		if (newPos != oldPos) {
			// -dir points from the vehicle toward newPos, so it faces its input direction. For
			// example, Horizontal input 1 alone gives a look toward +x.
			Vector3 dir = oldPos - newPos;
			Quaternion look = Quaternion.LookRotation (-dir);
			transform.rotation = Quaternion.Slerp (transform.rotation, look, crSpeed * Time.deltaTime);
		}
		StartCoroutine ("Rotate", newPos);
	}
}
