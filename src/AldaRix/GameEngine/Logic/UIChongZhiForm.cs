/*
 * Shows a recharge-success label with the ICASH amount appended to the localized text, and returns
 * that label.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 充值界面: 充值成功的提示
    /// </summary>
    public static class UIChongZhiForm
    {
        public static UILabel ShowGetIcashSuccessFormEx(int icash)
        {
            return GGameInfocs.AddLabel("UIChongZhiForm", Global.GetLang("充值成功, ICASH: ") + icash);
        }
    }
}
