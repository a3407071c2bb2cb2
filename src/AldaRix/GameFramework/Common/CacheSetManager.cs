/*
 * Lazily created singleton that owns one DBManager and builds the MObjCacheMgr on it, so both read
 * the same cache database connection.
 */
namespace AldaRix.GameFramework.Common
{
    /// <summary>
    /// 本地缓存: 缓存库和由它读出的对象缓存
    /// </summary>
    public class CacheSetManager
    {
        private static CacheSetManager instance;

        public readonly DBManager DBManager = new DBManager();

        public readonly MObjCacheMgr MObjCacheMgr;

        private CacheSetManager()
        {
            MObjCacheMgr = new MObjCacheMgr(DBManager);
        }

        public static CacheSetManager GetInstance()
        {
            if (null == instance)
            {
                instance = new CacheSetManager();
            }
            return instance;
        }
    }
}
