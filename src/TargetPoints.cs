using UnityEngine;

public class TargetPoints : MonoBehaviour {
	/// <summary>
	/// Enemies pick their chase points from this array at random, so it must not be empty.
	/// </summary>
	public Transform[] myPoints;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
