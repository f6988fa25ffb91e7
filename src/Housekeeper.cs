using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Housekeeper : MonoBehaviour {

	public float endTime;

	public float grav;

	// Use this for initialization
	void Start () {
		// Sets gravity for the whole scene; a positive grav pulls downward.
		Physics.gravity = new Vector3 (0, -grav, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Started by name from Health when the player dies. It reloads scene 0 after endTime seconds.
	/// </summary>
	IEnumerator EndGame (string message) {
		yield return new WaitForSeconds (endTime);
		SceneManager.LoadScene (0);
	}
}
