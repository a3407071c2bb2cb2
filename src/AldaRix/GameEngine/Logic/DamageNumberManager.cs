namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 伤害数字的显示方式
    /// </summary>
    public static class DamageNumberManager
    {
        // 0: 伤害数字跟随精灵, 其它: 固定在场景位置
        public static int ShowDamageMode = 0;
    }
}
