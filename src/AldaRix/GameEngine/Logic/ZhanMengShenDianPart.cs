/*
 * A window part that only exposes its close handler as CloseHandler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengShenDianPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }
    }
}
