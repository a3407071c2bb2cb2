// Stand-in for Unity IMGUI: a layout option such as a fixed width (sizes do not matter here).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }
}
