/*
 * Turns pointer drags into mirrored drawings. Each new world point goes to lineA and, passed
 * through switchIt, to lineB, while the lineNumbers stack records piece counts so undo can delete
 * the newest stroke by name. Presses in the top bar are left to OnGUI, which draws the Main Menu,
 * Clear, Undo and Settings buttons; presses elsewhere either draw or, while the settings panel is
 * open, go to tapPanel. The panel is gui2 in advanced mode and gui3 in simple mode, and updateGui2
 * scales it to the camera or moves it away. A tutorial overlay with stage lights runs from message
 * or message2, depending on the mode.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class draw : MonoBehaviour
{
    /// <summary>
    /// Multipliers that switchIt applies to a point's x and y. The code sets each to 1 or -1, or
    /// flips its sign, so a -1 mirrors across an axis.
    /// </summary>
    public Vector2 axis;
    /// <summary>
    /// When true, switchIt swaps x and y after the signs are applied, which mirrors across a
    /// diagonal.
    /// </summary>
    public bool switchTheTwo;
    /// <summary>
    /// lineA receives the pointer points as drawn; lineB receives their mirror from switchIt.
    /// </summary>
    public GameObject lineA;
    public GameObject lineB;
    public Camera theCamera;
    /// <summary>
    /// Depth passed as z to ScreenToWorldPoint when pointer positions are turned into world points.
    /// </summary>
    public float cameraDistance;
    /// <summary>
    /// Last world point handed to the lines, so a pointer that has not moved adds nothing.
    /// </summary>
    private Vector3 lastPos;
    private Vector3 tempVec;
    public bool xSym;
    public bool ySym;
    public float settingsButtonPercentage;
    /// <summary>
    /// Height in pixels of the top button bar, recomputed on each OnGUI pass from the shortest
    /// screen side; Update treats presses above it as button presses.
    /// </summary>
    public int buttonHeight;
    public float fontRatio;
    public Color buttonBackgroundColor;
    /// <summary>
    /// Advanced settings panel. Its last child is the example line, whose scale and rotation show
    /// the current mirror, and the child before it also carries a LineRenderer.
    /// </summary>
    public GameObject gui2;
    public float gui2Scale;
    /// <summary>
    /// True while the settings panel is shown; taps then go to tapPanel instead of drawing.
    /// </summary>
    public bool gui2Big;
    public float originalLineWidth;
    public Vector3 exampleLineTurnVec;
    /// <summary>
    /// Panel size as a fraction of the camera view: x is used when the screen is taller than wide,
    /// y otherwise.
    /// </summary>
    public Vector2 gui2ScalePercentage;
    public bool tutorial;
    /// <summary>
    /// Index into message or message2, depending on advancedMode.
    /// </summary>
    public int tutorialStage;
    public String[] message;
    public String[] message2;
    /// <summary>
    /// One flag per tutorial stage, set once that stage's text has been shown in full; Start sizes
    /// it from the messages of the mode active then.
    /// </summary>
    public bool[] visited;
    public GUIStyle tutorialButtonStyle1;
    public GUIStyle tutorialButtonStyle2;
    public GUIStyle tutorialButtonStyle3;
    public GUIStyle tutorialButtonStyleBackGround;
    public Color backGroundColor;
    public Color buttonColor;
    public float tutorialFontScale;
    public float textPlacementRatio;
    private String tutorialSubString;
    public Vector2 tutorialCornerPercents;
    private Vector2 tempTutorialPercents;
    public float shiftUpPercentage;
    public GUIStyle lightsStyle;
    /// <summary>
    /// Light colours: index 0 for the current stage, 1 for visited stages, 2 for the rest.
    /// </summary>
    public Color[] lightsColors;
    public float lightsSpacingPercentage;
    public float lightsHeightPercentage;
    public float lightsXPadding;
    public float lightsXSpacing;
    public GUIStyle buttonStyle;
    /// <summary>
    /// Graph lines: 0 and 1 are toggled together, and 2 and 3 are the diagonal lines that
    /// updateDiagGraphLines shows.
    /// </summary>
    public GameObject[] axiis;
    /// <summary>
    /// Set on each press, and true only when the press started a stroke.
    /// </summary>
    private bool doDraw;
    /// <summary>
    /// x holds the piece count when the current stroke began, and y the count at the end of the
    /// last finished stroke; y is handed to setNext and restored by undo.
    /// </summary>
    public Vector2 linesMoniter;
    /// <summary>
    /// Stack of piece counts, one pushed at the end of each stroke; undo pops it to find the range
    /// of pieces that stroke made.
    /// </summary>
    public UnityScript.Lang.Array lineNumbers;
    public Rect lastUndoRect;
    public bool drawStraight;
    /// <summary>
    /// True from the press until the stroke's first new point has been handled.
    /// </summary>
    public bool firstDraw;
    public bool snapping;
    public GameObject snapper;
    /// <summary>
    /// The newest two snappers: index 0 at the pointer, index 1 at its mirror.
    /// </summary>
    public GameObject[] snapps;
    public GameObject snapperHolder;
    public float snapperScale;
    public bool guiOn;
    public bool advancedMode;
    /// <summary>
    /// Simple settings panel. Children 0 to 3 choose a mirror, 4 and 5 the line mode, and 6 the
    /// graph lines.
    /// </summary>
    public GameObject gui3;
    private GameObject tempGO;
    private bool iJustUndid;
    private bool justStarted;
    /// <summary>
    /// lastShortest is the last shortest screen side seen by OnGUI, and lastButtonWidth the last
    /// Screen.width / 4 seen by Update; a change in either places the panel again.
    /// </summary>
    private int lastShortest;
    private int lastButtonWidth;

    /// <summary>
    /// Reads the stored tutorial and mode settings, prepares the snapper slots and the stroke
    /// stack, and schedules the first panel placement.
    /// </summary>
    public virtual void Start()
    {
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        print(Screen.orientation);
        // Gives gui2's child 1 the same colour as the top bar's button background.
        gui2.transform.GetChild(1).GetComponent<Renderer>().material.color = this.buttonBackgroundColor;
        // Both slots start null, which placeSnappers checks before clearing allowSnap on the
        // previous pair.
        this.snapps = new GameObject[2];
        this.snapper.transform.localScale = Vector3.one * this.snapperScale;
        this.justStarted = true;
        this.lineNumbers = new UnityScript.Lang.Array();
        this.theCamera = Camera.main;
        // A stored "tutorial" value of 0 means the tutorial has never been finished, and that
        // value also becomes the starting stage. The SetInt below then writes message.Length, so
        // the tutorial only runs on a launch where nothing was stored yet.
        this.tutorial = PlayerPrefs.GetInt("tutorial") == 0;
        this.tutorialStage = PlayerPrefs.GetInt("tutorial");
        if (tutorial)
            transform.GetComponent<textStutter>().activate();
        // The stored "advance" value picks the mode, and visited is sized from that mode's message
        // list, which OnGUI indexes with tutorialStage.
        if (PlayerPrefs.GetInt("advance") == 1)
        {
            this.advancedMode = true;
            this.visited = new bool[this.message.Length];
        }
        else
        {
            this.advancedMode = false;
            this.visited = new bool[this.message2.Length];
        }

        PlayerPrefs.SetInt("tutorial", this.message.Length);
        PlayerPrefs.Save();
        // The panel starts open while the tutorial runs and closed otherwise.
        this.gui2Big = this.tutorial;
        // Passing true makes updateGui2 wait two frames' worth of time before placing the panel.
        this.StartCoroutine(this.updateGui2(true));
    }

    /// <summary>
    /// Waits one second, then places the panel again with no further delay.
    /// </summary>
    public virtual System.Collections.IEnumerator tryGUIAgain()
    {
        yield return new WaitForSeconds(1f);
        this.StartCoroutine(this.updateGui2(false));
    }

    /// <summary>
    /// Handles one frame of pointer input. A press decides between the button bar, the panel and
    /// drawing; holding adds points to both lines; release closes the stroke and records it for
    /// undo.
    /// </summary>
    public virtual void Update()
    {
        // A new Screen.width / 4 means the screen turned, so the panel is placed again a moment
        // later.
        if (((Screen.width / 4) != this.lastButtonWidth))
            this.StartCoroutine(this.tryGUIAgain());
        this.lastButtonWidth = Screen.width / 4;
        if (Input.GetMouseButtonDown(0))
        {
            // Presses in the top button bar are left to OnGUI; mouse y is flipped to GUI
            // coordinates, where y grows downward. While the panel is open a press taps it.
            if (((-Input.mousePosition.y + Screen.height) < this.buttonHeight))
                this.doDraw = false;
            else if (this.gui2Big)
            {
                this.doDraw = false;
                this.tapPanel();
            }
            else
            {
                this.doDraw = true;
                // Remembers the piece count before this stroke starts.
                this.linesMoniter.x = this.lineA.GetComponent<lineScript>().getNumber();
                this.firstDraw = true;
            }
        }

        // On each frame the button is held, the pointer is turned into a world point at
        // cameraDistance.
        if ((Input.GetMouseButton(0) && this.doDraw))
        {
            this.tempVec = this.theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.cameraDistance));
            // A point equal to lastPos means the pointer did not move, so nothing is added.
            if ((this.tempVec != this.lastPos))
            {
                // A straight stroke is one piece: its first point starts it as in free form, and
                // later points only move its end.
                if ((!this.drawStraight || this.firstDraw))
                {
                    // The second argument is the count at the end of the previous stroke.
                    this.lineA.GetComponent<lineScript>().setNext(this.tempVec, (int) this.linesMoniter.y);
                    this.lineB.GetComponent<lineScript>().setNext(this.switchIt(this.tempVec), (int) this.linesMoniter.y);
                }
                else
                {
                    this.lineA.GetComponent<lineScript>().setLastLinePos2(this.tempVec);
                    this.lineB.GetComponent<lineScript>().setLastLinePos2(this.switchIt(this.tempVec));
                }

                // The stroke's first new point places a snapper pair at the pointer and its mirror
                // and sets them up with each line's last line and 0; release does the same with 1.
                if (this.firstDraw)
                {
                    this.placeSnappers();
                    this.snapps[0].GetComponent<snap>().setUp(this.lineA.GetComponent<lineScript>().getLastLine(), 0, this.gameObject);
                    this.snapps[1].GetComponent<snap>().setUp(this.lineB.GetComponent<lineScript>().getLastLine(), 0, this.gameObject);
                    this.firstDraw = false;
                }

                this.lastPos = this.tempVec;
            }
        }

        // A release only counts when its press started a stroke.
        if ((Input.GetMouseButtonUp(0) && this.doDraw))
        {
            // Both lines are reset before the count is read and the snappers are placed.
            this.lineA.GetComponent<lineScript>().reset();
            this.lineB.GetComponent<lineScript>().reset();
            // The count after release marks the end of this stroke, the top of undo's stack.
            this.linesMoniter.y = this.lineA.GetComponent<lineScript>().getNumber();
            this.lineNumbers.Push(this.linesMoniter.y);
            this.placeSnappers();
            this.snapps[0].GetComponent<snap>().setUp(this.lineA.GetComponent<lineScript>().getLastLine(), 1, this.gameObject);
            this.snapps[1].GetComponent<snap>().setUp(this.lineB.GetComponent<lineScript>().getLastLine(), 1, this.gameObject);
        }
    }

    /// <summary>
    /// A press on the open panel: the ray from the pointer finds the button child it hits. gui2's
    /// buttons flip the mirror's axes and x=y, the line mode, snapping and the graph lines, with
    /// their labels and the example line; gui3's first four each pick one mirror and turn green.
    /// </summary>
    public virtual void tapPanel()
    {
        RaycastHit hit;
        if (!Physics.Raycast(this.theCamera.ScreenPointToRay(Input.mousePosition), out hit))
            return;
        GameObject pappa = gui3;
        if (advancedMode)
            pappa = gui2;
        // Stays -1 when the hit object is not a direct child of the active panel. No branch
        // matches then, and only the example scale and the diagonal lines are written again.
        int n = (-1);
        for (int i = 0; (i < pappa.transform.childCount); i++)
            if ((pappa.transform.GetChild(i) == hit.transform))
                n = i;
        // The example line is always gui2's last child; its scale is read here but written back
        // only in advanced mode.
        Transform example = gui2.transform.GetChild((gui2.transform.childCount - 1));
        Vector3 scale = example.localScale;
        if (advancedMode)
        {
            if ((n == 0))
                this.toggleGraphLines();
            else if ((n == 2))
            {
                // Negating y mirrors across the x axis, hence the "x Sym" label, and flipping the
                // example's y scale shows the same mirror.
                this.axis.y = (this.axis.y * -1);
                (hit.transform.GetChild(0).GetComponent<TextMesh>()).text = ((this.axis.y == -1) ? "x Sym" : "x");
                scale.y = (scale.y * -1);
            }
            else if ((n == 3))
            {
                // Negating x mirrors across the y axis, and the example's x scale is flipped to
                // match.
                this.axis.x = (this.axis.x * -1);
                (hit.transform.GetChild(0).GetComponent<TextMesh>()).text = ((this.axis.x == -1) ? "y Sym" : "y");
                scale.x = (scale.x * -1);
            }
            else if ((n == 4))
            {
                // Swapping turns the example line to exampleLineTurnVec, and turning the swap off
                // returns it to zero rotation.
                this.switchTheTwo = !this.switchTheTwo;
                Quaternion rotation = example.rotation;
                rotation.eulerAngles = (this.switchTheTwo ? this.exampleLineTurnVec : Vector3.zero);
                example.rotation = rotation;
            }
            else if ((n == 5))
            {
                this.drawStraight = !this.drawStraight;
                (hit.transform.GetChild(0).GetComponent<TextMesh>()).text = (this.drawStraight ? "Straight\nLines" : "Free Form\nLines");
            }
            else if ((n == 6))
            {
                this.snapping = !this.snapping;
                (hit.transform.GetChild(0).GetComponent<TextMesh>()).text = (this.snapping ? "Snapping: ON" : "Snapping: OFF");
            }
            example.localScale = scale;
        }
        else
        {
            if (((n >= 0) && (n <= 3)))
            {
                // 0 mirrors left-right, 1 up-down, 2 both, 3 across the diagonal.
                this.resetAllColors(gui3, true);
                (hit.transform.GetChild(0).GetComponent<Renderer>()).material.color = Color.green;
                // Worked: n=0 gives axis (-1, 1), so (2, 3) maps to (-2, 3); n=2 gives (-1, -1),
                // so (2, 3) maps to (-2, -3); n=3 gives (1, 1) with the swap, so (2, 3) maps to
                // (3, 2).
                this.axis.x = (((n == 1) || (n == 3)) ? 1 : -1);
                this.axis.y = (((n == 0) || (n == 3)) ? 1 : -1);
                this.switchTheTwo = (n == 3);
            }
            else if ((((n == 4) && this.drawStraight) || ((n == 5) && !this.drawStraight)))
            {
                // Button 4 acts only while lines are straight, and button 5 only while they are
                // free form, so child 4 stands for free form and child 5 for straight. Pressing
                // the mode already chosen does nothing, and a change swaps the two buttons'
                // colours.
                this.drawStraight = !this.drawStraight;
                this.resetAllColors(gui3, false);
            }
            else if ((n == 6))
            {
                // The same toggle as in advanced mode; here the button's child 1 shows the state
                // as text, and child 0 turns green when the lines are on.
                bool on = this.toggleGraphLines();
                (hit.transform.GetChild(1).GetComponent<TextMesh>()).text = (on ? "Graph lines: on" : "Graph lines: off");
                (hit.transform.GetChild(0).GetComponent<Renderer>()).material.color = (on ? Color.green : Color.white);
            }
        }

        // Runs after every tap, because the diagonal lines depend on axis, switchTheTwo and the
        // graph lines.
        this.updateDiagGraphLines();
    }

    // Shows or hides the x and y graph lines together; true when they are now shown.
    public virtual bool toggleGraphLines()
    {
        // Only axiis[0]'s state is read, and both lines get its opposite.
        bool on = !this.axiis[0].activeInHierarchy;
        this.axiis[0].SetActive(on);
        this.axiis[1].SetActive(on);
        return on;
    }

    /// <summary>
    /// Recolours one panel's buttons through each button's first child. With upper, the four mirror
    /// buttons turn white; otherwise the colours of buttons 4 and 5 are swapped, which moves a
    /// highlight from one line-mode button to the other.
    /// </summary>
    public virtual void resetAllColors(GameObject pappa, bool upper)
    {
        if (upper)
        {
            pappa.transform.GetChild(0).GetChild(0).GetComponent<Renderer>().material.color = Color.white;
            pappa.transform.GetChild(1).GetChild(0).GetComponent<Renderer>().material.color = Color.white;
            pappa.transform.GetChild(2).GetChild(0).GetComponent<Renderer>().material.color = Color.white;
            pappa.transform.GetChild(3).GetChild(0).GetComponent<Renderer>().material.color = Color.white;
        }
        else
        {
            Color temp = pappa.transform.GetChild(4).GetChild(0).GetComponent<Renderer>().material.color;
            pappa.transform.GetChild(4).GetChild(0).GetComponent<Renderer>().material.color = pappa.transform.GetChild(5).GetChild(0).GetComponent<Renderer>().material.color;
            pappa.transform.GetChild(5).GetChild(0).GetComponent<Renderer>().material.color = temp;
        }
    }

    /// <summary>
    /// Called at a stroke's first new point and at its release, so each stroke leaves at most two
    /// pairs in snapperHolder.
    /// </summary>
    public virtual void placeSnappers()
    {
        // Earlier snappers are kept, but their allowSnap is cleared before the new pair replaces
        // them in the slots.
        if ((this.snapps[0] != null))
            this.snapps[0].GetComponent<snap>().allowSnap = false;
        if ((this.snapps[1] != null))
            this.snapps[1].GetComponent<snap>().allowSnap = false;
        this.snapps[0] = UnityEngine.Object.Instantiate(this.snapper, this.theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.cameraDistance)), Quaternion.identity);
        // Named by slot index; undo later looks snappers up by names that also carry a line name
        // and a number.
        this.snapps[0].transform.name = 0 + "snapper";
        this.snapps[0].transform.parent = this.snapperHolder.transform;
        this.snapps[1] = UnityEngine.Object.Instantiate(this.snapper, this.switchIt(this.theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.cameraDistance))), Quaternion.identity);
        this.snapps[1].transform.name = 1 + "snapper";
        this.snapps[1].transform.parent = this.snapperHolder.transform;
    }

    /// <summary>
    /// Mirrors a point by the current settings, applying the signs first and then the optional
    /// swap. Axis (-1, -1) with the swap maps (2, 3) to (-3, -2), across the line y = -x; axis (1,
    /// 1) without the swap returns the point unchanged, so lineB lies on lineA.
    /// </summary>
    public virtual Vector3 switchIt(Vector3 temp)
    {
        temp.x = temp.x * axis.x;
        temp.y = temp.y * axis.y;
        if (this.switchTheTwo)
        {
            float holder = temp.x;
            temp.x = temp.y;
            temp.y = holder;
        }

        return temp;
    }

    /// <summary>
    /// Removes the newest stroke. The top entry n is its end count and the entry below it, peekNum,
    /// the end of the stroke before, so pieces peekNum+1 to n are destroyed. Example: stack [3, 7]
    /// pops 7 and 3 and pushes 3 back; pieces 4 to 7 and the snappers named for 4 and 7 are
    /// destroyed; linesMoniter becomes (0, 3) and both lines' number becomes 3.
    /// </summary>
    public virtual System.Collections.IEnumerator undo()
    {
        // An empty stack does nothing.
        if ((this.lineNumbers.length > 0))
        {
            int n = RuntimeServices.UnboxInt32(this.lineNumbers.Pop());
            int peekNum = 0;
            int peekNum2 = 0;
            // Only n stays removed; peekNum and peekNum2 are read by popping and pushed back in
            // their old order. With no entry below n, peekNum is 0 and the loop starts at piece 1.
            if ((this.lineNumbers.length > 0))
            {
                peekNum = RuntimeServices.UnboxInt32(this.lineNumbers.Pop());
                if ((this.lineNumbers.length > 0))
                {
                    peekNum2 = RuntimeServices.UnboxInt32(this.lineNumbers.Pop());
                    print("n = " + n + ", peekNum = " + peekNum + ", peekNum2 = " + peekNum2);
                    this.lineNumbers.Add(peekNum2);
                }
                else
                {
                    peekNum2 = 0;
                }

                this.lineNumbers.Add(peekNum);
            }
            else
            {
                peekNum = 0;
            }

            print("looping from (" + peekNum + " + 1 to " + n + ")");
            for (int i = (peekNum + 1); (i <= n); i++)
            {
                // Pieces are looked up by the line's name followed by their number.
                tempGO = GameObject.Find(this.lineA.transform.name + i);
                UnityEngine.Object.Destroy(this.tempGO.gameObject);
                tempGO = GameObject.Find(this.lineB.transform.name + i);
                UnityEngine.Object.Destroy(this.tempGO.gameObject);
            }

            // A stroke of one piece (every straight stroke) has both snappers named with the end
            // counter n. They are destroyed once, then again after two frames' worth of time, so
            // snappers created in the meantime are removed too.
            if (n == (peekNum + 1))
            {
                UnityEngine.Object.Destroy(GameObject.Find(0 + "snapper" + this.lineA.transform.name + n));
                UnityEngine.Object.Destroy(GameObject.Find(1 + "snapper" + this.lineB.transform.name + n));
                yield return new WaitForSeconds((Time.deltaTime * 2));
                UnityEngine.Object.Destroy(GameObject.Find(0 + "snapper" + this.lineA.transform.name + n));
                UnityEngine.Object.Destroy(GameObject.Find(1 + "snapper" + this.lineB.transform.name + n));
            }
            else
            {
                UnityEngine.Object.Destroy(GameObject.Find(0 + "snapper" + this.lineA.transform.name + (peekNum + 1)));
                UnityEngine.Object.Destroy(GameObject.Find(1 + "snapper" + this.lineB.transform.name + (peekNum + 1)));
                UnityEngine.Object.Destroy(GameObject.Find(0 + "snapper" + this.lineA.transform.name + n));
                UnityEngine.Object.Destroy(GameObject.Find(1 + "snapper" + this.lineB.transform.name + n));
            }

            print("setting lineMoniters to " + peekNum2 + " and " + peekNum);
            // The monitor goes back to the state after the stroke before: x to the count before
            // that stroke, and y to its end count, which both lines continue from.
            this.linesMoniter.x = peekNum2;
            this.linesMoniter.y = peekNum;
            this.lineA.GetComponent<lineScript>().setNumber((int) this.linesMoniter.y);
            this.lineB.GetComponent<lineScript>().setNumber((int) this.linesMoniter.y);
            // Equal neighbouring counts would make a later undo destroy nothing, because its loop
            // from peekNum + 1 to n would be empty.
            this.deleteDuplicateLineNumbers();
        }
    }

    /// <summary>
    /// Pops the whole stack into temp, so temp[0] is the old top, and then pushes back from the
    /// bottom up. An entry is kept only when it differs from the entry that was above it; temp[0],
    /// the top, is always kept. Example: stack [3, 3, 7] gives temp {7, 3, 3}. Index 2 is dropped
    /// as equal to index 1, indexes 1 and 0 are kept, and the result is [3, 7].
    /// </summary>
    public virtual void deleteDuplicateLineNumbers()
    {
        // temp is sized before the loop, which then runs until Pop has emptied the stack.
        int[] temp = new int[this.lineNumbers.length];
        for (int i = 0; (this.lineNumbers.length > 0); i++)
            temp[i] = RuntimeServices.UnboxInt32(this.lineNumbers.Pop());
        for (int j = (temp.Length - 1); (j >= 0); j--)
        {
            if (((j - 1) < 0) || (temp[j] != temp[(j - 1)]))
            {
                this.lineNumbers.Push(temp[j]);
            }
        }
    }

    /// <summary>
    /// Clears the drawing: every object tagged "setLine", every snapper, both lines' state and the
    /// undo stack, and sets the monitor back to zero.
    /// </summary>
    public virtual void destroyAll()
    {
        GameObject[] temp = GameObject.FindGameObjectsWithTag("setLine");
        for (int i = 0; (i < temp.Length); i++)
        {
            UnityEngine.Object.Destroy(temp[i].gameObject);
        }

        // Destroy takes effect at the end of the frame, so childCount stays the same while this
        // loop walks the children.
        for (int j = 0; (j < this.snapperHolder.transform.childCount); j++)
        {
            UnityEngine.Object.Destroy(this.snapperHolder.transform.GetChild(j).gameObject);
        }

        this.lineA.GetComponent<lineScript>().clear();
        this.lineB.GetComponent<lineScript>().clear();
        this.lineNumbers.Clear();
        this.linesMoniter = Vector2.zero;
    }

    /// <summary>
    /// Shows or hides the active panel. When shown, it goes to the origin and is scaled to a
    /// fraction of the camera's orthographic view; when hidden, it is moved to (100, 100, 100).
    /// </summary>
    public virtual System.Collections.IEnumerator updateGui2(bool start)
    {
        if (start)
            yield return new WaitForSeconds((Time.deltaTime * 2));
        if (this.gui2Big)
        {
            // The screen height is used unless the screen is taller than wide, in which case the
            // width is used. Example: orthographicSize 5 and aspect 0.5 in portrait, with
            // gui2ScalePercentage.x 0.9, give 10 * 0.5 * 0.9 = 4.5.
            float shortestOrtho;
            if (advancedMode)
            {
                gui2.transform.position = Vector3.zero;
                shortestOrtho = (((this.theCamera.orthographicSize * 2) * this.gui2ScalePercentage.y));
                if ((Screen.height > Screen.width))
                    shortestOrtho = (((this.theCamera.orthographicSize * 2) * this.theCamera.aspect) * this.gui2ScalePercentage.x);
                // The panel, and then its last two children's line widths, are scaled by the same
                // factor.
                gui2.transform.localScale = (Vector3.one * shortestOrtho);
                (gui2.transform.GetChild((gui2.transform.childCount - 2)).GetComponent<LineRenderer>()).widthMultiplier = (this.originalLineWidth * shortestOrtho);
                (gui2.transform.GetChild((gui2.transform.childCount - 1)).GetComponent<LineRenderer>()).widthMultiplier = (this.originalLineWidth * shortestOrtho);
                // During the tutorial the panel is raised by shiftUpPercentage of the factor; with
                // 0.2 and 4.5 that is 0.9 above the origin.
                if (this.tutorial)
                {
                    Vector3 shifted = gui2.transform.position;
                    shifted.y = (this.shiftUpPercentage * shortestOrtho);
                    gui2.transform.position = shifted;
                }
            }
            else
            {
                // The simple panel gets the same placement, without the line widths.
                gui3.transform.position = Vector3.zero;
                shortestOrtho = (((this.theCamera.orthographicSize * 2) * this.gui2ScalePercentage.y));
                if ((Screen.height > Screen.width))
                    shortestOrtho = (((this.theCamera.orthographicSize * 2) * this.theCamera.aspect) * this.gui2ScalePercentage.x);
                gui3.transform.localScale = (Vector3.one * shortestOrtho);
                if (this.tutorial)
                {
                    Vector3 shifted = gui3.transform.position;
                    shifted.y = (this.shiftUpPercentage * shortestOrtho);
                    gui3.transform.position = shifted;
                }
            }
        }
        else
        {
            // Only the active panel is moved away; the other keeps its position.
            if (advancedMode)
                gui2.transform.position = (Vector3.one * 100f);
            else
                gui3.transform.position = (Vector3.one * 100f);
        }
    }

    /// <summary>
    /// Puts every setting back to its start: no mirror (axis 1, 1 and no swap), free-form lines,
    /// snapping off and graph lines hidden. Both panels' labels, colours and example line are set
    /// to match. OnGUI calls it on each mode switch, so both panels then show the same settings.
    /// </summary>
    public virtual void resetGUIs()
    {
        this.axis.x = 1;
        this.axis.y = 1;
        this.switchTheTwo = false;
        this.drawStraight = false;
        this.snapping = false;
        // Negative scales come from tapPanel's flips, and making them positive undoes them.
        if ((gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale.x < 0))
        {
            Vector3 scale = gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale;
            scale.x = (scale.x * -1);
            gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale = scale;
        }
        if ((gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale.y < 0))
        {
            Vector3 scale = gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale;
            scale.y = (scale.y * -1);
            gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.localScale = scale;
        }
        (gui2.transform.GetChild(2).GetChild(0).GetComponent<TextMesh>()).text = "x";
        (gui2.transform.GetChild(3).GetChild(0).GetComponent<TextMesh>()).text = "y";
        (gui2.transform.GetChild(5).GetChild(0).GetComponent<TextMesh>()).text = "Free Form\nLines";
        (gui2.transform.GetChild(6).GetChild(0).GetComponent<TextMesh>()).text = "Snapping: OFF";
        Quaternion rotation = gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.rotation;
        rotation.eulerAngles = Vector3.zero;
        gui2.transform.GetChild((gui2.transform.childCount - 1)).transform.rotation = rotation;
        gui2.transform.GetChild(0).gameObject.SetActive(true);
        this.axiis[0].SetActive(false);
        this.axiis[1].SetActive(false);
        this.updateDiagGraphLines();
        // On the simple panel no mirror button stays highlighted, free form (child 4) turns green
        // and the graph lines show as off.
        this.resetAllColors(gui3, true);
        (gui3.transform.GetChild(4).GetChild(0).GetComponent<Renderer>()).material.color = Color.green;
        (gui3.transform.GetChild(5).GetChild(0).GetComponent<Renderer>()).material.color = Color.white;
        (gui3.transform.GetChild(6).GetChild(1).GetComponent<TextMesh>()).text = "Graph lines: off";
        (gui3.transform.GetChild(6).GetChild(0).GetComponent<Renderer>()).material.color = Color.white;
    }

    /// <summary>
    /// Draws the top bar of four buttons, the mode switch while the panel is open outside the
    /// tutorial, and the tutorial overlay. Sizes come from the shortest screen side, so they match
    /// in either orientation.
    /// </summary>
    public virtual void OnGUI()
    {
        if (this.guiOn)
        {
            int shortest = Screen.width;
            if ((Screen.height < shortest))
                shortest = Screen.height;
            // A new shortest side places the panel again after a short wait.
            if ((shortest != this.lastShortest))
                this.StartCoroutine(this.updateGui2(true));
            this.lastShortest = shortest;
            buttonStyle.fontSize = (int) (shortest * this.fontRatio);
            this.buttonHeight = (int) (shortest * this.settingsButtonPercentage);
            GUI.backgroundColor = this.buttonBackgroundColor;
            // Each top button is Screen.width / 4 wide, using integer division: a width of 1080
            // pixels gives four buttons 270 wide at x 0, 270, 540 and 810.
            if (GUI.Button(new Rect(0, 0, (Screen.width / 4), this.buttonHeight), "Main Menu", this.buttonStyle))
            {
                // Portrait is forced before the scene "Menu3" is loaded.
                Screen.orientation = ScreenOrientation.Portrait;
                Application.LoadLevel("Menu3");
            }

            if (GUI.Button(new Rect((Screen.width / 4), 0, (Screen.width / 4), this.buttonHeight), "Clear", this.buttonStyle))
                this.destroyAll();
            if (GUI.Button(new Rect(((Screen.width / 4) * 2), 0, (Screen.width / 4), this.buttonHeight), "Undo", this.buttonStyle))
            {
                // Undo runs as a coroutine because it waits between its snapper deletions.
                this.StartCoroutine(this.undo());
            }

            // The label follows gui2Big: "Back" closes an open panel, and "Settings" opens it.
            if (GUI.Button(new Rect(((Screen.width / 4) * 3), 0, (Screen.width / 4), this.buttonHeight), (this.gui2Big ? "Back" : "Settings"), this.buttonStyle))
            {
                this.gui2Big = !this.gui2Big;
                this.StartCoroutine(this.updateGui2(false));
            }
            if ((this.gui2Big && !this.tutorial))
            {
                string holder = "Advanced Settings";
                if (this.advancedMode)
                    holder = "Simple Settings";
                if (GUI.Button(new Rect(((Screen.width / 4) * 3), (Screen.height - this.buttonHeight), (Screen.width / 4), this.buttonHeight), holder, this.buttonStyle))
                {
                    // The panels swap positions, so the newly active one sits where the old one
                    // was shown. resetGUIs then returns both to their defaults, and the new mode
                    // is stored.
                    Vector3 temp = gui2.transform.position;
                    gui2.transform.position = gui3.transform.position;
                    gui3.transform.position = temp;
                    advancedMode = (!this.advancedMode);

                    if (this.advancedMode)
                        PlayerPrefs.SetInt("advance", 1);
                    else
                        PlayerPrefs.SetInt("advance", 0);
                    this.resetGUIs();
                    this.StartCoroutine(this.updateGui2(false));
                }
            }

            if (this.tutorial)
            {
                // The strip's width and height come from tutorialCornerPercents times the shortest
                // side, and its background spans the full screen width at the bottom.
                this.tempTutorialPercents.x = (this.tutorialCornerPercents.x * shortest);
                this.tempTutorialPercents.y = (this.tutorialCornerPercents.y * shortest);
                GUI.backgroundColor = this.backGroundColor;
                GUI.Label(new Rect(0, (Screen.height - this.tempTutorialPercents.y), Screen.width, this.tempTutorialPercents.y), "", this.tutorialButtonStyleBackGround);
                GUI.backgroundColor = Color.white;
                this.tutorialButtonStyle1.fontSize = (int) (shortest * this.tutorialFontScale);
                this.tutorialButtonStyle2.fontSize = (int) (shortest * this.tutorialFontScale);
                this.tutorialButtonStyle3.fontSize = (int) (shortest * this.tutorialFontScale);
                // textStutter returns the part of the stage's message to show now; once that part
                // is as long as the message, the stage counts as visited.
                if ((this.advancedMode == true))
                    this.tutorialSubString = transform.GetComponent<textStutter>().gettextSubString(this.message[this.tutorialStage]);
                else
                    this.tutorialSubString = transform.GetComponent<textStutter>().gettextSubString(this.message2[this.tutorialStage]);
                if (((this.advancedMode == true) && (this.tutorialSubString.Length == this.message[this.tutorialStage].Length)) || ((this.advancedMode == false) && (this.tutorialSubString.Length == this.message2[this.tutorialStage].Length)))
                    this.visited[this.tutorialStage] = true;
                // The text itself is a button, and pressing it advances just as "Got it!" does.
                if (GUI.Button(new Rect(this.tempTutorialPercents.x, (Screen.height - (this.tempTutorialPercents.y * this.textPlacementRatio)), (Screen.width - (this.tempTutorialPercents.x * 2)), this.tempTutorialPercents.y), this.tutorialSubString, this.tutorialButtonStyle2))
                    this.advanceTutorial();
                // "|" steps back one stage and restarts its text, except at stage 0.
                if ((GUI.Button(new Rect(0, (Screen.height - this.tempTutorialPercents.y), this.tempTutorialPercents.x, this.tempTutorialPercents.y), "|", this.tutorialButtonStyle1) && (this.tutorialStage > 0)))
                {
                    this.tutorialStage--;
                    transform.GetComponent<textStutter>().activate();
                    this.alreadyVisited();
                }

                GUI.backgroundColor = this.buttonColor;
                string holderText = "Got it!";
                if ((((this.advancedMode == true) && (this.tutorialStage == (this.message.Length - 1))) || ((this.advancedMode == false) && (this.tutorialStage == (this.message2.Length - 1)))))
                    holderText = "Finish";
                if (GUI.Button(new Rect(((Screen.width - this.tempTutorialPercents.x) - (this.tempTutorialPercents.x / 4)), ((Screen.height - this.tempTutorialPercents.y) - (this.tempTutorialPercents.y / 4)), (this.tempTutorialPercents.x + (this.tempTutorialPercents.x / 2)), (this.tempTutorialPercents.y + (this.tempTutorialPercents.y / 2))), holderText, this.tutorialButtonStyle3))
                    this.advanceTutorial();
                int lightsXSpacingHolder = (int) (this.lightsXSpacing * shortest);
                int lightsXPaddingHolder = (int) (this.lightsXPadding * shortest);
                // Worked: width 1000, padding 20, spacing 10 and 5 stages give (1000 - 40 - 40) /
                // 5 = 184 pixels per light.
                int lightsBoxWidth = (Screen.width - (lightsXPaddingHolder * 2) - (lightsXSpacingHolder * (this.visited.Length - 1))) / this.visited.Length;
                for (int i = 0; (i < this.visited.Length); i++)
                {
                    if ((i == this.tutorialStage))
                        GUI.backgroundColor = this.lightsColors[0];
                    else if (this.visited[i])
                    {
                        GUI.backgroundColor = this.lightsColors[1];
                    }
                    else
                        GUI.backgroundColor = this.lightsColors[2];
                    // The lights sit above the strip, raised by lightsSpacingPercentage of the
                    // shortest side.
                    GUI.Label(new Rect((lightsXPaddingHolder + ((lightsBoxWidth + lightsXSpacingHolder) * i)), ((Screen.height - this.tempTutorialPercents.y) - (this.lightsSpacingPercentage * shortest)), lightsBoxWidth, (this.lightsHeightPercentage * shortest)), "", this.lightsStyle);
                }
            }
        }
    }

    /// <summary>
    /// For a stage already seen, hands its full message to textStutter.deactivate. The length check
    /// also covers the index one past the last stage after the final advance.
    /// </summary>
    public virtual void alreadyVisited()
    {
        if ((this.tutorialStage < this.visited.Length) && this.visited[this.tutorialStage])
            if ((this.advancedMode == true))
                transform.GetComponent<textStutter>().deactivate(this.message[this.tutorialStage]);
            else
                transform.GetComponent<textStutter>().deactivate(this.message2[this.tutorialStage]);
    }

    public virtual void advanceTutorial()
    {
        if ((this.advancedMode == true))
            transform.GetComponent<textStutter>().deactivate(this.message[this.tutorialStage]);
        else
            transform.GetComponent<textStutter>().deactivate(this.message2[this.tutorialStage]);
        // The check uses the text OnGUI fetched before this call. A press while the message is
        // still partial only calls deactivate and leaves the stage unchanged, and a press on the
        // full message moves on.
        if (((this.advancedMode == true) && (this.tutorialSubString.Length == this.message[this.tutorialStage].Length)) || ((this.advancedMode == false) && (this.tutorialSubString.Length == this.message2[this.tutorialStage].Length)))
        {
            this.tutorialStage++;
            transform.GetComponent<textStutter>().activate();
            this.alreadyVisited();
            // Past the last stage the tutorial ends, and the panel is placed again without the
            // tutorial shift; Start has already stored the finished value.
            if ((((this.advancedMode == true) && (this.tutorialStage >= this.message.Length)) || ((this.advancedMode == false) && (this.tutorialStage >= this.message2.Length))))
            {
                this.tutorial = false;
                transform.GetComponent<textStutter>().deactivate(" ");
                this.StartCoroutine(this.updateGui2(false));
            }
        }
    }

    /// <summary>
    /// Shows a diagonal graph line only while the x and y graph lines are on and the swap is set:
    /// axiis[2] for axis (-1, -1), the y = -x mirror, and axiis[3] for (1, 1), the y = x mirror.
    /// Otherwise both stay hidden.
    /// </summary>
    public virtual void updateDiagGraphLines()
    {
        this.axiis[2].SetActive(false);
        this.axiis[3].SetActive(false);
        if ((this.axiis[1].activeInHierarchy && this.switchTheTwo))
            if (((this.axis.x == -1) && (this.axis.y == -1)))
                this.axiis[2].SetActive(true);
            else if (((this.axis.x == 1) && (this.axis.y == 1)))
            {
                this.axiis[3].SetActive(true);
            }
    }
}
