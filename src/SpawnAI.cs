/*
 * Spawns the AICar prefab here again and again. Before each one it waits midWaitTime plus a random
 * whole number from -5 to 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnAI : MonoBehaviour {

	public float midWaitTime;

	public GameObject AICar;

	// Use this for initialization
	void Start () {
		StartCoroutine ("SpawnNew");
	}

	IEnumerator SpawnNew () {
		float waitTime = midWaitTime + Random.Range (-5, 5);
		yield return new WaitForSeconds (waitTime);
		Instantiate (AICar, this.transform.position, Quaternion.identity);
		StartCoroutine ("SpawnNew");
	}
}
