/*
 * A UI part with two callbacks: CloseHandler, the inherited handler, and ItemHandler, which
 * OnItemClick raises with the clicked ID.
 */
namespace AldaRix.GameEngine.Logic
{
    public class PKLoversPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public DPSelectedItemEventHandler ItemHandler;

        public void OnItemClick(int id)
        {
            // ItemHandler is a public field that may be unset; in that case the click is ignored.
            if (null != ItemHandler)
            {
                ItemHandler(this, new DPSelectedItemEventArgs { ID = id });
            }
        }
    }
}
