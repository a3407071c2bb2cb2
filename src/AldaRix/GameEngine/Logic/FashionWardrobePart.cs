/*
 * UI part that exposes the base handler as Hander and shows a given type under the key Type.
 */
namespace AldaRix.GameEngine.Logic
{
    public class FashionWardrobePart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        public void SetType(byte type)
        {
            Show("Type", type);
        }
    }
}
