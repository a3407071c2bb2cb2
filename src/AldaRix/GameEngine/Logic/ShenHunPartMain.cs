using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class ShenHunPartMain : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public ShenHunType State;

        public void SetState(ShenHunType state)
        {
            State = state;
            Show(state);
        }
    }
}
