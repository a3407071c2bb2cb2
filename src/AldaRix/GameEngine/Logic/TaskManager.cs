using System;
using System.Collections.Generic;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 任务
    /// </summary>
    public static class TaskManager
    {
        public static void ShowTaskMessageInfo(string text, TaskMessageType type, int count)
        {
            throw new NotImplementedException();
        }

        public static void NewTasks(List<TaskData> tasks)
        {
            throw new NotImplementedException();
        }
    }
}
