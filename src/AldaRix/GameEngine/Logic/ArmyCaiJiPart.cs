/*
 * UI part that only exposes the base handler field as CloseHandler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ArmyCaiJiPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }
    }
}
