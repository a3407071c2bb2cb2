using System.Collections.Generic;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Logic;
using Server.Data;

namespace Server.Robot
{
    /// <summary>
    /// 自动跑主线任务的机器人客户端: 依次完成正在做的主线任务, 并接下一个编号的主线任务, 直到没有
    /// </summary>
    public class TestClient
    {
        public void Main(string[] args)
        {
            TaskData task;
            while (null != (task = Global.GetMainTaskData()))
            {
                Global.Data.roleData.TaskDataList.Remove(task);
                Global.UpdateCompleteTaskID(task.DoingTaskID);
                TaskVO next = ConfigTasks.GetTaskXmlNodeByID(task.DoingTaskID + 1);
                if (null != next && 0 == next.TaskClass)
                {
                    TaskManager.NewTasks(new List<TaskData> { new TaskData { DoingTaskID = next.ID } });
                }
            }
        }
    }
}
