/*
 * A UI part whose CloseHandler property reads and writes the inherited handler field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class LowPowerPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }
    }
}
