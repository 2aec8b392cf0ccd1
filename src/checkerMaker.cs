/*
 * Builds a checkerboard of tile copies that covers the overlord's width and height, and names each
 * tile by its creation index. On a repeating timer it finds a random tile by that name and asks it
 * to move through tileShifter.
 */
using UnityEngine;
using System;

[Serializable]
public class checkerMaker : MonoBehaviour {
	public GameObject overlord;

	public float width;
	public float height;

	public GameObject tile;
	public Color[] tileColors;
	public GameObject tileHolder;
	public int scale;
	public int tilesNum;
	public float timer;
	public float timerTime;
	public float moveTime;
	public float snappingDist;


	// Use this for initialization
	public void Start() {
		overlord = GameObject.Find("overlord");
		width = overlord.GetComponent<overlord>().width;
		height = overlord.GetComponent<overlord>().height;

		timer = timerTime;
		// Half extents are truncated and then grown by one so the grid overshoots the view. For
		// example, width 5.6 gives 3, so x runs from -3 up to 3 + scale.
		int tempWidth = (int)(width / 2);
		tempWidth++;
		int tempHeight = (int)(height / 2);
		tempHeight++;

		tilesNum = 0;
		GameObject tempGO = null;

		for( Vector3 temp = new Vector3( -tempWidth, tempHeight, 1 ); temp.x <= tempWidth + scale; temp.x += scale ){
			temp.y = tempHeight;
			for( ; temp.y >= -tempHeight - scale ; temp.y -= scale ){
				tempGO = Instantiate(tile, temp, Quaternion.identity);
				// Summing |x| % 2 and |y| % 2, then taking % 2, alternates between tileColors 0
				// and 1 across neighbouring unit cells.
				tempGO.GetComponent<Renderer>().material.color = tileColors[(int)((Mathf.Abs(temp.x) % 2 + Mathf.Abs(temp.y) % 2) % 2)];
				tempGO.transform.localScale = tempGO.transform.localScale * scale;

				tempGO.transform.parent = tileHolder.transform;

				// The name runs from 0 to tilesNum - 1, and Update and tileShifter rely on it to
				// look tiles up with GameObject.Find.
				tempGO.transform.name = string.Empty + tilesNum;

				tempGO.GetComponent<tileShifter>().reset(gameObject, moveTime, snappingDist);
				tilesNum++;
			}
		}
	}

	// Update is called once per frame
	public void Update() {
		timer -= Time.deltaTime;
		if ( timer <= 0 ){
			GameObject.Find(string.Empty + UnityEngine.Random.Range(0,tilesNum)).GetComponent<tileShifter>().moveIt();
			// Adding timerTime, rather than resetting, keeps leftover time so the average interval
			// stays timerTime.
			timer += timerTime;
		}

	}
}
