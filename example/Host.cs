/*
 * Turns text command lines into frames of the engine and prints what they show. The constructor
 * installs Scenes.Build as the engine's scene builder and hooks the load event. Each command then
 * sets the mouse and key state through Input.Set, runs Engine.Frame once or more, and prints
 * results. The held field carries the mouse button from one frame to the next. Once Engine.quit
 * turns true, quit latches, Exec ignores every later line, and the read loop in Program stops.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Runs the commands of the README on the stand-in's frame loop and prints what they show.
public class Host
{
    public bool quit;
    bool held;

    public Host()
    {
        // Engine.quit is static, so a quit left over from an earlier Host is cleared here.
        Engine.quit = false;
        Engine.buildScene = Scenes.Build;
        // Print is static, so removing it before adding keeps exactly one subscription even when
        // several Hosts are made.
        Engine.loaded -= Print;
        Engine.loaded += Print;
    }

    static void Print(string name) => Console.WriteLine("load " + name);

    public void Load(string name) => Engine.LoadScene(name);

    public void Exec(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || quit) return;
        // Numbers are parsed with the invariant culture, so "0.5" reads the same on any machine.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        // The text after the command word, with a written \n turned into a newline, so "press Free
        // Form\nLines" matches a two-line label.
        string rest = line.Trim().Substring(w[0].Length).Trim().Replace("\\n", "\n");
        switch (w[0])
        {
            case "screen": Screen.width = (int)F(1); Screen.height = (int)F(2); break;
            case "seed": UnityEngine.Random.InitState((int)F(1)); break;
            case "frames": for (int i = 0; i < (int)F(1); i++) Frame(Input.mousePosition, false, false, null); break;
            case "down": Frame(new Vector3(F(1), F(2)), true, false, null); break;
            case "move": Frame(new Vector3(F(1), F(2)), false, false, null); break;
            case "up": Frame(new Vector3(F(1), F(2)), false, true, null); break;
            case "click": Click(new Vector3(F(1), F(2))); break;
            case "drag":
                // For example, "drag 0 0 100 0 4" gives a down at (0,0), moves at x 25, 50, 75 and
                // 100, then an up at (100,0); a step count of 0 gives only the down and the up.
                int n = (int)F(5);
                Frame(new Vector3(F(1), F(2)), true, false, null);
                for (int i = 1; i <= n; i++)
                    Frame(new Vector3(F(1) + (F(3) - F(1)) * i / n, F(2) + (F(4) - F(2)) * i / n), false, false, null);
                Frame(new Vector3(F(3), F(4)), false, true, null);
                break;
            case "press":
                // The last control drawn with that text wins; GUI rects count y from the top and
                // screen points from the bottom, so with height 600 a centre at y 100 is clicked
                // at 500.
                GUI.Control c = GUI.lastFrame.LastOrDefault(x => x.text == rest);
                if (c == null) Console.WriteLine("no control " + rest);
                else Click(new Vector3(c.rect.center.x, Screen.height - c.rect.center.y));
                break;
            case "tap":
                GameObject go = GameObject.Find(rest);
                if (go == null) Console.WriteLine("no object " + rest);
                else Click(Camera.main.WorldToScreenPoint(go.transform.position));
                break;
            case "key": Frame(Input.mousePosition, false, false, w[1]); break;
            case "gui": foreach (GUI.Control x in GUI.lastFrame) Console.WriteLine(x); break;
            case "show": Console.WriteLine(Show(rest)); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
    }

    /// <summary>
    /// The up frame is skipped when the down frame ended the scene, so no frame runs after a quit.
    /// </summary>
    void Click(Vector3 at)
    {
        Frame(at, true, false, null);
        if (!quit) Frame(at, false, true, null);
    }

    // One frame with the mouse at "at"; the button stays held from a down to its up.
    void Frame(Vector3 at, bool down, bool up, string key)
    {
        // A down sets held and an up clears it, so a down then a move keeps it true, and the up
        // frame itself reports false.
        held = (held || down) && !up;
        Input.Set(new Vector3(at.x, at.y, 0), down, held, up, key);
        Engine.Frame();
        if (Engine.quit && !quit) { quit = true; Console.WriteLine("quit"); }
    }

    public static string Show(string name)
    {
        // When Find gives nothing, a search by name over Engine.objects is tried before reporting
        // no object.
        GameObject go = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name);
        if (go == null) return "no object " + name;
        Transform t = go.transform;
        string s = go.name + ": active " + go.activeInHierarchy + ", position " + t.position + ", scale " + t.lossyScale + ", rotation " + t.rotation.eulerAngles;
        if (go.GetComponent<Renderer>() is Renderer r) s += ", colour " + r.material.color + (r.enabled ? "" : " (hidden)");
        if (go.GetComponent<Camera>() is Camera c) s += ", background " + c.backgroundColor;
        // Newlines are written back as \n so each object's report stays on one line.
        if (go.GetComponent<TextMesh>() is TextMesh m) s += ", text \"" + m.text.Replace("\n", "\\n") + "\"";
        if (go.GetComponent<LineRenderer>() is LineRenderer l)
            s += ", line " + string.Join(" ", Enumerable.Range(0, l.positionCount).Select(l.GetPosition)) + ", from " + l.startColor + " to " + l.endColor;
        if (t.childCount > 0) s += ", children " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));
        return s;
    }
}
