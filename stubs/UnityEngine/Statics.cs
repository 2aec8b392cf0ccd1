// Stand-in for the Unity engine: screen, input, time, saved preferences and application calls.
// The host sets the screen size and the input of each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public enum KeyCode { None, Backspace }

    public static class Screen
    {
        /// <summary>
        /// Width and height can be set here, unlike Unity, where Screen.width and Screen.height are
        /// read-only.
        /// </summary>
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 600;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; private set; }
        static bool down, held, up;
        static string key;

        // The host's input for the next frame: the mouse (button 0) and at most one key pressed.
        public static void Set(Vector3 mouse, bool buttonDown, bool buttonHeld, bool buttonUp, string keyDown)
        {
            mousePosition = mouse;
            down = buttonDown;
            held = buttonHeld;
            up = buttonUp;
            key = keyDown;
            if (down) GUI.pressPoint = GUI.MouseInGUI();
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(string name) => key != null && string.Equals(key, name, StringComparison.OrdinalIgnoreCase);
        public static bool GetKeyDown(KeyCode code) => GetKeyDown(code.ToString());
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at one sixtieth of a second here, unlike Unity, where it is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time => (float)Engine.time;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Values live in a file, so they last from one run to the next.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "symmetry", "playerprefs.txt");
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != path)
            {
                loadedFrom = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values().TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Any, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values().TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Any, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        /// <summary>
        /// Every set writes the whole file at once here, unlike Unity, which keeps changes in
        /// memory until Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value) { Values()[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetFloat(string key, float value) { Values()[key] = value.ToString("R", CultureInfo.InvariantCulture); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values().Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        // The scene is cleared at the end of the frame and the host builds the named one.
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void Quit() => Engine.quit = true;
    }
}
