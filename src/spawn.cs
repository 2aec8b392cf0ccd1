/*
 * Every rateOfSpawn seconds, instantiates the overlord's objToSpawn at this position with the
 * first child's rotation. It parents the copy to the overlord and gives it the first child's
 * current colorLerpp colour to fade from.
 */
using UnityEngine;
using System;

[Serializable]
public class spawn : MonoBehaviour {
	public GameObject overlord;

	public GameObject objToSpawn;
	public float rateOfSpawn;
	public float spawnTimer;
	private GameObject tempGO;
	

	public void Start() {
		overlord = GameObject.Find("overlord");

		objToSpawn = overlord.GetComponent<overlord>().objToSpawn;
		rateOfSpawn = overlord.GetComponent<overlord>().rateOfSpawn;
		spawnTimer = rateOfSpawn;
	}
	
	// Update is called once per frame
	public void Update(){
		spawnTimer -= Time.deltaTime;
		if ( spawnTimer <= 0 ){
			// Adding the interval keeps leftover time, so spawns average one per rateOfSpawn.
			spawnTimer += rateOfSpawn;
			tempGO = Instantiate(objToSpawn, transform.position, transform.GetChild(0).rotation);
			tempGO.transform.name = "me!";
			tempGO.transform.parent = overlord.transform;
			// The spawned object must carry fadeDestroy, and child 0 must carry colorLerpp.
			tempGO.GetComponent<fadeDestroy>().nextColor = transform.GetChild(0).GetComponent<colorLerpp>().getColor();
		}
	}
}
