/*
 * A window part that exposes its close handler as the Hander property.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengLianSaiGloryhallPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }
    }
}
