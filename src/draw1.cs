/*
 * Mirrored freehand drawing with an on-screen side menu. Update turns left-mouse drags into world
 * points at cameraDistance and feeds each point to lineA and, reflected or swapped by switchIt, to
 * lineB, so both lineScript counters advance together. Each finished stroke pushes the shared
 * segment count onto lineNumbers. undo pops that stack to delete the last stroke's segments by
 * name. OnGUI draws and slides the menu, and records sideButtonLimits so Update can ignore presses
 * that land on the buttons.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class draw1 : MonoBehaviour
{
    /// <summary>
    /// Per-axis multipliers used by switchIt; the menu buttons flip their signs, and
    /// updateDiagGraphLines compares each against exactly 1 or -1.
    /// </summary>
    public Vector2 axis;
    public bool switchTheTwo;
    public GameObject lineA;
    public GameObject lineB;
    public Camera theCamera;
    public float cameraDistance;
    /// <summary>
    /// Last world point sent to the lines, so a mouse that has not moved adds no zero-length
    /// segment.
    /// </summary>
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
    /// <summary>
    /// Slide speed in pixels per second, truncated to an int each time it is computed.
    /// </summary>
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
    public GameObject[] axiis;
    /// <summary>
    /// Bottom-right corner, in GUI coordinates with y down, of the top-left area whose presses
    /// start no stroke.
    /// </summary>
    private Vector2 sideButtonLimits;
    private bool doDraw;
    /// <summary>
    /// y holds the segment count at the end of the last finished stroke and is passed to setNext so
    /// a new stroke is not joined to the previous one; x holds the count when a stroke began, or
    /// after undo the end of the stroke before the one left on top.
    /// </summary>
    public Vector2 linesMoniter;
    /// <summary>
    /// Stack of cumulative segment counts, one per finished stroke; for example [5, 12] means the
    /// first stroke owns segments 1 to 5 and the second owns 6 to 12.
    /// </summary>
    public UnityScript.Lang.Array lineNumbers;
    public Rect lastUndoRect;
    private GameObject tempGO;
    private bool iJustUndid;
    public virtual void Start()
    {
        lineNumbers = new UnityScript.Lang.Array();
        theCamera = Camera.main;
        sideMenuOpen = false;
        int shortest = Screen.width;
        if (Screen.height < shortest)
        {
            shortest = Screen.height;
        }
        // The menu starts fully off-screen to the left, one menu width left of zero.
        sideMenuPos.x = -sideMenuWidthPercentage * shortest;
        // Only a stored value of exactly 1 enables the tutorial, which starts at stage 0 with the
        // menu open; anything else sets stage 8.
        tutorial = PlayerPrefs.GetInt("Tutorial") == 1;
        if (tutorial)
        {
            tutorialStage = 0;
            sideMenuOpen = true;
        }
        else
        {
            tutorialStage = 8;
        }
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The mouse y is flipped to GUI coordinates before it is compared with
            // sideButtonLimits.
            if ((Input.mousePosition.x < sideButtonLimits.x) && ((-Input.mousePosition.y + Screen.height) < sideButtonLimits.y))
            {
                doDraw = false;
            }
            else
            {
                doDraw = true;
                // Records where this stroke starts in the shared count.
                linesMoniter.x = lineA.GetComponent<lineScript>().getNumber();
                print("New Line");
                iJustUndid = false;
            }
        }
        if (Input.GetMouseButton(0) && doDraw)
        {
            // The z component sets the depth in front of the camera where the point is placed.
            tempVec = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cameraDistance));
            if (tempVec != lastPos)
            {
                // Both lines get the same stroke boundary, so their segment numbers stay in step
                // and undo can delete matching names from each.
                lineA.GetComponent<lineScript>().setNext(tempVec, (int) linesMoniter.y);
                lineB.GetComponent<lineScript>().setNext(switchIt(tempVec), (int) linesMoniter.y);
                lastPos = tempVec;
            }
        }
        if (Input.GetMouseButtonUp(0) && doDraw)
        {
            lineA.GetComponent<lineScript>().reset();
            lineB.GetComponent<lineScript>().reset();
            // lineA's count stands for both lines, because each point adds one segment to each
            // line.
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
    /// Multiplies each component by its axis factor, then swaps x and y if switchTheTwo is set; for
    /// example axis (-1, 1) turns (2, 3) into (-2, 3), and with the swap into (3, -2).
    /// </summary>
    public virtual Vector3 switchIt(Vector3 temp)
    {
        temp.x = temp.x * axis.x;
        temp.y = temp.y * axis.y;
        if (switchTheTwo)
        {
            float holder = temp.x;
            temp.x = temp.y;
            temp.y = holder;
        }
        return temp;
    }

    /// <summary>
    /// Removes the newest stroke from both lines. With the stack [5, 12], it pops 12 and reads 5 as
    /// the previous end. It then destroys segments 6 to 12 of each line, leaves [5], and rewinds
    /// both counters to 5. With one entry it falls back to 0 and deletes from segment 1.
    /// </summary>
    public virtual void undo()
    {
        if (lineNumbers.length > 0)
        {
            int n = RuntimeServices.UnboxInt32(lineNumbers.Pop());
            print(n + "<- N");
            int peekNum = 0;
            int peekNum2 = 0;
            // Pops the entries below the top and pushes them back in their original order, so only
            // the top entry is actually removed.
            if (lineNumbers.length > 0)
            {
                peekNum = RuntimeServices.UnboxInt32(lineNumbers.Pop());
                if (lineNumbers.length > 0)
                {
                    peekNum2 = RuntimeServices.UnboxInt32(lineNumbers.Pop());
                    lineNumbers.Add(peekNum2);
                }
                else
                {
                    peekNum2 = 0;
                }
                lineNumbers.Add(peekNum);
            }
            else
            {
                peekNum = 0;
            }
            // Segments are found by the parent's name followed by the index, which is the naming
            // lineScript.setNext uses.
            for (int i = peekNum + 1; i <= n; i++)
            {
                tempGO = GameObject.Find(lineA.transform.name + i);
                MonoBehaviour.Destroy(tempGO.gameObject);
                tempGO = GameObject.Find(lineB.transform.name + i);
                MonoBehaviour.Destroy(tempGO.gameObject);
            }
            linesMoniter.y = peekNum;
            linesMoniter.x = peekNum2;
            lineA.GetComponent<lineScript>().setNumber((int) linesMoniter.y);
            lineB.GetComponent<lineScript>().setNumber((int) linesMoniter.y);
        }
    }

    /// <summary>
    /// Destroys every object tagged setLine. It then zeroes both line counters, the stroke stack
    /// and linesMoniter, so numbering restarts at segment 1.
    /// </summary>
    public virtual void destroyAll()
    {
        GameObject[] objArray = GameObject.FindGameObjectsWithTag("setLine");
        for (int i = 0; i < objArray.Length; i++)
        {
            MonoBehaviour.Destroy(objArray[i].gameObject);
        }
        lineA.GetComponent<lineScript>().clear();
        lineB.GetComponent<lineScript>().clear();
        lineNumbers.Clear();
        linesMoniter = Vector2.zero;
    }

    public virtual void OnGUI()
    {
        int shortest = Screen.width;
        if (Screen.height < shortest)
        {
            shortest = Screen.height;
            // When the screen is wider than it is tall, the font scales from the width: 1920 /
            // 52.5 gives 36 for a 1920x1080 screen. Otherwise it is height / 55 in integer
            // division, which gives 34 for a 1080x1920 screen.
            guiStyle.fontSize = (int) (Screen.width / 52.5f);
        }
        else
        {
            guiStyle.fontSize = Screen.height / 55;
        }
        buttonStyle.fontSize = guiStyle.fontSize;
        // All menu sizes are fractions of the shorter screen side, so the layout keeps its
        // proportions when the screen rotates.
        lastSideMenuWidth = (int) (sideMenuWidthPercentage * shortest);
        int sideMenuClosedX = (int) (-sideMenuWidthPercentage * shortest);
        if (sideMenuOpen)
        {
            if (sideMenuPos.x < 0)
            {
                // The speed covers the whole menu width in sideMenuTime seconds; width 0.3 of 1080
                // is 324 px, so a time of 0.5 gives 648 px/s. The position is then clamped at 0.
                sideMenuRate = (int) (sideMenuWidthPercentage * shortest / sideMenuTime);
                sideMenuPos.x += sideMenuRate * Time.deltaTime;
                if (sideMenuPos.x > 0)
                {
                    sideMenuPos.x = 0f;
                }
            }
        }
        else
        {
            if (sideMenuPos.x > sideMenuClosedX)
            {
                sideMenuRate = (int) (sideMenuWidthPercentage * shortest / sideMenuTime);
                sideMenuPos.x -= sideMenuRate * Time.deltaTime;
                if (sideMenuPos.x < sideMenuClosedX)
                {
                    sideMenuPos.x = sideMenuClosedX;
                }
            }
            else
            {
                // The settings and Undo buttons appear only once the menu has fully closed. Undo
                // sits directly under the settings button and is two thirds as tall.
                if (GUI.Button(new Rect(shortest * settingsButtonSpacingPercentage, shortest * settingsButtonSpacingPercentage, shortest * settingsButtonPercentage, shortest * settingsButtonPercentage), string.Empty, settings))
                {
                    sideMenuOpen = !sideMenuOpen;
                }
                lastUndoRect.x = shortest * settingsButtonSpacingPercentage;
                lastUndoRect.y = (shortest * settingsButtonSpacingPercentage) + (shortest * settingsButtonPercentage);
                lastUndoRect.width = shortest * settingsButtonPercentage;
                lastUndoRect.height = ((shortest * settingsButtonPercentage) * 2f) / 3f;
                if (GUI.Button(lastUndoRect, "Undo", buttonStyle))
                {
                    undo();
                    iJustUndid = true;
                }
            }
            // While the menu is closed or closing, the no-draw area ends at the Undo button's
            // bottom-right corner.
            sideButtonLimits.x = lastUndoRect.xMax;
            sideButtonLimits.y = lastUndoRect.yMax;
        }
        // The group moves with the sliding x position. Its very large size keeps the buttons from
        // being clipped.
        GUI.BeginGroup(new Rect(sideMenuPos.x, shortest * settingsButtonSpacingPercentage, 100000f, 100000f));
        Vector4 buttonLayout = new Vector4();
        buttonLayout.x = shortest * settingsButtonSpacingPercentage;
        buttonLayout.y = buttonLayout.x;
        buttonLayout.z = sideMenuButtonPercentages.x * shortest;
        buttonLayout.w = sideMenuButtonPercentages.y * shortest;
        int buttonY = 0;
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), "Back", buttonStyle))
        {
            sideMenuOpen = !sideMenuOpen;
        }
        // Each button moves down by one gap plus one button height.
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), "Clear", buttonStyle))
        {
            destroyAll();
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        string xLabel = "x";
        // The label shows "Sym" when the matching factor is -1. Flipping y mirrors across the x
        // axis, so the x button toggles axis.y and the y button toggles axis.x.
        if (axis.y == -1)
        {
            xLabel = "x Sym";
        }
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), xLabel, buttonStyle))
        {
            axis.y = -axis.y;
            updateDiagGraphLines();
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        string yLabel = "y";
        if (axis.x == -1)
        {
            yLabel = "y Sym";
        }
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), yLabel, buttonStyle))
        {
            axis.x = -axis.x;
            updateDiagGraphLines();
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        string swapLabel = "x=x";
        if (switchTheTwo)
        {
            swapLabel = "x=y";
        }
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), swapLabel, buttonStyle))
        {
            switchTheTwo = !switchTheTwo;
            updateDiagGraphLines();
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        string graphLinesLabel = "Enable\nGraph Lines";
        if (axiis[0].activeInHierarchy)
        {
            graphLinesLabel = "Disable\nGraph Lines";
        }
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), graphLinesLabel, buttonStyle))
        {
            axiis[0].SetActive(!axiis[0].activeInHierarchy);
            axiis[1].SetActive(!axiis[1].activeInHierarchy);
            updateDiagGraphLines();
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        if (GUI.Button(new Rect(buttonLayout.x, buttonY, buttonLayout.z, buttonLayout.w), "Menu", buttonStyle))
        {
            Application.LoadLevel("Menu");
        }
        buttonY = (int) (buttonY + (buttonLayout.y + buttonLayout.w));
        // While the menu is open, the no-draw area widens to the right edge of the button column
        // and down to below the last button.
        if (sideMenuOpen)
        {
            sideButtonLimits.x = sideMenuPos.x + buttonLayout.x + buttonLayout.z;
            sideButtonLimits.y = buttonY;
        }
        GUI.EndGroup();
    }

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
}
