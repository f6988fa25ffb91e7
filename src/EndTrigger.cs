/*
 * Ends the run when the player enters this trigger. It shows an arrival message, then the fuel
 * count from PlayerMeters, then a rating line chosen by that count, and finally reloads scene 0.
 * The ending flag keeps a second entry from starting the sequence again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndTrigger : MonoBehaviour {

	public Transform player;
	public bool ending;

	public Text endText;

	public PlayerMeters myMete;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	IEnumerator EndIt () {
		endText.enabled = true;
		endText.text = "You made it!";
		yield return new WaitForSeconds (2.0f);
		endText.text = myMete.fuel + " fuel crystals!";
		string ratingText = string.Empty;
		// Bands are checked from the top down, and each covers 100 fuel with an exclusive lower
		// bound. For example, 650 falls in the 600 to 700 band. Fuel of 0 or less matches no band,
		// so ratingText stays empty.
		if (myMete.fuel > 1000) {
			ratingText = "WOW WE'RE SET FOR LIFE";
		} else if (myMete.fuel > 900 && myMete.fuel <= 1000) {
			ratingText = "You're my new best friend!";
		} else if (myMete.fuel > 800 && myMete.fuel <= 900) {
			ratingText = "This is unbelievable!";
		} else if (myMete.fuel > 700 && myMete.fuel <= 800) {
			ratingText = "We can't thank you enough!";
		} else if (myMete.fuel > 600 && myMete.fuel <= 700) {
			ratingText = "I'm not sure we have space for all this!";
		} else if (myMete.fuel > 500 && myMete.fuel <= 600) {
			ratingText = "This will keep us running for months!";
		} else if (myMete.fuel > 400 && myMete.fuel <= 500) {
			ratingText = "Dang, pretty good!";
		} else if (myMete.fuel > 300 && myMete.fuel <= 400) {
			ratingText = "Thanks for this!";
		} else if (myMete.fuel > 200 && myMete.fuel <= 300) {
			ratingText = "I think we'll be able to get by on this";
		} else if (myMete.fuel > 100 && myMete.fuel <= 200) {
			ratingText = "I guess this'll have to do";
		} else if (myMete.fuel > 0 && myMete.fuel <= 100) {
			ratingText = "THANKS I guess we'll just die then";
		}
		// With the 2, 3 and 3 second waits, the whole sequence takes eight seconds before the
		// reload.
		yield return new WaitForSeconds (3.0f);
		endText.text = ratingText;
		yield return new WaitForSeconds (3.0f);
		SceneManager.LoadScene (0);
	}

	void OnTriggerEnter (Collider coll) {
		if (coll.transform == player) {
			if (!ending) {
				ending = true;
				StartCoroutine ("EndIt");
			}
		}
	}
}
