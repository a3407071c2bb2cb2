/*
 * Holds one shared Notices instance; SetNotice adds a game-info label only when show is true.
 */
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
            /// <summary>
            /// show 时在游戏信息区显示公告(有标题时标题在前)
            /// </summary>
            public void SetNotice(SysNoticeType type, int id, string text, string title, bool show, bool loop)
            {
                if (show)
                {
                    // A null or empty title shows the text alone; title "A" with text "B" gives
                    // "A: B".
                    GGameInfocs.AddLabel("SysNotice", string.IsNullOrEmpty(title) ? text : title + ": " + text);
                }
            }
        }
    }
}
