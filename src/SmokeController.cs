/*
 * Animates one smoke puff. Start changes its size by a random amount between -0.5 and 0.6. Each
 * frame it rises, fades by alphaRate and grows by growRate, steps that are not scaled by frame
 * time. It destroys itself once alpha reaches zero.
 */
using UnityEngine;

public class SmokeController : MonoBehaviour {

	public float mSpeed;
	public float alphaRate;
	public float growRate;

	// Use this for initialization
	void Start () {
		float rand = Random.Range (-0.5f, 0.6f);
		transform.localScale += new Vector3 (rand, rand, rand);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.up * (mSpeed * Time.deltaTime));

		Color newCol = GetComponent<MeshRenderer> ().material.color;
		newCol = new Color (newCol.r, newCol.g, newCol.b, newCol.a - alphaRate);
		GetComponent<MeshRenderer> ().material.color = newCol;

		transform.localScale = new Vector3 (transform.localScale.x + growRate, transform.localScale.y + growRate, transform.localScale.z + growRate);

		if (newCol.a <= 0) {
			Destroy (this.gameObject);
		}
	}
}
