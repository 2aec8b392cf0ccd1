/*
 * Each frame sizes and places two logos from the main camera's orthographic view. The text logo's
 * width is a fraction of the view width, and the other logo's height is a fraction of the view
 * height. Each logo's other side follows from a fixed aspect factor. Both are centred horizontally
 * at a fraction of the half-height.
 */
using UnityEngine;
using System;

[Serializable]
public class logoSetup : MonoBehaviour {
	public Camera myCamera;
	public GameObject logo;
	public GameObject textLogo;
	public float logoHeightRatio;
	public float logoYValRatio;
	public float textLogoWidthRatio;
	public float textLogoYValRatio;

	private float width;
	private float height;


	// Use this for initialization
	public void Start() {
		myCamera = Camera.main;
	}
	
	// Update is called once per frame
	public void Update() {
		// orthographicSize is half the view height, so size 5 with aspect 0.5 gives height 10 and
		// width 5.
		height = myCamera.orthographicSize * 2;
		width = height * myCamera.aspect;

		textLogo.transform.localScale = textLogo.transform.localScale = new Vector3(width * textLogoWidthRatio, textLogo.transform.localScale.y, textLogo.transform.localScale.z);
		textLogo.transform.localScale = new Vector3(textLogo.transform.localScale.x, textLogo.transform.localScale.x * .086843476f, textLogo.transform.localScale.z);
		textLogo.transform.position = Vector3.zero;

		// Ratio 1 puts the centre at the top edge and 0 at the middle, for example height 10 with
		// ratio 0.5 gives y = 2.5.
		textLogo.transform.position = new Vector3(textLogo.transform.position.x, height / 2 * textLogoYValRatio, textLogo.transform.position.z);

		logo.transform.localScale = new Vector3(logo.transform.localScale.x, height * logoHeightRatio, logo.transform.localScale.z);
		// Width follows height by a fixed factor, for example height 3 gives width about 1.8.
		logo.transform.localScale = new Vector3(logo.transform.localScale.y * .5994006f, logo.transform.localScale.y, logo.transform.localScale.z);
		logo.transform.position = Vector3.zero;

		logo.transform.position = new Vector3(logo.transform.position.x, height / 2 * logoYValRatio, logo.transform.position.z);
	}
}
