/*
 * Holds the tuning values that other scripts read at start from the object named overlord,
 * separated by char array fields. It answers queries for a random change time, a random position
 * inside the view and the larger half-extent of the view.
 */
using UnityEngine;
using System;

[Serializable]
public class overlord : MonoBehaviour {
	public char[] fade_Destroy;
	public float maxFadeTime;

	public char[] spawn;
	public GameObject objToSpawn;
	public float rateOfSpawn;
	
	public char[] silly_Spin;
	public Vector2 spinMaximums;
	public Vector3 spinMultiples;
	public Space theSpace;

	public char[] bounce;
	public Vector2 moveRateValues;
	public float maxVel;
	public float diminishRate;

	public char[] trigger_Makers;
	public GameObject trigger;
	public float trigWidth;

	public char[] color_Lerper;
	public Color[] colors;
	public Vector2 changeTimes;

	private Camera tempCamera;
	public float height;
	public float width;

	public void Start() {
		Screen.orientation = ScreenOrientation.Portrait;
	}
	

	public float getChangeTime() {
		return UnityEngine.Random.Range(changeTimes.x, changeTimes.y);
	}

	/// <summary>
	/// Width and height come from the main camera on the first call only, so later camera size or
	/// aspect changes are not picked up.
	/// </summary>
	public Vector3 getRandomPosition() {
		if(tempCamera == null)
		{
			tempCamera = Camera.main;
			height = tempCamera.orthographicSize * 2;
			width = height * tempCamera.aspect;
		}
		// Keeps trigWidth clear of each edge, for example width 10 and trigWidth 1 give x between
		// -4 and 4.
		return new Vector3(UnityEngine.Random.Range(-width / 2 + trigWidth, width / 2 - trigWidth), UnityEngine.Random.Range(-height / 2 + trigWidth, height / 2 - trigWidth), 0);
	}

	/// <summary>
	/// Uses whatever width and height hold, which keep their serialized values until
	/// getRandomPosition has run.
	/// </summary>
	public float getMax() {
		return Mathf.Max(width / 2, height / 2);
	}
}
