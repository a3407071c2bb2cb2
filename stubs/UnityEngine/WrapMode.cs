// Stand-in for Unity: how an animation plays past its end.
namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }
}
