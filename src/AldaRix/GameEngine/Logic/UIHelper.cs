/*
 * Checks through GongnengYugaoMgr whether a feature is open. When it is closed and a hint is
 * wanted, the helper builds one localized message with a clause for each requirement given: level,
 * task title and VIP level. The message goes either to an error box or to the main hint text.
 */
using AldaRix.GameEngine.Data;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public static class UIHelper
    {
        /// <summary>Tells the player what a closed feature needs (level, main task, VIP); with showBox as an error box.</summary>
        public static void HintGongNengOpenCondition(GongNengIDs id, int level, int taskID, int vipLevel, bool showBox = false)
        {
            string text = Global.GetLang("功能未开启");
            if (level > 0)
            {
                text += string.Format(Global.GetLang("，需要{0}级"), level);
            }
            // When no task node is found for taskID, the task clause is left out and the other
            // clauses still appear.
            TaskVO task = ConfigTasks.GetTaskXmlNodeByID(taskID);
            if (null != task)
            {
                text += string.Format(Global.GetLang("，需要完成任务【{0}】"), task.Title);
            }
            if (vipLevel > 0)
            {
                text += string.Format(Global.GetLang("，需要VIP{0}"), vipLevel);
            }
            if (showBox)
            {
                GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error, ShowGameInfoTypes.ErrAndBox, text, 0);
            }
            else
            {
                Super.HintMainText(text, 10, 3);
            }
        }

        public static bool IsGongNengOpenedOrHint(GongNengIDs id, bool hint)
        {
            // Filled by IsGongNengOpened with the requirements; a level or VIP level of zero adds
            // no clause to the hint.
            int level = 0;
            int taskID = 0;
            int vipLevel = 0;
            if (GongnengYugaoMgr.IsGongNengOpened(id, ref level, ref taskID, ref vipLevel))
            {
                return true;
            }
            if (hint)
            {
                // showBox keeps its default of false here, so this path always uses the main hint
                // text and never the error box.
                HintGongNengOpenCondition(id, level, taskID, vipLevel);
            }
            return false;
        }
    }
}
