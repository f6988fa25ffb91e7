/*
 * Makes a fuel pickup that checks the player's distance every half second. Once the player is in
 * range, it moves toward them every frame. When it touches an object tagged Player, it adds its
 * fuel to that object's PlayerMeters and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FuelHandler : MonoBehaviour {

	public int fuel;

	public float range;
	public float mSpeed;

	public Transform player;

	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag ("Player").transform) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
		StartCoroutine ("LookForPlayer");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator LookForPlayer () {
		yield return new WaitForSeconds (0.5f);
		if (player != null) {
			float dist = (player.position - this.transform.position).sqrMagnitude;
			// The squared distance is compared, so range 16 means 4 units. After MoveToPlayer
			// starts, polling stops, and the pickup keeps homing even if the player moves away.
			if (dist <= range) {
				StartCoroutine ("MoveToPlayer");
			} else {
				StartCoroutine ("LookForPlayer");
			}
		}
	}

	IEnumerator MoveToPlayer () {
		yield return null;
		if (player != null) {
			this.transform.position = Vector3.MoveTowards (this.transform.position, player.position, mSpeed * Time.deltaTime);
			StartCoroutine ("MoveToPlayer");
		}
	}

	void OnCollisionEnter (Collision coll) {
		if (coll.transform.tag == "Player") {
			coll.transform.GetComponent<PlayerMeters> ().GainFuel (fuel);
			Destroy (this.gameObject);
		}
	}
}
