/*
 * Cycles the renderer's material colour through colorList, fading linearly between neighbouring
 * entries and wrapping back to the first. When colorChangeTimer runs out, Update snaps the colour
 * onto the entry just reached, advances targetColor and derives a per-second RGB rate from the
 * remaining gap; other frames add that rate times the frame time. Alpha changes only where a whole
 * colour is set.
 */
using UnityEngine;

public class colerLerper : MonoBehaviour {
	public Color[] colorList;
	
	public int targetColor;
	
	public Vector3 currentVelocity;
	
	public Renderer myRend;
	
	public Color myColor;
	
	public double colorChangeTime;
	double colorChangeTimer;
	
	Color myTempColor;
	
	void Start () {
		myRend = transform.GetComponent<Renderer>();
		
		setColor(colorList[0]);
		
		// Slot 0 is shown now and counts as reached on the first frame, which starts the fade
		// towards slot 1.
		targetColor = 0;
		
		myColor = myRend.material.color;
		
	}
	
	void Update () {
	
		colorChangeTimer -= Time.deltaTime;
	
		if (colorChangeTimer < 0){
			// Adding rather than resetting keeps any overshoot, so periods average
			// colorChangeTime.
			colorChangeTimer += colorChangeTime;
		
			setColor(colorList[targetColor]);
			targetColor++;
			
			if (targetColor == colorList.Length)
				targetColor = 0;
			
			// From r 0.2 towards 0.8 with colorChangeTime 2, the rate is 0.3 per second.
			currentVelocity.x = (float)((colorList[targetColor].r - getColor().r)/colorChangeTime);
			currentVelocity.y = (float)((colorList[targetColor].g - getColor().g)/colorChangeTime);
			currentVelocity.z = (float)((colorList[targetColor].b - getColor().b)/colorChangeTime);
			
		}else{
		
			myTempColor = getColor();
		
			setColorIndividually(myTempColor.r + currentVelocity.x * Time.deltaTime, myTempColor.g + currentVelocity.y * Time.deltaTime, myTempColor.b + currentVelocity.z * Time.deltaTime);
		
		}
	}
	
	void setColor(Color tempColor){
		myRend.material.color = tempColor;
	}
	
	void setColorIndividually(double tempR,double tempG,double tempB){
		Color newColor = myRend.material.color;
		newColor.r = (float)tempR;
		myRend.material.color = newColor;
		
		newColor = myRend.material.color;
		newColor.g = (float)tempG;
		myRend.material.color = newColor;
		
		newColor = myRend.material.color;
		newColor.b = (float)tempB;
		myRend.material.color = newColor;
	}
	
	Color getColor(){
		return myRend.material.color;
	}
}
