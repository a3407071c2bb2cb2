/*
 * Splits the 40 x 40 vision area into blocks of MinX by MinZ cells and stores them in GridBlocks.
 * MinX and MinZ must be set before CreateSpriteVisionGridBlocks runs.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 视野格子: 把主角视野(VisionWidth x VisionHeight 格)分成 MinX x MinZ 格的块
    /// </summary>
    public static class SpriteVisionManager
    {
        public const int VisionWidth = 40;

        public const int VisionHeight = 40;

        public static int MinX;

        public static int MinZ;

        // 每块: 起点 x, 起点 z, 宽, 高
        public static List<int[]> GridBlocks = new List<int[]>();

        public static void CreateSpriteVisionGridBlocks()
        {
            GridBlocks.Clear();
            // Non-positive sizes would never move the loops forward, so the list is left empty
            // instead.
            if (MinX <= 0 || MinZ <= 0)
            {
                return;
            }
            for (int z = 0; z < VisionHeight; z += MinZ)
            {
                for (int x = 0; x < VisionWidth; x += MinX)
                {
                    // Edge blocks are clipped: with MinX 15, the blocks start at x 0, 15 and 30,
                    // with widths 15, 15 and 10.
                    GridBlocks.Add(new int[] { x, z, System.Math.Min(MinX, VisionWidth - x), System.Math.Min(MinZ, VisionHeight - z) });
                }
            }
            MUDebug.Log<string>("SpriteVisionGridBlocks:" + GridBlocks.Count);
        }
    }
}
