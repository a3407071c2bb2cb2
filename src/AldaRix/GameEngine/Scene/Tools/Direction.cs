namespace AldaRix.GameEngine.Scene.Tools
{
    /// <summary>
    /// 精灵的八个朝向, 从下开始顺时针
    /// </summary>
    public enum Direction
    {
        Down = 0,
        LeftDown = 1,
        Left = 2,
        LeftUp = 3,
        Up = 4,
        RightUp = 5,
        Right = 6,
        RightDown = 7,
    }

    public static class DirectionExt
    {
        public static int ToState(this Direction dir)
        {
            return (int)dir;
        }
    }
}
