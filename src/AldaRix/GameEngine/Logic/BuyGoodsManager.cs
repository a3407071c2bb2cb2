using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 买入物品到背包
    /// </summary>
    public static class BuyGoodsManager
    {
        public static void AddGoodsInPack(int goodsID, int roleID)
        {
            throw new NotImplementedException();
        }
    }
}
