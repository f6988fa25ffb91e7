/*
 * Makes a projectile that explodes on its first collision. It damages every Health within radius
 * of its position, spawns the explosion prefab there and destroys itself.
 */
using UnityEngine;

public class BulletController : MonoBehaviour {

	public float radius;
	public int damage;

	public GameObject explosion;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void GetDestroyed () {
		Collider[] colliders = Physics.OverlapSphere (this.transform.position, radius);
		for (int i = 0; i < colliders.Length; i++) {
			if (colliders [i].GetComponent<Health> ()) {
				// The bullet's position is passed so Health can push a dying object away from the
				// impact.
				colliders [i].GetComponent<Health> ().LoseHealth (damage, this.transform.position);
			}
		}
		Instantiate (explosion, this.transform.position, Quaternion.identity);
		Destroy (this.gameObject);
	}

	void OnCollisionEnter (Collision coll) {
		GetDestroyed ();
	}
}
