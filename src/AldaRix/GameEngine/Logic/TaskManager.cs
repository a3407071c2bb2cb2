/*
 * Shows task messages as game-info labels and merges tasks sent by the server into the role's task
 * list, one entry per DoingTaskID. Each new task also gets a main hint.
 */
using System.Collections.Generic;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 任务
    /// </summary>
    public static class TaskManager
    {
        /// <summary>
        /// 任务消息(奖励类型与数量)显示在游戏信息区
        /// </summary>
        public static void ShowTaskMessageInfo(string text, TaskMessageType type, int count)
        {
            // The label name includes the enum's name, so each message type gets its own label
            // name.
            GGameInfocs.AddLabel("TaskMessage" + type, text + " x" + count);
        }

        /// <summary>
        /// 服务器给的新任务: 放入(或替换)角色的任务列表并提示任务名
        /// </summary>
        public static void NewTasks(List<TaskData> tasks)
        {
            if (null == Global.Data.roleData.TaskDataList)
            {
                Global.Data.roleData.TaskDataList = new List<TaskData>();
            }
            foreach (TaskData task in tasks)
            {
                if (null == task)
                {
                    continue;
                }
                // Removing by DoingTaskID first means a resent task replaces the old entry and
                // moves to the end instead of appearing twice.
                Global.Data.roleData.TaskDataList.RemoveAll(t => t.DoingTaskID == task.DoingTaskID);
                Global.Data.roleData.TaskDataList.Add(task);
                // HintMainText keeps a single label, so when several tasks arrive, only the last
                // task's name stays visible.
                Super.HintMainText(Global.GetLang("新任务: ") + Global.GetTaskTitleByID(task.DoingTaskID), 10, 3);
            }
        }
    }
}
