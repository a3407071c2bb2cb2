/*
 * Holds the text typed into the GM panel's input fields as static members, so values survive
 * between frames and between openings of the panel. Every string starts empty except
 * UnityTimeScale, which starts at "1". Suit is an integer starting at 1, and xuyuan is a
 * two-element range starting at 10 and 1000.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// GM 面板的输入框内容
    /// </summary>
    public static class TestGUIData
    {
        /// <summary>
        /// Every string here is raw input, so a caller must parse it and must handle the empty
        /// string that means nothing was typed.
        /// </summary>
        public static string CategoriyIndex = string.Empty;
        public static string CheatMapCode = string.Empty;
        public static string CheatPosX = string.Empty;
        public static string CheatPosY = string.Empty;
        public static string ChengZhanBidMoney = string.Empty;
        public static string ChengZhanBidSite = string.Empty;
        public static string ClickNPCID = string.Empty;
        public static string ClienLocalTimeSubServerTime = string.Empty;
        public static string ClienLocalTimeSubServerTimeMinus = string.Empty;
        public static string ClientHour = string.Empty;
        public static string ClientMinute = string.Empty;
        public static string CompletedDayTaskID = string.Empty;
        public static string CompletedMainTaskID = string.Empty;
        public static string DailyActive = string.Empty;
        public static string Damage = string.Empty;
        public static string FindGoodsName = string.Empty;
        public static string FuBenID = string.Empty;
        public static string FuBenSeqID = string.Empty;
        public static string FxSceneID = string.Empty;
        public static string FxUIID = string.Empty;
        public static string GuangMuID = string.Empty;
        public static string GuangMuState = string.Empty;
        public static string HJLevel = string.Empty;
        public static string KuaFuLine = string.Empty;
        public static string KuaFuMapCode = string.Empty;
        public static string LevelupTo = string.Empty;
        public static string MapDistMinX = string.Empty;
        public static string MapDistMinZ = string.Empty;
        public static string MoneyCharge = string.Empty;
        public static string MoneyValue = string.Empty;
        public static string NPCID = string.Empty;
        public static string ReduceDurPro = string.Empty;
        public static string ResColor = string.Empty;
        public static string ResForge = string.Empty;
        public static string ResID = string.Empty;
        public static string SaleColor = string.Empty;
        public static string SaleDesc = string.Empty;
        public static string SaleID = string.Empty;
        public static string SaleMoney = string.Empty;
        public static string SaleType = string.Empty;
        /// <summary>
        /// Unlike its neighbours, Suit is held as a number, so it needs no parsing but cannot be
        /// left empty.
        /// </summary>
        public static int Suit = 1;
        public static string TempSkil = string.Empty;
        public static string TempSkilLv = string.Empty;
        /// <summary>
        /// The starting text "1" parses to Unity's normal time scale, so applying the untouched
        /// field leaves time running at normal speed.
        /// </summary>
        public static string UnityTimeScale = "1";
        public static string UserLevel = string.Empty;
        public static string luolan = string.Empty;
        public static string pkking = string.Empty;
        // 许愿奖励的下限和上限
        public static int[] xuyuan = new int[] { 10, 1000 };
    }
}
