using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
/// <summary>
/// Draws each stroke twice, once as drawn on lineA and once mirrored on lineB, and keeps a stack of
/// segment counts so whole strokes can be undone.
/// </summary>
[Serializable]
public class draw1 : MonoBehaviour
{
    /// <summary>
    /// Per-axis multiplier for the mirror copy; the GUI only ever negates it, so components stay at
    /// +1 or -1 if they start there.
    /// </summary>
    public Vector2 axis;
    public bool switchTheTwo;
    public GameObject lineA;
    public GameObject lineB;
    public Camera theCamera;
    public float cameraDistance;
    private Vector3 lastPos;
    private Vector3 tempVec;
    public bool xSym;
    public bool ySym;
    public bool tempBool;
    public string message;
    public float settingsButtonPercentage;
    public float settingsButtonSpacingPercentage;
    public bool sideMenuOpen;
    public Vector2 sideMenuPos;
    private int sideMenuRate;
    public float sideMenuTime;
    public float sideMenuWidthPercentage;
    public Vector2 sideMenuButtonPercentages;
    public bool tutorial;
    public int tutorialStage;
    public GUIStyle guiStyle;
    public GUIStyle buttonStyle;
    public GUIStyle settings;
    public int lastSideMenuWidth;
    /// <summary>
    /// Indexes 0 and 1 are toggled together by the graph-lines button; 2 and 3 are the diagonal
    /// lines picked by updateDiagGraphLines.
    /// </summary>
    public GameObject[] axiis;
    private Vector2 sideButtonLimits;
    private bool doDraw;
    public Vector2 linesMoniter;
    /// <summary>
    /// Stack of lineA segment counts, one pushed per mouse release; undo pops back to the previous
    /// entry.
    /// </summary>
    public UnityScript.Lang.Array lineNumbers;
    public Rect lastUndoRect;
    private GameObject tempGO;
    private bool iJustUndid;
    public draw1()
    {
    }
    public virtual void Start()
    {
        lineNumbers = new UnityScript.Lang.Array();
        theCamera = Camera.main;
        sideMenuOpen = false;
        int num = Screen.width;
        if (Screen.height < num)
        {
            num = Screen.height;
        }
        // Starts the side menu fully off screen to the left, at minus its width in pixels.
        sideMenuPos.x = -sideMenuWidthPercentage * num;
        tutorial = PlayerPrefs.GetInt("Tutorial") == 1;
        if (tutorial)
        {
            tutorialStage = 0;
            sideMenuOpen = true;
        }
        else
        {
            // Any stage other than 0 takes the tutorial as finished when it is off.
            tutorialStage = 8;
        }
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Presses inside the settings/undo area (or the open menu) start no stroke; mouse y is
            // flipped to GUI coordinates, where y grows downward.
            if ((Input.mousePosition.x < sideButtonLimits.x) && ((-Input.mousePosition.y + Screen.height) < sideButtonLimits.y))
            {
                doDraw = false;
            }
            else
            {
                doDraw = true;
                // Remembers the segment count before this stroke starts.
                linesMoniter.x = lineA.GetComponent<lineScript>().getNumber();
                print("New Line");
                iJustUndid = false;
            }
        }
        if (Input.GetMouseButton(0) && doDraw)
        {
            tempVec = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cameraDistance));
            // Skips frames where the pointer has not moved, so no zero-length segments are made.
            if (tempVec != lastPos)
            {
                // The second argument stops setNext from finishing the last segment of the
                // previous stroke, which would join the two strokes.
                lineA.GetComponent<lineScript>().setNext(tempVec, (int) linesMoniter.y);
                lineB.GetComponent<lineScript>().setNext(switchIt(tempVec), (int) linesMoniter.y);
                lastPos = tempVec;
            }
        }
        if (Input.GetMouseButtonUp(0) && doDraw)
        {
            lineA.GetComponent<lineScript>().reset();
            lineB.GetComponent<lineScript>().reset();
            // The count after release marks the end of this stroke. Example: strokes of 5 and 3
            // segments leave the stack as 5, 8.
            linesMoniter.y = lineA.GetComponent<lineScript>().getNumber();
            lineNumbers.Push(linesMoniter.y);
        }
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            print(lineNumbers);
        }
        if (Input.GetKeyDown("u"))
        {
            undo();
        }
    }

    /// <summary>
    /// Mirrors a point: scales x and y by axis, then swaps them for the diagonal. Example: axis
    /// (-1,1) with swap maps (2,3) to (3,-2).
    /// </summary>
    public virtual Vector3 switchIt(Vector3 temp)
    {
        temp.x = temp.x * axis.x;
        temp.y = temp.y * axis.y;
        if (switchTheTwo)
        {
            float num = temp.x;
            temp.x = temp.y;
            temp.y = num;
        }
        return temp;
    }

    /// <summary>
    /// Removes the newest stroke. With stack 5, 8 it pops 8, peeks 5, destroys segments 6 to 8 on
    /// both lines and sets both counters back to 5. With one entry it removes everything from
    /// segment 1.
    /// </summary>
    public virtual void undo()
    {
        if (lineNumbers.length > 0)
        {
            int num2 = RuntimeServices.UnboxInt32(lineNumbers.Pop());
            print(num2 + "<- N");
            int num3 = 0;
            int num4 = 0;
            if (lineNumbers.length > 0)
            {
                num3 = RuntimeServices.UnboxInt32(lineNumbers.Pop());
                // The entries before the top are only read, so they are pushed back in their
                // original order.
                if (lineNumbers.length > 0)
                {
                    num4 = RuntimeServices.UnboxInt32(lineNumbers.Pop());
                    lineNumbers.Add(num4);
                }
                else
                {
                    num4 = 0;
                }
                lineNumbers.Add(num3);
            }
            else
            {
                num3 = 0;
            }
            for (int i = num3 + 1; i <= num2; i++)
            {
                // Segments are found by name, the line's name plus its index, as lineScript names
                // them.
                tempGO = GameObject.Find(lineA.transform.name + i);
                MonoBehaviour.Destroy(tempGO.gameObject);
                tempGO = GameObject.Find(lineB.transform.name + i);
                MonoBehaviour.Destroy(tempGO.gameObject);
            }
            linesMoniter.y = num3;
            linesMoniter.x = num4;
            lineA.GetComponent<lineScript>().setNumber((int) linesMoniter.y);
            lineB.GetComponent<lineScript>().setNumber((int) linesMoniter.y);
        }
    }

    public virtual void destroyAll()
    {
        GameObject[] objArray = GameObject.FindGameObjectsWithTag("setLine");
        for (int i = 0; i < objArray.Length; i++)
        {
            MonoBehaviour.Destroy(objArray[i].gameObject);
        }
        lineA.GetComponent<lineScript>().clear();
        lineB.GetComponent<lineScript>().clear();
        // Also empties the undo stack, so undo after a clear does nothing.
        lineNumbers.Clear();
        linesMoniter = Vector2.zero;
    }

    public virtual void OnGUI()
    {
        // All sizes scale with the shorter screen side, so the layout keeps its proportions when
        // rotated.
        int num = Screen.width;
        if (Screen.height < num)
        {
            num = Screen.height;
            guiStyle.fontSize = (int) (Screen.width / 52.5f);
        }
        else
        {
            guiStyle.fontSize = Screen.height / 55;
        }
        buttonStyle.fontSize = guiStyle.fontSize;
        lastSideMenuWidth = (int) (sideMenuWidthPercentage * num);
        int num2 = (int) (-sideMenuWidthPercentage * num);
        if (sideMenuOpen)
        {
            if (sideMenuPos.x < 0)
            {
                // Speed in pixels per second so a full slide takes sideMenuTime seconds; truncated
                // to int, so a very small result can round to zero and stall the slide.
                sideMenuRate = (int) (sideMenuWidthPercentage * num / sideMenuTime);
                sideMenuPos.x += sideMenuRate * Time.deltaTime;
                if (sideMenuPos.x > 0)
                {
                    sideMenuPos.x = 0f;
                }
            }
        }
        else
        {
            if (sideMenuPos.x > num2)
            {
                sideMenuRate = (int) (sideMenuWidthPercentage * num / sideMenuTime);
                sideMenuPos.x -= sideMenuRate * Time.deltaTime;
                if (sideMenuPos.x < num2)
                {
                    sideMenuPos.x = num2;
                }
            }
            else
            {
                // The settings and undo buttons are only drawn once the menu has fully closed.
                if (GUI.Button(new Rect(num * settingsButtonSpacingPercentage, num * settingsButtonSpacingPercentage, num * settingsButtonPercentage, num * settingsButtonPercentage), string.Empty, settings))
                {
                    sideMenuOpen = !sideMenuOpen;
                }
                lastUndoRect.x = num * settingsButtonSpacingPercentage;
                lastUndoRect.y = (num * settingsButtonSpacingPercentage) + (num * settingsButtonPercentage);
                lastUndoRect.width = num * settingsButtonPercentage;
                // The undo button sits under the settings button and is two thirds of its height.
                lastUndoRect.height = ((num * settingsButtonPercentage) * 2f) / 3f;
                if (GUI.Button(lastUndoRect, "Undo", buttonStyle))
                {
                    undo();
                    iJustUndid = true;
                }
            }
            // While the menu is closed or closing, the no-draw area is the settings/undo column.
            sideButtonLimits.x = lastUndoRect.xMax;
            sideButtonLimits.y = lastUndoRect.yMax;
        }
        // Every menu button is drawn inside this group, so moving sideMenuPos.x slides them all
        // together.
        GUI.BeginGroup(new Rect(sideMenuPos.x, num * settingsButtonSpacingPercentage, 100000f, 100000f));
        Vector4 vector = new Vector4();
        vector.x = num * settingsButtonSpacingPercentage;
        vector.y = vector.x;
        vector.z = sideMenuButtonPercentages.x * num;
        vector.w = sideMenuButtonPercentages.y * num;
        int num3 = 0;
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), "Back", buttonStyle))
        {
            sideMenuOpen = !sideMenuOpen;
        }
        // Each button sits one button height plus one spacing below the last.
        num3 = (int) (num3 + (vector.y + vector.w));
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), "Clear", buttonStyle))
        {
            destroyAll();
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        string text = "x";
        // The x button flips axis.y, a reflection across the x axis.
        if (axis.y == -1)
        {
            text = "x Sym";
        }
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), text, buttonStyle))
        {
            axis.y = -axis.y;
            updateDiagGraphLines();
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        string str4 = "y";
        if (axis.x == -1)
        {
            str4 = "y Sym";
        }
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), str4, buttonStyle))
        {
            axis.x = -axis.x;
            updateDiagGraphLines();
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        string str5 = "x=x";
        if (switchTheTwo)
        {
            str5 = "x=y";
        }
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), str5, buttonStyle))
        {
            switchTheTwo = !switchTheTwo;
            updateDiagGraphLines();
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        string str6 = "Enable\nGraph Lines";
        if (axiis[0].activeInHierarchy)
        {
            str6 = "Disable\nGraph Lines";
        }
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), str6, buttonStyle))
        {
            axiis[0].SetActive(!axiis[0].activeInHierarchy);
            axiis[1].SetActive(!axiis[1].activeInHierarchy);
            updateDiagGraphLines();
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        if (GUI.Button(new Rect(vector.x, num3, vector.z, vector.w), "Menu", buttonStyle))
        {
            Application.LoadLevel("Menu");
        }
        num3 = (int) (num3 + (vector.y + vector.w));
        // While open, the no-draw area is the menu column down to below the last button.
        if (sideMenuOpen)
        {
            sideButtonLimits.x = sideMenuPos.x + vector.x + vector.z;
            sideButtonLimits.y = num3;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Shows a diagonal only when graph lines are on and the swap is active: index 2 when both axes
    /// are negated, index 3 when neither is.
    /// </summary>
    public virtual void updateDiagGraphLines()
    {
        axiis[2].SetActive(false);
        axiis[3].SetActive(false);
        if (axiis[1].activeInHierarchy && switchTheTwo)
        {
            if ((axis.x == -1) && (axis.y == -1))
            {
                axiis[2].SetActive(true);
            }
            else if ((axis.x == 1) && (axis.y == 1))
            {
                axiis[3].SetActive(true);
            }
        }
    }

    public virtual void Main()
    {
    }
}
