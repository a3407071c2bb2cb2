/*
 * A spectator window part: InitData writes both guild names, the round number and the last-round
 * flag into its label, separated by spaces.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class ZhanMengLianSaiGuanZhan : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void InitData(BangHuiMatchMainInfo matchInfo, bool isLastRound)
        {
            Show(matchInfo.BHName1, matchInfo.BHName2, "Round", matchInfo.Round, "IsLastRound", isLastRound);
        }
    }
}
