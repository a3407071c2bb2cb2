/*
 * Adds bought goods to a role's pack through Global.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 买入物品到背包
    /// </summary>
    public static class BuyGoodsManager
    {
        /// <summary>
        /// 一件物品放进角色背包的第一个空格
        /// </summary>
        public static void AddGoodsInPack(int goodsID, int roleID)
        {
            // Only the role, the goods ID and the free bag index vary; every other argument is a
            // fixed constant.
            Global.AddGoodsDataToRoleData(roleID, -1, goodsID, 1, 0, 0, false, 0, false, 0, 0, 0, 0, Global.GetFreeBagIndex(roleID), 0);
        }
    }
}
