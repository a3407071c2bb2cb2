/*
 * Converts a scene position into map grid cells, using the grid size of the current map.
 */
using System;
using Server.Data;
using AldaRix.GameEngine.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 小地图
    /// </summary>
    public static class MiniMapManager
    {
        /// <summary>
        /// 场景坐标所在的地图格子(当前地图的格子大小, 未设置时按 1)
        /// </summary>
        public static ScreenPoint WorldToGridPos(ScreenPoint worldPos)
        {
            GMapData map = Global.CurrentMapData;
            // Math.Max turns a zero or negative grid size into 1; for example, X 250 with
            // GridSizeX 0 is divided by 1 and stays 250.
            return new ScreenPoint(worldPos.X / Math.Max(1, map.GridSizeX), worldPos.Y / Math.Max(1, map.GridSizeY));
        }
    }
}
