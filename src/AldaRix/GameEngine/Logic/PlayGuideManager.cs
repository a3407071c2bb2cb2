using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public static class PlayGuideManager
    {
        public static bool gmRun;

        // 正在进行的引导
        public static PlayGuideCondition CurrentCondition;

        /// <summary>
        /// 触发条件对应的引导: 记为当前引导并显示引导提示
        /// </summary>
        public static void RunPlayGuideEvent(PlayGuideCondition condition)
        {
            CurrentCondition = condition;
            GGameInfocs.AddLabel("PlayGuide", Global.GetLang("引导") + " " + condition.ConditionIndex);
        }
    }
}
