/*
 * Keeps one end of a drawn line tied to this trigger object and joins ends that touch. Each
 * instance owns one position index of the line's LineRenderer. setUp must run before Start,
 * because Start reads lineObj.
 */
using UnityEngine;

public class snap : MonoBehaviour {
	public GameObject main;
	public GameObject lineObj;
	public bool allowSnap;
	public int linePosIndex;

	private LineRenderer rend;
	public void setUp (GameObject ob, int num, GameObject m) {
		main = m;
		lineObj = ob;
		linePosIndex = num;
		allowSnap = true;
		transform.name = transform.name + lineObj.name;
	}
	public void Start () {
		rend = lineObj.transform.GetComponent<LineRenderer>();
	}
	public void Update () {
	}
	public void setLineToPos () {
		rend.SetPosition(linePosIndex, transform.position);
	}

	/// <summary>
	/// Moves only this end onto the other one, which stays where it is.
	/// </summary>
	public void snapToClosest (GameObject other) {
		transform.position = other.transform.position;
		rend.SetPosition(linePosIndex, transform.position);
	}
	public void snapToAverage (GameObject other) {
		Vector3 average = (transform.position + other.transform.position) / 2;
		transform.position = average;
		other.transform.position = average;

		rend.SetPosition(linePosIndex, average);
		other.GetComponent<snap>().setLineToPos();
	}
	/// <summary>
	/// After setUp, an end snaps at most once, because every branch below clears allowSnap on both
	/// ends. While the draw component's snapping is off, a contact only disables both ends. When
	/// both ends can still move they meet halfway; otherwise the movable end jumps onto the fixed
	/// one.
	/// </summary>
	public void OnTriggerEnter (Collider other) {
		if (other.tag == "snap") {
			if (main.GetComponent<draw>().snapping == false) {
				allowSnap = false;
				other.transform.GetComponent<snap>().allowSnap = false;
			} else {
				if (transform.position != other.transform.position) {
					if (allowSnap && other.transform.GetComponent<snap>().allowSnap) {
						snapToAverage(other.transform.gameObject);
					} else if (allowSnap) {
						snapToClosest(other.transform.gameObject);
					} else if (other.transform.GetComponent<snap>().allowSnap) {
						other.transform.GetComponent<snap>().snapToClosest(this.gameObject);
					}
					allowSnap = false;
					other.transform.GetComponent<snap>().allowSnap = false;
				}
			}
		}
	}
}
