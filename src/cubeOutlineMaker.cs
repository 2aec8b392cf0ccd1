/*
 * Builds the twelve edges of a unit cube as children. For each axis i, it places four thin pillars
 * stretched along that axis at the ±0.5 corners of the other two axes.
 */
using UnityEngine;
using System;

[Serializable]
public class cubeOutlineMaker : MonoBehaviour {
	public GameObject cubePillar;
	public float thickness;

	public void Start() {
		Vector3 temp = Vector3.zero;
		temp[0] = 7;
		print(temp);
		GameObject toMake = null;

		for(int i = 0; i < 3; i++){
			for(int j = 0; j < 4; j++){
				toMake = Instantiate(cubePillar, Vector3.zero, Quaternion.identity);
				toMake.transform.parent = transform;
				temp = Vector3.zero;
				// For j = 0 to 3, the two offsets give the signs (-,-), (-,+), (+,+) and (+,-),
				// which walk the four corners in order.
				temp[(i+1)%3] = .5f * (j / 2 * 2 - 1);
				temp[(i+2)%3] = .5f * ((j+1) % 4 / 2 * 2 - 1 );
				toMake.transform.localPosition = temp;

				temp = Vector3.one * thickness;
				temp[i] = 1;

				toMake.transform.localScale = temp;
			}
		}
	}

	public void Update() {
		
	}
}
