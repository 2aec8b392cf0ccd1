/*
 * Moves the object along its local z at rate, with its sign from dir, until distanceTimer units
 * are covered.
 */
using UnityEngine;

public class target : MonoBehaviour {
	public float distanceTimer;
	public int dir;
	public float rate;
	public void Start () {

	}

	public void Update () {
		if (distanceTimer > 0) {
			transform.Translate(0, 0, rate * Time.deltaTime * dir, Space.Self);
			distanceTimer -= rate * Time.deltaTime;
		}
	}
}
