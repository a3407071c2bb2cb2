/*
 * Keeps the list of managed windows. Each add first drops entries that Unity reports as destroyed,
 * then appends the new window.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The managed windows.
    /// </summary>
    public static class WindowManage
    {
        public static List<GChildWindow> Windows = new List<GChildWindow>();

        public static void AddWindows(GChildWindow window, bool hideOthers)
        {
            Windows.RemoveAll(w => !w);
            Windows.Add(window);
        }
    }
}
