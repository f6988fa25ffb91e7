/*
 * Shows two intro messages for five seconds each, then hides the text. When the player first
 * enters this trigger it activates every spawner, and isStarted keeps later entries from doing it
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartScreen : MonoBehaviour {

	public Transform player;

	public GameObject[] spawners;

	public bool isStarted;

	public Text myText;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		StartCoroutine ("StartText");
	}

	void StartThisShit () {
		// Spawners are activated here and not in Start, so their own Start methods first run when
		// the player arrives.
		foreach (GameObject go in spawners) {
			go.SetActive (true);
		}
	}

	IEnumerator StartText () {
		myText.text = "Deliver as many\nfuel crystals as\nyou can to the\ncamp up north";
		yield return new WaitForSeconds (5.0f);
		myText.text = "WASD to move\n\nLeft Click to shoot\n\nRight Click to repair\nusing fuel crystals";
		yield return new WaitForSeconds (5.0f);
		myText.enabled = false;
	}

	void OnTriggerEnter (Collider coll) {
		if (coll.transform == player) {
			if (!isStarted) {
				isStarted = true;
				StartThisShit ();
			}
		}
	}
}
