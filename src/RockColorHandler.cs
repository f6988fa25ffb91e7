/*
 * Darkens a rock's colour by 0.0325 per unit of height above y = 1 and lightens it below. At y = 5
 * each channel drops by 0.13.
 */
using UnityEngine;

public class RockColorHandler : MonoBehaviour {

	public Color myCol;

	// Use this for initialization
	void Start () {
		
		myCol = GetComponent<MeshRenderer> ().material.color;

		Color newCol = new Color (myCol.r - ((-1 + transform.position.y) * 0.0325f), myCol.g - ((-1 + transform.position.y) * 0.0325f), myCol.b - ((-1 + transform.position.y) * 0.0325f), myCol.a);

		GetComponent<MeshRenderer> ().material.color = newCol;

	}
}
