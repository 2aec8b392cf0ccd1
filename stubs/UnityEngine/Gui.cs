// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; the controls of the last
// frame are kept for the host to print, with the colours they were drawn in, and a button reports
// the click of a press and a release inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public class Control
        {
            public string kind, text;
            public Rect rect;
            public Color background;
            public Color? textColor;
            public Color[] pixels;
            public override string ToString() => kind + " " + rect + " \"" + text.Replace("\n", "\\n") + "\", background " + background
                + (textColor.HasValue ? ", text colour " + textColor.Value : "") + (pixels != null ? ", pixels " + string.Join(" ", pixels) : "");
        }

        public static Color backgroundColor = Color.white;
        public static List<Control> lastFrame = new List<Control>();
        internal static List<Control> drawn = new List<Control>();
        internal static Vector2 pressPoint = new Vector2(-1, -1);
        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        internal static void BeginFrame() { drawn = new List<Control>(); groups.Clear(); }
        internal static void EndFrame() { lastFrame = drawn; }

        // GUI y counts down from the top of the screen.
        internal static Vector2 MouseInGUI() => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        static Rect Record(string kind, Rect r, string text, GUIStyle style, Color[] pixels = null)
        {
            if (groups.Count > 0) { r.x += groups.Peek().x; r.y += groups.Peek().y; }
            drawn.Add(new Control { kind = kind, rect = r, text = text, background = backgroundColor, textColor = style?.normal.textColor, pixels = pixels });
            return r;
        }

        public static bool Button(Rect position, string text) => Button(position, text, null);
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect r = Record("Button", position, text, style);
            return Input.GetMouseButtonUp(0) && r.Contains(MouseInGUI()) && r.Contains(pressPoint);
        }

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style);
        public static void Label(Rect position, Texture image) => Record("Label", position, "texture " + image.width + "x" + image.height, null, (image as Texture2D)?.GetPixels());

        /// <summary>
        /// Only offsets the controls inside; Unity also clips them to the group's rect, which this
        /// stub does not.
        /// </summary>
        public static void BeginGroup(Rect position)
        {
            Vector2 at = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            groups.Push(new Vector2(at.x + position.x, at.y + position.y));
        }
        public static void EndGroup() => groups.Pop();
    }
}
