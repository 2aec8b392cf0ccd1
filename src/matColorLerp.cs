/*
 * Cycles the hue of a shared material every rateOfLerp seconds at full value, or turns it black
 * when rateOfLerp is zero. getOppositeColor returns that colour with its hue shifted.
 */
using UnityEngine;
using System;

[Serializable]
public class matColorLerp : MonoBehaviour {
	public Material mat;
	
	public float hue;
	public float saturation;
	public float value;
	public float rateOfLerp;

	public void Start() {
	}

	public void Update() {
		if ( rateOfLerp != 0 ){
			value = 1;
			hue = Time.time % rateOfLerp / rateOfLerp;
		}
		else{
			value = 0;
		}

		mat.color = Color.HSVToRGB(hue, saturation, value);
	}

	public Color getOppositeColor(float shift) {
		return Color.HSVToRGB((hue + shift) % 1, saturation, value);
	}
}
