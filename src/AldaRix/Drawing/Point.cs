/*
 * Plain mutable pair of integer coordinates; assigning a Point copies both fields.
 */
namespace AldaRix.Drawing
{
    /// <summary>
    /// 整数坐标点
    /// </summary>
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
