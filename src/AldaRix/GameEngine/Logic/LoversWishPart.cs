/*
 * A UI part whose DPSelectItem property reads and writes the inherited handler field.
 */
namespace AldaRix.GameEngine.Logic
{
    public class LoversWishPart : UIPart
    {
        public DPSelectedItemEventHandler DPSelectItem { get { return handler; } set { handler = value; } }
    }
}
