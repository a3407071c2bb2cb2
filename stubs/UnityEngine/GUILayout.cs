// Stand-in for Unity IMGUI's automatic layout: each OnGUI pass records what it draws, one line per row;
// queued clicks and typed text answer it. Areas, scroll views and sizes do not matter here.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class GUILayout
    {
        internal static readonly List<string> QueuedClicks = new List<string>();

        internal static readonly Dictionary<int, string> QueuedText = new Dictionary<int, string>();

        internal static List<string> Clicks = new List<string>();

        internal static Dictionary<int, string> Typed = new Dictionary<int, string>();

        internal static List<string> Lines = new List<string>();

        private static readonly StringBuilder Row = new StringBuilder();

        private static int s_Horizontal;

        private static int s_FieldIndex;

        internal static void BeginPass()
        {
            Clicks = new List<string>(QueuedClicks);
            QueuedClicks.Clear();
            Typed = new Dictionary<int, string>(QueuedText);
            QueuedText.Clear();
            Lines = new List<string>();
            Row.Clear();
            s_Horizontal = 0;
            s_FieldIndex = 0;
        }

        private static void Draw(string item)
        {
            if (string.IsNullOrEmpty(item))
            {
                return;
            }
            if (s_Horizontal == 0)
            {
                Lines.Add(item);
                return;
            }
            Row.Append(Row.Length == 0 ? string.Empty : "  ").Append(item);
        }

        // A button is clicked when the host queued a click on its text (each click is used once).
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Draw("[" + text + "]");
            return Clicks.Remove(text);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            Draw(text);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            return TextField(text, -1);
        }

        // The N-th text field of a pass gets the text the host queued for N, cut to maxLength.
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
        {
            int index = s_FieldIndex++;
            string typed;
            if (Typed.TryGetValue(index, out typed))
            {
                text = maxLength >= 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            }
            Draw("{" + index + ":" + text + "}");
            return text;
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            if (Clicks.Remove(text))
            {
                value = !value;
            }
            Draw((value ? "[x] " : "[ ] ") + text);
            return value;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            s_Horizontal++;
        }

        public static void EndHorizontal()
        {
            if (--s_Horizontal <= 0)
            {
                s_Horizontal = 0;
                if (Row.Length > 0)
                {
                    Lines.Add(Row.ToString());
                    Row.Clear();
                }
            }
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
