namespace AldaRix.GameEngine.Logic
{
    public class ShenShiPartGetShenShi : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void SetServerData(string goodid)
        {
            Show("GoodsID", goodid);
        }

        /// <summary>The button leading to the soul screen raises ID 22.</summary>
        public void OnGoToShenShiClick()
        {
            Raise(new DPSelectedItemEventArgs { ID = 22 });
        }
    }
}
