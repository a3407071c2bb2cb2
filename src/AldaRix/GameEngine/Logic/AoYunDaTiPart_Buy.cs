/*
 * UI part exposing the base handler as CloseHandler and the base Label as xianyoucishuLab, plus an
 * isTianshi flag.
 */
namespace AldaRix.GameEngine.Logic
{
    public class AoYunDaTiPart_Buy : UIPart
    {
        public DPSelectedItemEventHandler CloseHandler { get { return handler; } set { handler = value; } }

        public bool isTianshi;

        public UILabel xianyoucishuLab
        {
            get { return Label; }
        }
    }
}
