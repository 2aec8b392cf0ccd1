using UnityEngine;

// The drawing scenes: "draw" (draw and textStutter), "tutorial" (tut, the settings chooser) and
// "draw1" (the older side-menu drawing).
public static partial class Scenes
{
    static void Draw()
    {
        GameObject cam = MainCamera();
        cam.AddComponent<textStutter>().nextCharRates = new Vector2(0.02f, 0.05f);
        var d = cam.AddComponent<draw>();
        d.axis = new Vector2(-1, 1);
        d.cameraDistance = 10;
        Lines(out d.lineA, out d.lineB);
        d.settingsButtonPercentage = 0.1f;
        d.fontRatio = 0.03f;
        d.buttonBackgroundColor = new Color(0.5f, 0.5f, 0.5f);
        d.gui2 = Gui2();
        d.gui3 = Gui3();
        d.gui2ScalePercentage = new Vector2(0.8f, 0.7f);
        d.originalLineWidth = 0.02f;
        d.exampleLineTurnVec = new Vector3(0, 0, 90);
        d.message = new[] { "Tap x or y to mirror.", "Draw here.", "Undo takes a stroke back." };
        d.message2 = new[] { "Pick a mirror.", "Draw here.", "Clear takes all." };
        d.backGroundColor = Color.black;
        d.buttonColor = Color.green;
        d.tutorialFontScale = 0.04f;
        d.textPlacementRatio = 0.9f;
        d.tutorialCornerPercents = new Vector2(0.2f, 0.25f);
        d.shiftUpPercentage = 0.1f;
        d.lightsColors = new[] { new Color(1, 1, 0), Color.green, new Color(0.5f, 0.5f, 0.5f) };
        d.lightsSpacingPercentage = 0.03f;
        d.lightsHeightPercentage = 0.02f;
        d.lightsXPadding = 0.05f;
        d.lightsXSpacing = 0.01f;
        d.axiis = Axiis();
        d.snapper = Engine.Prefab(Obj("snapper", null, 0, 0, 0, typeof(snap), typeof(Collider), typeof(Rigidbody)));
        d.snapper.tag = "snap";
        d.snapperHolder = Obj("snapperHolder");
        d.snapperScale = 0.3f;
        d.guiOn = true;
    }

    static void Tutorial()
    {
        GameObject cam = MainCamera();
        var t = cam.AddComponent<tut>();
        // tut's gui2 is the basic preview (the left or top half) and its gui3 the advanced one.
        t.gui2 = Gui3();
        t.gui3 = Gui2();
        t.gui3ScaleScale = 1;
        t.settingsButtonPercentage = 0.1f;
        t.fontRatio = 0.03f;
        t.buttonBackgroundColor = new Color(0.5f, 0.5f, 0.5f);
        t.buttonBackgroundColor2 = Color.white;
        t.gui2ScalePercentage = new Vector2(0.4f, 0.4f);
        t.originalLineWidth = 0.02f;
        t.guiButtonHeightScale = 1;
        t.gbSpacing = new Vector2(0, 0.05f);
        t.divider = Box("divider", Color.white);
        t.thinness = 0.05f;
    }

    static void Draw1()
    {
        var d = MainCamera().AddComponent<draw1>();
        d.axis = new Vector2(-1, 1);
        d.cameraDistance = 10;
        Lines(out d.lineA, out d.lineB);
        d.settingsButtonPercentage = 0.1f;
        d.settingsButtonSpacingPercentage = 0.01f;
        d.sideMenuTime = 0.3f;
        d.sideMenuWidthPercentage = 0.3f;
        d.sideMenuButtonPercentages = new Vector2(0.25f, 0.08f);
        d.axiis = Axiis();
    }

    // "colors", the lineObj prefab (tagged "setLine") and the two lines built from it.
    static void Lines(out GameObject lineA, out GameObject lineB)
    {
        GameObject colors = Obj("colors", null, 0, 0, 0, typeof(color), typeof(colorLerpp));
        colors.GetComponent<colorLerpp>().saturation = 1;
        colors.GetComponent<colorLerpp>().rateOfLerp = 10;
        GameObject lineObj = Obj("lineObj", null, 0, 0, 0, typeof(LineRenderer), typeof(theLine));
        lineObj.tag = "setLine";
        Obj("start", lineObj.transform, 0, 0, 0, typeof(colorLerperLine));
        Obj("end", lineObj.transform, 0, 0, 0, typeof(colorLerperLine));
        Engine.Prefab(lineObj);
        lineA = Obj("lineA", null, 0, 0, 0, typeof(lineScript));
        lineA.GetComponent<lineScript>().lineObj = lineObj;
        lineB = Obj("lineB", null, 0, 0, 0, typeof(lineScript));
        lineB.GetComponent<lineScript>().lineObj = lineObj;
    }

