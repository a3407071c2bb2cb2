using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 充值界面
    /// </summary>
    public static class UIChongZhiForm
    {
        public static void ShowGetIcashSuccessFormEx(int icash)
        {
            throw new NotImplementedException();
        }
    }
}
