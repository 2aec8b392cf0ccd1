/*
 * Plots y = x raised to thePower every frame on a LineRenderer that Start instantiates from
 * lineObj.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class drawFun : MonoBehaviour
{
    public GameObject lineObj;
    public LineRenderer lineRend;
    public int numLines;
    public float thePower;
    private GameObject tempGO;
    public virtual void Start()
    {
        tempGO = UnityEngine.Object.Instantiate(lineObj, Vector3.zero, Quaternion.identity);
        lineRend = tempGO.GetComponent<LineRenderer>();
    }

    public virtual float theFunction(float num, float power)
    {
        return Mathf.Pow(num, power);
    }

    public virtual void Update()
    {
        // Six extra slots are allocated, and the curve fills indices 6 onward. Point i has x = (i
        // - 6) / numLines, so numLines 4 gives x = 0, 0.25, 0.5, 0.75.
        Vector3[] points = new Vector3[numLines + 6];
        Vector3 point = Vector3.zero;
        for (int i = 6; i < points.Length; i++)
        {
            point.Set((1f * (i - 6)) / numLines, theFunction((1f * (i - 6)) / numLines, thePower), 0f);
            points[i] = point;
        }
        lineRend.positionCount = points.Length;
        lineRend.SetPositions(points);
    }
}
