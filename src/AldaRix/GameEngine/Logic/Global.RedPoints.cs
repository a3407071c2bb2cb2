/*
 * Decides whether red-point markers for equipment strengthen, append and train, for star souls,
 * wings and skills should be shown, and sets each one through
 * ActivityTipManager.SetActivityTipItemActive. Each public Show method calls a private predicate
 * that checks a feature gate and reads a RedPointVO threshold from RedPointManager. It then
 * compares a per-role counter or progress sum against that threshold, and finally scans role data
 * and XML config under Assets/GameRes for at least one affordable upgrade. Counters for
 * strengthen, append and train live in PlayerPrefs keyed by role ID. The star-soul check rebuilds
 * the shared static lstXingZuo and dicStarConstellations before judging, and server-list helpers
 * look up a server entry by ID.
 */
using System;
using System.Collections.Generic;
using Mellalia.Xml;
using AldaRix.GameEngine.Bussiness.Props;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Logic.GodWeapon;
using AldaRix.GameEngine.Logic.UI.KaifuGL;
using AldaRix.GameEngine.Logic.UI.ZhuTi.ViewModel;
using AldaRix.GameEngine.Network;
using AldaRix.GameFramework.Logic;
using LZHW.net.message;
using Outfitsystem.Parase;
using Server.Data;
using Server.Data.BlackItems;
using Server.Protocol;
using Server.Tools;
using Server.ConfigData;
using UnityEngine;
using AldaRix.GameEngine.Logic.UI.ZhuangBei;
using Game.UI;
using App.Game;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 游戏全局变量存储类
    /// </summary>
    public static partial class Global
    {
        /// <summary>
        /// Serves two purposes, chosen by count. With -1 it returns the threshold parsed from the
        /// RedPointVO Parameter. With any other value it returns 0, and if count has reached the
        /// threshold it reports the type as an opened system through SpriteSetSystemOpenParams. For
        /// example, with Parameter "5", count 5 or 6 triggers the report and count 3 does nothing.
        /// When no config exists for the type, the result is always 0.
        /// </summary>
        public static int GetRedPointCount(RedPointType type, int count)
        {
            RedPointVO data = RedPointManager.GetDataByType(type);

            if (data != null)
            {
                int val = SafeConvertToInt32(data.Parameter);

                // -1 is a sentinel, so a real count of -1 can never be compared against the
                // threshold.
                if (-1 == count) //获取参数值
                {
                    return val;
                }
                else if (count >= val)
                {
					// The enum value cast to int is the same index that IsSystemOpen later tests
					// as a bit of SystemOpenValue.
					GameInstance.Game.SpriteSetSystemOpenParams((int) type);
                }
            }
            return 0;
        }

        /// <summary>
        /// 存储强化次数
        /// </summary>
        public static void SaveQiangHuaTimes()
        {
            // Reads the current count through GetQiangHuaTimes rather than PlayerPrefs directly.
            // Once the system bit is set, that read yields threshold+1, so the stored value jumps
            // past the threshold. For example, with stored 2 and threshold 5, the value 3 is
            // written and no report is sent.
            int dianji = GetQiangHuaTimes();
            dianji = dianji + 1;
            // Appending the role ID gives every role on the device its own counter under the same
            // prefix.
            PlayerPrefs.SetInt("RedPointQiangHua" + Global.Data.RoleID, dianji);
            MUDebug.Log("装备强化次数 " + dianji);
            // The return value is ignored; the call is made only so that reaching the threshold
            // triggers the system-open report.
            GetRedPointCount(RedPointType.QiangHua, dianji);
        }
        /// <summary>
        /// 获取强化次数
        /// </summary>
        /// <returns></returns>
        public static int GetQiangHuaTimes()
        {
            // When the QiangHua bit is already open, the stored count is bypassed and threshold+1
            // is returned. With Parameter "5" that gives 6, so the qhtime >= val check in
            // IsShowZhuangBeiQiangHuaRedPoint hides the marker. With no config the threshold reads
            // as 0 and this returns 1.
            if (IsSystemOpen((int)RedPointType.QiangHua))
            {
                int val = GetRedPointCount(RedPointType.QiangHua, -1);
                return ++val;
            }

            // PlayerPrefs.GetInt yields 0 when the key was never written, so a new role starts
            // counting from zero.
            return PlayerPrefs.GetInt("RedPointQiangHua" + Global.Data.RoleID);
        }
        /// <summary>
        /// 存储追加次数
        /// </summary>
        public static void SaveZhuiJiaTimes()
        {
            // Same read-increment-store-report sequence as SaveQiangHuaTimes, applied to the
            // append counter and the ZhuiJia red-point type.
            int dianji = GetZhuiJiaTimes();
            dianji = dianji + 1;
            PlayerPrefs.SetInt("RedPointZhuiJia" + Global.Data.RoleID, dianji);
            MUDebug.Log("装备追加次数 " + dianji);
            GetRedPointCount(RedPointType.ZhuiJia, dianji);
        }
        /// <summary>
        /// 获取追加次数
        /// </summary>
        /// <returns></returns>
        public static int GetZhuiJiaTimes()
        {
            // Once the ZhuiJia bit is open, returns threshold+1 so that
            // IsShowZhuangBeiZhuiJiaRedPoint always hides its marker.
            if (IsSystemOpen((int)RedPointType.ZhuiJia))
            {
                int val = GetRedPointCount(RedPointType.ZhuiJia, -1);
                return ++val;
            }

            return PlayerPrefs.GetInt("RedPointZhuiJia" + Global.Data.RoleID);
        }
        /// <summary>
        /// 存储培养次数
        /// </summary>
        public static void SavePeiYangTimes()
        {
            // Same sequence as SaveQiangHuaTimes, applied to the train counter and the PeiYang
            // red-point type.
            int dianji = GetPeiYangTimes();
            dianji = dianji + 1;
            PlayerPrefs.SetInt("RedPointPeiYang" + Global.Data.RoleID, dianji);
            MUDebug.Log("装备培养次数 " + dianji);
            GetRedPointCount(RedPointType.PeiYang, dianji);
        }
        /// <summary>
        /// 获取培养次数
        /// </summary>
        /// <returns></returns>
        public static int GetPeiYangTimes()
        {
            // Once the PeiYang bit is open, returns threshold+1 so that
            // IsShowZhuangBeiPeiYangRedPoint always hides its marker.
            if (IsSystemOpen((int)RedPointType.PeiYang))
            {
                int val = GetRedPointCount(RedPointType.PeiYang, -1);
                return ++val;
            }

            return PlayerPrefs.GetInt("RedPointPeiYang" + Global.Data.RoleID);
        }

        /// <summary>
        /// 装备培养红点
        /// </summary>
        public static void ShowZhuangBeiPeiYangRedPoint()
        {
            // Recomputes the whole predicate on every call, which scans the inventory and reloads
            // XiLian.xml for each candidate item.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.ID_ZHUANGBEIPEIYANGRED, Global.IsShowZhuangBeiPeiYangRedPoint());
        }

        /// <summary>
        /// 判定培养材料够用否
        /// </summary>
        /// <returns></returns>
        private static bool IsShowZhuangBeiPeiYangRedPoint()
        {
            // While the train feature is not yet unlocked, the marker stays off no matter what
            // materials the role holds.
            if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.ZhuangBeiPeiYang))
            {
                return false;
            }

            // Because type is fixed here, only the ZhuangbeiXilian branch in the loop below can
            // apply.
            LianluTypes type = LianluTypes.ZhuangbeiXilian; //连撸类型
            RedPointVO data = RedPointManager.GetDataByType(RedPointType.PeiYang);

            if (null == data)
            {
                return false;
            }

            // The configured Parameter is the number of train actions after which the marker is no
            // longer offered.
            int val = SafeConvertToInt32(data.Parameter); //可连撸次数

            int pytime = GetPeiYangTimes();
            // Once the role's train count reaches the threshold, the marker is hidden without
            // looking at any equipment.
            if (pytime >= val)
            {
                return false;
            }
            List<GoodsData> lstgoodsdata = new List<GoodsData>();//装备列表
            // The first pass keeps only stacks with a positive count whose category lies in [0,
            // RoleEquipMaxValue) and is not 7, 9 or 10. The second pass also skips 7 to 9, keeps
            // categories up to 19 or exactly 21, applies the per-type level cap and keeps only
            // items with Using equal to 1.
            if (null != Data.roleData.GoodsDataList)
            {
                List<GoodsData> goodslist = new List<GoodsData>();
                for (int i = 0; i < Data.roleData.GoodsDataList.Count; i++)
                {
                    GoodsData goodstemp = Data.roleData.GoodsDataList[i];
                    if (goodstemp.GCount > 0)
                    {
                        int categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid < 0 || categraryid >= RoleEquipMaxValue) continue;
                        categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid == 9 || categraryid == 10 || categraryid == 7)
                        {
                            continue;
                        }

                        goodslist.Add(goodstemp);
                    }
                }

                for (int i = 0; i < goodslist.Count; i++)
                {
                    GoodsData goodsdata = goodslist[i]; //当前装备
                    int categraryid = GetCategoriyByGoodsID(goodsdata.GoodsID);

                    if (categraryid >= 7 && categraryid <= 9)
                    {
                        continue;
                    }

                    if (categraryid <= 19 || 21 == categraryid)
                    {
                        if (type == LianluTypes.Qianghua)
                        {
                            if (goodsdata.Forge_level >= Global.MaxForgeLevel)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.Zhuijia)
                        {
                            if (goodsdata.AppendPropLev >= Global.MaxAppendLvl)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.ZhuangbeiXilian)
                        {
                            // Only items with at least one excellence bit set in ExcellenceInfo
                            // can be trained, so items without any are not judged.
                            if (GetZhuoyueAttributeCount(goodsdata) <= 0)
                            {
                                continue;
                            }
                        }

                        // Only stacks flagged Using == 1 reach the material check. Bag stacks
                        // (Using <= 0) are what GetTotalGoodsCountByID counts as available
                        // material.
                        if (goodsdata.Using == 1)
                        {
                            lstgoodsdata.Add(goodslist[i]);
                        }
                    }
                }
            }

            // The result is true if any single candidate can be trained. When no candidates are
            // found, the list stays empty and the result is false.
            List<bool> lstShow = new List<bool>();
            for (int i = 0; i < lstgoodsdata.Count; i++)
            {
                lstShow.Add(JudgePeiYangCaiLiaoEnough(lstgoodsdata[i]));
            }

            return lstShow.Contains(true);
        }

        /// <summary>
        /// 判断装备培养材料是否满足
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool JudgePeiYangCaiLiaoEnough(GoodsData data)
        {
            // Looks up the goods config, then the XiLian.xml Item whose ID equals the goods'
            // XiLian value. The material comes from NeedGoods as "id,count", and the predicate
            // checks bag stock plus suit-based substitutes against that count. It then requires
            // either enough gold for NeedJinBi or enough UserMoney for NeedZuanShi. For example,
            // with NeedGoods "3001,4", 2 in the bag and 2 substitutes, 4 >= 4 passes the material
            // part.
            string sgoodsnum = string.Empty;
            GoodVO good = ConfigGoods.GetGoodsXmlNodeByID(data.GoodsID);
            if (null == good)
            {
                // Goods with no config entry can never show the train marker.
                return false;
            }
            int goodsid = 0;
            int goodsnum = 0;

            var xilianNode = GetXilianXmlNode(good.XiLian.ToString());//洗练属性列表
            sgoodsnum = string.Empty;
            sgoodsnum = GetXElementAttributeStr(xilianNode, "NeedGoods");
            if (!string.IsNullOrEmpty(sgoodsnum))
            {
                string[] sgoodsarr;
                sgoodsarr = sgoodsnum.Split(',');
                if (null != sgoodsarr)
                {
                    // Only a string with exactly two parts is parsed. Any other shape leaves both
                    // the material ID and the needed count at 0.
                    if (sgoodsarr.Length == 2)
                    {
                        goodsid = LibExt.SafeToInt32(sgoodsarr[0], 0);
                        goodsnum = LibExt.SafeToInt32(sgoodsarr[1], 0);
                    }
                }
            }

            int needyinliang = GetXElementAttributeInt(xilianNode, "NeedJinBi");
            int needzuanshi = GetXElementAttributeInt(xilianNode, "NeedZuanShi");
            var suitid = GetEquipGoodsSuitID(data.GoodsID);
            int reinumsuit = GetTotalGoodsCountByID(goodsid);

            int reinum = 0;
            bool bcanuseladder = false;
            // Adds the substitute count that ConfigReplaceGoodVO reports for this material under
            // the EquipSuit rule, keyed by the equipment's suit ID. The ladder flag it sets is not
            // used afterwards.
            reinum += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsid, "EquipSuit", ref bcanuseladder, suitid);
            int reinumall = reinumsuit + reinum;

            bool bMoney = false;
            bool bZuanShi = false;
            if (xHelper.HasEnoughGold(needyinliang))
            {
                bMoney = true;
            }

            if (Global.Data.roleData.UserMoney >= needzuanshi)
            {
                bZuanShi = true;
            }

            // Either currency suffices. For example, with too little gold but UserMoney at or
            // above NeedZuanShi, bZuanShi alone makes the money part true.
            return reinumall >= goodsnum && (bMoney || bZuanShi);
        }

        /// <summary>
        /// 装备追加红点
        /// </summary>
        public static void ShowZhuangBeiZhuiJiaRedPoint()
        {
            // Recomputes the append predicate on each call and sets the append marker from the
            // result.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.ID_ZHUANGBEIZHUIJIARED, Global.IsShowZhuangBeiZhuiJiaRedPoint());
        }

        /// <summary>
        /// 判定追加材料够用否
        /// </summary>
        /// <returns></returns>
        private static bool IsShowZhuangBeiZhuiJiaRedPoint()
        {
            // The append marker is suppressed until the ZhuiJia feature is unlocked.
            if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.ZhuiJia))
            {
                return false;
            }
            // With the type fixed to Zhuijia, the loop keeps only items whose AppendPropLev is
            // below MaxAppendLvl (50).
            LianluTypes type = LianluTypes.Zhuijia; //连撸类型

            RedPointVO data = RedPointManager.GetDataByType(RedPointType.ZhuiJia);

            if (null == data)
            {
                return false;
            }

            int val = SafeConvertToInt32(data.Parameter); //可连撸次数

            int zjtime = GetZhuiJiaTimes();

            // Once the append count reaches the configured threshold, the marker is hidden before
            // any equipment is scanned.
            if (zjtime >= val)
            {
                return false;
            }

            List<GoodsData> lstgoodsdata = new List<GoodsData>();
            if (null != Data.roleData.GoodsDataList)
            {
                List<GoodsData> goodslist = new List<GoodsData>();
                for (int i = 0; i < Data.roleData.GoodsDataList.Count; i++)
                {
                    GoodsData goodstemp = Data.roleData.GoodsDataList[i];
                    if (goodstemp.GCount > 0)
                    {
                        int categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid < 0 || categraryid >= RoleEquipMaxValue) continue;
                        categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid == 9 || categraryid == 10 || categraryid == 7)
                        {
                            continue;
                        }
                        goodslist.Add(goodstemp);
                    }
                }

                // The same two-pass filter as the train check: categories 7 to 10 are excluded,
                // only categories up to 19 or 21 pass, and only items with Using == 1 are judged.
                for (int i = 0; i < goodslist.Count; i++)
                {
                    GoodsData goodsdata = goodslist[i]; //当前装备
                    int categraryid = GetCategoriyByGoodsID(goodsdata.GoodsID);

                    if (categraryid >= 7 && categraryid <= 9)
                    {
                        continue;
                    }

                    if (categraryid <= 19 || 21 == categraryid)
                    {
                        if (type == LianluTypes.Qianghua)
                        {
                            if (goodsdata.Forge_level >= Global.MaxForgeLevel)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.Zhuijia)
                        {
                            if (goodsdata.AppendPropLev >= Global.MaxAppendLvl)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.ZhuangbeiXilian)
                        {
                            if (GetZhuoyueAttributeCount(goodsdata) <= 0)
                            {
                                continue;
                            }
                        }

                        if (goodsdata.Using == 1)
                        {
                            lstgoodsdata.Add(goodslist[i]);
                        }
                    }
                }
            }

            // The marker shows when at least one candidate has enough material and gold for its
            // next append level.
            List<bool> lstShow = new List<bool>();
            for (int i = 0; i < lstgoodsdata.Count; i++)
            {
                lstShow.Add(JudgeZhuiJiaCaiLiaoEnough(lstgoodsdata[i]));
            }

            return lstShow.Contains(true);
        }

        /// <summary>
        /// 判断装备追加材料是否满足
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool JudgeZhuiJiaCaiLiaoEnough(GoodsData data)
        {
            // Both values come from the ZhuiJia.xml Item for the level after the item's current
            // AppendPropLev. They are 0 when that node or its NeedGoods attribute is missing.
            int needgoodsnum = GetZhuiJiaGoodsIDNums(data);
            int goodsid = GetZhuiJiaGoodsID(data);
            var suitid = GetEquipGoodsSuitID(data.GoodsID);

            // Two stacks of the append material are looked up, one unbound and one bound. If
            // either stack is missing, the other one stands in for it, so either total can count.
            GoodsData goodsdata = GetIsBindGoodsDataByID(goodsid, false) ?? GetIsBindGoodsDataByID(goodsid, true);
            // When the role holds no bag stack of the material, bound or unbound, the item cannot
            // be appended.
            if (null == goodsdata)
            {
                return false;
            }

            var zhuijia = goodsdata.AppendPropLev;
            // GetTotalGoodsCountByID sums every bag stack of that ID regardless of binding. The
            // extra ZhuiJiaLevel substitute lookup below uses the AppendPropLev read from the
            // material stack.
            var reinumnotbindsuit = GetTotalGoodsCountByID(goodsdata.GoodsID);

            int reinum = 0;
            bool bcanuseladder = false;
            reinum += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsdata.GoodsID, "EquipSuit", ref bcanuseladder, suitid);
            reinum += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsdata.GoodsID, "ZhuiJiaLevel", ref bcanuseladder, zhuijia);
            int reinumallnotbind = reinumnotbindsuit + reinum;
            // The first total is judged on its own, and the second total below can still succeed
            // independently of it.
            bool bCanDoNotBind = reinumallnotbind >= needgoodsnum;


            // The second pass prefers the bound stack, and falls back to the stack found above
            // when no bound one exists.
            goodsdata = GetIsBindGoodsDataByID(goodsid, true) ?? goodsdata;
            if (null == goodsdata)
            {
                return false;
            }

            bool btemp = false;
            var zj = goodsdata.AppendPropLev;
            var reinumbindsuit = GetTotalGoodsCountByID(goodsdata.GoodsID);

            int reinumbind = 0;
            btemp = false;
            reinumbind += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsdata.GoodsID, "EquipSuit", ref btemp, suitid);
            reinumbind += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsdata.GoodsID, "ZhuiJiaLevel", ref btemp, zj);
            int reinumall = reinumbindsuit + reinumbind;

            // Material is sufficient if either pass meets needgoodsnum.
            bool bCanDo = ((reinumall >= needgoodsnum) || bCanDoNotBind);

            bool bYinLiang = false;
            // The gold need is NeedJinBi for the next append level, scaled by the YinLiangRate
            // percentage before it is compared.
            if (xHelper.HasEnoughGold(RecalcNeedYinLiang(GetZhuijiaForgeLevelNeedMoney(data))))
            {
                bYinLiang = true;
            }

            return bCanDo && bYinLiang;
        }

        /// <summary>
        /// 装备强化红点
        /// </summary>
        public static void ShowZhuangBeiQiangHuaRedPoint()
        {
            // Recomputes the strengthen predicate on each call and sets the strengthen marker from
            // the result.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.ID_ZHUANGBEIQIANGHUARED, Global.IsShowZhuangBeiQiangHuaRedPoint());
        }

        /// <summary>
        /// 判定强化材料够用否
        /// </summary>
        /// <returns></returns>
        private static bool IsShowZhuangBeiQiangHuaRedPoint()
        {
            // The strengthen marker depends on the LianLu feature gate rather than a
            // QiangHua-specific one.
            if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.LianLu))
            {
                return false;
            }
            // With the type fixed to Qianghua, only items with Forge_level below MaxForgeLevel
            // (15) remain candidates.
            LianluTypes type = LianluTypes.Qianghua; //锻造最大强化次数

            RedPointVO data = RedPointManager.GetDataByType(RedPointType.QiangHua);

            if (null == data)
            {
                return false;
            }

            int val = SafeConvertToInt32(data.Parameter);//可强化次数

            int qhtime = GetQiangHuaTimes();
            // Once the strengthen count reaches the configured threshold, the marker is hidden.
            if (qhtime >= val)
            {
                return false;
            }

            List<GoodsData> lstgoodsdata = new List<GoodsData>();
            if (null != Data.roleData.GoodsDataList)
            {
                List<GoodsData> goodslist = new List<GoodsData>();
                for (int i = 0; i < Data.roleData.GoodsDataList.Count; i++)
                {
                    GoodsData goodstemp = Data.roleData.GoodsDataList[i];
                    if (goodstemp.GCount > 0)
                    {
                        int categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid < 0 || categraryid >= RoleEquipMaxValue) continue;
                        categraryid = GetCategoriyByGoodsID(goodstemp.GoodsID);
                        if (categraryid == 9 || categraryid == 10 || categraryid == 7)
                        {
                            continue;
                        }
                        goodslist.Add(goodstemp);
                    }
                }

                // The same category and Using filter as the other two equipment checks, here
                // combined with the forge-level cap.
                for (int i = 0; i < goodslist.Count; i++)
                {
                    GoodsData goodsdata = goodslist[i]; //当前装备
                    int categraryid = GetCategoriyByGoodsID(goodsdata.GoodsID);

                    if (categraryid >= 7 && categraryid <= 9)
                    {
                        continue;
                    }

                    if (categraryid <= 19 || 21 == categraryid)
                    {
                        if (type == LianluTypes.Qianghua)
                        {
                            if (goodsdata.Forge_level >= Global.MaxForgeLevel)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.Zhuijia)
                        {
                            if (goodsdata.AppendPropLev >= Global.MaxAppendLvl)
                            {
                                continue;
                            }
                        }
                        else if (type == LianluTypes.ZhuangbeiXilian)
                        {
                            if (GetZhuoyueAttributeCount(goodsdata) <= 0)
                            {
                                continue;
                            }
                        }

                        if (goodsdata.Using == 1)
                        {
                            lstgoodsdata.Add(goodslist[i]);
                        }
                    }
                }
            }

            // The marker shows when at least one worn, non-maxed item can be strengthened.
            List<bool> lstShow = new List<bool>();
            for (int i = 0; i < lstgoodsdata.Count; i++)
            {
                lstShow.Add(JudgeCaiLiaoEnough(lstgoodsdata[i]));
            }

            return lstShow.Contains(true);
        }

        /// <summary>
        /// 判断装备强化材料是否满足
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool JudgeCaiLiaoEnough(GoodsData data)
        {
            // Requirements are read for the next forge level. For example, an item at level 4
            // reads the Forge.xml Item with Level "5".
            int forgelevel = data.Forge_level + 1;
            int[] goodsidlist = GetForgeNeedGoodsList(forgelevel);
            int[] goodsnumlist = GetForgeNeedGoodsNumList(forgelevel);
            // A missing Forge.xml node makes the count list null, and the item is reported as not
            // upgradable.
            if (goodsnumlist == null)
            {
                return false;
            }
            int iCanNotDoCount = 0;
            int iCanDoCount = 0;
            // An empty or missing material ID list leaves iCanDoCount at 0, so the result is
            // false.
            if (null != goodsidlist && goodsidlist.Length > 0)
            {
                for (int m = 0; m < goodsidlist.Length; m++)
                {
                    int goodsid = goodsidlist[m];
                    // The ID list and the count list are parallel: entry m of NeedGoodsNum is the
                    // amount needed for entry m of NeedGoods.
                    int goodscount = goodsnumlist[m];
                    int reinumsuit = GetTotalGoodsCountByID(goodsid);

                    int reinum = 0;
                    bool bcanuseladder = false;

                    var suitid = GetEquipGoodsSuitID(data.GoodsID);
                    var level = data.Forge_level;
                    reinum += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsid, "EquipSuit", ref bcanuseladder, suitid);
                    // Substitutes are counted under two rules: the item's suit ID and its current
                    // forge level.
                    reinum += ConfigReplaceGoodVO.GetReplaceGoodCount(goodsid, "QiangHuaLevel", ref bcanuseladder, level);

                    int reinumall = reinumsuit + reinum;

                    // The first material in short supply ends the loop and forces the result to
                    // false. For example, with IDs [1001,1002], counts [3,1] and 3 and 0 in the
                    // bag, the check fails on 1002.
                    if ((reinumall) < goodscount)
                    {
                        ++iCanNotDoCount;
                        break;
                    }
                    else
                    {
                        // The gold check repeats for each satisfied material. A failure there does
                        // not count as a shortage; it just adds nothing to iCanDoCount.
                        if (xHelper.HasEnoughGold(RecalcNeedYinLiang(GetForgeNextLevelYinLiang(data))))
                        {
                            ++iCanDoCount;
                        }
                    }
                }
            }

            // The result is true only if no material was short and at least one material also
            // passed the gold check.
            return iCanDoCount > 0 && !(iCanNotDoCount > 0);
        }

        #region 星魂红点

        /// <summary>
        /// 添加星魂红点
        /// </summary>
        /// <param name="dicStarConstellation"></param>
        public static void ShowXingHunRedPoint(Dictionary<int, int> dicStarConstellation)
        {
            // With no progress data, the method falls back to a simpler scan: the marker lights if
            // StarSoulValue covers the XingHun cost of any star in the occupation's XingZuo file.
            if (null == dicStarConstellation || dicStarConstellation.Count <= 0)
            {
                if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.GamePayerRolePartXingZuo))
                {
                    // When the constellation feature is locked, the marker is cleared and the rest
                    // is skipped.
                    ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.RandomAwardsRed4, false);
                    return;
                }
                bool canLight = false;

                var role = CalcOriginalOccupationID(Data.roleData.Occupation);
                string strFilePath = string.Format("Config/XingZuo/XingZuo_{0}.xml", role);
                XElement xele = GetGameResXml("Config/XingZuo/XingZuoType.xml");

                xele = GetGameResXml(strFilePath);

                // A missing per-occupation file skips the scan, and the later call clears the
                // marker.
                if (null != xele)
                {
                    var xmlXingzuoTypeList = GetXElementList(GetXElement(xele, "XingZuo"), "*");

                    // The scan walks the root's direct children as constellation groups, and each
                    // group's children as stars.
                    xmlXingzuoTypeList = GetXElementList(xele, "*");

                    for (int i = 0; i < xmlXingzuoTypeList.Count; i++)
                    {
                        var xEle = xmlXingzuoTypeList[i];

                        var strTitle = GetXElementAttributeStr(xEle, "Title");

                        var xmlXingzuoList = GetXElementList(xEle, "*");

                        if (m_DicActiveStar.ContainsKey(i + 1))//“3”   修改判断条件 服务器下发的 已方开始位置
                        {
                            var nIndex = m_DicActiveStar[i + 1];
                        }

                        for (int j = 0; j < xmlXingzuoList.Count; j++)
                        {
                            var xEleXingzuo = xmlXingzuoList[j];

                            var nID = GetXElementAttributeStr(xEleXingzuo, "ID");

                            // This gold result is overwritten on the next assignment, so only the
                            // star soul value decides canLight.
                            canLight = xHelper.HasEnoughGold(Convert.ToInt32(GetXElementAttributeStr(xEleXingzuo, "NeedJinBi")));

                            var nXingHun = GetXElementAttributeStr(xEleXingzuo, "XingHun");

                            // Convert.ToInt32 throws if a star's XingHun attribute is missing or
                            // not numeric.
                            canLight = Data.roleData.StarSoulValue >= Convert.ToInt32(nXingHun);

                            if (canLight)
                            {
                                break;
                            }
                        }
                        // Leaves the outer loop as soon as one affordable star is found anywhere.
                        if (canLight)
                        {
                            break;
                        }
                    }
                }

                // If the file is missing, or no star is affordable, canLight stays false and the
                // marker is cleared.
                ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.RandomAwardsRed4, canLight);
                return;
            }
            // When progress data is present, the full per-constellation check decides the marker
            // instead.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.RandomAwardsRed4, IsShowXingHunRedPoint(dicStarConstellation));
        }
        /// <summary>
        /// Requires the feature gate, a XingHun red-point config, a progress sum below the
        /// threshold and a positive star soul balance. It then rebuilds the unlocked-constellation
        /// list and star data from config, and reports true if any unlocked constellation's next
        /// star is affordable in star soul.
        /// </summary>
        private static bool IsShowXingHunRedPoint(Dictionary<int, int> dicStarConstellation)
        {
            if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.GamePayerRolePartXingZuo))
            {
                return false;
            }
            // The shared counter is reset on every call, so after the call it holds only this
            // call's progress sum.
            xingHunCount = 0;
            RedPointVO data = RedPointManager.GetDataByType(RedPointType.XingHun);

            if (null == data)
            {
                return false;
            }
            foreach (var item in dicStarConstellation)
            {
                // For example, progress {1:3, 2:5} sums to 8. With Parameter "20" the check
                // continues; with "8" it stops here.
                xingHunCount += item.Value;
            }
            if (xingHunCount >= SafeConvertToInt32(data.Parameter))
            {
                return false;
            }

            int starSoulValue = Global.Data.roleData.StarSoulValue;

            if (starSoulValue <= 0)
            {
                return false;
            }
            // The shared list is cleared before SetXingZuoSate refills it below, so entries from
            // earlier calls do not pile up.
            lstXingZuo.Clear();
            dicStarConstellations.Clear();

            // Stores a capped copy in the shared static field, replacing the dictionary that was
            // just cleared.
            dicStarConstellations = FixedNode(dicStarConstellation);
            XElement xeleType = GetGameResXml("Config/XingZuo/XingZuoType.xml");

            if (null == xeleType)
            {
                return false;
            }
            // Entries are the children of the first XingZuo element in XingZuoType.xml, one per
            // constellation.
            List<XElement> xmlXingzuoTypeList = GetXElementList(GetXElement(xeleType, "XingZuo"), "*");

            Dictionary<string, XingZuo> xingZuoDict = new Dictionary<string, XingZuo>();
            for (int i = 0; i < xmlXingzuoTypeList.Count; i++)
            {
                XElement xEle = xmlXingzuoTypeList[i];
                //解析属性加成            
                var dicProperty = GetXElementAttributeStr(xEle, "ShuXiangJiaCheng");
                var nXingzuoID = GetXElementAttributeStr(xEle, "ID");
                var strTitle = GetXElementAttributeStr(xEle, "Name");
                var levellimit = GetXElementAttributeStr(xEle, "KaiQiLevel");
                var jiaChengBiLi = GetXElementAttributeStr(xEle, "JiaChengBiLie");
                XingZuo xingZuo = new XingZuo();
                xingZuo.nXingZuoID = Convert.ToInt32(nXingzuoID);
                xingZuo.strXingZuoName = strTitle;
                xingZuo.strKaiQiLevel = levellimit;
                xingZuo.strShuXingJiaCheng = dicProperty;
                xingZuo.strJiaChengBiLi = jiaChengBiLi;//add 服务器需要把属性 加成倍率下发
                // The dictionary is keyed by Name. A duplicate Name makes Dictionary.Add throw
                // ArgumentException.
                xingZuoDict.Add(strTitle, xingZuo);
                // KaiQiLevel must be "rebirth,level", for example "1,80". Fewer than two parts
                // throws IndexOutOfRangeException, and a non-numeric part makes Convert.ToInt32
                // throw.
                var level = levellimit.Split(',');

                int nZhuanSheng = Convert.ToInt32(level[0]);
                int nLevel = Convert.ToInt32(level[1]);

                // Adds the constellation to lstXingZuo only if the role's rebirth count and level
                // meet the requirement.
                SetXingZuoSate(nZhuanSheng, nLevel, xingZuo);
            }

            int role = CalcOriginalOccupationID(Data.roleData.Occupation);
            string strFilePath = string.Format("Config/XingZuo/XingZuo_{0}.xml", role);
            xeleType = GetGameResXml(strFilePath);
            if (null == xeleType)
            {
                return false;
            }

            // Each top-level group in the per-occupation file supplies the star list for the
            // constellation whose Name equals the group's Title.
            xmlXingzuoTypeList = GetXElementList(xeleType, "*");

            for (int i = 0; i < xmlXingzuoTypeList.Count; i++)
            {
                XElement xEle = xmlXingzuoTypeList[i];
                var strTitle = GetXElementAttributeStr(xEle, "Title");
                var xmlXingzuoList = GetXElementList(xEle, "*");
                if (m_DicActiveStar.ContainsKey(i + 1))//“3”   修改判断条件 服务器下发的 已方开始位置
                {
                    var nIndex = m_DicActiveStar[i + 1];
                }

                for (int j = 0; j < xmlXingzuoList.Count; j++)
                {
                    XElement xEleXingzuo = xmlXingzuoList[j];

                    var nID = GetXElementAttributeStr(xEleXingzuo, "ID");
                    var strNeedGoods = GetXElementAttributeStr(xEleXingzuo, "NeedJinBi");

                    var dicProperty = GetXElementAttributeStr(xEleXingzuo, "ShuXing");

                    var nXingHun = GetXElementAttributeStr(xEleXingzuo, "XingHun");

                    var nSuccessRate = GetXElementAttributeStr(xEleXingzuo, "Succeed");
                    var levellimit = GetXElementAttributeStr(xEleXingzuo, "LevelLimit");
                    StarNode starNode = new StarNode();
                    starNode.nXingWeiID = Convert.ToInt32(nID);
                    starNode.strNeedGoods = strNeedGoods;
                    starNode.nXingHun = Convert.ToInt32(nXingHun);
                    starNode.strLevelLimit = levellimit;
                    starNode.strProperty = dicProperty;
                    starNode.strSucceed = nSuccessRate;
                    // Stars are appended in file order, so LstNode position j is the (j+1)-th
                    // star. A Title with no matching Name throws KeyNotFoundException.
                    xingZuoDict[strTitle].LstNode.Add(starNode);
                }
            }

            List<bool> lstShow = new List<bool>();
            if (null != lstXingZuo && lstXingZuo.Count >= 0)
            {
                for (int i = 0; i < lstXingZuo.Count; i++)
                {
                    // Position i in lstXingZuo selects progress key i+1 and is passed with the
                    // constellation's name. Type 2 judges by star soul only.
                    lstShow.Add(JudgeCondition(dicStarConstellations, xingZuoDict, 2, i, lstXingZuo[i].strXingZuoName));
                }
            }
            if (lstShow.Contains(true))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断进阶条件
        /// </summary>
        /// <param name="selectIndex"></param>
        /// <param name="xingZuoName"></param>
        /// <returns></returns>
        private static bool JudgeCondition(Dictionary<int, int> starConstellations, Dictionary<string, XingZuo> xingZuoDict, int nType, int selectIndex, string xingZuoName)
        {
            // Progress for key selectIndex+1 defaults to 0 and is used directly as the index of
            // the next star in LstNode. For example, progress 3 selects LstNode[3], the fourth
            // star.
            int selected = 0;
            if (starConstellations.ContainsKey(selectIndex + 1))
            {
                selected = starConstellations[selectIndex + 1];
            }

            // At or above the maximum (10), the index is stepped back one to stay inside a
            // ten-star list; for example, 10 becomes 9. Values are already capped by FixedNode, so
            // this applies only at exactly 10.
            if (selected >= m_nMaxJieShu)
            {
                selected--;
            }

            string strNeedGoods;
            int nNeedGoods;
            switch (nType)
            {
                // Type 1 compares NeedJinBi against YinLiang plus Money1. A need of 0 or less
                // always passes.
                case 1:
                    strNeedGoods = xingZuoDict[xingZuoName].LstNode[selected].strNeedGoods;
                    nNeedGoods = Convert.ToInt32(strNeedGoods);
                    if (nNeedGoods > 0 && nNeedGoods > (Global.Data.roleData.YinLiang + Global.Data.roleData.Money1))
                    {
                        return false;
                    }

                    return true;
                // Type 2 passes when StarSoulValue covers the selected star's XingHun cost.
                case 2:
                    if (Global.Data.roleData.StarSoulValue < xingZuoDict[xingZuoName].LstNode[selected].nXingHun)
                    {
                        return false;
                    }
                    return true;
            }
            // Any other nType value is treated as not met.
            return false;
        }

        /// <summary>
        /// 防止服务器下发错误节点限制.
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static Dictionary<int, int> FixedNode(Dictionary<int, int> dic)
        {
            // Copies every key and clamps each value to m_nMaxNode. For example, {1:12, 2:4}
            // becomes {1:10, 2:4}, which keeps the JudgeCondition index within the star list.
            Dictionary<int, int> fixedNodes = new Dictionary<int, int>();
            foreach (var item in dic)
            {
                if (item.Value > m_nMaxNode)
                {
                    fixedNodes.Add(item.Key, m_nMaxNode);
                }
                else
                {
                    fixedNodes.Add(item.Key, item.Value);
                }
            }

            return fixedNodes;
        }
        /// <summary>
        /// 解析可点星座条件
        /// </summary>
        /// <param name="nZhuanSheng"></param>
        /// <param name="nLevel"></param>
        /// <param name="xingZuo"></param>
        public static void SetXingZuoSate(int nZhuanSheng, int nLevel, XingZuo xingZuo)
        {
            // A constellation is unlocked by a strictly higher rebirth count at any level, or by
            // an equal rebirth count with level at or above nLevel. For example, with the
            // requirement (1,80), rebirth 2 at level 1 passes and rebirth 1 at level 79 does not.
            if (Global.Data.roleData.ChangeLifeCount > nZhuanSheng)
            {
                lstXingZuo.Add(xingZuo);
                return;
            }
            if (Global.Data.roleData.ChangeLifeCount == nZhuanSheng)
            {
                if (Global.Data.roleData.Level >= nLevel)
                {
                    lstXingZuo.Add(xingZuo);
                    return;
                }
            }
        }
        #endregion

        #region 翅膀红点
        /// <summary>
        /// 翅膀升级红点
        /// </summary>
        public static void ShowChiBangRedPoint()
        {
            // Recomputes the wing predicate on each call and sets the wing marker from the result.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.RandomAwardsRed3, IsShowChiBangRedPoint());
        }

        private static bool IsShowChiBangRedPoint()
        {
            if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.GamePayerRolePartChiBang))
            {
                return false;
            }

            RedPointVO data = RedPointManager.GetDataByType(RedPointType.ChiBang);
            if (null == data)
            {
                return false;
            }

            // Without wing data the predicate returns false at the end.
            WingData wingData = Global.Data.roleData.MyWingData;
            if (null != wingData)
            {
                int occu = CalcOriginalOccupationID(Data.roleData.Occupation);

                bool bcando = false;
                // Wing progress is encoded as WingID*1000 + ForgeLevel, so wing 3 at star 7 gives
                // 3007. This assumes ForgeLevel stays below 1000.
                int lvlstart = wingData.WingID * 1000 + wingData.ForgeLevel;//开启条件
                string[] strarr = data.Parameter.Split(new[] { ',' });
                int lvlend = 0;
                if (null != strarr && strarr.Length >= 2)
                {
                    // The Parameter "wingId,star" is encoded the same way, for example "5,0"
                    // becomes 5000. The marker is offered only while current progress is strictly
                    // below it. With fewer than two parts, bcando stays false and the marker is
                    // hidden.
                    lvlend = SafeConvertToInt32(strarr[0]) * 1000 + SafeConvertToInt32(strarr[1]);
                    bcando = lvlstart < lvlend;
                }

                if (!bcando)
                {
                    return false; //已达到或超过开启等级  不显示红点标志
                }

                int needFeatherCount = 0;
                int needPearlCount = 0;

                // Below star 10, the next star of the same wing costs item 2016. At star 10,
                // advancing to the next wing costs item 2017, read from WingUp.xml.
                if (wingData.ForgeLevel != 10)
                {
                    var wingStarNode = GetWingStarXmlNode(wingData.WingID.ToString(), (wingData.ForgeLevel + 1).ToString(), occu);
                    if (null != wingStarNode)
                    {
                        // NeedGoods must have at least two comma-separated parts, or goods[1]
                        // throws. If the node is missing, needFeatherCount stays 0 and the check passes.
                        var goods = GetXElementAttributeStr(wingStarNode, "NeedGoods").Split(new[] { ',' });
                        needFeatherCount = Convert.ToInt32(goods[1]);
                    }

                    bool baddtemp = false;
                    // Substitutes for item 2016 are counted under the WingSuit rule, keyed by the
                    // current wing ID.
                    int reinum = ConfigReplaceGoodVO.GetReplaceGoodCount(2016 /*丰饶之羽*/, "WingSuit", ref baddtemp, Global.Data.roleData.MyWingData.WingID);
                    // Bag stock plus substitutes must cover the need. For example, 5 needed with 3
                    // held and 2 substitutes passes.
                    if (needFeatherCount > GetTotalGoodsCountByID(2016/*丰饶之羽*/) + reinum)
                    {
                        return false;
                    }

                    return true;
                }

                var xHuanHuaXML = GetGameResXml("Config/Wing/WingUp.xml");
                if (null == xHuanHuaXML)
                {
                    return false;
                }

                // Selects the first Star element whose Level attribute equals the next wing ID.
                var xHuanHua = GetXElement(xHuanHuaXML, "Star", "Level", (wingData.WingID + 1).ToString());


                if (null != xHuanHua)
                {
                    var goodsarr = GetXElementAttributeStr(xHuanHua, "NeedGoods").Split(new[] { ',' });
                    // Same two-part requirement as the feather case. A missing node leaves
                    // needPearlCount at 0, so the check passes.
                    needPearlCount = Convert.ToInt32(goodsarr[1]);
                }

                bool baddtemp2 = false;
                int reinum2 = ConfigReplaceGoodVO.GetReplaceGoodCount(2017 /*丰饶珍珠*/, "WingSuit", ref baddtemp2, Global.Data.roleData.MyWingData.WingID);
                if (needPearlCount > GetTotalGoodsCountByID(2017/*丰饶珍珠*/) + reinum2)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves Wing by ID, then the Item for the requested star, from the occupation-specific
        /// WingStar file. Returns null if the file or either element is missing.
        /// </summary>
        private static XElement GetWingStarXmlNode(string id, string starid, int occupation)
        {
            XElement xeleWingStar = Global.GetGameResXml(string.Format("Config/Wing/WingStar_{0}.xml", occupation));
            if (null == xeleWingStar)
            {
                return null;
            }

            XElement xWing = GetXElement(xeleWingStar, "Wing", "ID", id);
            if (null == xWing)
            {
                return null;
            }

            xWing = GetXElement(xWing, "Item", "Star", starid);
            if (null == xWing)
            {
                return null;
            }
            return xWing;
        }
        #endregion

        #region 地面技能红点
        /// <summary>
        /// 技能红点判断
        /// </summary>
        public static void ShowSkillRedPoint()
        {
            // Recomputes the skill predicate on each call and sets the skill marker from the
            // result.
            ActivityTipManager.SetActivityTipItemActive((int)ActivityTipManager.ActivityTipIDs.RandomAwardsRed2, IsShowSkillRedPoint());
            
        }

        private static bool IsShowSkillRedPoint()
        {
            // Unlike the other checks, this one has no feature gate; only the presence of the
            // JiNeng config is required.
            RedPointVO data = RedPointManager.GetDataByType(RedPointType.JiNeng);

            if (null == data)
            {
                return false;
            }

			List<SkillData> lst = Data.roleData.SkillDataList;
			
			if (null == lst || lst.Count <= 0)
			{
				return false;
			}

			// The threshold applies to the sum of all learned skill levels. For example, seven
			// skills at level 10 sum to 70.
			int skillcount = 0;
			for (int i = 0; i < lst.Count; i++)
			{
				skillcount += lst[i].SkillLevel;
			}
            
			if (skillcount >= SafeConvertToInt32(data.Parameter))//7*10级以上不显示
            {
                return false; //表示不显示
            }

			List<SkillData> lstskilldata = new List<SkillData>();

			// Candidates are the occupation's skills with ActionIndex below 1000 and no parent
			// skill. Each is mapped to its learned SkillData, or null if not learned; nulls are
			// skipped below.
			List<MagicInfoVO> lstSkill = GetSkillListByOccupation();
            
			if (null != lstSkill)
			{
				for (int i = 0; i < lstSkill.Count; i++)
				{
					MagicInfoVO magicInfo = lstSkill[i];
					
                    int skillid = magicInfo.ID;//技能ID
                    
                    int skillIcon = magicInfo.MagicIcon;//技能图标ID
					
					if (magicInfo.ActionIndex < 1000 && magicInfo.ParentMagicID <= 0)
					{
						lstskilldata.Add(GetSkillDataByID(skillid));
					}
				}
			}
			
			if (null == lstskilldata || lstskilldata.Count <= 0)
			{
				return false;
			}
			
			int iCanDo = 0;
			for (int i = 0; i < lstskilldata.Count; i++)
			{
				if (null != lstskilldata[i])
				{
                    // The skill's current level selects the MagicItemVO whose ShuLianDu and
                    // NeedJinBi apply to the next upgrade.
                    MagicItemVO magicItem = ConfigMagics.GetMagicItemVO(CalcOriginalOccupationID(Data.roleData.Occupation), lstskilldata[i].SkillID, lstskilldata[i].SkillLevel);
					if (null != magicItem)
					{
						// Remaining proficiency is divided by 5 with integer division, and
						// negative results are clamped to 0. For example, ShuLianDu 100 with
						// UsedNum 40 needs 12.
						int remainnum = (magicItem.ShuLianDu - lstskilldata[i].UsedNum) / 5;
						if (remainnum <= 0)
						{
							remainnum = 0;
						}
						else if (remainnum < 1)
						{
							remainnum = 1;
						}
                        // Both the TianDiJingYuan stock and the gold must cover this skill's
                        // needs. One upgradable skill is enough to light the marker.
                        if (GetRoleCommonUseParamsValue(RoleCommonUseIntParamsIndexs.TianDiJingYuan) >= remainnum && xHelper.HasEnoughGold(magicItem.NeedJinBi))
						{
							++iCanDo;
						}
					}
				}
			}
			if (iCanDo > 0)
			{
				return true;
			}
            return false;
        }

        /// <summary>
        /// 获取职业技能列表
        /// </summary>
        /// <returns></returns>
        private static List<MagicInfoVO> GetSkillListByOccupation()
        {
            // Returns null while the magic config is not valid, and the skill predicate then
            // reports false.
            if (!ConfigMagicInfos.IsValid())
            {
                return null;
            }

            List<MagicInfoVO> lst = new List<MagicInfoVO>();
            foreach (KeyValuePair<int, MagicInfoVO> kvPair in ConfigMagicInfos.GetMaigcInfoVODict())
            {
                MagicInfoVO mi = kvPair.Value;
                // Keeps only entries whose ToOcuupation equals the role's original occupation ID,
                // in dictionary enumeration order.
                if (mi.ToOcuupation != CalcOriginalOccupationID(Data.roleData.Occupation))
                {
                    continue;
                }
                lst.Add(mi);
            }

            return lst;
        }

        #endregion

        #region 全服主题服相关

        /// <summary>
        /// 判断当前服是否是主题服的判断 这里是 默认的攻略版
        /// </summary>
        /// <returns></returns>
        public static bool GetNowServerIsZhuTiFu(ZtBuffServerInfo serverInf)
        {
            // A server counts as a theme server when its info is present and its first-level group
            // ID is anything other than 10. A null info is always false.
            if (null != serverInf && 10 != serverInf.nFirstLevelServerID)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 判断当前服是否是主题服的判断 这里是 默认的攻略版
        /// </summary>
        /// <returns></returns>
        public static bool GetNowServerIsZhuTiFu(int zoneId,out ZtBuffServerInfo serverInf)
        {
            // The out parameter receives the lookup result, even when it is null or the method
            // returns false.
            serverInf = FindServerInfo(zoneId);
            if (null != serverInf && 10 != serverInf.nFirstLevelServerID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 查找服务器ID所在的服务器列表
        /// </summary>
        public static ZtBuffServerInfo FindServerInfo(int serverID)
        {
            // Searches a three-level list (first-level groups, then second-level groups, then
            // servers) and returns the first server whose ID matches. Returns null when data is
            // missing or nothing matches.
            ZtBuffServerInfo foundServerInfo = null;

            if (Data != null && Data.ServerData != null && Data.ServerData.ServerListData != null &&
                Data.ServerData.ServerListData.listServerData != null)
            {
                int iFirst = Data.ServerData.ServerListData.listServerData.Count;
                FistLevelServerListData firstLevelServers = null;
                for (int a = 0; a < iFirst; a++)
                {
                    firstLevelServers = Data.ServerData.ServerListData.listServerData[a];
                    // When a last-used server is recorded, only the first-level group with its ID
                    // is searched. Otherwise every group is searched.
                    if (Data.ServerData.LastServer != null && firstLevelServers.nFirstLevelServerID != Data.ServerData.LastServer.nFirstLevelServerID)
                    {
                        continue;
                    }
                    int iTwo = firstLevelServers.listServerData.Count;
                    SecondLevelServerListData secondLevelServerData = null;
                    for (int k = 0; k < iTwo; k++)
                    {
                        secondLevelServerData = firstLevelServers.listServerData[k];
                        var iCount = secondLevelServerData.listServerData.Count;
                        for (int n = 0; n < iCount; n++)
                        {
                            if (secondLevelServerData.listServerData[n].nServerID == serverID)
                            {
                                foundServerInfo = secondLevelServerData.listServerData[n];
                                return foundServerInfo;
                            }
                        }
                    }
                }
            }

            return foundServerInfo;
        }
        #endregion

        #region 配置读取与培养材料
        /// <summary>
        /// Strengthen candidates at or above this forge level are skipped.
        /// </summary>
        public const int MaxForgeLevel = 15;
        /// <summary>
        /// Append candidates at or above this append level are skipped.
        /// </summary>
        public const int MaxAppendLvl = 50;
        /// <summary>每个星座的星位数, 也是服务器下发进度的上限</summary>
        public const int m_nMaxJieShu = 10;
        /// <summary>
        /// Upper bound that FixedNode applies to each constellation's progress value.
        /// </summary>
        public const int m_nMaxNode = 10;
        /// <summary>
        /// Holds the progress sum from the most recent IsShowXingHunRedPoint call.
        /// </summary>
        public static int xingHunCount = 0;
        /// <summary>
        /// Unlocked constellations in XingZuoType.xml order. IsShowXingHunRedPoint clears it and
        /// SetXingZuoSate refills it, so JudgeCondition indices depend on this order.
        /// </summary>
        public static List<XingZuo> lstXingZuo = new List<XingZuo>();
        /// <summary>
        /// Capped progress from the most recent full star-soul check, replaced on each call.
        /// </summary>
        public static Dictionary<int, int> dicStarConstellations = new Dictionary<int, int>();
        /// <summary>
        /// Shared instance whose HasEnoughGold method performs every gold check in these
        /// predicates.
        /// </summary>
        public static XHelper xHelper = new XHelper();

        /// <summary>读取 Assets/GameRes/path, 文件不存在时返回null</summary>
        public static XElement GetGameResXml(string path) {
            // Files are read from Application.dataPath/GameRes on every call, with no caching.
            // XElement.Load throws if the file holds malformed XML.
            string fullPath = System.IO.Path.Combine(Application.dataPath, "GameRes", path);
            if (!System.IO.File.Exists(fullPath)) {
                return null;
            }
            return XElement.Load(fullPath);
        }

        public static XElement GetXElement(XElement xml, string name) {
            // Returns the first matching descendant in document order, or null if there is none.
            // xml must not be null.
            foreach (XElement x in xml.Descendants(name)) {
                return x;
            }
            return null;
        }

        public static XElement GetXElement(XElement xml, string name, string attrName, string attrValue) {
            foreach (XElement x in xml.Descendants(name)) {
                // Returns the first descendant of that name whose attribute value matches exactly,
                // as an ordinal string comparison.
                if (GetXElementAttributeStr(x, attrName) == attrValue) {
                    return x;
                }
            }
            return null;
        }

        /// <summary>"*" 取全部子节点, 否则取所有同名后代节点; xml 为null时返回空表</summary>
        public static List<XElement> GetXElementList(XElement xml, string name) {
            if (null == xml) {
                return new List<XElement>();
            }
            // Elements yields direct children only, while Descendants searches every depth. The
            // copy into a new list lets callers index the result freely.
            return new List<XElement>("*" == name ? xml.Elements() : xml.Descendants(name));
        }

        public static string GetXElementAttributeStr(XElement xml, string attrName) {
            // A null element or missing attribute yields string.Empty, so callers never receive
            // null.
            XAttribute attr = null == xml ? null : xml.Attribute(attrName);
            return null == attr ? string.Empty : attr.Value;
        }

        public static int GetXElementAttributeInt(XElement xml, string attrName) {
            return SafeConvertToInt32(GetXElementAttributeStr(xml, attrName));
        }

        public static int SafeConvertToInt32(string str) {
            return LibExt.SafeToInt32(str);
        }

        /// <summary>红点系统已开放的记录: roleData.SystemOpenValue 的第 type 位</summary>
        public static bool IsSystemOpen(int type) {
            // Tests the bit whose index equals type; for example, type 3 tests mask 8. C# uses
            // only the low five bits of the shift count, so type 32 tests bit 0 again.
            return 0 != (Data.roleData.SystemOpenValue & (1 << type));
        }

        public static int GetRoleCommonUseParamsValue(int index) {
            List<int> values = Data.roleData.RoleCommonUseIntPamams;
            // A missing list or an out-of-range index reads as 0.
            if (null == values || index < 0 || index >= values.Count) {
                return 0;
            }
            return values[index];
        }

        public static SkillData GetSkillDataByID(int skillID) {
            if (null == Data.roleData.SkillDataList) {
                return null;
            }
            // List.Find returns null when the role has not learned the skill.
            return Data.roleData.SkillDataList.Find(sd => sd.SkillID == skillID);
        }

        /// <summary>背包中(未穿戴)该物品的总数</summary>
        public static int GetTotalGoodsCountByID(int goodsID) {
            int count = 0;
            if (null != Data.roleData.GoodsDataList) {
                foreach (GoodsData gd in Data.roleData.GoodsDataList) {
                    // Sums GCount over every stack of the ID with Using <= 0, whether bound or
                    // unbound.
                    if (gd.GoodsID == goodsID && gd.Using <= 0) {
                        count += gd.GCount;
                    }
                }
            }
            return count;
        }

        public static GoodsData GetIsBindGoodsDataByID(int goodsID, bool isBind) {
            if (null == Data.roleData.GoodsDataList) {
                return null;
            }
            // Returns the first bag stack whose binding state matches, where Binding > 0 means
            // bound. Returns null if there is none.
            return Data.roleData.GoodsDataList.Find(gd => gd.GoodsID == goodsID && gd.Using <= 0 && (gd.Binding > 0) == isBind);
        }

        public static int GetEquipGoodsSuitID(int goodsID) {
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            // Goods without a config entry report suit 0.
            return null == goodVO ? 0 : goodVO.SuitID;
        }

        public static int GetZhuoyueAttributeCount(GoodsData goodsData) {
            int count = 0;
            // Counts set bits by clearing the lowest one each pass. For example, 0b1011 takes
            // three passes, giving 3.
            for (int bits = goodsData.ExcellenceInfo; bits != 0; bits &= bits - 1) {
                count++;
            }
            return count;
        }

        public static XElement GetXilianXmlNode(string xiLianID) {
            XElement xml = GetGameResXml("Config/XiLian.xml");
            // Looks up the XiLian.xml Item whose ID attribute equals the given value. Returns null
            // if the file or the item is missing.
            return null == xml ? null : GetXElement(xml, "Item", "ID", xiLianID);
        }

        /// <summary>Config/Forge.xml: 强化到 Level 级所需的材料、数量和银两</summary>
        private static XElement GetForgeXmlNode(int forgeLevel) {
            XElement xml = GetGameResXml("Config/Forge.xml");
            // Looks up the Forge.xml Item whose Level attribute equals the requested level.
            // Returns null if the file or the level is missing.
            return null == xml ? null : GetXElement(xml, "Item", "Level", forgeLevel.ToString());
        }

        public static int[] GetForgeNeedGoodsList(int forgeLevel) {
            XElement node = GetForgeXmlNode(forgeLevel);
            // Returns null when no node exists for the level, which JudgeCaiLiaoEnough treats as
            // no requirement data.
            return null == node ? null : String2IntArray(GetXElementAttributeStr(node, "NeedGoods"), ',');
        }

        public static int[] GetForgeNeedGoodsNumList(int forgeLevel) {
            XElement node = GetForgeXmlNode(forgeLevel);
            return null == node ? null : String2IntArray(GetXElementAttributeStr(node, "NeedGoodsNum"), ',');
        }

        public static int GetForgeNextLevelYinLiang(GoodsData goodsData) {
            // Reads the NeedYinLiang cost for the level after the item's current Forge_level.
            return GetXElementAttributeInt(GetForgeXmlNode(goodsData.Forge_level + 1), "NeedYinLiang");
        }

        /// <summary>Config/ZhuiJia.xml: 追加到 Level 级所需的材料 "物品ID,数量" 和金币</summary>
        private static XElement GetZhuiJiaXmlNode(GoodsData goodsData) {
            XElement xml = GetGameResXml("Config/ZhuiJia.xml");
            // Reads the node for the append level after the item's current AppendPropLev.
            return null == xml ? null : GetXElement(xml, "Item", "Level", (goodsData.AppendPropLev + 1).ToString());
        }

        public static int GetZhuiJiaGoodsID(GoodsData goodsData) {
            int[] needGoods = String2IntArray(GetXElementAttributeStr(GetZhuiJiaXmlNode(goodsData), "NeedGoods"), ',');
            // The first element of NeedGoods is the material ID. A null array gives 0.
            return null == needGoods ? 0 : needGoods[0];
        }

        public static int GetZhuiJiaGoodsIDNums(GoodsData goodsData) {
            int[] needGoods = String2IntArray(GetXElementAttributeStr(GetZhuiJiaXmlNode(goodsData), "NeedGoods"), ',');
            // The second element of NeedGoods is the required count. A null array or fewer than
            // two parts gives 0.
            return null == needGoods || needGoods.Length < 2 ? 0 : needGoods[1];
        }

        public static int GetZhuijiaForgeLevelNeedMoney(GoodsData goodsData) {
            // Reads the NeedJinBi cost for the next append level; it is not scaled here.
            return GetXElementAttributeInt(GetZhuiJiaXmlNode(goodsData), "NeedJinBi");
        }

        /// <summary>按系统参数 YinLiangRate (百分比, 缺省100) 折算所需银两</summary>
        public static int RecalcNeedYinLiang(int needYinLiang) {
            // Multiplies in long so that large costs cannot overflow before the division, then
            // truncates toward zero. For example, 999 at rate 150 gives 1498. A missing rate
            // parameter defaults to 100, which leaves the cost unchanged.
            return (int)((long)needYinLiang * LibExt.SafeToInt32(ConfigSystemParam.GetSystemParamByName("YinLiangRate"), 100) / 100);
        }
        #endregion
    }
}
