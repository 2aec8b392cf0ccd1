/*
 * Builds a scene that collects many small scripts at once. overlord gets a fading trail template,
 * a trigger template and spin, move and colour ranges. The camera carries the corner triggers,
 * finger and a background colour cycle. Three bouncers are built, then a spawner with a spinning
 * box, a checkerboard made from a tile template, a cube outline, two boxes joined by a line, a
 * colour-cycling box, the drawFun lines and a hold button. Order matters where one script's Start
 * fills values that another reads, as the comment before the bouncers notes.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Shared by overlord's colours and the colour box's list.
    /// </summary>
    static readonly Color[] PlaygroundColours = { new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.3f, 1) };

    // Bouncing, thrown, spinning and colour-cycling shapes, trails, the checkerboard and the small pieces.
    static void Playground()
    {
        GameObject trail = Engine.Prefab(Box("trail", Color.white));
        // The inner box is half the trail's size and is parented to it, so copies of the trail
        // carry it along.
        Box("trailInside", Color.white, trail.transform).transform.localScale = Vector3.one * 0.5f;
        trail.AddComponent<fadeDestroy>();

        var lord = Obj("overlord").AddComponent<overlord>();
        lord.maxFadeTime = 1;
        lord.objToSpawn = trail;
        lord.rateOfSpawn = 0.2f;
        lord.spinMaximums = new Vector2(30, 120);
        lord.spinMultiples = Vector3.one;
        lord.theSpace = Space.Self;
        lord.moveRateValues = new Vector2(1, 3);
        lord.maxVel = 5;
        lord.diminishRate = 1.1f;
        // The trigger template is only a Collider, with no Renderer.
        lord.trigger = Engine.Prefab(Obj("trigger", null, 0, 0, 0, typeof(Collider)));
        lord.trigWidth = 1;
        lord.colors = PlaygroundColours;
        lord.changeTimes = new Vector2(1, 3);

        GameObject cam = MainCamera();
        // One rotation for each of four corners.
        cam.AddComponent<triggerMakers>().cornerRots = new[] { 45, 45, 45, 45 };
        var fing = cam.AddComponent<finger>();
        fing.delayM = 0.1f;
        fing.multiplyAmount = 1;
        var back = cam.AddComponent<colerLerper1>();
        back.colorList = new[] { new Color(0.1f, 0.1f, 0.2f), new Color(0.2f, 0.1f, 0.1f), new Color(0.1f, 0.2f, 0.1f) };
        back.colorChangeTime = 2;

        // Built before the checker: a bouncer's Start fills overlord's width and height, which checkerMaker reads.
        for (int i = 1; i <= 3; i++)
        {
            // Each bouncer has a Rigidbody and Collider, so the physics step can report its
            // overlaps, and the "wallTrigger" tag.
            GameObject b = Obj("bouncer" + i, null, 0, 0, 0, typeof(Rigidbody), typeof(Collider), typeof(bounce), typeof(sillySpin));
            b.tag = "wallTrigger";
            // Face, opposite and same are stacked at z 0, 0.1 and 0.2 under the bouncer; only the
            // face cycles its colour.
            Box("face", Color.white, b.transform).AddComponent<colorLerper>();
            Box("opposite", Color.white, b.transform, 0, 0, 0.1f);
            Box("same", Color.white, b.transform, 0, 0, 0.2f);
            // Scale 0.5 halves the bouncer's collider box with it.
            b.transform.localScale = Vector3.one * 0.5f;
        }

        // The spinner is a child of the spawner at (-3, 2), and so is its opposite box.
        GameObject spawner = Obj("spawner", null, -3, 2, 0, typeof(spawn));
        GameObject spinner = Box("spinner", Color.white, spawner.transform);
        var lerpp = spinner.AddComponent<colorLerpp>();
        lerpp.saturation = 1;
        lerpp.rateOfLerp = 5;
        var b1 = spinner.AddComponent<bounce1>();
        b1.otherObj = new[] { Box("spinnerOpposite", Color.white, spawner.transform, 0, 0, 0.1f) };
        // One shift for each entry of otherObj; the two arrays are kept the same length.
        b1.shiftForSecond = new[] { 0.5f };

        // The tile template carries tileShifter, so every tile that checkerMaker makes from it has
        // one.
        GameObject tile = Engine.Prefab(Box("tile", Color.white));
        tile.AddComponent<tileShifter>();
        var checker = Obj("checker").AddComponent<checkerMaker>();
        checker.tile = tile;
        checker.tileColors = new[] { new Color(0.8f, 0.8f, 0.8f), new Color(0.4f, 0.4f, 0.4f) };
        checker.tileHolder = Obj("tiles");
        checker.scale = 1;
        checker.timerTime = 1;
        checker.moveTime = 0.5f;
        checker.snappingDist = 0.4f;

        var cube = Obj("cube", null, 4, -2).AddComponent<cubeOutlineMaker>();
        cube.cubePillar = Engine.Prefab(Box("pillar", Color.white));
        cube.thickness = 0.1f;
        // The cube outline's object is scaled to 2 after its component is added.
        cube.transform.localScale = Vector3.one * 2;

        Box("A", Color.white, null, -4, -3);
        // B carries target, so the line's end follows it as it moves.
        var goal = Box("B", Color.white, null, -2, -3).AddComponent<target>();
        goal.distanceTimer = 2;
        goal.dir = 1;
        goal.rate = 1;
        Obj("A&B", null, 0, 0, 0, typeof(LineRenderer)).AddComponent<lineDrawer>().endpoints = new GameObject[2];

        // Uses the same three colours as overlord, changing every second.
        var colourBox = Box("colourBox", Color.white, null, 3, 3).AddComponent<colerLerper>();
        colourBox.colorList = PlaygroundColours;
        colourBox.colorChangeTime = 1;

        var fun = Obj("drawFun").AddComponent<drawFun>();
        fun.lineObj = Engine.Prefab(Obj("funLine", null, 0, 0, 0, typeof(LineRenderer)));
        fun.numLines = 20;
        fun.thePower = 2;

        var button = Obj("button").AddComponent<dynamicGUI>();
        button.dimensionPercentages = new Rect(0.05f, 0.05f, 0.3f, 0.1f);
        button.text = "Hold me";
        button.secondaryText = "Held!";
        button.changeToSecondaryTime = 1;
        button.color = Color.white;
    }
}
