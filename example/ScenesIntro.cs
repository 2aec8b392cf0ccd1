/*
 * Builds the intro as a chain of two fadeIn objects. The first, active from the start, fades three
 * transparent splash boxes in and out. When it finishes, it fades in the object given as toFadeIn.
 * That second fadeIn brings up the logo and text boxes owned by logoSetup and loads "Menu3" when
 * done. logoSetup2 gets a three-coloured logo template, and imageEdit gets a small generated
 * texture.
 */
using UnityEngine;

public static partial class Scenes
{
    // The first scene: a splash that fades in and out, then the logo fades in and the menu loads;
    // the edited image is drawn over it.
    static void Intro()
    {
        MainCamera();

        GameObject logoObj = Obj("logoObj");
        Box("logoLeft", new Color(1, 0.3f, 0.3f), logoObj.transform, -0.3f);
        Box("logoMiddle", new Color(0.3f, 1, 0.3f), logoObj.transform);
        Box("logoRight", new Color(0.3f, 0.3f, 1), logoObj.transform, 0.3f);
        var setup2 = Obj("logoSetup2").AddComponent<logoSetup2>();
        setup2.logoObj = Engine.Prefab(logoObj);
        setup2.logoWidthRatio = 0.5f;
        setup2.logoHeightRatio = 0.5f;
        setup2.logoYValRatio = 0.4f;

        var setup = Obj("logoSetup").AddComponent<logoSetup>();
        setup.logo = Box("logoImage", new Color(1, 1, 1, 0));
        setup.textLogo = Box("textLogo", new Color(1, 1, 1, 0));
        setup.logoHeightRatio = 0.3f;
        setup.logoYValRatio = 0.1f;
        setup.textLogoWidthRatio = 0.6f;
        setup.textLogoYValRatio = -0.5f;

        // The second fade is built first so the first can name it in toFadeIn; it is not set
        // active here.
        var second = Obj("fadeIn2").AddComponent<fadeIn>();
        second.objsToFadeIn = new[] { setup.logo, setup.textLogo };
        second.aMax = 1;
        second.functionPower = 2;
        second.functionFadeTime = 1;
        second.postWaitTime = 1;
        second.loadSceneOnFinish = true;
        second.sceneName = "Menu3";

        var first = Obj("fadeIn1").AddComponent<fadeIn>();
        // The splashes sit at x -2, 0 and 2, all with alpha 0, so they start unseen.
        first.objsToFadeIn = new[] { Box("splash1", new Color(1, 1, 1, 0), null, -2), Box("splash2", new Color(1, 1, 1, 0)), Box("splash3", new Color(1, 1, 1, 0), null, 2) };
        first.active = true;
        first.preWaitTime = 0.5f;
        first.postWaitTime = 0.5f;
        first.aMax = 1;
        first.functionPower = 3;
        first.functionFadeTime = 1;
        first.fadeOut = true;
        first.fadePauseTime = 0.5f;
        first.fadeInOtherOnFinish = true;
        first.toFadeIn = second.gameObject;

        var texture = new Texture2D(4, 4);
        Color[] pixels = texture.GetPixels();
        // On the 4 by 4 texture, indices 0, 3, 6, 9, 12 and 15 are black, six pixels, and the
        // other ten are orange.
        for (int i = 0; i < pixels.Length; i++) pixels[i] = i % 3 == 0 ? Color.black : new Color(1, 0.5f, 0);
        // GetPixels hands back a copy, so the edited array has to be written back with SetPixels.
        texture.SetPixels(pixels, 0);
        var image = Obj("imageEdit").AddComponent<imageEdit>();
        image.texture = texture;
        image.clearColor = Color.white;
        image.rate = 0.5f;
        image.bgColor = new Color(0.2f, 0.2f, 0.2f);
    }
}
