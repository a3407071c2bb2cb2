using System;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 小地图
    /// </summary>
    public static class MiniMapManager
    {
        public static ScreenPoint WorldToGridPos(ScreenPoint worldPos)
        {
            throw new NotImplementedException();
        }
    }
}
