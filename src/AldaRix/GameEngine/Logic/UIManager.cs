using System;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 界面管理
    /// </summary>
    public static class UIManager
    {
        public static readonly Form ShopForm = new Form();

        public static void LaLiGuanZhan()
        {
            throw new NotImplementedException();
        }

        public static void ShowFuBenRewardGoodsForm()
        {
            throw new NotImplementedException();
        }

        public static void BasicItemShowForm(int formID, TaskExchOpCmdData cmdData)
        {
            throw new NotImplementedException();
        }

        public class Form
        {
            public void Close()
            {
                throw new NotImplementedException();
            }
        }
    }
}
