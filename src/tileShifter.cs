/*
 * Slides tiles so pairs swap places. moveIt picks a random tile by its index name and, when both
 * tiles are at rest, sends each toward the other's position. Update moves a moving tile at a
 * constant rate and snaps it onto the target once it is within snappingDist. reset must run first
 * to supply the owner and timings.
 */
using UnityEngine;
using System;

[Serializable]
public class tileShifter : MonoBehaviour {
	public GameObject underlord;
	public float moveTime;
	public Vector3 targetLocation;
	public Vector3 moveRateVec;
	public bool isStagnant;
	public float snappingDist;

	public void reset(GameObject under, float mTime, float snappDist ) {
		underlord = under;
		moveTime = mTime;
		snappingDist = snappDist;
	}

	// Use this for initialization
	public void Start() {
		isStagnant = true;
	}
	
	// Update is called once per frame
	public void Update() {
		if( !isStagnant ){
			// Translate works in local space by default, so the path matches the world target only
			// while the tile is unrotated.
			transform.Translate(moveRateVec * Time.deltaTime);

			if( Vector3.Distance(transform.position, targetLocation) <= snappingDist ){
				isStagnant = true;
				transform.position = targetLocation;
			}
		}
	}

	public void moveIt() {
		// The pick can be this tile itself; the rate is then zero and the next Update snaps it in
		// place.
		GameObject tempGO = GameObject.Find(string.Empty + UnityEngine.Random.Range(0,underlord.GetComponent<checkerMaker>().tilesNum));

		if(isStagnant && tempGO != null && tempGO.GetComponent<tileShifter>().isStagnant){
			isStagnant = false;
			// The partner is sent first and reads this tile's position, so each tile heads to
			// where the other stood.
			tempGO.GetComponent<tileShifter>().moveItDetermined(gameObject);
			targetLocation = tempGO.transform.position;
			// The rate is distance over moveTime on x and y only, for example 2 units over 0.5 s
			// gives 4 units per second.
			moveRateVec.x = (targetLocation.x - transform.position.x) / moveTime;
			moveRateVec.y = (targetLocation.y - transform.position.y) / moveTime;
		}
	}

	public void moveItDetermined(GameObject tempGO) {
		isStagnant = false;
		targetLocation = tempGO.transform.position;
		moveRateVec.x = (targetLocation.x - transform.position.x) / moveTime;
		moveRateVec.y = (targetLocation.y - transform.position.y) / moveTime;
	}
}
