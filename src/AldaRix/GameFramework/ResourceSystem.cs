/*
 * Wraps Resources.Load in a callback-style loader reached through a static singleton.
 */
using System;

namespace AldaRix.GameFramework
{
    public static class ResourceSystem
    {
        /// <summary>
        /// 资源加载
        /// </summary>
        public class ResourcesManager
        {
            private static readonly ResourcesManager instance = new ResourcesManager();

            public static ResourcesManager GetInstance()
            {
                return instance;
            }

            /// <summary>
            /// 加载 Resources 下的资源(缺美术资源时是空白占位), 加载完交给 onLoaded
            /// </summary>
            public void AsyncLoadSingleResource(string path, int type, Action<object> onLoaded)
            {
                // Loads synchronously, so onLoaded runs before the method returns; the leading '/'
                // is trimmed because Resources paths are relative, e.g. "/Prefabs/HUD/HUDText"
                // loads "Prefabs/HUD/HUDText".
                UnityEngine.Object res = UnityEngine.Resources.Load(path.TrimStart('/'));
                if (null != onLoaded)
                {
                    onLoaded(res);
                }
            }
        }
    }
}
