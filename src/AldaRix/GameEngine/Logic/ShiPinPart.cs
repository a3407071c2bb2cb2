namespace AldaRix.GameEngine.Logic
{
    public class ShiPinPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        public int Page;

        public void ShowPage(int page)
        {
            Page = page;
            Show("Page", page);
        }
    }
}
