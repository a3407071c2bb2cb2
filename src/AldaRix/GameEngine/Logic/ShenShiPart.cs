/*
 * A UI part that creates its equip sub-window on the first request and keeps it in a field;
 * CloseHandler is the inherited handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ShenShiPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public GChildWindow PeiDaiShenShiWindow;

        /// <summary>The equip sub-window, inside this part.</summary>
        public void OpenPeiDaiShenShiWindow()
        {
            // The window is created only while the field is null, so repeated calls reuse the same
            // window.
            if (null == PeiDaiShenShiWindow)
            {
                PeiDaiShenShiWindow = U3DUtils.NEW<GChildWindow>();
                Super.InitChildWindow(PeiDaiShenShiWindow, Global.GetLang("佩戴神识"));
                // Passing false for worldPositionStays keeps the window's local layout relative to
                // this part instead of its world position.
                PeiDaiShenShiWindow.transform.SetParent(transform, false);
            }
        }
    }
}
