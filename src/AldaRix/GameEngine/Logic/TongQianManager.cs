/*
 * Holds one constant: the goods ID of the copper-coin item.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 铜钱
    /// </summary>
    public static class TongQianManager
    {
        public const int TongQianGoodsID = 10000015;
    }
}
