/*
 * Moves a physics body around the view. Start copies tuning values from the object named overlord,
 * picks a random speed on each axis with a random sign, places the body at a random position and
 * sets its velocity. Trigger walls flip one axis of the stored move rate. FixedUpdate damps fast
 * motion and teleports the body back in when it leaves the square of half-size max.
 */
using UnityEngine;
using System;

[Serializable]
public class bounce : MonoBehaviour {
	public GameObject overlord;

	public Vector3 moveRate;
	public Vector2 moveRateValues;
	public bool justHit;
	public float max;

	public float maxVel;
	public float diminishRate;
	public float hyperMaxVel;


	private Rigidbody body;

	public void Start() {
		overlord = GameObject.Find("overlord");
		moveRateValues = overlord.GetComponent<overlord>().moveRateValues;
		max = overlord.GetComponent<overlord>().getMax();
		maxVel = overlord.GetComponent<overlord>().maxVel;
		diminishRate = overlord.GetComponent<overlord>().diminishRate;

		body = transform.GetComponent<Rigidbody>();

		// Rerolls both axes between 0 and moveRateValues.y until each exceeds moveRateValues.x,
		// which gives a minimum speed per axis.
		while ( moveRate.x <= moveRateValues.x || moveRate.y <= moveRateValues.x ){
			moveRate.x = UnityEngine.Random.Range(0,moveRateValues.y);
			moveRate.y = UnityEngine.Random.Range(0,moveRateValues.y);
		}

		// Integer Range(0,2) yields 0 or 1, so the factor is -1 or +1, for example 1 * 2 - 1 = 1.
		moveRate.x = moveRate.x * (UnityEngine.Random.Range(0,2) * 2 - 1);
		moveRate.y = moveRate.y * (UnityEngine.Random.Range(0,2) * 2 - 1);

		transform.position = overlord.GetComponent<overlord>().getRandomPosition();
		body.velocity = Vector3.zero;
		body.velocity = moveRate;
	}

	public void stopp() {
		moveRate.x = 0;
		moveRate.y = 0;
	}

	public void setNewMoveRates(Vector2 mult) {
		moveRate.x = mult.x;
		moveRate.y = mult.y;
		body.velocity = Vector3.zero;
		body.velocity = moveRate;
	}

	public void FixedUpdate() {
		// Damps by speed, whichever way the shape moves.
		if ( body.velocity.magnitude > maxVel )
			body.velocity = body.velocity / diminishRate;

		// max is 0 when Start read it before overlord had filled width and height, so it is
		// fetched again here.
		if ( max == 0 )
			max = overlord.GetComponent<overlord>().getMax();

		if ( Mathf.Abs(transform.position.x) > max || Mathf.Abs(transform.position.y) > max )
			transform.position = overlord.GetComponent<overlord>().getRandomPosition();

		justHit = false;
	}

	public void OnTriggerEnter(Collider other) {
		if ( other.tag == "wallTrigger" ){
			// A wall centred on y = 0 reverses horizontal motion, and one centred on x = 0
			// reverses vertical motion.
			if(other.transform.position.y == 0)
				moveRate.x = moveRate.x * -1;
			else if (other.transform.position.x == 0)
				moveRate.y = moveRate.y * -1;
			body.velocity = moveRate;
		}
	}
}
