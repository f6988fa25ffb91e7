/*
 * Plays the smoke and explosion effects that Health starts by name. Smoke spawns a puff within one
 * unit every 0.1 seconds and restarts itself until it is stopped. Explode starts that smoke, then
 * spawns two big explosions, the first scaled up by 0.2. Two bursts of little explosions follow,
 * scattered within three units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonalExplosion : MonoBehaviour {

	public GameObject bigExplosion;
	public GameObject littleExplosion;
	public GameObject smoke;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator Smoke () {
		GameObject newSmoke = Instantiate (smoke, this.transform.position, Quaternion.identity);
		newSmoke.transform.position = Random.insideUnitSphere * 1.0f + this.transform.position;
		yield return new WaitForSeconds (0.1f);
		StartCoroutine ("Smoke");
	}

	IEnumerator Explode () {

		StartCoroutine ("Smoke");

		GameObject firstExp = Instantiate (bigExplosion, this.transform.position, Quaternion.identity);
		firstExp.transform.localScale += new Vector3 (0.2f, 0.2f, 0.2f);
		yield return new WaitForSeconds (0.1f);
		Instantiate (bigExplosion, this.transform.position, Quaternion.identity);

		yield return new WaitForSeconds (0.1f);

		// i runs from 0 to 2 inclusive, so each burst makes three little explosions, 0.05 seconds
		// apart.
		for (int i = 0; i <= 2; i++) {
			GameObject newExp = Instantiate (littleExplosion, this.transform.position, Quaternion.identity);
			newExp.transform.position = Random.insideUnitSphere * 3.0f + this.transform.position;
			yield return new WaitForSeconds (0.05f);
		}

		yield return new WaitForSeconds (0.2f);

		for (int i = 0; i <= 2; i++) {
			GameObject newExp = Instantiate (littleExplosion, this.transform.position, Quaternion.identity);
			newExp.transform.position = Random.insideUnitSphere * 3.0f + this.transform.position;
			yield return new WaitForSeconds (0.05f);
		}
	}
}
