/*
 * UI part whose only addition is DPSHandler, a wrapper over the handler field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class AoYunDaTiPart : UIPart
    {
        public DPSelectedItemEventHandler DPSHandler { get { return handler; } set { handler = value; } }
    }
}
