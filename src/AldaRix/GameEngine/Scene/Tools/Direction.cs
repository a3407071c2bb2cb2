/*
 * Sprite facing, with Down as 0; ToState returns the enum's integer value as the state number.
 */
namespace AldaRix.GameEngine.Scene.Tools
{
    /// <summary>
    /// 精灵的朝向
    /// </summary>
    public enum Direction
    {
        Down = 0,
    }

    public static class DirectionExt
    {
        public static int ToState(this Direction dir)
        {
            return (int)dir;
        }
    }
}
