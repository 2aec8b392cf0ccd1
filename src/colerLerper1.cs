/*
 * Fades the attached camera's background colour through colorList in a loop, using the same timer
 * and rate scheme as the renderer version. Each expiry of colorChangeTimer sets the colour exactly
 * to the entry reached and computes a new per-channel rate towards the next entry, and the frames
 * in between step by that rate times deltaTime.
 */
using UnityEngine;

public class colerLerper1 : MonoBehaviour {
	public Color[] colorList;
	
	public int targetColor;
	
	public Vector3 currentVelocity;
	
	public Camera myCamera;
	
	public Color myColor;
	
	public double colorChangeTime;
	double colorChangeTimer;
	
	Color myTempColor;
	
	void Start () {
		myCamera = transform.GetComponent<Camera>();
		
		// Slot 0 is shown now and counts as reached on the first frame, which starts the fade
		// towards slot 1.
		setColor(colorList[0]);
		
		targetColor = 0;
		
		myColor = myCamera.backgroundColor;
		
	}
	
	void Update () {
	
		colorChangeTimer -= Time.deltaTime;
	
		if (colorChangeTimer < 0){
			// Snapping on expiry discards any drift built up by the per-frame steps.
			colorChangeTimer += colorChangeTime;
		
			setColor(colorList[targetColor]);
			targetColor++;
			
			// Wrapping here makes the last entry fade back to slot 0.
			if (targetColor == colorList.Length)
				targetColor = 0;
			
			currentVelocity.x = (float)((colorList[targetColor].r - getColor().r)/colorChangeTime);
			currentVelocity.y = (float)((colorList[targetColor].g - getColor().g)/colorChangeTime);
			currentVelocity.z = (float)((colorList[targetColor].b - getColor().b)/colorChangeTime);
			
		}else{
		
			myTempColor = getColor();
		
			setColorIndividually(myTempColor.r + currentVelocity.x * Time.deltaTime, myTempColor.g + currentVelocity.y * Time.deltaTime, myTempColor.b + currentVelocity.z * Time.deltaTime);
		
		}
	}
	
	void setColor(Color tempColor){
		myCamera.backgroundColor = tempColor;
	}
	
	/// <summary>
	/// Channels are written back one at a time; alpha keeps its value.
	/// </summary>
	void setColorIndividually(double tempR,double tempG,double tempB){
		Color newColor = myCamera.backgroundColor;
		newColor.r = (float)tempR;
		myCamera.backgroundColor = newColor;
		
		newColor = myCamera.backgroundColor;
		newColor.g = (float)tempG;
		myCamera.backgroundColor = newColor;
		
		newColor = myCamera.backgroundColor;
		newColor.b = (float)tempB;
		myCamera.backgroundColor = newColor;
	}
	
	Color getColor(){
		return myCamera.backgroundColor;
	}
}
