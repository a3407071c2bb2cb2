/*
 * Shows plot section index in a fresh child window after asking Super to close the previous one.
 * The label numbers sections from 1, so index 0 reads as section 1.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 开场剧情: 第 index 段剧情显示在一个子窗口中
    /// </summary>
    public static class UIFirstScreenPlot
    {
        public static GChildWindow PlotWindow;

        public static void ShowFirstScreenPlot(int index)
        {
            Super.CloseChildWindow(PlotWindow);
            PlotWindow = U3DUtils.NEW<GChildWindow>();
            Super.InitChildWindow(PlotWindow, "UIFirstScreenPlot");
            PlotWindow.Body.Add(GGameInfocs.NewLabel("Plot", Global.GetLang("开场剧情") + " " + (index + 1)));
            Super.GData.GlobalPlayZone.Root.Children.Add(PlotWindow);
        }
    }
}
