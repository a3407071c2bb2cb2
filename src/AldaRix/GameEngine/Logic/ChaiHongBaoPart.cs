namespace AldaRix.GameEngine.Logic
{
    public class ChaiHongBaoPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public ShowHongBaoData HongBao;

        public void NotifyInitDataByServerData(ShowHongBaoData data)
        {
            HongBao = data;
            if (null != data)
            {
                Show(data.SenderName, data.ZuanShi);
            }
        }
    }
}
