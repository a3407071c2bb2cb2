/*
 * Keeps one shared Overlay. Open creates a TerrainOverlay node under the scene objects root and
 * Close destroys it, with IsOpen following whichever of the two ran last.
 */
using UnityEngine;
using AldaRix.GameEngine.Object;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 场景障碍物和安全区显示: 打开时场景中有 TerrainOverlay 节点(格子按 cellThickness 缩放)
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

            private GameObject overlay;

            public void Open(int cellThickness, int mode)
            {
                overlay = new GameObject("TerrainOverlay");
                // Passing false keeps the local transform, so the scale below is relative to the
                // Objects root; reading Root also creates that root when it is missing.
                overlay.transform.SetParent(ObjectsManager.Root.transform, false);
                // Only x and z take cellThickness; y stays 1, e.g. a thickness of 2 makes the node
                // twice as wide and deep but no taller.
                overlay.transform.localScale = new Vector3(cellThickness, 1f, cellThickness);
                IsOpen = true;
            }

            public void Close()
            {
                UnityEngine.Object.Destroy(overlay);
                IsOpen = false;
            }
        }
    }
}
