// Stand-in for Unity IMGUI: a layout option such as a fixed width.
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        public readonly string type;

        public readonly float value;

        internal GUILayoutOption(string type, float value)
        {
            this.type = type;
            this.value = value;
        }
    }
}
