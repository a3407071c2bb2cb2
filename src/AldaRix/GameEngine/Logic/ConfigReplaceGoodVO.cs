/*
 * Counts how many substitute goods the player holds for a required goods ID. The first call groups
 * the ReplaceGoods.xml rows by OldGoods. Each call then checks the rows for that goods. For every
 * row whose Type matches and whose MinValue..MaxValue range contains value, it adds the owned
 * count of that row's NewGoods.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 替代材料配置: Config/ReplaceGoods.xml; a row lets NewGoods stand in for OldGoods when the
    /// Type's value (suit, level, wing ...) lies within MinValue..MaxValue.
    /// </summary>
    public static class ConfigReplaceGoodVO
    {
        private static Dictionary<int, List<XElement>> ReplaceDict = null;

        /// <summary>
        /// canReplace is only ever set to true here and never reset, so the caller must initialise
        /// it. It becomes true when any row matches, even if the player owns none of that
        /// substitute.
        /// </summary>
        public static int GetReplaceGoodCount(int goodsID, string type, ref bool canReplace, int value)
        {
            if (null == ReplaceDict)
            {
                ReplaceDict = new Dictionary<int, List<XElement>>();
                foreach (XElement x in Global.GetXElementList(Global.GetGameResXml("Config/ReplaceGoods.xml"), "Item"))
                {
                    int oldGoods = Global.GetXElementAttributeInt(x, "OldGoods");
                    if (!ReplaceDict.ContainsKey(oldGoods))
                    {
                        ReplaceDict.Add(oldGoods, new List<XElement>());
                    }
                    ReplaceDict[oldGoods].Add(x);
                }
            }

            int count = 0;
            List<XElement> rows = null;
            if (ReplaceDict.TryGetValue(goodsID, out rows))
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    // Both bounds are inclusive: with MinValue 10 and MaxValue 20, values 10 and
                    // 20 pass and 21 is skipped.
                    if (Global.GetXElementAttributeStr(rows[i], "Type") != type
                        || value < Global.GetXElementAttributeInt(rows[i], "MinValue")
                        || value > Global.GetXElementAttributeInt(rows[i], "MaxValue"))
                    {
                        continue;
                    }
                    canReplace = true;
                    // Each matching row adds its own NewGoods count, so two rows with different
                    // substitutes add together.
                    count += Global.GetTotalGoodsCountByID(Global.GetXElementAttributeInt(rows[i], "NewGoods"));
                }
            }
            return count;
        }
    }
}
