/*
 * Creates one logo copy at start and makes all its children fully transparent. Each frame, it
 * scales the logo uniformly from the main camera's view and sets its height on screen, so it
 * follows changes in orientation or camera size.
 */
using UnityEngine;
using System;

[Serializable]
public class logoSetup2 : MonoBehaviour {
	public Camera myCamera;
	public GameObject logoObj;

	public GameObject logo;
	public float logoWidthRatio;
	public float logoHeightRatio;
	public float logoYValRatio;

	private float width;
	private float height;

	// Use this for initialization
	public void Start() {
		myCamera = Camera.main;
		logo = Instantiate(logoObj, Vector3.zero, Quaternion.identity);
		logo.transform.name = "logo";

		height = myCamera.orthographicSize * 2;
		width = height * myCamera.aspect;

		// Scales by the shorter view side so the logo fits either orientation, for example height
		// 10 and width 5.6 use width * logoWidthRatio.
		if( height < width)
			logo.transform.localScale = Vector3.one * height * logoHeightRatio;
		else
			logo.transform.localScale = Vector3.one * width * logoWidthRatio ;

		logo.transform.position = Vector3.zero;
		// The vertical position is a fraction of the half-height, with 1 meaning the top edge.
		logo.transform.position = new Vector3(logo.transform.position.x, height / 2 * logoYValRatio, logo.transform.position.z);

		// Each child must have a Renderer, whose alpha is set to 0 so the logo starts invisible.
		for ( int i = 0; i < logo.transform.childCount; i++ ){
			Color tempC = logo.transform.GetChild(i).GetComponent<Renderer>().material.color;
			tempC.a = 0;
			logo.transform.GetChild(i).GetComponent<Renderer>().material.color = tempC;
		}
	}
	
	// Update is called once per frame
	public void Update() {
		height = myCamera.orthographicSize * 2;
		width = height * myCamera.aspect;

		if( height < width)
			logo.transform.localScale = Vector3.one * height * logoHeightRatio;
		else
			logo.transform.localScale = Vector3.one * width * logoWidthRatio ;

		logo.transform.position = Vector3.zero;
		logo.transform.position = new Vector3(logo.transform.position.x, height / 2 * logoYValRatio, logo.transform.position.z);
	}
}
