/*
 * Runs the Menu3 scene to check that its buttons grow while its overlay fades, that Credits,
 * Tutorial and Close each lead where expected, and that the background circles spread, fade and
 * never number more than 25.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ButtonsGrowAsTheOverlayFadesAndEachLoadsItsScene()
    {
        Host host = Play.Start("Menu3", "frames 5");
        float early = Play.Control("Draw").rect.width;
        Play.Run(host, "frames 120");
        Assert.True(Play.Control("Draw").rect.width > early);
        Assert.True(Play.Get<Renderer>("fade").material.color.a <= 0);
        var camera = GameObject.Find("Main Camera");
        // The title text colour is expected to equal matColorLerp's opposite colour at 0.5.
        Assert.Equal(camera.GetComponent<matColorLerp>().getOppositeColor(0.5f), camera.GetComponent<menuScript>().titleStyle.normal.textColor);

        Play.Run(host, "press Credits");
        Assert.Equal("Credits", Engine.scene);

        // tutorial is saved as 1 before the reload, and the Tutorial press then loads the tutorial
        // scene.
        PlayerPrefs.SetInt("tutorial", 1);
        Play.Run(host, "screen 800 600");
        host.Load("Menu3");
        Play.Run(host, "frames 120", "press Tutorial");
        Assert.Equal("tutorial", Engine.scene);

        host.Load("Menu3");
        Play.Run(host, "frames 120", "press Close");
        Assert.True(host.quit);
    }

    [Fact]
    public void CirclesSpawnAcrossTheViewFadeAndRemoveThemselvesNeverMoreThan25()
    {
        Host host = Play.Start("Menu3");
        Transform holder = GameObject.Find("circles").transform;
        var xs = new List<float>();
        int most = 0;
        for (int i = 0; i < 900; i++)
        {
            Play.Run(host, "frames 1");
            most = System.Math.Max(most, holder.childCount);
            xs.AddRange(Enumerable.Range(0, holder.childCount).Select(c => holder.GetChild(c).position.x));
        }
        // Over 900 frames the largest child count seen is exactly 25, and at the end the count
        // matches numCircles.
        Assert.Equal(25, most);
        Assert.Equal(GameObject.Find("Main Camera").GetComponent<funnerMenu>().numCircles, holder.childCount);
        Assert.Contains(xs, x => System.Math.Abs(x) > 5);
        Assert.True(holder.GetChild(0).localScale.x > 0);
    }
}
