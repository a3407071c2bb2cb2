/*
 * Lazily creates and shares the HUDTextRoot scene object.
 */
using UnityEngine;

namespace Control
{
    /// <summary>
    /// 所有飘字的根节点
    /// </summary>
    public static class HUDTextRoot
    {
        private static GameObject root;

        public static GameObject go
        {
            get
            {
                // Unity's bool test is false for a destroyed object too, so a destroyed root is
                // recreated on the next access.
                if (!root)
                    root = new GameObject("HUDTextRoot");
                return root;
            }
        }
    }
}
