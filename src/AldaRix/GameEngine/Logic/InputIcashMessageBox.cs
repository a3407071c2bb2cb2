/*
 * Shows an ICASH top-up hint by adding a label through GGameInfocs, and returns that label to the
 * caller.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// ICASH 充值提示: 在界面上显示提示文字
    /// </summary>
    public static class InputIcashMessageBox
    {
        public static UILabel Show(string text)
        {
            return GGameInfocs.AddLabel("InputIcashMessageBox", text);
        }
    }
}
