/*
 * A window part whose close handler is set from outside and whose label shows the first-open flag.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengHongBaoPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void SetIsFirstOpenHongBaoWindow(bool isFirstOpen)
        {
            Show("IsFirstOpen", isFirstOpen);
        }
    }
}
