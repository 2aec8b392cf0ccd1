/*
 * Makes every pure-black pixel of texture transparent at start, then draws the texture as a square
 * label centred on screen.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;
[Serializable]
public class imageEdit : MonoBehaviour
{
    public Texture2D texture;
    public float rate;
    public Color clearColor;
    public Color bgColor;
    public virtual void Start()
    {
        // GetPixels requires a readable texture. Apply(false) uploads the edited pixels without
        // rebuilding mipmaps.
        Color[] colors = texture.GetPixels();
        for (int i = 0; i < colors.Length; i++)
        {
            // Only the clearColor replacements lose their alpha.
            if (colors[i] == Color.black)
            {
                colors[i] = clearColor;
                colors[i].a = 0;
            }
        }
        texture.SetPixels(colors, 0);
        texture.Apply(false);
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        int shortest = Screen.width;
        if (Screen.height < shortest)
        {
            shortest = Screen.height;
        }
        // The side is rate times the shorter screen side. On 1920x1080 with rate 0.5 it is 540,
        // placed at (690, 270).
        float size = rate * shortest;
        GUI.backgroundColor = bgColor;
        GUI.Label(new Rect((Screen.width / 2) - (size / 2f), (Screen.height / 2) - (size / 2f), size, size), texture);
    }
}
