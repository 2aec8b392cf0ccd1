/*
 * Drives the drawing scene, the tutorial scene's mode chooser and the draw1 side menu through Host
 * commands, then checks saved preferences, loaded scene names, stroke pieces, mirrored points and
 * panel labels. Strokes are counted as children of the lineA, lineB and snapperHolder holders, and
 * their points are read from the LineRenderer of pieces looked up by name. Play.Start gives every
 * test a new preferences file, and Launch saves "tutorial" and "advance" before the scene loads so
 * the scene starts with them. A free-form drag of n steps leaves n + 1 pieces on each side, and
 * the piece names checked below follow from these step counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrawTests
{
    // Starts a scene on a launch where "tutorial" and "advance" were saved as given.
    static Host Launch(string scene, int advance = 1, int tutorial = 1)
    {
        // Credits is only a starting point: Play.Start resets the screen and points preferences at
        // a new file first, then the values are saved and the wanted scene is loaded, so it reads
        // them as it starts.
        Host host = Play.Start("Credits");
        PlayerPrefs.SetInt("tutorial", tutorial);
        PlayerPrefs.SetInt("advance", advance);
        host.Load(scene);
        Play.Run(host, "frames 30");
        return host;
    }

    static Vector3 Point(string piece, int index) => Play.Get<LineRenderer>(piece).GetPosition(index);
    static int Pieces(string name) => GameObject.Find(name).transform.childCount;
    static draw Draw => Play.Get<draw>("Main Camera");
    // The tutorial's text button comes right after its background label.
    static string Shown() => GUI.lastFrame.SkipWhile(c => c.kind != "Label").ElementAt(1).text;

    [Fact]
    public void EachHalfOfTheChooserSavesItsModeAndLoadsDrawBackLoadsTheMenu()
    {
        // advance is saved as 5 first, so the 1 read back after the click can only have been
        // written by the chooser.
        Host host = Launch("tutorial", 5);
        // On the 800-pixel-wide screen, x 600 is in the right half, which saves advance 1; the
        // later click at x 200 in the left half saves 0.
        Play.Run(host, "click 600 300");
        Assert.Equal("draw", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("advance"));
        // tutorial is saved as 1 again before each reload, so every round of the chooser starts
        // from the same saved values as the first.
        PlayerPrefs.SetInt("tutorial", 1);
        host.Load("tutorial");
        Play.Run(host, "frames 5", "click 200 300");
        Assert.Equal("draw", Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("advance"));
        PlayerPrefs.SetInt("tutorial", 1);
        host.Load("tutorial");
        Play.Run(host, "frames 5", "press Back");
        // Assert.Equal compares strings ordinally, so the lower-case "menu3" here and the "Menu3"
        // reached through Main Menu must each match exactly the name the scene code passes.
        Assert.Equal("menu3", Engine.scene);
    }

    [Fact]
    public void ADragDrawsAStrokeAndItsMirrorUndoRemovesItClearAllMainMenuLeaves()
    {
        Host host = Launch("draw");
        Play.Run(host, "drag 500 300 600 400 4");
        // The four-step drag leaves five pieces under each holder.
        Assert.Equal(5, Pieces("lineA"));
        Assert.Equal(5, Pieces("lineB"));
        Vector3 a = Point("lineA2", 0);
        // The default mirror negates x only: a start point (a.x, a.y) on lineA2 appears at (-a.x,
        // a.y) on lineB2.
        Assert.Equal(new Vector3(-a.x, a.y, 0), Point("lineB2", 0));
        // A second, three-step stroke is drawn and undone, so the count returns to the first
        // stroke's five pieces.
        Play.Run(host, "drag 300 200 200 100 3", "press Undo", "frames 3");
        Assert.Equal(5, Pieces("lineA"));
        Play.Run(host, "drag 300 200 200 100 3", "press Clear", "frames 1");
        // Clear empties all three holders, snappers included.
        Assert.Equal(0, Pieces("lineA") + Pieces("lineB") + Pieces("snapperHolder"));
        // A stroke after Clear runs past the old stroke's last piece without a gap.
        Play.Run(host, "drag 300 300 200 400 12");
        Assert.Equal(Point("lineA9", 1), Point("lineA10", 0));
        Play.Run(host, "press Main Menu");
        Assert.Equal("Menu3", Engine.scene);
    }

    [Fact]
    public void SettingsOpensThePanelWhoseButtonsChangeTheMirrorModesAndLabels()
    {
        Host host = Launch("draw");
        // x followed by x=y leaves axis at (-1, -1) with switchTheTwo set; the example mirror
        // shows that as negative x and y scales plus the turn stored in exampleLineTurnVec, and
        // both axis objects and the (-1, -1) diagonal are shown.
        Play.Run(host, "press Settings", "tap x", "tap x=y", "tap graphLines", "tap snapping", "tap lineMode");
        Assert.Equal(Vector3.zero, GameObject.Find("gui2").transform.position);
        Assert.Equal(new Vector2(-1, -1), Draw.axis);
        Assert.True(Draw.switchTheTwo && Draw.snapping && Draw.drawStraight);
        Assert.Equal("x Sym", Play.Get<TextMesh>("x text").text);
        Assert.Equal("Snapping: ON", Play.Get<TextMesh>("snapping text").text);
        Assert.Equal("Straight\nLines", Play.Get<TextMesh>("lineMode text").text);
        Transform example = GameObject.Find("exampleMirror").transform;
        Assert.True(example.localScale.y < 0 && example.localScale.x < 0);
        Assert.Equal(Draw.exampleLineTurnVec, example.rotation.eulerAngles);
        Assert.True(GameObject.Find("xAxis").activeSelf && GameObject.Find("yAxis").activeSelf);
        Assert.True(GameObject.Find("diagonal -1 -1").activeSelf);

        // Simple Settings saves advance 0, the same value the chooser's left half saves, and its
        // graph button turns the graph label on and its colour patch green.
        Play.Run(host, "press Simple Settings", "frames 1", "tap graph");
        Assert.Equal(0, PlayerPrefs.GetInt("advance"));
        Assert.Equal("Graph lines: on", Play.Get<TextMesh>("graph text").text);
        Assert.True(Play.Get<Renderer>("graph colour").material.color == Color.green);
        // After a turn to a 600 by 800 portrait screen, gui3 is given 70 frames and is expected at
        // an x scale of 6, to three decimal places.
        Play.Run(host, "screen 600 800", "frames 70");
        Assert.Equal(6, GameObject.Find("gui3").transform.localScale.x, 3);
        Play.Run(host, "press Back");
        Assert.Equal(Vector3.one * 100, GameObject.Find("gui3").transform.position);
        Assert.False(Draw.gui2Big);
    }

    [Fact]
    public void TheTutorialTypesEachMessageGotItCompletesThenAdvancesAndFinishEndsIt()
    {
        // Started with no saved preferences and without Launch, the draw scene runs its tutorial
        // from its first message.
        Host host = Play.Start("draw", "frames 3");
        string early = Shown();
        Play.Run(host, "frames 10");
        // After 10 more frames the shown text is longer but still a prefix of the first message,
        // so the message is typed out over time.
        Assert.True(Shown().Length > early.Length && Draw.message2[0].StartsWith(Shown()));
        // The first Got it! completes the message at once; the second moves on to stage 1.
        Play.Run(host, "press Got it!", "frames 1");
        Assert.Equal(Draw.message2[0], Shown());
        Play.Run(host, "press Got it!", "frames 1");
        Assert.Equal(1, Draw.tutorialStage);
        // The | button brings the first message back in full.
        Play.Run(host, "press |", "frames 1");
        Assert.Equal(Draw.message2[0], Shown());
        Play.Run(host, "press Got it!", "frames 1", "press Got it!", "frames 1", "press Got it!", "frames 1", "press Finish", "frames 1", "press Finish", "frames 1");
        Assert.False(Draw.tutorial);
        Assert.DoesNotContain(GUI.lastFrame, c => c.text == "Finish");
        // Reloading the scene keeps the tutorial off and its | button hidden, so finishing lasts
        // across loads.
        host.Load("draw");
        Play.Run(host, "frames 3");
        Assert.False(Draw.tutorial);
        Assert.DoesNotContain(GUI.lastFrame, c => c.text == "|");
    }

    [Fact]
    public void TheSideMenuDrawingMirrorsStrokesAndItsButtonsAndKeyUUndo()
    {
        Host host = Play.Start("draw1", "frames 30", "drag 500 300 600 400 4");
        Vector3 a = Point("lineA2", 0);
        Assert.Equal(new Vector3(-a.x, a.y, 0), Point("lineB2", 0));
        // The button with empty text leads, after 30 frames, to the side menu's x button; x and
        // Back then set a mirror through both axes, so lineB7 starts at (-a.x, -a.y).
        Play.Run(host, "press ", "frames 30", "press x", "press Back", "frames 30", "drag 300 300 350 200 3");
        a = Point("lineA7", 0);
        Assert.Equal(new Vector3(-a.x, -a.y, 0), Point("lineB7", 0));
        // Strokes of 4, 3 and 2 steps leave 5, 4 and 3 pieces, 12 in all; the Undo button takes
        // that to 9 and then 5, and the u key removes the last stroke, leaving 0.
        Play.Run(host, "drag 100 500 300 500 2", "press Undo", "frames 1");
        Assert.Equal(9, Pieces("lineA"));
        Play.Run(host, "press Undo", "frames 1");
        Assert.Equal(5, Pieces("lineA"));
        Play.Run(host, "key u", "frames 1");
        Assert.Equal(0, Pieces("lineA"));
        Play.Run(host, "drag 100 500 300 500 2", "press ", "frames 30", "press Clear", "frames 1");
        Assert.Equal(0, Pieces("lineA") + Pieces("lineB"));
        Play.Run(host, "press Back", "frames 30", "drag 300 300 200 400 4");
        // After Clear, a new four-step stroke's third piece still ends where its fourth begins.
        Assert.Equal(Point("lineA3", 1), Point("lineA4", 0));
    }

    [Theory]
    [InlineData("leftRight", -1, 1, false)]
    [InlineData("upDown", 1, -1, false)]
    [InlineData("both", -1, -1, false)]
    [InlineData("diagonal", 1, 1, true)]
    public void EachSimpleMirrorMapsTheStrokeOntoLineB(string button, float x, float y, bool swap)
    {
        // advance 0 is the value Simple Settings saves, so Settings opens the panel that has the
        // mirror buttons named in the data.
        Host host = Launch("draw", 0);
        Play.Run(host, "press Settings", "tap " + button, "press Back", "drag 500 350 600 450 3");
        Vector3 a = Point("lineA2", 0);
        Vector3 b = new Vector3(a.x * x, a.y * y, 0);
        // The expected point is lineA's with each coordinate multiplied by the sign in the data,
        // then swapped for diagonal: with a = (2, 1), leftRight gives (-2, 1), both gives (-2, -1)
        // and diagonal gives (1, 2).
        Assert.Equal(swap ? new Vector3(b.y, b.x, 0) : b, Point("lineB2", 0));
        Assert.True(Play.Get<Renderer>(button + " colour").material.color == Color.green);
        Transform gui3 = GameObject.Find("gui3").transform;
        // Exactly one of gui3's first four children has a green marker, so choosing a mirror
        // leaves no other button marked.
        Assert.Single(Enumerable.Range(0, 4), i => gui3.GetChild(i).GetChild(0).GetComponent<Renderer>().material.color == Color.green);
    }

    [Fact]
    public void UndoRemovesOneStrokeAtATimeWithItsSnappers()
    {
        Host host = Launch("draw");
        Play.Run(host, "drag 500 300 600 400 4", "drag 300 300 200 400 4", "drag 300 200 400 100 4");
        // Three four-step strokes start with 15 pieces per side and 12 snappers; each Undo removes
        // one stroke's 5 and 4, giving 10 and 8, then 5 and 4, then 0.
        for (int left = 2; left >= 0; left--)
        {
            Play.Run(host, "press Undo", "frames 3");
            Assert.Equal(5 * left, Pieces("lineA"));
            Assert.Equal(5 * left, Pieces("lineB"));
            Assert.Equal(4 * left, Pieces("snapperHolder"));
        }
    }

    [Fact]
    public void AStraightStrokeIsOnePieceFromPressToRelease()
    {
        Host host = Launch("draw");
        Play.Run(host, "press Settings", "tap lineMode", "press Back", "drag 500 300 600 400 4", "drag 300 300 200 400 4");
        Assert.Equal(2, Pieces("lineA"));
        // On the 800 by 600 screen a pixel (px, py) lands at ((px - 400) / 60, (py - 300) / 60),
        // so the straight drag from (500, 300) to (600, 400) gives one piece from (5/3, 0) to
        // (10/3, 5/3).
        Assert.Equal(new Vector3(5 / 3f, 0, 0), Point("lineA1", 0));
        Assert.Equal(new Vector3(10 / 3f, 5 / 3f, 0), Point("lineA1", 1));
        // The mirrored end is (-10/3, 5/3), the default x negation.
        Assert.Equal(new Vector3(-10 / 3f, 5 / 3f, 0), Point("lineB1", 1));
        Play.Run(host, "press Undo", "frames 3");
        // Undo leaves one piece but four snappers, and the Undo after free form is switched back
        // on removes the rest.
        Assert.Equal(1, Pieces("lineA"));
        Assert.Equal(4, Pieces("snapperHolder"));
        // Back in free form, Undo still takes both snappers of the straight stroke.
        Play.Run(host, "press Settings", "tap lineMode", "press Back", "press Undo", "frames 3");
        Assert.Equal(0, Pieces("lineA") + Pieces("snapperHolder"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WithSnappingOnAStrokeEndingOnAnEarlierEndJoinsIt(bool on)
    {
        Host host = Launch("draw");
        if (on) Play.Run(host, "press Settings", "tap snapping", "press Back");
        // Each four-step stroke makes five pieces, so lineA5 ends the first stroke and lineA10 the
        // second; the second ends 4 and 3 pixels from the first's end at (600, 400), which
        // snapping joins and which otherwise stays apart.
        Play.Run(host, "drag 500 300 600 400 4", "drag 300 150 604 403 4", "frames 2");
        Assert.Equal(on, Point("lineA10", 1) == Point("lineA5", 1));
        Assert.Equal(on, Point("lineB10", 1) == Point("lineB5", 1));
    }
}
