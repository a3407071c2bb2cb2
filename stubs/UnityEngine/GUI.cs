// Stand-in for Unity IMGUI: each OnGUI pass records what it draws; queued clicks and typed text answer it.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class GUI
    {
        internal static readonly List<string> QueuedClicks = new List<string>();

        internal static readonly Dictionary<int, string> QueuedText = new Dictionary<int, string>();

        internal static List<string> Clicks = new List<string>();

        internal static Dictionary<int, string> Typed = new Dictionary<int, string>();

        internal static List<string> Lines = new List<string>();

        private static readonly StringBuilder Row = new StringBuilder();

        private static int s_Horizontal;

        private static int s_FieldIndex;

        public static bool Button(Rect position, string text)
        {
            return Button(text);
        }

        public static void Label(Rect position, string text)
        {
            Draw(text);
        }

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

        internal static void Draw(string item)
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

        internal static void BeginRow()
        {
            s_Horizontal++;
        }

        internal static void EndRow()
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

        // A button is clicked when the host queued a click on its text (each click is used once).
        internal static bool Button(string text)
        {
            Draw("[" + text + "]");
            return Clicks.Remove(text);
        }

        internal static bool Toggle(bool value, string text)
        {
            if (Clicks.Remove(text))
            {
                value = !value;
            }
            Draw((value ? "[x] " : "[ ] ") + text);
            return value;
        }

        // The N-th text field of a pass gets the text the host queued for N, cut to maxLength.
        internal static string TextField(string text, int maxLength)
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
    }
}
