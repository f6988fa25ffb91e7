/*
 * Tracks hit points for the player or an enemy vehicle. LoseHealth applies damage only while
 * canGetHurt is set, then starts Recover, which blocks damage for recoverTime seconds. At zero,
 * Die removes the movement and gun components, frees the Rigidbody, pushes it away from the impact
 * and starts explodeObj's explosion. Enemies also drop fuel chunks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour {

	public int tHealth;
	public int mHealth;

	public float recoverTime;

	public float myForce;

	public bool canGetHurt;
	public bool isPlayer;

	public GameObject fuelChunk;
	public GameObject explodeObj;

	public Text pHealthText;

	public GunMovement myGun;
	public ShootBullets myShooting;

	// Use this for initialization
	void Start () {
		mHealth = tHealth;
		canGetHurt = true;
		if (isPlayer) {
			pHealthText.text = mHealth.ToString ();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void LoseHealth (int damage, Vector3 bulletPos) {
		if (canGetHurt) {
			mHealth -= damage;
			if (isPlayer) {
				pHealthText.text = mHealth.ToString ();
				// At 20 or less the player's smoke loop restarts, and stopping it first keeps only
				// one Smoke loop running. GainHealth stops the loop once health rises above 20.
				if (mHealth <= 20) {
					explodeObj.GetComponent<PersonalExplosion> ().StopCoroutine ("Smoke");
					explodeObj.GetComponent<PersonalExplosion> ().StartCoroutine ("Smoke");
				}
			}
			if (mHealth <= 0) {
				mHealth = 0;
				StartCoroutine ("Die", bulletPos);
			}
			StartCoroutine ("Recover");
		}
	}

	public void GainHealth (int incoming) {
		mHealth += incoming;
		pHealthText.text = mHealth.ToString ();
		if (mHealth > 20) {
			explodeObj.GetComponent<PersonalExplosion> ().StopCoroutine ("Smoke");

		}
	}

	IEnumerator Die (Vector3 bulletPos) {

		yield return null;

		if (isPlayer) {
			Camera.main.GetComponent<Housekeeper> ().StartCoroutine ("EndGame", "You died");
			Destroy (GetComponent<VehicleMovement> ());
		} else {
			// Int Range leaves out 11, and the loop runs rand + 1 times, so 4 to 11 chunks spawn.
			int rand = Random.Range (3, 11);
			for (int i = 0; i <= rand; i++) {
				Instantiate (fuelChunk, this.transform.position, Quaternion.identity);
			}
			Destroy (GetComponent<AIVehicleMovement> ());
			Destroy (GetComponent<NavMeshAgent> ());
		}

		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

		// The push grows with distance from the bullet. For example, 2 units away with myForce 5
		// gives an impulse of magnitude 10.
		Vector3 dir = this.transform.position - bulletPos;

		GetComponent<Rigidbody> ().AddForce (dir * myForce, ForceMode.Impulse);

		Destroy (myGun);
		Destroy (myShooting);
		explodeObj.GetComponent<PersonalExplosion> ().StartCoroutine ("Explode");
		Destroy (this);
	}

	IEnumerator Recover () {
		canGetHurt = false;
		yield return new WaitForSeconds (recoverTime);
		canGetHurt = true;
	}
}
