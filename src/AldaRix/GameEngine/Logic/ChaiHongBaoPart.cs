/*
 * UI part that shows a red packet's sender name and ZuanShi amount from server data.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ChaiHongBaoPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void NotifyInitDataByServerData(ShowHongBaoData data)
        {
            // Null data leaves the part as it was.
            if (null != data)
            {
                Show(data.SenderName, data.ZuanShi);
            }
        }
    }
}
