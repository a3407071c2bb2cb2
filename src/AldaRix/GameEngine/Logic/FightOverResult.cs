/*
 * UI part that exposes the base handler as its close handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class FightOverResult : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }
    }
}
