/*
 * Fires the bullet prefab along this transform's forward direction with a force impulse, then
 * blocks firing for fireRate seconds. The player fires while the left button is held. Other guns
 * get a chance after every cooldown, and their fireRate is shifted by up to half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootBullets : MonoBehaviour {

	public float fireRate;
	public float force;

	public bool canShoot;
	public bool isPlayer;

	public GameObject bullet;

	// Use this for initialization
	void Start () {
		canShoot = true;
		if (!isPlayer) {
			fireRate += Random.Range (-0.5f, 0.5f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlayer) {
			PlayerFire ();
		} else {
			NPCFire ();
		}
	}

	void PlayerFire () {
		if (Input.GetMouseButton (0) && canShoot) {
			GameObject newBullet = Instantiate (bullet, this.transform.position, Quaternion.identity);
			newBullet.GetComponent<Rigidbody> ().AddForce (transform.forward * force, ForceMode.Impulse);
			StartCoroutine ("Cooldown");
		}
	}

	void NPCFire () {
		if (canShoot) {
			// Int Range(0, 2) returns 0 or 1, so a shot fires at even odds, and the cooldown
			// starts either way.
			int rand = Random.Range (0, 2);
			if (rand == 1) {
				GameObject newBullet = Instantiate (bullet, this.transform.position, Quaternion.identity);
				newBullet.GetComponent<Rigidbody> ().AddForce (transform.forward * force, ForceMode.Impulse);
			}
			StartCoroutine ("Cooldown");
		}
	}

	IEnumerator Cooldown () {
		canShoot = false;
		yield return new WaitForSeconds (fireRate);
		canShoot = true;
	}
}
