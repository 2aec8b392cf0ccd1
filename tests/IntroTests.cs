/*
 * Checks the intro scene: how its logo and edited image are sized for the screen, how its two fade
 * steps follow each other and that it ends by loading Menu3. FramesUntil runs frames one at a time
 * until a condition holds, so the timing checks give frame ranges rather than exact counts.
 */
using UnityEngine;
using Xunit;

public class IntroTests
{
    [Fact]
    public void LogoFitsTheShorterSideImageLosesOnlyItsBlackPixelsAndTheIntroEndsInTheMenu()
    {
        Host host = Play.Start("intro", "frames 2");
        Transform logo = GameObject.Find("logo").transform;
        // On the 800 by 600 screen the logo scale is 5; on 600 by 800 it drops to 3.75, which is 5
        // * 600 / 800.
        Assert.Equal(new Vector3(5, 5, 5), logo.localScale);
        Assert.Equal(new Vector3(0, 2, 0), logo.position);
        Assert.Equal(0, logo.GetChild(0).GetComponent<Renderer>().material.color.a);
        // A centred 300-pixel square on 800 by 600 starts at ((800 - 300) / 2, (600 - 300) / 2) =
        // (250, 150).
        Assert.Equal(new Rect(250, 150, 300, 300), Play.Control("texture 4x4").rect);
        Color[] pixels = Play.Get<imageEdit>("imageEdit").texture.GetPixels();
        Assert.Equal(new Color(1, 1, 1, 0), pixels[0]);
        Assert.Equal(new Color(1, 0.5f, 0, 1), pixels[1]);

        Play.Run(host, "screen 600 800", "frames 1");
        Assert.Equal(new Vector3(3.75f, 3.75f, 3.75f), logo.localScale);
        Assert.Equal(4.5f, GameObject.Find("textLogo").transform.localScale.x, 3);

        Play.Run(host, "frames 400");
        Assert.Equal("Menu3", Engine.scene);
    }

    // Frames run until the test holds, or -1 if it never does within "most".
    static int FramesUntil(Host host, System.Func<bool> test, int most = 400)
    {
        // The condition is checked before any frame runs, so 0 means it already held; each failed
        // check runs one frame before the next.
        for (int i = 0; i < most; i++, Play.Run(host, "frames 1"))
            if (test()) return i;
        return -1;
    }

    [Fact]
    public void FirstFadeRisesToAMaxFallsToZeroAndHandsOnAfterItsWait()
    {
        Host host = Play.Start("intro");
        Renderer splash = Play.Get<Renderer>("splash2");
        fadeIn first = Play.Get<fadeIn>("fadeIn1"), second = Play.Get<fadeIn>("fadeIn2");
        Assert.True(FramesUntil(host, () => splash.material.color.a >= first.aMax) > 0);
        Assert.True(FramesUntil(host, () => !first.active) > 0);
        Assert.Equal(0, splash.material.color.a);
        Assert.InRange(FramesUntil(host, () => second.active), 29, 32);
    }

    [Fact]
    public void SecondFadeHoldsAtAMaxAndLoadsItsSceneAfterItsWait()
    {
        Host host = Play.Start("intro");
        // Switching the fades by hand starts the second step at once, without the first.
        Play.Get<fadeIn>("fadeIn1").active = false;
        Play.Get<fadeIn>("fadeIn2").active = true;
        Renderer textLogo = Play.Get<Renderer>("textLogo");
        Assert.InRange(FramesUntil(host, () => textLogo.material.color.a >= 1), 58, 62);
        Assert.InRange(FramesUntil(host, () => Engine.scene == "Menu3"), 59, 63);
    }
}
