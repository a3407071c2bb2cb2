using System;

namespace AldaRix.GameEngine.SilverLight
{
    /// <summary>
    /// 鼠标事件参数
    /// </summary>
    public class MouseEvent : EventArgs
    {
    }
}
