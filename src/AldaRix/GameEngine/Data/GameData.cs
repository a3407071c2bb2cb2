/*
 * Gathers the running game's shared state in one object: the player's role, the current scene,
 * other roles and monsters keyed by int, name colours, several goods lists, copy-team and room
 * data, plus movement, target NPC and map-change flags. The role, scene, room data and the three
 * dictionaries start as empty objects. The goods lists, CopyTeamData and ServerData stay null
 * until something assigns them.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Scene;
using AldaRix.GameEngine.Sprite;
using Server.Data;

namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 游戏运行时数据(Global.Data)
    /// </summary>
    public class GameData
    {
        public RoleData roleData = new RoleData();
        public GScene GameScene = new GScene();
        public Dictionary<int, RoleData> OtherRoles = new Dictionary<int, RoleData>();
        public Dictionary<int, MonsterData> SystemMonsters = new Dictionary<int, MonsterData>();
        public Dictionary<int, string> RoleNameColor = new Dictionary<int, string>();
        public List<GoodsData> equipPet;
        public List<GoodsData> fashionAndTitleList;
        public List<GoodsData> DecorationList;
        public List<GoodsData> SaleGoodsDataList;
        public List<GoodsData> OtherSaleGoodsDataList;
        public CopyTeamData CurrentCopyTeamData;
        public DJRoomRolesData CurrentDJRoomRolesData = new DJRoomRolesData();
        public ServerData ServerData;
        public int MoveMode;
        public int TargetNpcID;
        public int IsZhaoHuanShouLiving;
        public bool WaitingForMapChange;

        public int RoleID
        {
            // Reads through to roleData on every call, so replacing roleData changes RoleID.
            get { return roleData.RoleID; }
        }

        /// <summary>
        /// 服务器通知的移动结果: 精灵转向并做出动作
        /// </summary>
        public void RecvNotifyMovingResult(GSprite sprite, string name, int direction, int action, int extAction)
        {
            // Sets only the sprite's direction and action, casting the action number straight to
            // GActions.
            sprite.Direction = direction;
            sprite.Action = (GActions)action;
        }
    }
}
