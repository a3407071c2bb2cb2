namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 城战: 城战界面就是 PlayZone 的城战提示窗口
    /// </summary>
    public static class ChengZhanMgr
    {
        public static void ShowChengZhanForm()
        {
            Super.GData.GlobalPlayZone.OpenCompeteCityTiShiPartWindow();
        }
    }
}
