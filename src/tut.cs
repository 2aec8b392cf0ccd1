/*
 * Shows two example panels, basic and advanced, side by side in landscape and stacked in portrait.
 * updateGui2 places and scales the panel objects in world space and stores their screen points in
 * tempGB. OnGUI uses tempGB to put a caption over each panel. A tap outside the Back button saves
 * the chosen panel in PlayerPrefs and loads the drawing scene.
 */
using System.Collections;
using UnityEngine;

public class tut : MonoBehaviour {
	public GameObject gui2;
	public GameObject gui3;
	public float gui3ScaleScale;
	public GUIStyle buttonStyle;
	public GUIStyle buttonStyle2;
	public float settingsButtonPercentage;
	public float fontRatio;
	public int buttonHeight;
	public Color buttonBackgroundColor;
	public Color buttonBackgroundColor2;
	public Vector2 gui2ScalePercentage;
	public float originalLineWidth;
	private Vector2[] gbPos;
	public float guiButtonHeightScale;
	public Vector2 gbSpacing;
	public GameObject divider;
	public float thinness;
	private Camera theCamera;
	private float cameraDistance;
	private int lastShortest;
	private Vector2[] tempGB;
	private bool displayOptions;
	private float keepGoingTimer;
	private int lastButtonWidth;
	public void Start () {
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = true;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = ScreenOrientation.AutoRotation;
		displayOptions = false;

		gbPos = new Vector2[2];
		gbPos[0] = Vector2.zero;
		gbPos[1] = Vector2.zero;
		tempGB = new Vector2[2];

		theCamera = Camera.main;
		// Used as the depth for ScreenToWorldPoint, so screen points map to the camera's distance
		// from z = 0.
		cameraDistance = -theCamera.transform.position.z;

		// Both tap paths below store 0, so once a choice is made this scene goes straight to draw.
		if (PlayerPrefs.GetInt("tutorial") == 0) {
			Application.LoadLevel("draw");
		}

		StartCoroutine(updateGui2(true));
	}
	public IEnumerator tryGUIAgain () {
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(updateGui2(false));
	}

	public void Update () {
		if (Screen.width/4 != lastButtonWidth) {
			StartCoroutine(updateGui2(true));
			// A width change, such as a rotation, keeps the layout recomputed every frame for
			// about one second afterwards.
			keepGoingTimer = 1;
		}
		lastButtonWidth = Screen.width / 4;
		if (keepGoingTimer > 0) {
			keepGoingTimer -= Time.deltaTime;
			StartCoroutine(updateGui2(false));
		}


		if (Input.GetMouseButtonDown(0)) {
			// Mouse y counts up from the bottom, so Screen.height - y is the distance from the
			// top. A tap is ignored only inside the Back button's top-left rect.
			if (Input.mousePosition.x > Screen.width / 4 || (-Input.mousePosition.y + Screen.height) > buttonHeight) {
				// Landscape: the right half stores advance 1 and the left half 0. Portrait: the
				// upper half stores 0 and the lower half 1.
				if (Screen.width > Screen.height) {
					if (Input.mousePosition.x >= Screen.width / 2) {
						PlayerPrefs.SetInt("tutorial", 0);
						PlayerPrefs.SetInt("advance", 1);
						PlayerPrefs.Save();
						Application.LoadLevel("draw");
					} else {
						PlayerPrefs.SetInt("tutorial", 0);
						PlayerPrefs.SetInt("advance", 0);
						PlayerPrefs.Save();
						Application.LoadLevel("draw");
					}
				} else {
					if (Screen.height > Screen.width && -Input.mousePosition.y + Screen.height < Screen.height / 2) {
						PlayerPrefs.SetInt("tutorial", 0);
						PlayerPrefs.SetInt("advance", 0);
						PlayerPrefs.Save();
						Application.LoadLevel("draw");
					} else {
						PlayerPrefs.SetInt("tutorial", 0);
						PlayerPrefs.SetInt("advance", 1);
						PlayerPrefs.Save();
						Application.LoadLevel("draw");
					}
				}
			}
		}
	}

