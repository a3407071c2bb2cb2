// Stand-in for Unity IMGUI's automatic layout; sizes are kept but only rows matter here.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Button(text);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Draw(text);
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            return GUI.TextField(text, -1);
        }

        public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
        {
            return GUI.TextField(text, maxLength);
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return GUI.Toggle(value, text);
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
            GUI.BeginRow();
        }

        public static void EndHorizontal()
        {
            GUI.EndRow();
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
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
            return new GUILayoutOption("Width", width);
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption("Height", height);
        }
    }
}
