/*
 * Spawns a fake-role clone of the main player that copies its role ID, direction, cell thickness,
 * occupation and level. The clone is placed 100 units to the right of the saved role position.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 精灵管理
    /// </summary>
    public static class SpriteManager
    {
        /// <summary>
        /// Callers can find the clone sprite by this fixed name.
        /// </summary>
        public const string CloneObjectName = "M-P-CLONEOBJECT";

        /// <summary>
        /// 在主角旁边放一个主角的克隆(名为 M-P-CLONEOBJECT), 记在 Global.CloneRoleGameObject
        /// </summary>
        public static void ShowMainPlayerCloneObject()
        {
            GameSceneObject main = Global.GetMainPlayer();
            RoleData role = Global.Data.roleData;
            // The position comes from roleData, not from the sprite, so the clone sits beside the
            // saved coordinates.
            GameSceneObject clone = Global.AddSpriteObject(new WCPoint(role.PosX + 100, role.PosY), main.RoleID, GSpriteTypes.FakeRole, main.GSprite.Direction, main.GSprite.CellThickness, null, role.Level, 0, 0);
            clone.GSprite.Name = CloneObjectName;
            clone.GSprite.IsCloneRole = true;
            clone.GSprite.Occupation = main.GSprite.Occupation;
            // A second call adds another clone with the same name, and this reference then points
            // to the newer clone.
            Global.CloneRoleGameObject = clone;
        }
    }
}
