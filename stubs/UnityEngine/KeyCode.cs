// Stand-in for Unity: key codes (Unity's values).
namespace UnityEngine
{
    public enum KeyCode
    {
        F1 = 282
    }
}
