/*
 * A UI part whose Hander property reads and writes the inherited handler field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class KuaFuPlunderSeverListPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }
    }
}
