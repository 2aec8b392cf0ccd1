/*
 * Each frame paints this object's renderer with its colorLerpp colour, and paints each otherObj
 * renderer with that hue shifted by the matching shiftForSecond entry.
 */
using UnityEngine;
using System;

[Serializable]
public class bounce1 : MonoBehaviour {
	private Renderer rend;
	public GameObject[] otherObj;
	public float[] shiftForSecond;
	private Renderer[] otherRend;

	// Use this for initialization
	public void Start() {
		rend = transform.GetComponent<Renderer>();
		otherRend = new Renderer[otherObj.Length];

		for ( int i = 0; i < otherObj.Length; i++ ){
			otherRend[i] = otherObj[i].transform.GetComponent<Renderer>();
		}
	}
	
	// Update is called once per frame
	public void Update() {
		rend.material.color = transform.GetComponent<colorLerpp>().getColor();
		// shiftForSecond is read in step with otherObj, so it needs at least as many entries.
		for ( int i = 0; i < otherRend.Length; i++ )
			otherRend[i].material.color = transform.GetComponent<colorLerpp>().getOppositeColor(shiftForSecond[i]);
	}
}
