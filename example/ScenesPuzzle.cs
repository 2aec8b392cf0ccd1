/*
 * Builds the symmetry puzzle, the colour picker and the puzzle tutorial. Puzzle hands controller a
 * piece template, five dotLine objects and its materials and timings. Picker lays seven points on
 * a circle and gives picker three overlapping sets of them, one per colour channel, plus its
 * display boxes and text. PuzzleTutorial builds a small board's camera and tutorialControl, and
 * TutorialSet turns a short letter pattern into a template set of coloured tiles.
 */
using System;
using UnityEngine;

// The symmetry puzzle, its tile colour picker and its tutorial.
public static partial class Scenes
{
    static void Puzzle()
    {
        GameObject cam = MainCamera();

        GameObject piece = Engine.Prefab(Box("piece", Color.white));
        // spinCube is on the template, so each piece made from it spins.
        piece.AddComponent<spinCube>();

        GameObject lines = Obj("lineholder");
        for (int i = 0; i < 5; i++)
        {
            // dotLine.place moves child 0 and child 1 to the two ends, so each line needs both dot
            // boxes below.
            GameObject line = Obj("line" + i, lines.transform, 0, 0, 0, typeof(LineRenderer), typeof(dotLine));
            Box("dot", Color.white, line.transform);
            Box("dot", Color.white, line.transform);
        }

        var c = cam.AddComponent<controller>();
        cam.AddComponent<CheckSym>();
        c.piece = piece;
        c.pieces = Obj("pieces");
        c.boardSize = 6;
        c.mats = new[] { Mat(new Color(0.9f, 0.5f, 0.1f)), Mat(new Color(0.1f, 0.4f, 0.9f)) };
        c.highlightObj = Engine.Prefab(Box("highlight", new Color(1, 1, 1, 0.3f)));
        c.highlightDist = 0.5f;
        // The same camera that carries controller and CheckSym.
        c.theCamera = cam.GetComponent<Camera>();
        c.switchTimes = new Vector2(0.5f, 0.5f);
        c.cameraSpacing = 0.5f;
        c.lineholder = lines;
        // lineTime1, lineTime2 and pauseTime are the grow, shrink and hold times a dotLine's setUp
        // takes.
        c.lineTime1 = 0.5f;
        c.lineTime2 = 0.5f;
        c.pauseTime = 1;
        c.lineMats = new[] { Mat(Color.black), Mat(Color.white) };
        c.lineThickness = 0.1f;
        c.pointScale = 0.3f;
    }

    static void Picker()
    {
        GameObject cam = MainCamera();
        var p = cam.AddComponent<picker>();
        p.theCamera = cam.GetComponent<Camera>();
        p.cameraDist = 10;
        p.scale = 2;
        p.range = 3;
        p.instScale = 0.2f;
        p.triBaseCase = 0.05f;
        p.clickTime = 0.3f;

        // A white centre and six points round it, red to magenta; child 2 (yellow, up and left)
        // makes a regular octagon.
        p.allPoints = Obj("allPoints");
        var pts = new GameObject[7];
        pts[0] = Obj("point0", p.allPoints.transform);
        for (int k = 1; k < 7; k++)
        {
            // Outer points step 60 degrees round a circle of radius 2.6: k 2 lies at 112.5
            // degrees, about (-0.99, 2.40), k 1 at 172.5, and k 3 to 6 at 52.5 down to -127.5.
            double a = (112.5 + (2 - k) * 60) * Math.PI / 180;
            pts[k] = Obj("point" + k, p.allPoints.transform, 2.6f * (float)Math.Cos(a), 2.6f * (float)Math.Sin(a));
        }
        // Each channel takes the centre and three neighbouring outer points: red 6, 1, 2; green 2,
        // 3, 4; blue 4, 5, 6. Neighbouring sets share points 2, 4 and 6.
        p.rPoints = new[] { pts[0], pts[1], pts[2], pts[6] };
        p.gPoints = new[] { pts[0], pts[2], pts[3], pts[4] };
        p.bPoints = new[] { pts[0], pts[4], pts[5], pts[6] };

        p.token = Box("token", Color.white, null, 0, 0, -1);
        p.displayColorObj = Box("displayColor", Color.white, null, 4, 2);
        p.colorDisplay = Box("colorDisplay", Color.white, null, 4, -2);
        p.mats = new[] { Mat(Color.black), Mat(Color.white) };
        p.toInst = Engine.Prefab(Box("swatch", Color.white));
        p.colorInstHolder = Obj("palette");
        p.colorInstHolder2 = Obj("palette2");
        p.textMeshes = new TextMesh[3];
        for (int i = 0; i < 3; i++)
            p.textMeshes[i] = Obj("rgb"[i] + "Text", null, -5, 2 - i, 0, typeof(TextMesh)).GetComponent<TextMesh>();
    }

    static void PuzzleTutorial()
    {
        GameObject cam = MainCamera();
        // The board's tiles span x 0 to 2 and y 0 to -2, so (1, -1) is the centre of a 3 by 3
        // board.
        cam.transform.position = new Vector3(1, -1, -10);
        Obj("center", null, 1, -1);

        var t = cam.AddComponent<tutorialControl>();
        t.cameraSpacing = 1;
        t.boardSize = 3;
        t.sizeButtonScales = new Vector2(60, 60);
        // Turning about the z axis, the vertical, the horizontal and a diagonal; the last set,
        // symmetric with colours swapped, stands still.
        t.sets = new[]
        {
            TutorialSet("aab.bab.baa", new Vector3(0, 0, 1)),
            TutorialSet("aba.bbb.aba", new Vector3(0, 1, 0)),
            TutorialSet("aab.bbb.aab", new Vector3(1, 0, 0)),
            TutorialSet("abb.bab.bba", new Vector3(1, -1, 0)),
            TutorialSet("ab.ba", Vector3.zero),
        };
    }

    // A set of tiles, one row per part of the pattern, 'a' and 'b' its two colours.
    static GameObject TutorialSet(string pattern, Vector3 spin)
    {
        GameObject set = Obj("set");
        set.tag = "tutorialSet";
        // "aab.bab.baa" splits into three rows; the tile in row r and column col sits at (col,
        // -r), orange for 'a' and blue otherwise.
        string[] rows = pattern.Split('.');
        for (int r = 0; r < rows.Length; r++)
            for (int col = 0; col < rows[r].Length; col++)
                Box("tile", rows[r][col] == 'a' ? new Color(0.9f, 0.5f, 0.1f) : new Color(0.1f, 0.4f, 0.9f), set.transform, col, -r);
        // A zero spin adds no spinSymmetry, so that set stays still.
        if (spin != Vector3.zero)
        {
            var s = set.AddComponent<spinSymmetry>();
            s.spinDirection = spin;
            s.spinRate = 90;
            s.width = 60;
        }
        // The finished set is returned as a template.
        return Engine.Prefab(set);
    }
}
