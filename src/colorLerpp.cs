/*
 * Cycles a hue over time, offset by the hue set at start, for other scripts to read as a colour. A
 * rateOfLerp of zero drops value to 0, which gives black.
 */
using UnityEngine;
using System;

[Serializable]
public class colorLerpp : MonoBehaviour {
	public float hue;
	public float saturation;
	public float value;
	public float rateOfLerp;
	private float secretShift;

	public void Start() {
		secretShift = hue;
	}

	public void Update() {
		if ( rateOfLerp != 0 ){
			value = 1;
			// The hue repeats every rateOfLerp seconds, for example rate 4 at time 5 gives 0.25.
			hue = Time.time % rateOfLerp / rateOfLerp;
			hue = (hue + secretShift) % 1;
		}
		else{
			value = 0;
		}
	}

	public Color getColor() {
		return Color.HSVToRGB(hue, saturation, value);
	}

	public Color getOppositeColor(float shift) {
		return Color.HSVToRGB((hue + shift) % 1, saturation, value);
	}
}
