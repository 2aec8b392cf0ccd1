/*
 * Lets the mouse drag and throw bouncers. On press, it selects the nearest wallTrigger object
 * whose name starts with bouncer and zeroes its move rate. While the button is held, it moves that
 * object to the cursor and records its recent displacement. On release, it passes a velocity built
 * from that displacement to bounce.setNewMoveRates.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class finger : MonoBehaviour {
	public GameObject selectedObj;
	public float delayM;
	public Vector2 lastMoveDirs;
	public float multiplyAmount;
	public Vector2 minMaxTime;
	public UnityScript.Lang.Array captures;
	public int maxLength;
	public float timePressed;

	private Camera theCamera;
	private float cameraDistance;
	private Vector3 lastPos;

	public void Start() {
		theCamera = Camera.main;
		// Negating the camera's z gives the depth at which ScreenToWorldPoint lands on the z = 0
		// plane, when the camera faces along +z.
		cameraDistance = -theCamera.transform.position.z;
		captures = new UnityScript.Lang.Array();
	}
	
	// Update is called once per frame
	public void Update() {

		if ( Input.GetMouseButtonDown(0) ){
			setSelecObj();
			selectedObj.GetComponent<bounce>().stopp();

			captures.Clear();
			timePressed = 0;
		}

		if ( Input.GetMouseButton(0) ){

			timePressed += Time.deltaTime;
			// Each held frame starts a coroutine that stores the displacement from this frame's
			// position after delayM seconds, so lastMoveDirs lags the drag by delayM.
			StartCoroutine(setMoveDirs(selectedObj.transform.position));
			selectedObj.transform.position = theCamera.ScreenToWorldPoint(new Vector3( Input.mousePosition.x, Input.mousePosition.y, cameraDistance));
		}

		if ( Input.GetMouseButtonUp(0) ){
			// A press no longer than delayM counts as a tap and leaves the object still. A longer
			// press scales the last displacement by multiplyAmount, then divides by this frame's
			// deltaTime and by 10.
			if ( timePressed <= delayM )
				selectedObj.GetComponent<bounce>().setNewMoveRates(Vector2.zero * multiplyAmount);
			else
				selectedObj.GetComponent<bounce>().setNewMoveRates(lastMoveDirs * multiplyAmount / Time.deltaTime / 10);
		}

		if ( selectedObj != null )
			lastPos = selectedObj.transform.position;
	}

	public void setSelecObj() {
		GameObject[] potentialSelect = GameObject.FindGameObjectsWithTag("wallTrigger");
		int theOne = 0;

		Vector3 mouseWorldPos = theCamera.ScreenToWorldPoint(new Vector3( Input.mousePosition.x, Input.mousePosition.y, cameraDistance));
		
		// Starts from index 0 and switches to any bouncer that is closer to the cursor, or to any
		// bouncer when the current pick is not one. Every wallTrigger name needs at least seven
		// characters for Substring.
		for ( int i = 0; i < potentialSelect.Length; i++ )
			if ( potentialSelect[i].transform.name.Substring(0,7) == "bouncer")
				if ( Vector3.Distance(mouseWorldPos, potentialSelect[i].transform.position) < Vector3.Distance(mouseWorldPos, potentialSelect[theOne].transform.position) || potentialSelect[theOne].transform.name.Substring(0,7) != "bouncer" )
					theOne = i;
		
		selectedObj = potentialSelect[theOne];
	}

	/// <summary>
	/// Pops entries from the end and adds each divided by the square of the count left after the
	/// pop. The sum is then divided by half the starting count, using integer division.
	/// </summary>
	public Vector2 getAccumVel() {
		Vector2 returnVec = Vector2.zero;
		int tempL = captures.length;
		Vector2 temp = new Vector2();
		for( ; captures.length > 1; returnVec += temp / ( captures.length * captures.length ) ){
			temp = (Vector2)captures.Pop();
		}

		returnVec /= ( tempL / 2 );

		return returnVec;
	}

	/// <summary>
	/// Pops and prints entries until index num is the last one, then pops and returns it, which
	/// leaves num entries.
	/// </summary>
	public object getAt(UnityScript.Lang.Array ar, int num) {
		while ( ar.length - 1 > num )
			print(ar.Pop());
		return ar.Pop();
	}

	public Vector2 multVec2(Vector2 v1, Vector2 v2) {
		v1.x = v1.x * v2.x;
		v1.y = v1.y * v2.y;

		return v1;
	}

	public Vector2 getInstantMoveDirs(Vector3 vec) {
		return new Vector2( selectedObj.transform.position.x - vec.x, selectedObj.transform.position.y - vec.y );
	}

	public IEnumerator setMoveDirs(Vector3 vec) {
		yield return new WaitForSeconds(delayM);
		lastMoveDirs.x = selectedObj.transform.position.x - vec.x;
		lastMoveDirs.y = selectedObj.transform.position.y - vec.y;
	}
}
