using System;
using System.Collections.Generic;
using UnityEngine;
using Server.Data;
using AldaRix.GameEngine.Spr;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The UI's shared calls: child windows, message boxes, hints, and the worn goods the bag asks about.
    /// </summary>
    public class Super : MonoBehaviour
    {
        public static SuperData GData = new SuperData();
        public static ParcelPart _ParcelPart;

        public static void InitChildWindow(GChildWindow window, string title)
        {
            window.Title = title;
            window.name = title;
        }

        public static void CloseChildWindow(GChildWindow window)
        {
            if (!window)
            {
                return;
            }
            window.transform.parent = null;
            UnityEngine.Object.Destroy(window.gameObject);
        }

        public static void CloseChildWindow(UIElementCollection children, GChildWindow window)
        {
            children.Remove(window, false);
            CloseChildWindow(window);
        }

        public static void CloseChildWindow(SpriteSL parent, GChildWindow window)
        {
            CloseChildWindow(parent.Children, window);
        }

        public static GChildWindow ShowMessageBox(SpriteSL container, int buttonCount, string title, string text, int x, int y, int width, int height, double opacity, Vector3 offset)
        {
            GChildWindow box = U3DUtils.NEW<GChildWindow>();
            box.IsShowModal = true;
            box.ModalType = ChildWindowModalType.Translucent;
            InitChildWindow(box, title);
            box.Body.Add(GGameInfocs.NewLabel("Text", text));
            for (int i = 0; i < buttonCount; i++)
            {
                box.Body.Add(GGameInfocs.NewLabel("Button" + i, 0 == i ? Global.GetLang("确定") : Global.GetLang("取消")));
            }
            container.Children.Add(box);
            box.transform.localPosition = new Vector3(x, y, 0) + offset;
            return box;
        }

        public static void CloseMessageBox(SpriteSL container, GChildWindow box)
        {
            CloseChildWindow(container, box);
        }

        public static void HintMainText(string text, int fontSize, int seconds)
        {
            GGameInfocs.AddLabel("HintMainText", text);
        }

        /// <summary>Teleporting needs a real map and is refused inside a cross-server map.</summary>
        public static bool CanTransport(int mapCode, bool bShow, bool isDangFu)
        {
            return mapCode > 0 && !Global.IsOperateUnPermitInKuaFuMapCheck(bShow, isDangFu);
        }

        /// <summary>Goods cannot be used while the role is changing maps.</summary>
        public static bool IsDisableUsingGoods()
        {
            return Global.Data.WaitingForMapChange;
        }

        /// <summary>The worn goods of one category.</summary>
        public static List<GoodsData> FindEquip(int categoriy)
        {
            List<GoodsData> list = new List<GoodsData>();
            List<GoodsData> goods = Global.Data.roleData.GoodsDataList;
            for (int i = 0; null != goods && i < goods.Count; i++)
            {
                if (goods[i].Using > 0 && Global.GetCategoriyByGoodsID(goods[i].GoodsID) == categoriy)
                {
                    list.Add(goods[i]);
                }
            }
            return list;
        }

        public static List<GoodsData> FindWuQi(int categoriy, int actionType, int handType)
        {
            throw new NotImplementedException();
        }

        public static int FindEquipBagIndex(int categoriy)
        {
            throw new NotImplementedException();
        }

        public static List<GoodsData> FindChongShengEquip(int categoriy)
        {
            throw new NotImplementedException();
        }
    }
}
