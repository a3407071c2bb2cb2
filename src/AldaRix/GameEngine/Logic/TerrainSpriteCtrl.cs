using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 场景障碍物和安全区显示
    /// </summary>
    public static class TerrainSpriteCtrl
    {
        private static readonly Overlay instance = new Overlay();

        public static Overlay GetInstance()
        {
            return instance;
        }

        public class Overlay
        {
            public bool IsOpen;

            public void Open(int cellThickness, int mode)
            {
                throw new NotImplementedException();
            }

            public void Close()
            {
                throw new NotImplementedException();
            }
        }
    }
}
