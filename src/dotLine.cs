/*
 * Draws a line that grows between two points, holds, then shrinks away, with a dot at each end.
 * setUp runs first and ends hidden. Each activate then sets the end points and material and starts
 * stage 1, and Update moves through the stages with Time.deltaTime.
 */
using UnityEngine;

public class dotLine : MonoBehaviour {
	public float lineTime1;
	public float lineTime2;
	public float pauseTime;
	public float dotScale;

	LineRenderer myRend;
	Vector3 from;
	Vector3 to;
	float timer;
	// 0 hidden, 1 growing from "from" to "to", 2 staying, 3 shrinking towards "to".
	int stage;

	public void setUp (float time1, float time2, float pTime, float lineThickness, float pointScale) {
		lineTime1 = time1;
		lineTime2 = time2;
		pauseTime = pTime;
		dotScale = pointScale;

		myRend = transform.GetComponent<LineRenderer>();
		myRend.widthMultiplier = lineThickness;
		// Every child is scaled, and place expects at least two children for the end dots.
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localScale = Vector3.one * dotScale;

		hide();
	}

	public void activate (Vector3 start, Vector3 end, Material mat) {
		from = start;
		to = end;
		myRend.material = mat;
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).GetComponent<Renderer>().material = mat;
			transform.GetChild(i).gameObject.SetActive(true);
		}
		myRend.enabled = true;
		stage = 1;
		timer = 0;
		// The line starts with zero length at "from".
		place(from, from);
	}

	void Update () {
		if (stage == 0)
			return;

		timer += Time.deltaTime;

		if (stage == 1){
			// Lerp clamps its fraction, so a frame that runs past lineTime1 still ends the line
			// exactly at "to".
			place(from, Vector3.Lerp(from, to, timer / lineTime1));
			if (timer >= lineTime1){
				stage = 2;
				// The timer restarts at zero, dropping any overshoot.
				timer = 0;
			}
		}else if (stage == 2){
			if (timer >= pauseTime){
				stage = 3;
				timer = 0;
			}
		}else{
			// In stage 3 the tail runs from "from" to "to" while the head stays at "to".
			place(Vector3.Lerp(from, to, timer / lineTime2), to);
			if (timer >= lineTime2)
				hide();
		}
	}

	// The line runs from a to b, with a dot at each end.
	void place (Vector3 a, Vector3 b) {
		myRend.SetPosition(0, a);
		myRend.SetPosition(1, b);
		transform.GetChild(0).position = a;
		transform.GetChild(1).position = b;
	}

	void hide () {
		stage = 0;
		myRend.enabled = false;
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(false);
	}
}
