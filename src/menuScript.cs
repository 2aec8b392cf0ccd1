/*
 * Runs the main menu: a full-screen overlay fades out at start while four corner buttons grow in
 * and a two-layer title fades in. Start arms fadeTimer and FixedUpdate counts it down to drive the
 * overlay's alpha. OnGUI reads the same timer through getFadeToOne to size the buttons and set the
 * title's alpha, so both animations end together. Buttons and fonts scale with the shorter screen
 * side.
 */
using UnityEngine;

public class menuScript : MonoBehaviour {
	public GUIStyle buttonStyle;
	public GUIStyle titleStyle;

	public Vector2 drawButtonPercentages;
	public float spacingPercentage;

	public float mainFontRatio;
	public float fontRatio;
	public float shiftRatio;
	public float shiftColor;

	public Color titleBackDropColor;
	public float divisionBackdropRate;

	public Color backgroundColor;

	public float perfectRatio;
	public float fadeTime;
	public float fadePower;
	private float fadeTimer;

	public GameObject fadeObj;
	private Renderer fadeRend;

	private int lastShortest;
	private float justStarted;
	private Camera myCamera;
	public void Start () {
		Screen.orientation = ScreenOrientation.Portrait;

		myCamera = Camera.main;
		// The countdown starts full, so the overlay starts opaque and getFadeToOne starts at 0.
		fadeTimer = fadeTime;
		fadeRend = fadeObj.GetComponent<Renderer>();
	}
	public void FixedUpdate () {
		if (fadeTimer > 0) {
			fadeTimer -= Time.deltaTime;
			if (fadeTime > 0) {
				// Alpha falls linearly with the time left: with fadeTime 2 and 0.5 left, alpha is
				// 0.25.
				float percent = fadeTimer / fadeTime;
				Color lastColor = fadeRend.material.color;
				lastColor.a = percent;
				fadeRend.material.color = lastColor;
			} else {
				Color lastColor2 = fadeRend.material.color;
				lastColor2.a = 0;
				fadeRend.material.color = lastColor2;
			}
			if (fadeTimer < 0) {
				fadeTimer = 0;
			}

			// Stretches the overlay over the camera view, which is orthographicSize * 2 units tall
			// and that times aspect wide.
			float height = myCamera.orthographicSize * 2;
			Vector3 scale = fadeObj.transform.localScale;
			scale.y = height;
			fadeObj.transform.localScale = scale;
			float width = fadeObj.transform.localScale.y * myCamera.aspect;
			Vector3 scale2 = fadeObj.transform.localScale;
			scale2.x = width;
			fadeObj.transform.localScale = scale2;
		}
	}
	/// <summary>
	/// Rises from 0 to 1 as the timer runs down. With fadePower 2 at the halfway point it gives 1 -
	/// 0.5^2 = 0.75, so larger powers grow faster early.
	/// </summary>
	public float getFadeToOne () {
		return (1 - Mathf.Pow(fadeTimer / fadeTime, fadePower));
	}
	public void OnGUI () {
		Vector2 drawButtonCenter = new Vector2();
		drawButtonCenter.x = Screen.width / 2;
		drawButtonCenter.y = Screen.height / 2;
		int shortest = Screen.width;
		
		if (Screen.height < shortest) {
			shortest = Screen.height;
		}

		buttonStyle.fontSize = (int)(shortest * fontRatio);
		int spacing = (int)(shortest * spacingPercentage);

		GUI.backgroundColor = backgroundColor;
		buttonStyle.normal.textColor = Color.white;

		int drawButtonWidth = (int)(drawButtonPercentages.x * shortest);
		Rect drawRect = new Rect();
		drawRect.width = drawButtonPercentages.x * shortest * getFadeToOne();
		drawRect.height = drawButtonPercentages.y * shortest * getFadeToOne();
		// Subtracting half the current width and adding half the full width pins the button's
		// centre at spacing plus half its full size, so it grows outward from there.
		drawRect.x = spacing - drawRect.width / 2 + drawButtonWidth / 2;
		drawRect.y = spacing - drawRect.height / 2 + drawButtonPercentages.y * shortest / 2;
		if (GUI.Button(drawRect, "Draw", buttonStyle)) {
			Application.LoadLevel("draw");
		}

		// Width and height carry over between buttons; only x changes here, and y changes too for
		// the bottom row.
		drawRect.x = Screen.width - drawRect.width / 2 - spacing - drawButtonWidth / 2;
		if (GUI.Button(drawRect, "Tutorial", buttonStyle)) {
			if (PlayerPrefs.GetInt("tutorial") == 0) { Application.LoadLevel("draw"); }
			Application.LoadLevel("tutorial");
		}

		drawRect.x = spacing + drawButtonWidth / 2 - drawRect.width / 2;
		drawRect.y = Screen.height - drawRect.height / 2 - spacing - drawButtonPercentages.y * shortest / 2;
		if (GUI.Button(drawRect, "Credits", buttonStyle)) {
			Application.LoadLevel("Credits");
		}

		drawRect.x = Screen.width - drawRect.width / 2 - spacing - drawButtonWidth / 2;
		if (GUI.Button(drawRect, "Close", buttonStyle)) {
			Application.Quit();
		}

		GUI.backgroundColor = Color.white;
		titleStyle.fontSize = (int)(shortest * mainFontRatio);
		// The shadow copy is drawn first, moved up and left by shiftRatio * shortest, and is not
		// faded.
		titleStyle.normal.textColor = ((transform.GetComponent<matColorLerp>().getOppositeColor(shiftColor) + titleBackDropColor) / divisionBackdropRate);
		float perfectHeight = perfectRatio * Screen.height;
		// The 1000 by 1000 rect is centred at half the screen width and perfectRatio of its
		// height.
		GUI.Label(new Rect(Screen.width / 2 - 500 - shiftRatio * shortest, perfectHeight - 500 - shiftRatio * shortest, 1000, 1000), "Symmetry Draw", titleStyle);

		titleStyle.normal.textColor = transform.GetComponent<matColorLerp>().getOppositeColor(shiftColor);
		Color newTitleCol = titleStyle.normal.textColor;
		newTitleCol.a = getFadeToOne();
		titleStyle.normal.textColor = newTitleCol;
		GUI.Label(new Rect(Screen.width / 2 - 500, perfectHeight - 500, 1000, 1000), "Symmetry Draw", titleStyle);
	}
}
