/*
 * Hands out one scene object named RedPocketManager, created on the first request. Because the
 * check uses Unity's object test, the object is also recreated once the previous one has been
 * destroyed.
 */
using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 红包: 管理器是场景中的 RedPocketManager 节点, 第一次用到时创建
    /// </summary>
    public static class RedPocketManager
    {
        private static Transform instance;

        public static Component GetInstance()
        {
            if (!instance)
            {
                instance = new GameObject("RedPocketManager").transform;
            }
            return instance;
        }
    }
}
