using System.Collections.Generic;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The UI's shared state (Super.GData): the play zone and the goods the role is wearing.
    /// </summary>
    public class SuperData
    {
        public PlayZone GlobalPlayZone;
        public BasePlayZone PlayZoneRoot;
        public Dictionary<int, GoodsData> RoleUsingGoodsDataList = new Dictionary<int, GoodsData>();
        public Dictionary<int, GoodsData> RoleUsingChongShengGoodsDataList = new Dictionary<int, GoodsData>();
    }
}
