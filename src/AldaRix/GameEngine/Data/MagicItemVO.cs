/*
 * Costs for one skill level, filled by ConfigMagics from an Item element.
 */
namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 技能某一级的配置
    /// </summary>
    public class MagicItemVO
    {
        public int NeedJinBi;
        public int ShuLianDu;
    }
}
