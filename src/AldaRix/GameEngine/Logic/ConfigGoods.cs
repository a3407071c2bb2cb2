/*
 * Turns each Item in Config/Goods.xml into a GoodVO the first time GoodsXmlNodeDict is read, then
 * serves lookups by goods ID from that cache. String fields are copied as they are. Number fields
 * go through Int, which passes the attribute string and a default chosen per field to
 * LibExt.SafeToInt32.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Data;
using Server.Tools;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 物品配置: Config/Goods.xml, loaded once into GoodVO by ID.
    /// </summary>
    public static class ConfigGoods
    {
        private static Dictionary<int, GoodVO> _GoodsXmlNodeDict = null;

        public static Dictionary<int, GoodVO> GoodsXmlNodeDict
        {
            get
            {
                if (null == _GoodsXmlNodeDict)
                {
                    _GoodsXmlNodeDict = Load();
                }
                return _GoodsXmlNodeDict;
            }
        }

        public static GoodVO GetGoodsXmlNodeByID(int goodsID)
        {
            GoodVO goodVO = null;
            // An unknown ID leaves goodVO null, so callers get null rather than an exception.
            GoodsXmlNodeDict.TryGetValue(goodsID, out goodVO);
            return goodVO;
        }

        private static Dictionary<int, GoodVO> Load()
        {
            Dictionary<int, GoodVO> dict = new Dictionary<int, GoodVO>();
            List<XElement> items = Global.GetXElementList(Global.GetGameResXml("Config/Goods.xml"), "Item");
            for (int i = 0; i < items.Count; i++)
            {
                XElement x = items[i];
                GoodVO vo = new GoodVO();
                // ID defaults to 0, so rows without an ID all share key 0.
                vo.ID = Int(x, "ID", 0);
                vo.Title = Global.GetXElementAttributeStr(x, "Title");
                // Categoriy, ToOccupation and BufferID default to -1 when absent; the other
                // numbers default to 0.
                vo.Categoriy = Int(x, "Categoriy", -1);
                vo.ActionType = Int(x, "ActionType", 0);
                vo.HandType = Int(x, "HandType", 0);
                vo.ShaderID = Global.GetXElementAttributeStr(x, "ShaderID");
                vo.GlUI = Int(x, "GlUI", 0);
                vo.ToOccupation = Int(x, "ToOccupation", -1);
                vo.ToType = Int(x, "ToType", 0);
                vo.ToTypeProperty = Global.GetXElementAttributeStr(x, "ToTypeProperty");
                vo.BaoguoID = Global.GetXElementAttributeStr(x, "BaoguoID");
                vo.XiLian = Int(x, "XiLian", 0);
                vo.ToLevel = Int(x, "ToLevel", 0);
                vo.ToZhuanSheng = Int(x, "ToZhuanSheng", 0);
                vo.UsingMode = Int(x, "UsingMode", 0);
                vo.BufferID = Int(x, "BufferID", -1);
                vo.CoolDown = Int(x, "CoolDown", 0);
                vo.SuitID = Int(x, "SuitID", 0);
                vo.ZhanLi = Int(x, "ZhanLi", 0);
                // A later row with the same ID replaces the earlier one.
                dict[vo.ID] = vo;
            }
            return dict;
        }

        /// <summary>
        /// Reads the attribute as a string and leaves both parsing and the fallback to
        /// LibExt.SafeToInt32.
        /// </summary>
        private static int Int(XElement x, string name, int defVal)
        {
            return LibExt.SafeToInt32(Global.GetXElementAttributeStr(x, name), defVal);
        }
    }
}
