/*
 * An immediate-mode button whose rectangle is given as fractions of the shorter screen side. OnGUI
 * converts those fractions to pixels in dimensions and draws the button. Update reads that
 * rectangle to keep press flags other scripts can poll: down, held, released-inside and hover.
 * After changeToSecondaryTime seconds of holding, displaySecondary swaps in the secondary text and
 * background.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class dynamicGUI : MonoBehaviour
{
    public GUIStyle myStyle;
    public Texture image;
    public Color color;
    /// <summary>
    /// x, y, width and height as multiples of the shorter screen side; 0.1 on a 1080-pixel side is
    /// 108 pixels.
    /// </summary>
    public Rect dimensionPercentages;
    public string text;
    public Rect dimensions;
    public bool getGUI;
    public bool getGUIDown;
    public bool getGUIDownHover;
    public bool getGUIUp;
    public float pressedOnTime;
    public string secondaryText;
    public Texture secondaryImage;
    public float changeToSecondaryTime;
    public bool isHidden;
    private bool mouseClickedInsideOfButton;
    private bool displaySecondaryOn;
    private float smallest;
    public virtual void Start()
    {
        getGUI = false;
        getGUIDown = false;
        getGUIDownHover = false;
        getGUIUp = false;
        pressedOnTime = 0f;
        mouseClickedInsideOfButton = false;
        setUp();
    }

    /// <summary>
    /// A null texture leaves the current background in place rather than clearing it.
    /// </summary>
    public virtual void displaySecondary(bool doIt)
    {
        displaySecondaryOn = doIt;
        if (doIt)
        {
            if (secondaryImage != null)
            {
                myStyle.normal.background = (Texture2D)secondaryImage;
            }
        }
        else if (image != null)
        {
            myStyle.normal.background = (Texture2D)image;
        }
    }

    public virtual void setUp(Texture tempImage, Color tempColor, Rect tempRect, string tempText, string secText, Texture secImage, float secTime)
    {
        image = tempImage;
        color = tempColor;
        dimensionPercentages = tempRect;
        text = tempText;
        secondaryText = secText;
        secondaryImage = secImage;
        changeToSecondaryTime = secTime;
        setUp();
    }

    /// <summary>
    /// Copies the primary text and image into the secondary ones, so a long press changes nothing
    /// visible. changeToSecondaryTime keeps its previous value.
    /// </summary>
    public virtual void setUp(Texture tempImage, Color tempColor, Rect tempRect, string tempText)
    {
        image = tempImage;
        color = tempColor;
        dimensionPercentages = tempRect;
        text = tempText;
        secondaryText = text;
        secondaryImage = image;
        setUp();
    }

    public virtual void setUp()
    {
        if (image != null)
        {
            myStyle.normal.background = (Texture2D)image;
        }
        // Opaque black becomes white; any other colour keeps its tint.
        if (color == Color.black)
        {
            color = Color.white;
        }
    }

    public virtual void translateGUI(Vector2 tempVec)
    {
        dimensionPercentages.x += tempVec.x;
        dimensionPercentages.y += tempVec.y;
    }

    public virtual void translateGUI(float xAmount, float yAmount)
    {
        dimensionPercentages.x += xAmount;
        dimensionPercentages.y += yAmount;
    }

    public virtual void scaleGUI(float xAmount, float yAmount)
    {
        dimensionPercentages.width += xAmount;
        dimensionPercentages.height += yAmount;
    }

    /// <summary>
    /// Grows the size and moves the corner back by half the growth, so the centre stays put; adding
    /// 0.2 to the width moves x by -0.1.
    /// </summary>
    public virtual void centerScaleGUI(float xAmount, float yAmount)
    {
        dimensionPercentages.width += xAmount;
        dimensionPercentages.height += yAmount;
        dimensionPercentages.x -= xAmount / 2f;
        dimensionPercentages.y -= yAmount / 2f;
    }

    /// <summary>
    /// Update reads dimensions, which OnGUI sets, so hit tests use the rectangle from the last GUI
    /// pass.
    /// </summary>
    public virtual void Update()
    {
        if (mousePosInRect(dimensions))
        {
            if (Input.GetMouseButtonDown(0))
            {
                print("mouse is down");
                getGUIDown = true;
                mouseClickedInsideOfButton = true;
            }
            else
            {
                // getGUIDown is true only on the frame the press starts inside the rectangle.
                getGUIDown = false;
            }
            // Holding counts only if the press started inside, so dragging onto the button from
            // outside does not trigger it.
            if (Input.GetMouseButton(0) && mouseClickedInsideOfButton)
            {
                getGUI = true;
                getGUIDownHover = true;
                pressedOnTime += Time.deltaTime;
                if (pressedOnTime >= changeToSecondaryTime)
                {
                    displaySecondary(true);
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Dragging out while held cancels the long-press timer and the secondary display. The
            // press itself is still tracked until release.
            getGUIDownHover = false;
            pressedOnTime = 0f;
            displaySecondary(false);
        }
        // getGUIUp is true for one frame, only when a press that began inside is released inside;
        // otherwise it is cleared.
        if (Input.GetMouseButtonUp(0) && mouseClickedInsideOfButton)
        {
            if (mousePosInRect(dimensions))
            {
                print("mouse is up");
                getGUIUp = true;
            }
            getGUI = false;
            getGUIDownHover = false;
            mouseClickedInsideOfButton = false;
            pressedOnTime = 0f;
            displaySecondary(false);
        }
        else
        {
            getGUIUp = false;
        }
    }

    public virtual void calculateSmallest()
    {
        smallest = Screen.height;
        if (Screen.height > Screen.width)
        {
            smallest = Screen.width;
        }
    }

    public virtual void updateDimensions(float smallest)
    {
        // Example: a smallest side of 1080 turns percentages (0.1, 0.2, 0.3, 0.1) into the pixel
        // rect (108, 216, 324, 108).
        dimensions.x = dimensionPercentages.x * smallest;
        dimensions.y = dimensionPercentages.y * smallest;
        dimensions.width = dimensionPercentages.width * smallest;
        dimensions.height = dimensionPercentages.height * smallest;
    }

    public virtual void OnGUI()
    {
        calculateSmallest();
        updateDimensions(smallest);
        // GUI.backgroundColor is global GUI state, so it also tints GUI drawn after this in the
        // same pass.
        GUI.backgroundColor = color;
        if (displaySecondaryOn)
        {
            GUI.Button(dimensions, secondaryText, myStyle);
        }
        else
        {
            GUI.Button(dimensions, text, myStyle);
        }
    }

    public virtual bool mousePosInRect(Rect tempRect)
    {
        // Uses strict comparisons, so a point exactly on an edge counts as outside.
        return (((Input.mousePosition.x > tempRect.xMin) && (Input.mousePosition.x < tempRect.xMax)) && (getYNormal(Input.mousePosition.y) > tempRect.yMin)) && (getYNormal(Input.mousePosition.y) < tempRect.yMax);
    }

    /// <summary>
    /// Converts Input's bottom-up y to GUI's top-down y; on a 1080-high screen, 100 becomes 980.
    /// </summary>
    public virtual float getYNormal(float tempF)
    {
        return -tempF + Screen.height;
    }
}
