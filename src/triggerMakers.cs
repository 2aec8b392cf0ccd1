/*
 * Builds a border of copies of the overlord's trigger prefab around the camera view, all tagged
 * "wallTrigger": four walls just outside the edges and four angled pieces at the corners. Start
 * fetches the prefab and the width. The coroutine then waits half a second before it measures the
 * camera and places the pieces.
 */
using System.Collections;
using UnityEngine;

public class triggerMakers : MonoBehaviour {
	public GameObject overlord;
	public GameObject trigger;
	public Camera tempCamera;
	public float trigWidth;
	public int[] cornerRots;
	public void Start () {
		overlord = GameObject.Find("overlord");
		trigger = overlord.GetComponent<overlord>().trigger;
		trigWidth = overlord.GetComponent<overlord>().trigWidth;

		tempCamera = Camera.main;

		StartCoroutine(makeTriggers());
	}
	public IEnumerator makeTriggers () {
		yield return new WaitForSeconds(0.5f);
		// The view size is read after the wait. For orthographicSize 5 and aspect 0.5 it is 10
		// units tall and 5 wide.
		float height = tempCamera.orthographicSize * 2;
		float width = height * tempCamera.aspect;

		// The wall is centred half a wall width past the edge, so its inner face lies on the edge.
		// With width 5 and trigWidth 1, the centre is at x = -3 and the inner face at -2.5.
		GameObject tempGO = Instantiate(trigger, new Vector3(-width / 2 - trigWidth / 2, 0, 0), Quaternion.identity);
		// Each wall is 2 * trigWidth longer than its edge, so neighbouring walls overlap at the
		// corners.
		tempGO.transform.localScale = new Vector3(trigWidth, height + trigWidth * 2, trigWidth);
		tempGO.transform.name = "leftTrigger";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(width / 2 + trigWidth / 2, 0, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(trigWidth, height + trigWidth * 2, trigWidth);
		tempGO.transform.name = "rightTrigger";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(0, height / 2 + trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(width + trigWidth * 2, trigWidth, trigWidth);
		tempGO.transform.name = "upTrigger";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(0, -height / 2 - trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(width + trigWidth * 2, trigWidth, trigWidth);
		tempGO.transform.name = "downTrigger";
		tempGO.transform.tag = "wallTrigger";
		
		// Each corner piece starts where two walls meet and is height / 2 long. It is turned by
		// its cornerRots entry, so cornerRots needs at least four entries. It is then shifted half
		// a wall width along its own rotated y axis: up for the bottom pieces, down for the top
		// ones.
		tempGO = Instantiate(trigger, new Vector3(-width / 2 - trigWidth / 2, -height / 2 - trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(height / 2, trigWidth, trigWidth);
		tempGO.transform.Rotate(0, 0, -cornerRots[0]);
		tempGO.transform.Translate(0, trigWidth / 2, 0, Space.Self);
		tempGO.transform.name = "bottomLeft";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(width / 2 + trigWidth / 2, -height / 2 - trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(height / 2, trigWidth, trigWidth);
		tempGO.transform.Rotate(0, 0, cornerRots[1]);
		tempGO.transform.Translate(0, trigWidth / 2, 0, Space.Self);
		tempGO.transform.name = "bottomRight";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(-width / 2 - trigWidth / 2, height / 2 + trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(height / 2, trigWidth, trigWidth);
		tempGO.transform.Rotate(0, 0, cornerRots[2]);
		tempGO.transform.Translate(0, -trigWidth / 2, 0, Space.Self);
		tempGO.transform.name = "topLeft";
		tempGO.transform.tag = "wallTrigger";

		tempGO = Instantiate(trigger, new Vector3(width / 2 + trigWidth / 2, height / 2 + trigWidth / 2, 0), Quaternion.identity);
		tempGO.transform.localScale = new Vector3(height / 2, trigWidth, trigWidth);
		tempGO.transform.Rotate(0, 0, -cornerRots[3]);
		tempGO.transform.Translate(0, -trigWidth / 2, 0, Space.Self);
		
		tempGO.transform.name = "topRight";
		tempGO.transform.tag = "wallTrigger";
	}
	public void Update () {
	}
}
