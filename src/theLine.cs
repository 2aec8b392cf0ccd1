/*
 * While go is set, colours the line's start and end each frame from the colorLerperLine components
 * on its first and second children.
 */
using UnityEngine;

public class theLine : MonoBehaviour {
	public LineRenderer myRend;
	public bool go;

	public void Start () {
		myRend = transform.GetComponent<LineRenderer>();
	}
	public void Update () {
		if (go) {
			myRend.SetColors(transform.GetChild(0).GetComponent<colorLerperLine>().getColor(), transform.GetChild(1).GetComponent<colorLerperLine>().getColor());
		}
	}
	public void setUp (int whichChild) {
		transform.GetChild(whichChild).GetComponent<colorLerperLine>().setUp();
	}
}
