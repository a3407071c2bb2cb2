/*
 * Copies the role's escort count into a static for the supply screen each time UpdateYaYunCiShu is
 * called.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 补给(押运)界面
    /// </summary>
    public static class Supply
    {
        // 界面显示的押运次数
        public static int YaYunCiShu;

        public static void UpdateYaYunCiShu()
        {
            YaYunCiShu = Global.Data.roleData.YaYunCishu;
        }
    }
}
