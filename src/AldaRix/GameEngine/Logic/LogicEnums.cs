/*
 * Small enums and data holders shared by the logic layer: window modal styles, game-info kinds,
 * the action taken after path-finding arrives, team commands, and the red-packet display data.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    public enum ChildWindowModalType
    {
        None = 0,
        Translucent,
        Translucent2,
        TransBak,
        BlackBak,
    }

    public enum GameInfoTypeIndexes
    {
        Normal = 0,
        Error,
        Hot,
    }

    public enum ShowGameInfoTypes
    {
        OnlyErr = 0,
        ErrAndBox,
    }

    /// <summary>
    /// 寻路到达后的动作
    /// </summary>
    public enum ExtActionTypes
    {
        EXTACTION_NONE = 0,
        EXTACTION_KILLMONSTER,
        EXTACTION_NPCDLG,
    }

    public enum TeamCmds
    {
        /// <summary>
        /// Quit has the explicit value 3, so casting the integer 3 to TeamCmds gives Quit.
        /// </summary>
        Quit = 3,
    }

    public enum ShenQiPropertyType
    {
    }

    public class ShowHongBaoData
    {
        public string SenderName;
        /// <summary>
        /// ZuanShi is the packet's amount, shown next to SenderName.
        /// </summary>
        public int ZuanShi;
    }

    public class HongBaoDeatilsData
    {
        public string SenderName;
        /// <summary>
        /// RecvList holds one name string per receiver.
        /// </summary>
        public List<string> RecvList;
    }
}
