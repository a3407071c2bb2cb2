using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    public class PKLoversPartResult : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public CoupleArenaPkResultData Result;

        public void DisposeServerData(CoupleArenaPkResultData result)
        {
            Result = result;
            Show(result.EnemyName, "Result", result.Result);
        }
    }
}