    // The graph lines, off: the x and y axes, then the diagonals y = x and y = -x.
    static GameObject[] Axiis()
    {
        var axiis = new GameObject[4];
        string[] names = { "xAxis", "yAxis", "diagonal -1 -1", "diagonal 1 1" };
        for (int i = 0; i < 4; i++)
        {
            axiis[i] = Box(names[i], new Color(0.5f, 0.5f, 0.5f));
            axiis[i].transform.localScale = i == 1 ? new Vector3(0.05f, 20, 1) : new Vector3(20, 0.05f, 1);
            axiis[i].transform.rotation = Quaternion.Euler(0, 0, i == 2 ? -45 : i == 3 ? 45 : 0);
            axiis[i].SetActive(false);
        }
        return axiis;
    }

    // A panel button: a collider with its label (and for gui3 its colour) as children.
    static GameObject Button(string name, Transform panel, float x, float y)
    {
        GameObject b = Obj(name, panel, x, y, -0.1f, typeof(Collider));
        b.transform.localScale = Vector3.one * 0.2f;
        return b;
    }

    static void Label(string text, Transform parent) =>
        Obj(parent.name + " text", parent, 0, 0, -0.1f, typeof(TextMesh)).GetComponent<TextMesh>().text = text;

    // The advanced panel, out of view: graph lines, backing, x, y, x=y, line mode, snapping, then
    // the example line and its mirror image (for axis (-1, 1)).
    static GameObject Gui2()
    {
        GameObject gui2 = Obj("gui2", null, 100, 100, 100);
        string[] names = { "graphLines", "backing", "x", "y", "x=y", "lineMode", "snapping" };
        string[] labels = { "Graph\nLines", "", "x", "y Sym", "x=y", "Free Form\nLines", "Snapping: OFF" };
        for (int i = 0; i < 7; i++)
        {
            if (i == 1)
            {
                Box("backing", Color.white, gui2.transform, 0, 0, 0.1f);
                continue;
            }
            int k = i == 0 ? 0 : i - 1;
            Label(labels[i], Button(names[i], gui2.transform, -0.3f + 0.3f * (k % 3), 0.3f - 0.3f * (k / 3)).transform);
        }
        Obj("exampleLine", gui2.transform, 0, -0.3f, -0.1f, typeof(LineRenderer)).GetComponent<LineRenderer>().SetPosition(1, new Vector3(0.3f, 0.1f, 0));
        GameObject mirror = Obj("exampleMirror", gui2.transform, 0, -0.3f, -0.1f, typeof(LineRenderer));
        mirror.GetComponent<LineRenderer>().SetPosition(1, new Vector3(0.3f, 0.1f, 0));
        mirror.transform.localScale = new Vector3(-1, 1, 1);
        return gui2;
    }

    // The simple panel, out of view: four mirrors (left-right chosen), free form (chosen) and
    // straight, graph lines; each with its colour as child 0 and its label as child 1.
    static GameObject Gui3()
    {
        GameObject gui3 = Obj("gui3", null, 100, 100, 100);
        string[] names = { "leftRight", "upDown", "both", "diagonal", "freeForm", "straight", "graph" };
        string[] labels = { "Left-Right", "Up-Down", "Both", "Diagonal", "Free Form", "Straight", "Graph lines: off" };
        for (int i = 0; i < 7; i++)
        {
            GameObject b = i < 4 ? Button(names[i], gui3.transform, -0.375f + 0.25f * i, 0.3f) : Button(names[i], gui3.transform, -0.3f + 0.3f * (i - 4), 0);
            Box(names[i] + " colour", i == 0 || i == 4 ? Color.green : Color.white, b.transform);
            Label(labels[i], b.transform);
        }
        return gui3;
    }
}
