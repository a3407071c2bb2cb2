using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The managed windows; adding one may hide the others.
    /// </summary>
    public static class WindowManage
    {
        public static List<GChildWindow> Windows = new List<GChildWindow>();

        public static void AddWindows(GChildWindow window, bool hideOthers)
        {
            Windows.RemoveAll(w => !w);
            if (hideOthers)
            {
                foreach (GChildWindow w in Windows)
                {
                    w.Visibility = false;
                }
            }
            Windows.Add(window);
        }
    }
}
