/*
 * Shows a couples-arena fight result, the enemy name and the outcome, from server data;
 * CloseHandler is the inherited handler.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class PKLoversPartResult : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public void DisposeServerData(CoupleArenaPkResultData result)
        {
            Show(result.EnemyName, "Result", result.Result);
        }
    }
}
