/*
 * Shows the server's plunder awards as one text line; CloseHandler reads and writes the inherited
 * handler.
 */
using System.Collections.Generic;
using System.Linq;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class KuaFuPlunderAwardPart : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void RefreshDataByServer(List<KuaFuLueDuoAwardsData> awards)
        {
            // For example, goods 5 with count 2 and goods 8 with count 1 give "5x2,8x1"; an empty
            // list shows an empty string.
            Show(string.Join(",", awards.Select(a => a.GoodsID + "x" + a.GoodsNum)));
        }
    }
}
