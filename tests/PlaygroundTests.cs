/*
 * Runs the playground scene and checks its wall triggers, moving bouncers, spawner copies, checker
 * tiles, colour cyclers, cube pillars, plotted line, hold button and damping. HalfW and HalfH are
 * the view's half-width and half-height in world units for the 800 by 600 screen that Play.Start
 * sets, and World and OnScreen convert between pixels and world points through Camera.main so
 * commands can aim at objects. Several tests move bouncer1 or set its velocity directly after 60
 * frames, then read the result back from its Rigidbody.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaygroundTests
{
    /// <summary>
    /// The half-height is 5 and the half-width follows the 800 / 600 aspect ratio: 5 * 800 / 600 ≈
    /// 6.667.
    /// </summary>
    static readonly float HalfW = 5 * 800 / 600f, HalfH = 5;

    static Vector3 World(float x, float y) => Camera.main.ScreenToWorldPoint(new Vector3(x, y, 10));
    static Vector3 OnScreen(string name)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
        // Whole pixels and no z, so commands built from it name integer positions.
        return new Vector3((int)p.x, (int)p.y);
    }
    static bool Near(float a, float b, float by = 1e-3f) => System.Math.Abs(a - b) < by;
    /// <summary>
    /// Only red, green and blue are compared; alpha is ignored.
    /// </summary>
    static bool Near(Color a, Color b, float by = 1e-3f) => Near(a.r, b.r, by) && Near(a.g, b.g, by) && Near(a.b, b.b, by);

    [Fact]
    public void WallsStandAtTheViewsEdgesAndBouncersMoveInsideThemSpinningAndChangingColour()
    {
        Host host = Play.Start("playground", "frames 60");
        // Each wall trigger's centre sits half a unit past its view edge, so leftTrigger is
        // expected at x ≈ -6.667 - 0.5 = -7.167.
        Assert.Equal(-HalfW, GameObject.Find("leftTrigger").transform.position.x + 0.5f, 3);
        Assert.Equal(HalfW, GameObject.Find("rightTrigger").transform.position.x - 0.5f, 3);
        Assert.Equal(HalfH, GameObject.Find("upTrigger").transform.position.y - 0.5f, 3);
        Assert.Equal(-HalfH, GameObject.Find("downTrigger").transform.position.y + 0.5f, 3);
        // Eight wall triggers, not counting bouncers, which carry the same tag.
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("wallTrigger").Count(w => !w.name.StartsWith("bouncer")));

        Transform b = GameObject.Find("bouncer1").transform;
        Vector3 at = b.position;
        Quaternion turn = b.rotation;
        Color colour = b.GetChild(0).GetComponent<Renderer>().material.color;
        for (int i = 0; i < 600; i++)
        {
            Play.Run(host, "frames 1");
            // Every bouncer must stay strictly inside the view on every one of the 600 frames, and
            // the message names the one that left.
            foreach (GameObject o in GameObject.FindGameObjectsWithTag("wallTrigger").Where(o => o.name.StartsWith("bouncer")))
                Assert.True(System.Math.Abs(o.transform.position.x) < HalfW && System.Math.Abs(o.transform.position.y) < HalfH, o.name + " left at " + o.transform.position);
        }
        Assert.NotEqual(at, b.position);
        Assert.NotEqual(turn.eulerAngles, b.rotation.eulerAngles);
        Assert.False(Near(colour, b.GetChild(0).GetComponent<Renderer>().material.color));
    }

    [Fact]
    public void APressTakesTheNearestBouncerWhichFollowsThePointer()
    {
        Host host = Play.Start("playground", "frames 60");
        Vector3 p = OnScreen("bouncer2");
        // The press lands 5 pixels off the centre, yet the bouncer ends exactly on the last
        // pointer point, so it follows the pointer itself rather than keeping the offset.
        Play.Run(host, $"down {p.x + 5} {p.y + 5}", $"move {p.x + 60} {p.y + 40}", $"move {p.x + 90} {p.y + 80}");
        Assert.Equal(World(p.x + 90, p.y + 80), GameObject.Find("bouncer2").transform.position);
    }

    [Fact]
    public void TheSpawnerLeavesCopiesInItsColourUnderOverlordThatFadeAndGo()
    {
        Host host = Play.Start("playground");
        Renderer spinner = Play.Get<Renderer>("spinner");
        Color before = Color.black;
        // The colour is read before each frame, so when the copy appears, before holds the
        // spinner's colour from the frame just before.
        while (GameObject.Find("me!") == null)
        {
            before = spinner.material.color;
            Play.Run(host, "frames 1");
        }
        GameObject copy = GameObject.Find("me!");
        Assert.Same(GameObject.Find("overlord").transform, copy.transform.parent);
        Assert.True(Near(before, copy.GetComponent<fadeDestroy>().nextColor));
        Play.Run(host, "frames 30");
        Assert.True(Near(before, copy.GetComponent<Renderer>().material.color));
        // 30 frames on, the copy shows that colour and its child is about half faded; 31 frames
        // later it is gone.
        Assert.InRange(copy.transform.GetChild(0).GetComponent<Renderer>().material.color.a, 0.4f, 0.6f);
        Play.Run(host, "frames 31");
        Assert.True(copy == null);
    }

    [Fact]
    public void CheckerTilesCoverTheViewAndTwoSwapPlaces()
    {
        Host host = Play.Start("playground", "frames 1");
        Transform holder = GameObject.Find("tiles").transform;
        Transform[] tiles = Enumerable.Range(0, holder.childCount).Select(holder.GetChild).ToArray();
        Vector3[] was = tiles.Select(t => t.position).ToArray();
        // Taking the tiles as one unit wide, the outermost ones must reach or pass every edge of
        // the view.
        Assert.True(was.Min(p => p.x) - 0.5f <= -HalfW && was.Max(p => p.x) + 0.5f >= HalfW);
        Assert.True(was.Min(p => p.y) - 0.5f <= -HalfH && was.Max(p => p.y) + 0.5f >= HalfH);
        Play.Run(host, "frames 100");
        int[] moved = Enumerable.Range(0, tiles.Length).Where(i => tiles[i].position != was[i]).ToArray();
        Assert.Equal(2, moved.Length);
        // Exactly two tiles moved in 100 frames, and each now stands where the other stood.
        Assert.Equal(was[moved[0]], tiles[moved[1]].position);
        Assert.Equal(was[moved[1]], tiles[moved[0]].position);

        tileShifter first = tiles[0].GetComponent<tileShifter>();
        for (int i = 0; i < 20 * tiles.Length; i++)
        {
            // Each round marks every tile stagnant and calls moveIt on the first; the assertion
            // expects the first to be not stagnant afterwards in every one of 20 rounds per tile.
            foreach (Transform t in tiles) t.GetComponent<tileShifter>().isStagnant = true;
            first.moveIt();
            Assert.False(first.isStagnant, "pick " + i + " found no tile");
        }
    }

    [Fact]
    public void ColourCyclersBlendFromOneListColourToTheNext()
    {
        Host host = Play.Start("playground", "frames 1");
        colerLerper box = Play.Get<colerLerper>("colourBox");
        colerLerper1 back = Play.Get<colerLerper1>("Main Camera");
        Play.Run(host, "frames 30");
        // From frame 1, the box is midway between its first two list colours about 30 frames later
        // and the camera background about 60 frames later, within 0.02 per channel.
        Assert.True(Near(Color.Lerp(box.colorList[0], box.colorList[1], 0.5f), box.myRend.material.color, 0.02f));
        Play.Run(host, "frames 30");
        Assert.True(Near(Color.Lerp(back.colorList[0], back.colorList[1], 0.5f), back.myCamera.backgroundColor, 0.02f));
    }

    [Fact]
    public void PillarsOutlineTheCubeTheLineFollowsAAndBTargetStopsThePlotHoldsItsPointsAndTheButtonReports()
    {
        Host host = Play.Start("playground", "frames 2");
        Transform cube = GameObject.Find("cube").transform;
        Assert.Equal(12, Enumerable.Range(0, cube.childCount).Select(i => cube.GetChild(i).localPosition).Distinct().Count());
        for (int i = 0; i < cube.childCount; i++)
        {
            Transform t = cube.GetChild(i);
            // Each pillar is a cube edge: its one local coordinate that is 0 is the axis it runs
            // along, so a pillar at (0.5, -0.5, 0) runs along z with z scale 1, and its other two
            // coordinates are each ±0.5.
            int along = Enumerable.Range(0, 3).Single(k => t.localPosition[k] == 0);
            Assert.Equal(1, t.localScale[along]);
            Assert.All(Enumerable.Range(0, 3).Where(k => k != along), k => Assert.Equal(0.5f, System.Math.Abs(t.localPosition[k])));
        }

        LineRenderer funLine = GameObject.Find("funLine(Clone)").GetComponent<LineRenderer>();
        drawFun fun = Play.Get<drawFun>("drawFun");
        Assert.Equal(fun.numLines + 6, funLine.positionCount);
        Assert.All(Enumerable.Range(0, funLine.positionCount).Select(funLine.GetPosition), p => Assert.Equal(Mathf.Pow(p.x, fun.thePower), p.y, 4));
        // The line holds numLines + 6 points on y = x^thePower, and its last point is at x =
        // (numLines - 1) / numLines, 0.9 when numLines is 10.
        Assert.Equal((fun.numLines - 1f) / fun.numLines, funLine.GetPosition(funLine.positionCount - 1).x, 4);

        Play.Run(host, "down 120 540");
        dynamicGUI button = Play.Get<dynamicGUI>("button");
        Assert.True(button.getGUIDown);
        Play.Run(host, "frames 70");
        Assert.True(button.getGUI);
        Assert.Contains(GUI.lastFrame, c => c.text == "Held!");
        Play.Run(host, "up 120 540");
        Assert.True(button.getGUIUp);
        // setUp is given null, green, the button's own dimensionPercentages and a new label, and
        // the next frame draws "Hold me" on a green background.
        button.setUp(null, Color.green, button.dimensionPercentages, "Hold me");
        Play.Run(host, "frames 1");
        Assert.Equal(Color.green, Play.Control("Hold me").background);

        Play.Run(host, "frames 100");
        Transform B = GameObject.Find("B").transform;
        // B's z is checked to one decimal place, so it only has to stop near 2, and the A&B line
        // runs from A's position to B's.
        Assert.Equal(2, B.position.z, 1);
        LineRenderer line = Play.Get<LineRenderer>("A&B");
        Assert.Equal(GameObject.Find("A").transform.position, line.GetPosition(0));
        Assert.Equal(B.position, line.GetPosition(1));
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(-1, 0)]
    [InlineData(0, 1)]
    [InlineData(0, -1)]
    public void ABouncerTurnsBackAtAWallOnThatAxisOnly(int dx, int dy)
    {
        Host host = Play.Start("playground", "frames 60");
        GameObject b = GameObject.Find("bouncer1");
        // The bouncer starts one unit inside the tested wall, e.g. at (5.667, 0) for dx 1, moving
        // 3 toward it and 1 along the other axis.
        b.transform.position = new Vector3(dx * (HalfW - 1), dy * (HalfH - 1));
        b.GetComponent<bounce>().setNewMoveRates(new Vector2(dx == 0 ? 1 : 3 * dx, dy == 0 ? 1 : 3 * dy));
        Play.Run(host, "frames 30");
        // After 30 frames only the tested axis has turned: (3, 1) becomes (-3, 1) for dx 1.
        Assert.Equal(new Vector3(dx == 0 ? 1 : -3 * dx, dy == 0 ? 1 : -3 * dy), b.GetComponent<Rigidbody>().velocity);
        // Its distance along that axis must be below the half-extent less 0.5, e.g. x < 6.167 for
        // the right wall.
        Assert.True(dx * b.transform.position.x + dy * b.transform.position.y < (dx == 0 ? HalfH : HalfW) - 0.5f);
    }

    [Theory]
    [InlineData(-20, -20)]
    [InlineData(-25, 5)]
    [InlineData(3, -6)]
    public void FastShapesAreDampedByTheirSpeedWhicheverWayTheyMove(float x, float y)
    {
        Host host = Play.Start("playground", "frames 60");
        GameObject b = GameObject.Find("bouncer1");
        b.transform.position = new Vector3(0, -3);
        var v = new Vector3(x, y);
        b.GetComponent<Rigidbody>().velocity = v;
        // Speeds of about 28.3, 25.5 and 6.7 each come out divided by diminishRate after one
        // frame, whatever their direction.
        Play.Run(host, "frames 1");
        Assert.Equal(v / Play.Get<overlord>("overlord").diminishRate, b.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void AReleaseThrowsTheBouncerTheWayThePointerMovedAndATapLeavesItStill()
    {
        // Standard error is captured while the scene starts, so any message written there fails
        // the test, and the real stream is put back before asserting.
        System.IO.TextWriter stderr = System.Console.Error, errors = new System.IO.StringWriter();
        System.Console.SetError(errors);
        Host host = Play.Start("playground", "frames 60");
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Vector3 p = OnScreen("bouncer1");
        // The drag goes 200 pixels in x and -100 in y over 20 steps; the velocity must exceed 1
        // and point the same way in world units, within 0.05 per normalised component.
        Play.Run(host, $"drag {p.x} {p.y} {p.x + 200} {p.y - 100} 20");
        Vector3 thrown = Play.Get<Rigidbody>("bouncer1").velocity, way = (World(p.x + 200, p.y - 100) - World(p.x, p.y)).normalized;
        Assert.True(thrown.magnitude > 1 && Near(way.x, thrown.normalized.x, 0.05f) && Near(way.y, thrown.normalized.y, 0.05f), thrown + " thrown for " + way);

        // A tap with no movement leaves the bouncer with zero velocity and in place for 30 frames.
        Play.Run(host, "tap bouncer1");
        Vector3 at = GameObject.Find("bouncer1").transform.position;
        Play.Run(host, "frames 30");
        Assert.Equal(Vector3.zero, Play.Get<Rigidbody>("bouncer1").velocity);
        Assert.Equal(at, GameObject.Find("bouncer1").transform.position);
    }
}
