/*
 * A UI part that shows a given page number; Hander is the inherited handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ShiPinPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        public void ShowPage(int page)
        {
            Show("Page", page);
        }
    }
}
