/*
 * Steers an AI vehicle with a NavMeshAgent toward a point picked at random from the player's
 * TargetPoints array. Update sends that point's current position to the agent each frame, so the
 * vehicle follows the point as it moves with the player. Every five seconds a new point is picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIVehicleMovement : MonoBehaviour {

	public float mSpeed;
	public float rSpeed;

	public Transform player;
	public Transform target;

	Rigidbody rigbod;

	NavMeshAgent nma;

	// Use this for initialization
	void Start () {
		rigbod = GetComponent<Rigidbody> ();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Int Random.Range leaves out the upper bound, so any index from 0 to Length - 1 can be
		// picked.
		target = player.GetComponent<TargetPoints> ().myPoints [Random.Range (0, player.GetComponent<TargetPoints> ().myPoints.Length)];
		nma = GetComponent<NavMeshAgent> ();
		StartCoroutine ("PickNewTarget");
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			nma.SetDestination (target.position);
		}
	}

	void Move () {
		rigbod.velocity = transform.forward * mSpeed;
	}

	void RotateTowardsTarget () {
		Vector3 tar = target.position - this.transform.position;

		Quaternion look = Quaternion.LookRotation (tar);

		transform.rotation = Quaternion.Slerp (transform.rotation, look, rSpeed * Time.deltaTime);
	}

	IEnumerator PickNewTarget () {
		if (player != null) {
			yield return new WaitForSeconds (5.0f);
			if (player != null) {
				target = player.GetComponent<TargetPoints> ().myPoints [Random.Range (0, player.GetComponent<TargetPoints> ().myPoints.Length)];
			}
			// Each run starts a fresh copy of itself, so picking repeats until player is null when
			// a run begins.
			StartCoroutine ("PickNewTarget");
		}
	}
}
