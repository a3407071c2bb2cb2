/*
 * Shows a tutorial guide as a label; for example, condition index 4 gives the localized guide word
 * followed by " 4".
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public static class PlayGuideManager
    {
        public static bool gmRun;

        /// <summary>
        /// 触发条件对应的引导: 显示引导提示
        /// </summary>
        public static void RunPlayGuideEvent(PlayGuideCondition condition)
        {
            GGameInfocs.AddLabel("PlayGuide", Global.GetLang("引导") + " " + condition.ConditionIndex);
        }
    }
}
