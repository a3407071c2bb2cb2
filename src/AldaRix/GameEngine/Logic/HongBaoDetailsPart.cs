/*
 * UI part that shows a red packet's sender and receivers and exposes the base handler as its close
 * handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class HongBaoDetailsPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void NotifyInitDataByServerData(HongBaoDeatilsData data)
        {
            if (null != data)
            {
                // A null RecvList shows an empty string; two receivers x and y show as "x,y"; null
                // data shows nothing.
                Show(data.SenderName, null == data.RecvList ? "" : string.Join(",", data.RecvList));
            }
        }
    }
}
