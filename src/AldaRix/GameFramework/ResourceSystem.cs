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

            public void AsyncLoadSingleResource(string path, int type, Action<object> onLoaded)
            {
                throw new NotImplementedException();
            }
        }
    }
}
