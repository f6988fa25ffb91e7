/*
 * Steps the mesh's material through each colour in myColors, holding each for lifeTime seconds,
 * then destroys the object. With three colours and lifeTime 0.1 it lasts 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionController : MonoBehaviour {

	public Color[] myColors;

	public float lifeTime;

	MeshRenderer myMesh;

	// Use this for initialization
	void Start () {
		myMesh = GetComponent<MeshRenderer> ();
		StartCoroutine ("Live");
	}

	IEnumerator Live () {
		for (int i = 0; i < myColors.Length; i++) {
			myMesh.material.color = myColors [i];
			yield return new WaitForSeconds (lifeTime);
		}
		Destroy (this.gameObject);
	}
}
