/*
 * Floats "name +value" over the player's sprite, e.g. "+5" for value 5, using the localized 荣誉 for
 * Prestige and the enum name for any other type.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 角色状态变化的飘字
    /// </summary>
    public static class Function_GuME
    {
        public static void AddStateText(GameSceneObject player, StateInfoType type, int value)
        {
            string name = type == StateInfoType.Prestige ? Global.GetLang("荣誉") : type.ToString();
            Global.ShowText(player.GSprite, name + " +" + value, 2000f);
        }
    }
}
