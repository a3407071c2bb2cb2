/*
 * A UI part whose DPSelectedItem property reads and writes the inherited handler field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class OlympicsPart : UIPart
    {
        public DPSelectedItemEventHandler DPSelectedItem { get { return handler; } set { handler = value; } }
    }
}
