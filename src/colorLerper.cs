/*
 * Fades this renderer through the overlord's colors list, moving from one entry to the next over a
 * random changeTime and wrapping at the end. Alpha is forced to one half. The parent's second
 * child gets the opposite hue and its third child copies the main colour. When matBlack is set,
 * all three renderers take its colour instead.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class colorLerper : MonoBehaviour {
	public GameObject overlord;

	public int currentColor;
	public int colorsLength;
	public float currentTimer;
	public float changeTime;
	public Renderer rend;
	public Renderer rend2;
	public Renderer rend3;
	public Material matBlack;
	public Color tempColor;

	// Use this for initialization
	public void Start() {
		overlord = GameObject.Find("overlord");
		changeTime = overlord.GetComponent<overlord>().getChangeTime();
		colorsLength = overlord.GetComponent<overlord>().colors.Length;

		rend = transform.GetComponent<Renderer>();
		// Reads the parent's children at index 1 and 2, so the parent needs at least three
		// children.
		if ( transform.parent.GetChild(1) != null )
			rend2 = transform.parent.GetChild(1).GetComponent<Renderer>();
		if ( transform.parent.GetChild(2) != null )
			rend3 = transform.parent.GetChild(2).GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	public void Update(){
		currentTimer += Time.deltaTime;
		if ( currentTimer >= changeTime ){
			// Subtracting keeps the overflow, so the next blend starts slightly past zero.
			currentTimer -= changeTime;
			currentColor++;
			currentColor = currentColor % colorsLength;
		}

		// The fraction currentTimer / changeTime runs from 0 to 1. For example, with 4 colours and
		// currentColor 3, the blend goes from colors[3] to colors[0].
		rend.material.color = Color.Lerp(overlord.GetComponent<overlord>().colors[currentColor], overlord.GetComponent<overlord>().colors[(currentColor + 1) % colorsLength], currentTimer / changeTime);

		Color tempC = rend.material.color;
		tempC.a = .5f;
		rend.material.color = tempC;
		tempColor = rend.material.color;

		if( rend2 != null ){
			Vector3 tempVal = new Vector3();
			Color.RGBToHSV(rend.material.color, out tempVal.x, out tempVal.y, out tempVal.z);
			// Adding 0.5 to the hue and wrapping with % 1 gives the opposite hue, for example 0.8
			// becomes 0.3.
			rend2.material.color = Color.HSVToRGB((tempVal.x + .5f) % 1, tempVal.y, tempVal.z);
		}

		if( rend3 != null ){
			rend3.material.color = rend.material.color;
		}

		if( matBlack != null ){
			rend.material.color = matBlack.color;
			if( rend2 != null ){
				rend2.material.color = matBlack.color;
			}

			if( rend3 != null ){
				rend3.material.color = matBlack.color;
			}

		}
	}

	/// <summary>
	/// Must be started as a coroutine; it sets rend2 after waiting two frame durations.
	/// </summary>
	public IEnumerator setWait(Color tempC) {
		yield return new WaitForSeconds(Time.deltaTime * 2);
		rend2.material.color = tempC;
	}
}
