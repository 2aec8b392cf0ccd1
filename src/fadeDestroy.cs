/*
 * Gathers this object's renderer, if it has one, and each direct child's renderer, then paints
 * them all with nextColor at full alpha. Alpha then falls with the remaining fadeTime. When the
 * time runs out, the object and its children are destroyed.
 */
using UnityEngine;
using System;

[Serializable]
public class fadeDestroy : MonoBehaviour {
	public GameObject overlord;

	public float fadeTime;
	public float maxFadeTime;
	public Color nextColor;
	public Renderer[] rend;

	public void Start() {
		overlord = GameObject.Find("overlord");

		maxFadeTime = overlord.GetComponent<overlord>().maxFadeTime;
		fadeTime = maxFadeTime;
		// spawn assigns nextColor right after Instantiate, which comes before Start, so only the
		// alpha is forced opaque here.
		nextColor.a = 1;

		if( transform.GetComponent<Renderer>() != null ){
			rend = new Renderer[ 1 + transform.childCount ];
			rend[0] = transform.GetComponent<Renderer>();

			setChildrenRends(1);
		}
		else{
			rend = new Renderer[ transform.childCount ];
			setChildrenRends(0);
		}

		setColor(nextColor);
	}

	/// <summary>
	/// Fills rend from index num onward, one slot per child; a child without a Renderer leaves a
	/// null slot.
	/// </summary>
	public void setChildrenRends(int num){
		for( int i = 0; i < transform.childCount; i++ ){
			rend[num] = transform.GetChild(i).GetComponent<Renderer>();
			num++;
		}
	}
	
	// Update is called once per frame
	public void Update() {
		fadeTime -= Time.deltaTime;
		updateFade();
		if ( fadeTime <= 0 ){
			destroyChildren();
			Destroy(gameObject);
		}
	}

	public void destroyChildren() {
		for( int i = 0; i < transform.childCount; i++ ){
			Destroy( transform.GetChild(i).gameObject );
		}
	}

	public void updateFade() {
		for ( int i = 0; i < rend.Length; i++){
			Color tempC = rend[i].material.color;
			// Alpha is the fraction of time left, for example 0.5 s left of 2 s gives 0.25.
			tempC.a = fadeTime / maxFadeTime;
			rend[i].material.color = tempC;
		}
	}

	public void setColor(Color temp) {
		for( int i = 0; i < rend.Length; i++ ){
			rend[i].material.color = temp;
		}
	}
}
