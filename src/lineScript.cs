/*
 * Builds one drawn line out of numbered segment objects named after this object plus an index,
 * parented to it. setNext links each new point to the previous segment unless that segment ends
 * the last stroke. Segment colours come from a colorLerpp component on the object named "colors",
 * or once from setLastColor. The counter lastLine is what draw1 reads, rewinds and resets for undo
 * and clear.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class lineScript : MonoBehaviour
{
    public GameObject lineObj;
    public int lastLine;
    public GameObject colors;
    public int currentColor;
    public int colorLength;
    private GameObject tempGO;
    private Color lastColor;
    private bool colorOverride;
    public virtual void Start()
    {
        lastLine = 0;
        colors = GameObject.Find("colors");
        currentColor = 0;
        // Looks up the shared "colors" object by name, so that object must exist when this starts.
        colorLength = colors.GetComponent<color>().colors.Length;
    }

    public virtual void Update()
    {
    }

    public virtual GameObject getLastLine()
    {
        return GameObject.Find(transform.name + lastLine);
    }

    /// <summary>
    /// theLastPoint is the segment count at the end of the previous stroke. If lastLine equals it,
    /// the first point of a new stroke is not joined back to that stroke. Each call adds one
    /// segment that starts as a single point at pos.
    /// </summary>
    public virtual void setNext(Vector3 pos, int theLastPoint)
    {
        if ((GameObject.Find(transform.name + lastLine) != null) && (lastLine != theLastPoint))
        {
            GameObject lastSegment = GameObject.Find(transform.name + lastLine);
            lastSegment.GetComponent<LineRenderer>().SetPosition(1, pos);
            // The joined segment shades from the colour it was created with to the current colour.
            lastSegment.GetComponent<LineRenderer>().SetColors(lastColor, colors.GetComponent<colorLerpp>().getColor());
            lastSegment.GetComponent<theLine>().setUp(1);
        }
        lastLine += 1;
        tempGO = UnityEngine.Object.Instantiate(lineObj, pos, transform.rotation);
        tempGO.transform.name = transform.name + lastLine;
        tempGO.GetComponent<LineRenderer>().SetPosition(0, pos);
        tempGO.GetComponent<LineRenderer>().SetPosition(1, pos);
        tempGO.transform.parent = transform;
        // A colour set by setLastColor is used for exactly one new segment, then sampling from
        // colorLerpp resumes.
        if (colorOverride)
        {
            colorOverride = false;
        }
        else
        {
            lastColor = colors.GetComponent<colorLerpp>().getColor();
        }
        tempGO.GetComponent<LineRenderer>().SetColors(lastColor, lastColor);
        tempGO.GetComponent<theLine>().setUp(0);
    }

    /// <summary>
    /// Works on tempGO, the segment most recently created by setNext, so it must follow at least
    /// one setNext call.
    /// </summary>
    public virtual void setLastLinePos2(Vector3 pos)
    {
        tempGO.GetComponent<LineRenderer>().SetPosition(1, pos);
        if (colorOverride)
        {
            colorOverride = false;
        }
        else
        {
            lastColor = colors.GetComponent<colorLerpp>().getColor();
        }
        tempGO.GetComponent<LineRenderer>().endColor = lastColor;
    }

    public virtual void reset()
    {
        for (int i = 1; i <= lastLine; i++)
        {
        }
    }

    /// <summary>
    /// Resets only the counter; destroying the segment objects is left to the caller, as
    /// draw1.destroyAll does.
    /// </summary>
    public virtual void clear()
    {
        lastLine = 0;
    }

    public virtual int getNumber()
    {
        return lastLine;
    }

    public virtual void setNumber(int num)
    {
        lastLine = num;
    }

    public virtual void setLastColor(Color _color)
    {
        lastColor = _color;
        colorOverride = true;
    }
}
