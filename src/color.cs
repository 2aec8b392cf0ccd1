/*
 * Component exposing an inspector-editable array of colors; its Start and Update do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class color : MonoBehaviour {
	public Color[]  colors;
	public virtual void Start () {
	}
	public virtual void Update () {
	}
}
