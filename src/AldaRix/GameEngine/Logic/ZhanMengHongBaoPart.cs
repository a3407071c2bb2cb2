namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengHongBaoPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public bool IsFirstOpen;

        public void SetIsFirstOpenHongBaoWindow(bool isFirstOpen)
        {
            IsFirstOpen = isFirstOpen;
            Show("IsFirstOpen", isFirstOpen);
        }
    }
}
