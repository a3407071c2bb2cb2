/*
 * Serves task and chapter records by ID. Each table is built on its first lookup from its own file
 * and kept for later calls. The two tables load independently, so asking for a chapter never reads
 * the task file and the reverse. Every attribute is read through Global's attribute helpers into a
 * fresh record.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 任务配置: Config/SystemTasks.xml (tasks) and Config/TaskZhangJie.xml (chapters), each loaded once.
    /// </summary>
    public static class ConfigTasks
    {
        private static Dictionary<int, TaskVO> TaskDict = null;
        private static Dictionary<int, TaskZhangJieVO> ZhangJieDict = null;

        public static TaskVO GetTaskXmlNodeByID(int taskID)
        {
            // Cache check: only the first call parses SystemTasks.xml.
            if (null == TaskDict)
            {
                TaskDict = new Dictionary<int, TaskVO>();
                foreach (XElement x in Global.GetXElementList(Global.GetGameResXml("Config/SystemTasks.xml"), "Task"))
                {
                    TaskVO vo = new TaskVO();
                    vo.ID = Global.GetXElementAttributeInt(x, "ID");
                    vo.Title = Global.GetXElementAttributeStr(x, "Title");
                    vo.TaskClass = Global.GetXElementAttributeInt(x, "TaskClass");
                    vo.TaskZhangJieID = Global.GetXElementAttributeInt(x, "TaskZhangJieID");
                    vo.PropsName1 = Global.GetXElementAttributeStr(x, "PropsName1");
                    vo.Teleports = Global.GetXElementAttributeInt(x, "Teleports");
                    // When two rows share a task ID, the last one stays.
                    TaskDict[vo.ID] = vo;
                }
            }
            TaskVO taskVO = null;
            TaskDict.TryGetValue(taskID, out taskVO);
            // Returns null for an ID not found in the file.
            return taskVO;
        }

        public static TaskZhangJieVO GetTaskZhangJieVO(int zhangJieID)
        {
            if (null == ZhangJieDict)
            {
                ZhangJieDict = new Dictionary<int, TaskZhangJieVO>();
                foreach (XElement x in Global.GetXElementList(Global.GetGameResXml("Config/TaskZhangJie.xml"), "ZhangJie"))
                {
                    TaskZhangJieVO vo = new TaskZhangJieVO();
                    vo.ID = Global.GetXElementAttributeInt(x, "ID");
                    vo.EndTaskID = Global.GetXElementAttributeInt(x, "EndTaskID");
                    // Same rule for chapters: the last row with a given ID wins.
                    ZhangJieDict[vo.ID] = vo;
                }
            }
            TaskZhangJieVO zhangJieVO = null;
            ZhangJieDict.TryGetValue(zhangJieID, out zhangJieVO);
            // Returns null for an unknown chapter.
            return zhangJieVO;
        }
    }
}
