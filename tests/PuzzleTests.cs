/*
 * Drives the puzzle, picker and tutorial scenes through a Host with text commands such as
 * "frames", "drag", "click" and "press", then checks the objects those scenes hold. The helpers
 * turn board tile indices into screen points through the main camera, paint front tiles with the
 * controller's two materials and snapshot the 36 tiles by name. Comparing a snapshot with a later
 * one shows which tiles a flip replaced. Each test starts its scene before calling any helper,
 * because they look objects up by name in that scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    // Where the camera shows a point, as "X Y" for the host's commands.
    static string At(Vector3 p)
    {
        // The result is in screen pixels; its z depth is dropped below.
        Vector3 s = Camera.main.WorldToScreenPoint(p);
        // InvariantCulture writes a dot as the decimal separator whatever the machine's culture
        // is.
        return s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture);
    }

    // A drag from tile "from" to tile "to" of the 6-tile board.
    static string Drag(int from, int to) =>
        "drag " + At(new Vector3(from % 6, -(from / 6))) + " " + At(new Vector3(to % 6, -(to / 6))) + " 3";

    // Gives the front tiles from tile 0 on, row by row, the colour of mats[0] ('a') or mats[1] ('b').
    static void Paint(params string[] rows)
    {
        Material[] mats = Play.Get<controller>("Main Camera").mats;
        // Row r, column c is tile r * 6 + c, so row 2, column 1 is tile 13; a letter minus 'a'
        // gives 0 or 1 as the index into mats.
        for (int r = 0; r < rows.Length; r++)
            for (int c = 0; c < rows[r].Length; c++)
                Play.Get<Renderer>("" + (r * 6 + c)).material = mats[rows[r][c] - 'a'];
    }

    /// <summary>
    /// Holds the objects named "0" to "35" in index order, so a later Find that returns a different
    /// object for a name shows that tile was replaced.
    /// </summary>
    static GameObject[] Fronts() => Enumerable.Range(0, 36).Select(i => GameObject.Find("" + i)).ToArray();

    /// <summary>
    /// Sums the absolute red, green and blue differences and ignores alpha.
    /// </summary>
    static void Near(Color a, Color b) => Assert.True(Math.Abs(a.r - b.r) + Math.Abs(a.g - b.g) + Math.Abs(a.b - b.b) < 1e-3, a + " " + b);

    [Fact]
    public void ASymmetricRectangleOfSixTilesFlipsAndShowsItsAxis()
    {
        Host host = Play.Start("puzzle", "frames 40");
        // The fresh board uses exactly two distinct colours across its 36 tiles.
        Assert.Equal(2, Enumerable.Range(0, 36).Select(i => Play.Get<Renderer>("" + i).material.color).Distinct().Count());

        // Tiles 0 to 8 form two equal rows, "aab" over "aab", so the drag from tile 0 (row 0,
        // column 0) to tile 8 (row 1, column 2) selects six tiles that mirror across the
        // horizontal axis.
        Paint("aab", "aab", "aba", "bba");
        GameObject[] before = Fronts();
        Play.Run(host, Drag(0, 8), "frames 10");
        LineRenderer line = Play.Get<LineRenderer>("line2");
        float growing = line.GetPosition(1).x;
        Play.Run(host, "frames 40");
        // Ten frames into the flip, the end of the line lies strictly between its start and its
        // full length, so the axis is still being drawn.
        Assert.True(line.enabled && -0.35f < growing && growing < 2.3f);
        // y -0.5 lies between row 0 at y 0 and row 1 at y -1, and x runs 0.35 past the outer tile
        // centres 0 and 2.
        Assert.Equal(new Vector3(-0.35f, -0.5f, -1.505f), line.GetPosition(0));
        Assert.Equal(new Vector3(2.35f, -0.5f, -1.505f), line.GetPosition(1));
        Assert.False(Play.Get<LineRenderer>("line1").enabled);
        Play.Run(host, "frames 80");
        Assert.False(line.enabled);
        // In the first two rows, only columns 0 to 2 (tiles 0, 1, 2, 6, 7, 8) hold new objects.
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(i % 6 < 3, before[i] != GameObject.Find("" + i)));

        // Rows "aba" and "bba" are symmetric neither way.
        before = Fronts();
        Play.Run(host, Drag(12, 20));
        Assert.Equal(before, Fronts());
    }

    [Fact]
    public void PalettesTakeTheTokensColoursAndAReleaseSavesTheChosenSlotForThePuzzle()
    {
        Host host = Play.Start("picker", "frames 1");
        Transform palette = GameObject.Find("palette").transform, palette2 = GameObject.Find("palette2").transform;
        // Both palettes hold the same number of swatches, over 400 each.
        Assert.True(palette.childCount > 400);
        Assert.Equal(palette.childCount, palette2.childCount);
        Renderer token = Play.Get<Renderer>("token");

        // Dragging from the token's screen point onto swatch 100 gives the token that swatch's
        // colour.
        Play.Run(host, "drag 400 300 " + At(palette.GetChild(100).position) + " 3");
        Near(palette.GetChild(100).GetComponent<Renderer>().material.color, token.material.color);

        Play.Run(host, "frames 30", "click 400 300", "click 400 300");
        Assert.Equal(Color.black, Play.Get<Renderer>("colorDisplay").material.color);
        Play.Run(host, "frames 30", "press Color 1", "frames 30", "drag 400 300 " + At(palette2.GetChild(100).position) + " 3");
        Color shown = token.material.color;
        Near(palette2.GetChild(100).GetComponent<Renderer>().material.color, shown);
        Assert.Equal(shown, Play.Get<Renderer>("displayColor").material.color);
        // gText shows the green channel as (int)(g / 2 * 256), so g = 0.5 shows "64".
        Assert.Equal("" + (int)(shown.g / 2 * 256), Play.Get<TextMesh>("gText").text);
        // The chosen slot is saved under the keys Color1r, Color1g and Color1b.
        Assert.Equal(shown, new Color(PlayerPrefs.GetFloat("Color1r"), PlayerPrefs.GetFloat("Color1g"), PlayerPrefs.GetFloat("Color1b")));

        host.Load("puzzle");
        Play.Run(host, "frames 1");
        // The colour saved in the picker scene becomes the puzzle's first material after the scene
        // loads.
        Assert.Equal(shown, Play.Get<controller>("Main Camera").mats[0].color);
    }

    [Fact]
    public void ArrowsStepThroughTheFiveSetsOneAtATimeAndAPressSpinsIt()
    {
        Host host = Play.Start("puzzleTutorial", "frames 1");
        var tutorial = Play.Get<tutorialControl>("Main Camera");
        for (int i = 1; i <= 4; i++)
        {
            Play.Run(host, "press >");
            Assert.Equal(i, tutorial.currentSet);
            Assert.Single(GameObject.FindGameObjectsWithTag("tutorialSet"));
        }
        Play.Run(host, "frames 1", "press <");
        Assert.Single(GameObject.FindGameObjectsWithTag("tutorialSet"));
        // Unity names an instantiated copy with a "(Clone)" suffix, and there is only one such
        // set.
        Transform set = GameObject.Find("set(Clone)").transform;
        // Stepping back from set 4 leaves set 3, whose spin direction the clone carries.
        Assert.Equal(tutorial.sets[3].GetComponent<spinSymmetry>().spinDirection, set.GetComponent<spinSymmetry>().spinDirection);

        Play.Run(host, "click 400 300", "frames 20");
        Vector3 turned = set.rotation.eulerAngles;
        Assert.NotEqual(Vector3.zero, turned);
        Play.Run(host, "click 400 300");
        turned = set.rotation.eulerAngles;
        Play.Run(host, "frames 20");
        // A second click stops the spin, so the angles do not change over the next 20 frames.
        Assert.Equal(turned, set.rotation.eulerAngles);
    }

    // Flags in CheckSym's order: rotation, y axis, x axis, diagonal 1, diagonal 2. A colour-swapped
    // form needs the axis to pass between tiles, so never a diagonal.
    [Theory]
    [InlineData("aab.bab.baa", false, "10000")]
    [InlineData("aba.aaa.bbb", false, "01000")]
    [InlineData("aab.bab.aab", false, "00100")]
    [InlineData("aab.aba.bab", false, "00010")]
    [InlineData("baa.aba.bab", false, "00001")]
    [InlineData("abaa.bbab", true, "10000")]
    [InlineData("abab.aabb", true, "01000")]
    [InlineData("aaab.bbba", true, "00100")]
    [InlineData("aa.ba", true, "00000")]
    public void CheckSymFindsEachSymmetryAndItsColourSwappedForm(string pattern, bool inverse, string found)
    {
        Play.Start("puzzle", "frames 40");
        string[] rows = pattern.Split('.');
        Paint(rows);
        var sym = Play.Get<CheckSym>("Main Camera");
        // The end tile is the last row times 6 plus the last column: "aab.bab.baa" gives 2 * 6 + 2
        // = 14, and "abaa.bbab" gives 1 * 6 + 3 = 9.
        bool any = sym.isSymetrical(inverse, 0, (rows.Length - 1) * 6 + rows[0].Length - 1, 6);
        Assert.Equal(found, string.Concat((inverse ? sym.inverseSymetrical : sym.symetrical).Select(f => f ? 1 : 0)));
        // The return value is true exactly when at least one flag is set.
        Assert.Equal(found.Contains('1'), any);
    }

    // Any two opposite corners pick the same rectangle; one under six tiles, or one tile wide, stays.
    [Theory]
    [InlineData(7, 15, 7, 15, true)]
    [InlineData(15, 7, 7, 15, true)]
    [InlineData(9, 13, 7, 15, true)]
    [InlineData(13, 9, 7, 15, true)]
    [InlineData(0, 7, 0, 7, false)]
    [InlineData(0, 30, 0, 30, false)]
    public void CornersInAnyOrderPickOneRectangleAndOnlySixTilesOrMoreFlip(int from, int to, int topLeft, int bottomRight, bool flips)
    {
        Host host = Play.Start("puzzle", "frames 40");
        // An all-'a' board is symmetric in every rectangle, so only size and shape decide whether
        // a selection flips.
        Paint(Enumerable.Repeat("aaaaaa", 6).ToArray());
        GameObject[] before = Fronts();
        Play.Run(host, Drag(from, to));
        var sym = Play.Get<CheckSym>("Main Camera");
        // Dragging from 9 (row 1, column 3) to 13 (row 2, column 1) still gives top-left 7 and
        // bottom-right 15.
        Assert.Equal((topLeft, bottomRight), (sym.startNumber, sym.endNumber));
        bool Inside(int i) => i % 6 >= topLeft % 6 && i % 6 <= bottomRight % 6 && i / 6 >= topLeft / 6 && i / 6 <= bottomRight / 6;
        // The 0 to 7 selection is 2 by 2, only four tiles; the 0 to 30 selection has six tiles but
        // is a single column.
        Assert.All(Enumerable.Range(0, 36), i => Assert.Equal(flips && Inside(i), before[i] != GameObject.Find("" + i)));
    }

    // The palette's octagon: each corner is cut along the line through (±x, ±y) and (±y, ±x).
    [Theory]
    [InlineData(1.6, 1.6, true)]
    [InlineData(2.0, 1.6, false)]
    [InlineData(-1.6, 1.6, true)]
    [InlineData(-2.0, 1.6, false)]
    [InlineData(1.6, -1.6, true)]
    [InlineData(2.0, -1.6, false)]
    [InlineData(-1.6, -1.6, true)]
    [InlineData(-2.0, -1.6, false)]
    public void EachCornerOfThePaletteIsCutAlike(double x, double y, bool inside)
    {
        Play.Start("picker", "frames 1");
        Transform palette = GameObject.Find("palette").transform;
        // The cast to Vector2 drops z, and a point counts as present when any swatch lies within
        // 0.01 of it.
        Assert.Equal(inside, Enumerable.Range(0, palette.childCount).Any(i => ((Vector2)palette.GetChild(i).position - new Vector2((float)x, (float)y)).magnitude < 0.01f));
    }
}
