using UnityEngine;

public class colorLerperLine : MonoBehaviour {
	public bool isSet;
	public Color myColor;

	// Fixes the colour of this moment, so a finished end keeps the colour it was drawn with.
	public void setUp () {
		myColor = getColor();
		isSet = true;
	}

	// Until setUp, the colour follows the cycling colour of the object "colors".
	public Color getColor () {
		if (isSet)
			return myColor;
		return GameObject.Find("colors").GetComponent<colorLerpp>().getColor();
	}
}
