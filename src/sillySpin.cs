/*
 * Spins this object about all three axes at rates picked once at start, in the space set on
 * overlord. When assigned, otherSpin turns the opposite way and otherOtherSpin turns at half
 * speed.
 */
using UnityEngine;
using System;

[Serializable]
public class sillySpin : MonoBehaviour {
	public GameObject overlord;

	public Vector2 spinMaximums;
	public Vector3 spinRates;
	public Vector3 spinMults;
	public Space theSpace;
	public GameObject otherSpin;
	public GameObject otherOtherSpin;

	// Use this for initialization
	public void Start() {
		overlord = GameObject.Find("overlord");
		spinMaximums = overlord.GetComponent<overlord>().spinMaximums;
		theSpace = overlord.GetComponent<overlord>().theSpace;
		spinMults = overlord.GetComponent<overlord>().spinMultiples;

		for( int i = 0; i < 3; i++ ) {
			// Each axis gets a magnitude between spinMaximums.x and .y, a sign of -1 or +1, and
			// its multiplier. For example, 30 * -1 * 0.5 gives -15 degrees per second.
			spinRates[i] = ( UnityEngine.Random.Range( spinMaximums.x, spinMaximums.y ) * (UnityEngine.Random.Range(0,2) * 2 - 1) ) * spinMults[i];
		}
	}
	
	// Update is called once per frame
	public void Update() {
		transform.Rotate(spinRates * Time.deltaTime, theSpace);

		if (otherSpin != null)
			otherSpin.transform.Rotate( -spinRates * Time.deltaTime, theSpace);
		if (otherOtherSpin != null)
			otherOtherSpin.transform.Rotate( spinRates / 2 * Time.deltaTime, theSpace);
	}

	/// <summary>
	/// Rotates the components y from z, z from x and x from y, scaling each by one ranMult entry.
	/// For example, (1,2,3) with all-one multipliers gives (2,3,1).
	/// </summary>
	public Vector3 switchSpinRates(Vector3 vec, Vector3 ranMult) {
		float temp = vec.y;
		vec.y = vec.z * ranMult.x;
		vec.z = vec.x * ranMult.y;
		vec.x = temp * ranMult.z;
		return vec;
	}
}