	public void OnGUI () {
		int shortest = Screen.width;
		
		if (Screen.height < shortest) {
			shortest = Screen.height;
		}
		if (shortest != lastShortest) {
			StartCoroutine(updateGui2(false));
			StartCoroutine(updateGui2(true));
		}
		lastShortest = shortest;
		buttonStyle.fontSize = (int)(shortest * fontRatio);
		buttonHeight = (int)(shortest * settingsButtonPercentage);
		buttonStyle2.fontSize = (int)(shortest * fontRatio);

		GUI.backgroundColor = buttonBackgroundColor;

		if (GUI.Button(new Rect(0, 0, Screen.width / 4, buttonHeight), "Back", buttonStyle)) {
			Application.LoadLevel("menu3");
		}
		if (displayOptions) {
			GUI.backgroundColor = buttonBackgroundColor2;
			Vector2 border = gbSpacing * shortest;
			// y is flipped from screen space into GUI space. Subtracting Screen.width/8 centres
			// the quarter-width caption on the panel's first child before the border offset is
			// applied.
			GUI.Button(new Rect(tempGB[0].x - Screen.width/8 - border.x, -tempGB[0].y + Screen.height - buttonHeight * guiButtonHeightScale / 2 - border.y, Screen.width / 4, buttonHeight * guiButtonHeightScale), "Basic Settings", buttonStyle2);
			GUI.Button(new Rect(tempGB[1].x - Screen.width/8 - border.x, -tempGB[1].y + Screen.height - buttonHeight * guiButtonHeightScale / 2 - border.y, Screen.width / 4, buttonHeight * guiButtonHeightScale), "Advanced Settings", buttonStyle2);
		}
	}	
	public IEnumerator updateGui2 (bool start) {
		if (start) {
			// Waits about two frames before enabling the captions. A false call made before any
			// true call does nothing.
			yield return new WaitForSeconds(Time.deltaTime * 2);
			displayOptions = true;
		}
		if (displayOptions) {
			
			// This is the middle of the area below the Back row. With height 1000 and buttonHeight
			// 100 it is 550 from the top, which is y = 450 in screen space.
			Vector3 center1 = new Vector3(Screen.width / 2, -((Screen.height - buttonHeight) / 2  + buttonHeight) + Screen.height, cameraDistance);
			Vector3 center2 = new Vector3(Screen.width / 2, -((Screen.height - buttonHeight) / 2  + buttonHeight) + Screen.height, cameraDistance);
			// In that example, portrait moves the centres 225 up and down, to the middles of the
			// upper and lower halves.
			if (Screen.width > Screen.height) {
				center1.x -= Screen.width / 4;
				center2.x += Screen.width / 4;
			} else {
				center1.y += (Screen.height - buttonHeight) / 4;
				center2.y -= (Screen.height - buttonHeight) / 4;
			}

			float shortestOrtho;
			// Panels scale with the view's world height in landscape and its world width in
			// portrait.
			shortestOrtho = theCamera.orthographicSize * 2 * gui2ScalePercentage.y;
			if(Screen.height > Screen.width) {
				shortestOrtho = theCamera.orthographicSize * 2 * theCamera.aspect * gui2ScalePercentage.x;
			}
	
			gui2.transform.position = theCamera.ScreenToWorldPoint(center1);
			gbPos[0] = gui2.transform.GetChild(0).position;
			gui2.transform.localScale = Vector3.one * shortestOrtho;
			gui3.transform.position = theCamera.ScreenToWorldPoint(center2);
			gbPos[1] = gui3.transform.GetChild(0).position;
			gui3.transform.localScale = Vector3.one * shortestOrtho * gui3ScaleScale;
			gui3.transform.GetChild(gui3.transform.childCount - 2).GetComponent<LineRenderer>().widthMultiplier = originalLineWidth * shortestOrtho;
			gui3.transform.GetChild(gui3.transform.childCount - 1).GetComponent<LineRenderer>().widthMultiplier = originalLineWidth * shortestOrtho;


			tempGB[0] = theCamera.WorldToScreenPoint(new Vector3(gbPos[0].x, gbPos[0].y, 0));
			tempGB[1] = theCamera.WorldToScreenPoint(new Vector3(gbPos[1].x, gbPos[1].y, 0));


			// Landscape uses a full-height vertical bar through y = 0. Portrait uses a full-width
			// bar at the world height of screen row Screen.height / 2 + buttonHeight / 2.
			if (Screen.width > Screen.height) {
				Vector3 dividerScale = divider.transform.localScale;
				dividerScale.x = thinness;
				dividerScale.y = theCamera.orthographicSize * 2;
				divider.transform.localScale = dividerScale;
				Vector3 dividerPos = divider.transform.position;
				dividerPos.y = 0;
				divider.transform.position = dividerPos;
			} else {
				Vector3 yAmount = theCamera.ScreenToWorldPoint(new Vector3(0, Screen.height / 2 + buttonHeight / 2, cameraDistance));
				Vector3 dividerScale = divider.transform.localScale;
				dividerScale.x = theCamera.orthographicSize * 2 * theCamera.aspect;
				dividerScale.y = thinness;
				divider.transform.localScale = dividerScale;
				Vector3 dividerPos = divider.transform.position;
				dividerPos.y = yAmount.y;
				divider.transform.position = dividerPos;
			}
		}
	}
}
