/*
 * Keeps the player's fuel count and its text. LoseFuel removes one unit every fuelLossRate seconds
 * while VehicleMovement reports driving. Holding the right mouse button trades five fuel for
 * healthGain health, at most once per healRate seconds. Pickups add fuel through GainFuel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMeters : MonoBehaviour {

	public int fuel;
	public int healthGain;

	public float fuelLossRate;
	public float healRate;

	public bool canHeal;

	public Text fuelText;

	VehicleMovement myMove;
	Health myHealth;

	// Use this for initialization
	void Start () {
		myMove = GetComponent<VehicleMovement> ();
		myHealth = GetComponent<Health> ();
		fuelText.text = fuel.ToString ();
		canHeal = true;
		StartCoroutine ("LoseFuel");
	}
	
	// Update is called once per frame
	void Update () {
		healCar ();
	}

	void healCar () {
		if (Input.GetMouseButton (1) && canHeal && fuel > 0) {
			myHealth.GainHealth (healthGain);
			fuel -= 5;
			fuelText.text = fuel.ToString ();
			// The cooldown clears canHeal, so holding the button repairs once per healRate rather
			// than every frame.
			StartCoroutine ("HealCooldown");
		}
	}

	public void GainFuel (int incoming) {
		fuel += incoming;
		fuelText.text = fuel.ToString ();
	}

	IEnumerator LoseFuel () {
		yield return new WaitForSeconds (fuelLossRate);
		if (myMove.isDriving && fuel > 0) {
			fuel--;
			fuelText.text = fuel.ToString ();
		}
		StartCoroutine ("LoseFuel");
	}

	IEnumerator HealCooldown () {
		canHeal = false;
		yield return new WaitForSeconds (healRate);
		canHeal = true;
	}
}
