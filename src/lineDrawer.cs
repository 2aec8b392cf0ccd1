/*
 * Each frame, points this object's LineRenderer at two scene objects named by splitting this
 * object's name at its first ampersand.
 */
using UnityEngine;
using System;

[System.Serializable]
public class lineDrawer : MonoBehaviour {
	public GameObject[] endpoints;
	public LineRenderer rend;
	public virtual void Start () {
		this.rend = (transform.GetComponent<LineRenderer>());
		// For a name like Left&Right, this finds Left and Right; a name without an ampersand gives
		// -1, and Substring then throws.
		var separatorIndex = this.transform.name.IndexOf("&");
		this.endpoints[0] = GameObject.Find(transform.name.Substring(0, separatorIndex));
		this.endpoints[1] = GameObject.Find(transform.name.Substring((separatorIndex + 1), (transform.name.Length - (separatorIndex + 1))));
	}
	public virtual void Update () {
		this.setPoints();
	}
	public virtual void setPoints () {
		var i = 0;
		while (i < this.endpoints.Length)
		{
			this.rend.SetPosition(i, this.endpoints[i].transform.position);
			i = (i + 1);
		}
	}
}
