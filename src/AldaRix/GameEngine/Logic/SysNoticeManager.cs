using System;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 系统公告
    /// </summary>
    public static class SysNoticeManager
    {
        public static readonly Notices Instance = new Notices();

        public class Notices
        {
            public void SetNotice(SysNoticeType type, int id, string text, string title, bool show, bool loop)
            {
                throw new NotImplementedException();
            }
        }
    }
}
