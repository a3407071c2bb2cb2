/*
 * Places fake-role clones of a role in a row beside the main player's saved position, each with
 * the main player's level.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 同屏精灵
    /// </summary>
    public static class SDSpriteMgr
    {
        public static bool LeaderRoleMulClonePlayer;

        /// <summary>
        /// 按配表第 index 个角色外形(职业)在主角旁边放一个角色 roleID 的克隆, 名为 Clone_角色ID_index
        /// </summary>
        public static void AddSpriteClone(int roleID, int index)
        {
            RoleData role = Global.Data.roleData;
            // Clones are spaced 100 apart along X at the same Y: index 0 goes 100 to the right of
            // the role, and index 2 goes 300 to the right.
            GameSceneObject clone = Global.AddSpriteObject(new WCPoint(role.PosX + (index + 1) * 100, role.PosY), roleID, GSpriteTypes.FakeRole, 0, 1, null, role.Level, 0, 0);
            clone.GSprite.Name = "Clone_" + roleID + "_" + index;
            // The clone flag marks these as clone roles, which keeps them apart from real sprites
            // that have the same role ID.
            clone.GSprite.IsCloneRole = true;
            clone.GSprite.Occupation = index;
        }
    }
}
