/*
 * A UI part that shows a given ShenHunType state; CloseHandler is the inherited handler.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class ShenHunPartMain : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void SetState(ShenHunType state)
        {
            Show(state);
        }
    }
}
