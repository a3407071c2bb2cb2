/*
 * Adds num to the player's GuildMoney when the type is GuildMoney; every other instance type adds
 * num to Diamond instead.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 战盟货币
    /// </summary>
    public static class Function_Guild
    {
        public static void AddMoney(GameSceneObject player, InstanceType type, int num)
        {
            if (type == InstanceType.GuildMoney)
            {
                player.GuildMoney += num;
            }
            else
            {
                player.Diamond += num;
            }
        }
    }
}
