/*
 * Builds scenes by name for the engine: Build, which Host installs as Engine.buildScene, picks a
 * builder, and each builder creates its objects and fills its scripts' public fields directly. Obj
 * makes an object with the given components, parents it and places it locally. Box adds a Renderer
 * with a fresh one-colour Material from Mat. MainCamera gives the camera that Camera.main finds by
 * its tag. "Credits" builds nothing, and an unknown name only prints a message.
 */
using System;
using UnityEngine;

// Builds each scene by name with the objects and fields that its scripts look up, as the editor
// would hold them. Missing art is a plain object with a Renderer and a Material of one colour.
public static partial class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            // Three spellings of the menu build the same scene; the intro's fade loads "Menu3".
            case "Menu3": case "menu3": case "Menu": Menu(); break;
            case "intro": Intro(); break;
            case "Credits": break;
            case "draw": Draw(); break;
            case "tutorial": Tutorial(); break;
            case "draw1": Draw1(); break;
            case "puzzle": Puzzle(); break;
            case "picker": Picker(); break;
            case "puzzleTutorial": PuzzleTutorial(); break;
            case "playground": Playground(); break;
            default: Console.WriteLine("no scene " + name); break;
        }
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, params Type[] components)
    {
        var go = new GameObject(name, components);
        // The parent is set before the local position, so x, y and z are measured from the parent.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Material Mat(Color color) => new Material { color = color };

    static GameObject Box(string name, Color color, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = Obj(name, parent, x, y, z, typeof(Renderer));
        go.GetComponent<Renderer>().material = Mat(color);
        return go;
    }

    // The orthographic camera tagged MainCamera, ten units in front of the scene.
    static GameObject MainCamera(float size = 5)
    {
        GameObject go = Obj("Main Camera", null, 0, 0, -10, typeof(Camera));
        go.tag = "MainCamera";
        go.GetComponent<Camera>().orthographicSize = size;
        return go;
    }

    static void Menu()
    {
        GameObject cam = MainCamera();
        // At z -1 the fade box lies between the camera at -10 and the backdrop at 1, so it can
        // cover the menu.
        GameObject fade = Box("fade", Color.black, null, 0, 0, -1);

        var menu = cam.AddComponent<menuScript>();
        menu.drawButtonPercentages = new Vector2(0.35f, 0.2f);
        menu.spacingPercentage = 0.05f;
        menu.mainFontRatio = 0.1f;
        menu.fontRatio = 0.05f;
        menu.shiftRatio = 0.01f;
        menu.shiftColor = 0.5f;
        menu.titleBackDropColor = Color.black;
        menu.divisionBackdropRate = 2;
        menu.backgroundColor = new Color(0.2f, 0.2f, 0.2f);
        menu.perfectRatio = 0.5f;
        menu.fadeTime = 1;
        menu.fadePower = 2;
        menu.fadeObj = fade;

        var lerp = cam.AddComponent<matColorLerp>();
        // matColorLerp is handed the backdrop renderer's material itself rather than a new one.
        lerp.mat = Box("backdrop", Color.white, null, 0, 0, 1).GetComponent<Renderer>().material;
        lerp.saturation = 1;
        lerp.rateOfLerp = 10;

        // The circle goes through Engine.Prefab before its funMenuCircle fields are set, and
        // funnerMenu receives it as circles.
        GameObject circle = Engine.Prefab(Box("circle", Color.white));
        var c = circle.AddComponent<funMenuCircle>();
        c.ratesOfTransparency = new Vector2(0.3f, 0.6f);
        c.maxA = 0.5f;

        var fun = cam.AddComponent<funnerMenu>();
        fun.circles = circle;
        fun.circlesHolder = Obj("circles");
        fun.scaleRates = new Vector2(0.5f, 1);
        fun.scaleSizes = new Vector2(0.5f, 1.5f);
        fun.colors = new[] { Mat(new Color(1, 0.3f, 0.3f)), Mat(new Color(0.3f, 1, 0.3f)), Mat(new Color(0.3f, 0.3f, 1)) };
        // Half the view's width: with orthographic size 5 on an 800 by 600 screen the aspect is
        // 1.333, giving 6.67. The aspect is read once, at build time.
        fun.maxSize = new Vector2(5 * cam.GetComponent<Camera>().aspect, 5);
        fun.spawnRate = 0.05f;
    }
}
