/*
 * Holds a map's two grid size fields, which stay 0 until assigned.
 */
namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 地图数据
    /// </summary>
    public class GMapData
    {
        public int GridSizeX;
        public int GridSizeY;
    }
}
