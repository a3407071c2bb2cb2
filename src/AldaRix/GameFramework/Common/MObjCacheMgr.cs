/*
 * Reads typed objects from the cache database through DBManager.Query. The GoodsID and GoodsNum
 * columns land on the same-named fields of GoodsPackItem, one item per row, and a task with no
 * rows gives an empty list.
 */
using System.Collections.Generic;
using Server.Data;

namespace AldaRix.GameFramework.Common
{
    /// <summary>
    /// 从缓存库读出的对象
    /// </summary>
    public class MObjCacheMgr
    {
        private readonly DBManager db;

        public MObjCacheMgr(DBManager db)
        {
            this.db = db;
        }

        /// <summary>
        /// 任务的额外物品奖励
        /// </summary>
        public List<GoodsPackItem> GetTaskGoodsAwardList(int taskID)
        {
            return db.Query<GoodsPackItem>("SELECT GoodsID, GoodsNum FROM TaskGoodsAward WHERE TaskID = @value", taskID);
        }
    }
}
