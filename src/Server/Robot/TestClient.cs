using System;

namespace Server.Robot
{
    /// <summary>
    /// 自动跑主线任务的机器人客户端
    /// </summary>
    public class TestClient
    {
        public void Main(string[] args)
        {
            throw new NotImplementedException();
        }
    }
}
