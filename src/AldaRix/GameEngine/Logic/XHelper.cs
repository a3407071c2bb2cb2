namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 金币判断: gold is the role's YinLiang plus Money1.
    /// </summary>
    public class XHelper
    {
        public bool HasEnoughGold(int needGold)
        {
            return needGold <= (long)Global.Data.roleData.YinLiang + Global.Data.roleData.Money1;
        }
    }
}
