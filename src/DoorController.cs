/*
 * Raises a door while the player is near and lowers it to its start height after the player
 * leaves. LookForPlayer polls four times a second and uses the open flag so each change starts
 * only once. It stops the opposite movement coroutine first, so up and down never run together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorController : MonoBehaviour {

	public float range;

	public Transform player;

	public bool open;

	public float height;
	public float mSpeed;

	Vector3 startPos;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		startPos = transform.position;
		StartCoroutine ("LookForPlayer");
	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator MoveUp () {
		// height is an absolute world y, not an offset from startPos.
		if (transform.position.y <= height) {
			transform.Translate (0, mSpeed * Time.deltaTime, 0);
			yield return null;
			StartCoroutine ("MoveUp");
		} 
	}

	IEnumerator MoveDown () {
		if (transform.position.y >= startPos.y) {
			transform.Translate (0, -mSpeed * Time.deltaTime, 0);
			yield return null;
			StartCoroutine ("MoveDown");
		} 
	}

	IEnumerator LookForPlayer () {
		float dist = (transform.position - player.position).sqrMagnitude;
		// range is compared with a squared distance, so 25 means 5 units.
		if (dist <= range && !open) {
			open = true;
			StopCoroutine ("MoveDown");
			StartCoroutine ("MoveUp");
		} else if (dist > range && open) {
			open = false;
			StopCoroutine ("MoveUp");
			StartCoroutine ("MoveDown");
		}
		yield return new WaitForSeconds (0.25f);
		StartCoroutine ("LookForPlayer");
	}
}
