using AldaRix.GameEngine.Logic;

namespace Server.Robot
{
    /// <summary>
    /// 加速机器人: 直接给主角加经验, 体力, 绑定元宝
    /// </summary>
    public static class SpeedRobot
    {
        public static long Physical;

        public static void AddExperience(double experience)
        {
            Global.Data.roleData.Experience += experience;
        }

        /// <summary>
        /// 加体力, 并把角色的地图编号改为当前场景的地图
        /// </summary>
        public static void AddPhysicalAndChangeMapCode(long value)
        {
            Physical += value;
            int mapCode = Global.Data.GameScene.GetMapCode();
            if (mapCode >= 0)
            {
                Global.Data.roleData.MapCode = mapCode;
            }
        }

        public static void AddBindJinBi(long value)
        {
            Global.GetMainPlayer().BindJinBi += value;
        }
    }
}
