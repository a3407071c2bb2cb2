using System.Collections.Generic;

namespace Server.Data
{
    /// <summary>
    /// 服务器列表及上次登录的服务器
    /// </summary>
    public class ServerData
    {
        public ServerListData ServerListData;
        public ZtBuffServerInfo LastServer;
    }

    public class ServerListData
    {
        public List<FistLevelServerListData> listServerData = new List<FistLevelServerListData>();
    }

    public class FistLevelServerListData
    {
        public int nFirstLevelServerID;
        public List<SecondLevelServerListData> listServerData = new List<SecondLevelServerListData>();
    }

    public class SecondLevelServerListData
    {
        public List<ZtBuffServerInfo> listServerData = new List<ZtBuffServerInfo>();
    }

    public class ZtBuffServerInfo
    {
        public int nServerID;
        public int nFirstLevelServerID;
    }
}
