using System.Collections.Generic;

namespace Server.Data
{
    public class SpriteAttackResultData
    {
        public int AttackerRoleID;
        public int AttackedRoleID;
        public int EnhanceMiss;
        public int TheSkill;
        public int Customer;
        public int MerlinType;
        public int MerlinInjuer;
    }

    public class ScreenPoint
    {
        public int X;
        public int Y;

        public ScreenPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class WCPoint
    {
        public int X;
        public int Y;

        public WCPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class BangHuiMatchMainInfo
    {
        public string BHName1;
        public string BHName2;
        public int Round;
    }

    public class CoupleArenaPkResultData
    {
        public int Result;
        public string EnemyName;
    }

    public class KuaFuLueDuoAwardsData
    {
        public int GoodsID;
        public int GoodsNum;
    }

    public class CopyTeamData
    {
    }

    public class DJRoomRoleData
    {
        public int RoleID;
    }

    public class DJRoomRolesData
    {
        public List<DJRoomRoleData> Team1;
    }

    public class MonsterData
    {
        public int RoleID;
        public int MasterRoleID;
    }
}
