/*
 * Holds the escort count for the bottom bar; SetYaYunCiShu only stores the value and triggers
 * nothing else.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面底栏
    /// </summary>
    public static class MainBottomUI
    {
        // 底栏显示的押运次数
        public static int YaYunCiShu;

        public static void SetYaYunCiShu(int count)
        {
            YaYunCiShu = count;
        }
    }
}
