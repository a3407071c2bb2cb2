/*
 * Stores the emblem level and shows it on the main hint line through Super.HintMainText.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 徽记
    /// </summary>
    public static class MedalManager
    {
        public static int HJLevel;

        public static void SetHJLevel(int level)
        {
            HJLevel = level;
            Super.HintMainText(Global.GetLang("徽记等级 = ") + level, 10, 3);
        }
    }
}
