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
            CloseChildWindow(window);
        }

        public static void CloseChildWindow(SpriteSL parent, GChildWindow window)
        {
            CloseChildWindow(window);
        }

        /// <summary>A message box with 确定 (answer 0), and 取消 (answer 1) when messageBoxType is 1.</summary>
        public static GChildWindow ShowMessageBox(SpriteSL container, int messageBoxType, string title, string text, int x, int y, int width, int height, double opacity, Vector3 offset)
        {
            GChildWindow box = U3DUtils.NEW<GChildWindow>();
            box.IsShowModal = true;
            box.ModalType = ChildWindowModalType.Translucent;
            InitChildWindow(box, title);
            box.Body.Add(GGameInfocs.NewLabel("Text", text));
            box.Body.Add(GGameInfocs.NewLabel("Button0", Global.GetLang("确定")));
            if (1 == messageBoxType)
            {
                box.Body.Add(GGameInfocs.NewLabel("Button1", Global.GetLang("取消")));
            }
            container.Children.Add(box);
            box.transform.localPosition = new Vector3(x, y, 0) + offset;
            return box;
        }

        public static void CloseMessageBox(SpriteSL container, GChildWindow box)
        {
            CloseChildWindow(box);
        }

        private static UILabel mainText;

        /// <summary>The main hint line: one label whose text the latest hint replaces.</summary>
        public static void HintMainText(string text, int fontSize, int seconds)
        {
            if (!mainText)
            {
                mainText = GGameInfocs.AddLabel("HintMainText", text);
            }
            mainText.text = text;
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

        /// <summary>
        /// The worn weapons (11-21) a new weapon takes off: all of them for a two-handed one; for a one-handed one the
        /// two-handed ones and one one-handed weapon (of the same category if worn), unless a D joins a single worn D.
        /// </summary>
        public static List<GoodsData> FindWuQi(int categoriy, int actionType, int handType)
        {
            List<GoodsData> takenOff = new List<GoodsData>();
            List<GoodsData> oneHanded = new List<GoodsData>();
            for (int c = 11; c <= 21; c++)
            {
                foreach (GoodsData gd in FindEquip(c))
                {
                    if (2 == handType || 2 == ConfigGoods.GetGoodsXmlNodeByID(gd.GoodsID).HandType)
                    {
                        takenOff.Add(gd);
                    }
                    else
                    {
                        oneHanded.Add(gd);
                    }
                }
            }
            bool dualD = 1 == oneHanded.Count && (int)WeaponStates.D == actionType
                && WeaponStates.D == Global.GetGoodsActionNameByID(oneHanded[0].GoodsID);
            if (oneHanded.Count > 0 && !dualD)
            {
                GoodsData same = oneHanded.Find(gd => Global.GetCategoriyByGoodsID(gd.GoodsID) == categoriy);
                takenOff.Add(null != same ? same : oneHanded[0]);
            }
            return takenOff;
        }

        /// <summary>The first equip position not taken by worn goods of the slot family (weapons 11-21 share one, rings 9 and 10 another).</summary>
        public static int FindEquipBagIndex(int categoriy)
        {
            List<int> used = new List<int>();
            List<GoodsData> goods = Global.Data.roleData.GoodsDataList;
            for (int i = 0; null != goods && i < goods.Count; i++)
            {
                if (goods[i].Using > 0 && SlotFamily(Global.GetCategoriyByGoodsID(goods[i].GoodsID)) == SlotFamily(categoriy))
                {
                    used.Add(goods[i].BagIndex);
                }
            }
            int index = 0;
            while (used.Contains(index))
            {
                index++;
            }
            return index;
        }

        private static int SlotFamily(int categoriy)
        {
            return (categoriy >= 11 && categoriy <= 21) ? 11 : (10 == categoriy ? 9 : categoriy);
        }

        /// <summary>Worn reborn gear (30-39) is kept in the same goods list as the rest.</summary>
        public static List<GoodsData> FindChongShengEquip(int categoriy)
        {
            return FindEquip(categoriy);
        }
    }
}
