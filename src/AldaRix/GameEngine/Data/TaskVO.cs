/*
 * Plain records for a task and a task chapter. ConfigTasks fills them from SystemTasks.xml and
 * TaskZhangJie.xml and keys each table by its ID.
 */
namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 任务配置项
    /// </summary>
    public class TaskVO
    {
        public int ID;
        public string Title;
        public int TaskClass;
        public int TaskZhangJieID;
        public string PropsName1;
        public int Teleports;
    }

    /// <summary>
    /// 任务章节配置项
    /// </summary>
    public class TaskZhangJieVO
    {
        public int ID;
        public int EndTaskID;
    }
}
