/*
 * Handles client-side goods logic for the static Global class. It reads goods configuration
 * through ConfigGoods, turns a request to equip, unequip or use an item into server messages, and
 * keeps the shared dictionaries of goods the role currently shows. ToUseGoods is the main path: it
 * works on a Clone of the item, runs the CanUseGoods, CanDirectUseGoods and CheckBuffer gates,
 * then picks a branch by the configured category and sends SpriteModGoods, SendActivateFashion or
 * SpriteUseGoods calls. CheckBuffer can stop a use, and once the player confirms a message box it
 * re-enters ToUseGoods with checks off. The static caches for shader IDs, wing XML nodes, item-use
 * gates and cooldown times fill lazily and are left alone by ClearFashionAndTitleData, which
 * resets only fashion, decoration, menu and version state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using UnityEngine;
using AldaRix.GameEngine.Network;
using AldaRix.GameEngine.Data;
using AldaRix.GameFramework.Logic;

using Server.Tools;
using Server.Data;
using Server.Protocol;
using Mellalia.Contract;

using Mellalia.Xml;

namespace AldaRix.GameEngine.Logic {
    public static partial class Global {
        /// <summary>
        /// 通过物品ID，找相应的武器角度
        /// </summary>
        /// <param name="goodsID">物品ID</param>
        /// <returns>相应的武器角度</returns>
        public static WeaponStates GetGoodsActionNameByID(int goodsID) {
            // Unknown goods IDs fall back to WeaponStates.K. Otherwise the configured ActionType
            // integer is cast straight to the enum, so config values and enum values must line up.
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);

            if (null == goodVO) {
                return WeaponStates.K;
            }

            return (WeaponStates) goodVO.ActionType;
        }

        /// <summary>
        /// Rebuilds Super.GData.RoleUsingGoodsDataList from scratch and returns that same shared
        /// dictionary, not a new one, so a caller holding the result sees it cleared and refilled
        /// on the next call. Sources are applied in order: fashion and title items, active
        /// decorations, the role's own worn goods, then pet goods. Later steps write through the
        /// indexer, so a later source wins when two entries share an Id.
        /// </summary>
        public static Dictionary<int, GoodsData> GetUsingGoodsDataList() {
            List<GoodsData> fashionAndTitleList_ = Data.fashionAndTitleList;

            // Clearing first drops entries that are no longer worn. UpdateRoleUsingGoodsDataList
            // and ToUseGoods also edit this dictionary between rebuilds.
            Super.GData.RoleUsingGoodsDataList.Clear();

            if (null != fashionAndTitleList_) {
                for (int i = 0; i < fashionAndTitleList_.Count; i++) {
                    GoodsData gd = fashionAndTitleList_[i];

                    // Only Using == 1 counts here, and entries go in with Add, so two fashion or
                    // title items with the same Id would throw ArgumentException. The later steps
                    // use the indexer and accept repeats.
                    if (1 == gd.Using) {
                        Super.GData.RoleUsingGoodsDataList.Add(gd.Id, gd);
                    }
                }
            }

            //最后再判断，是不是：外观、坐骑装备的效果，解决“正常形象”有时会被这类装备 覆盖的问题
           List < GoodsData> ForgeEffectList = Global.GetRoleDecorationList();
            for (int i = 0; i < ForgeEffectList.Count; i++)
            {
                if (null != ForgeEffectList[i])
                {
                    Super.GData.RoleUsingGoodsDataList[ForgeEffectList[i].Id] = ForgeEffectList[i];
                }
            }

            // 添加人物身上穿的装备信息
            if (null != Data.roleData.GoodsDataList)
            {
                for (int i = 0; i < Data.roleData.GoodsDataList.Count; i++)
                {
                    // Worn role goods use Using > 0 rather than == 1. Goods missing from config
                    // are not skipped and are still added; only configured categories 40 to 45 are
                    // left out.
                    if (Data.roleData.GoodsDataList[i].Using > 0)
                    {
                        GoodVO curGoods = ConfigGoods.GetGoodsXmlNodeByID(Data.roleData.GoodsDataList[i].GoodsID);
                        // 飞行器装备在背包中显示，但不在身上显示
                        if (null != curGoods && curGoods.Categoriy >= 40 && curGoods.Categoriy <= 45)
                            continue;

                        Super.GData.RoleUsingGoodsDataList[Data.roleData.GoodsDataList[i].Id] = Data.roleData.GoodsDataList[i];
                    }
                }
            }

            // 添加宠物身上穿的装备信息
            if (null != Data.equipPet)
            {
                // Pet goods share the same dictionary keyed by database Id, so a pet item with the
                // same Id as a role item replaces it.
                for (int i = 0; i < Data.equipPet.Count; i++)
                {
                    if (Data.equipPet[i].Using > 0)
                    {
                        Super.GData.RoleUsingGoodsDataList[Data.equipPet[i].Id] = Data.equipPet[i];
                    }
                }
            }

            return Super.GData.RoleUsingGoodsDataList;
        }

        /// <summary>
        /// Puts the fashion, decoration, menu-flag and version fields back to the values their
        /// declarations give, for example the XML version fields to -1 and JieriXML_Version to 0.
        /// It leaves the goods caches (shader IDs, wing nodes, item-use gates, cooldown times) and
        /// RoleUsingGoodsDataList as they are.
        /// </summary>
        public static void ClearFashionAndTitleData()
        {
            Data.fashionAndTitleList = null;
            Data.DecorationList = null;
            m_HaveYanHuiKaiQi = false;
            m_MenuIconBoxYinCan = false;
            m_MenuIconBoxFlag = true;
            Data.IsZhaoHuanShouLiving = 0;
            Data.RoleNameColor.Clear();
            //---变强标准--
            zuoQiLevelByBianQiang = 0;
            JieriXML_Version = 0;
            ZhuanxiangXML_Version = -1;
            ZhuTiFuXML_Version = -1;
            everyDayXML_Version = -1;
            hongBaoPaiHang_Version = -1L;
            requstRetainCount = 0;
            if (Global.BianQiangStandardList != null) 
                Global.BianQiangStandardList.Clear();
            Global.listData.Clear();
            Global.m_DicActiveStar.Clear();
            lingyuTotalLevel = 0;
            _zuoQiLevelByBianQiang = 0;
            guardStatue = null;
            CurrentData = null;
            shenQiData = null;
            // The task box flag is reset only when a play zone and its mini task box both exist;
            // otherwise this step is skipped without error.
            if (null != PlayZone.GlobalPlayZone
                && PlayZone.GlobalPlayZone.GameTaskBoxMini != null)
            {
                PlayZone.GlobalPlayZone.GameTaskBoxMini.TaskCompletedEX = false;
            }
            ChatBox.LastChatChannel = -1;
        }
        /// <summary>
        /// Replaces only entries already present under gd.Id. A null item or one not yet listed is
        /// ignored, so this refreshes data for worn goods but never marks a new item as worn.
        /// </summary>
        public static void UpdateRoleUsingGoodsDataList(GoodsData gd) {
            if (null == gd) {
                return;
            }

            if (Super.GData.RoleUsingGoodsDataList.ContainsKey(gd.Id)) {
                Super.GData.RoleUsingGoodsDataList[gd.Id] = gd;
            }
        }

        /// <summary>
        /// Parses the comma-separated ShaderID of the goods config once and caches the int array by
        /// goods ID. Unknown goods and strings that fail String2IntArray return null and are not
        /// cached, so they are parsed again on every call. The cached array object itself is
        /// returned, so callers must not change its contents.
        /// </summary>
        public static int[] GetGoodsShaderIDArraysByID(int goodsID) {
            int[] result = null;

            if (GoodsShaderIDsCachingDict.TryGetValue(goodsID, out result)) {
                return result;
            }

            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);

            if(null == goodVO) {
                return null;
            }

            result = String2IntArray(goodVO.ShaderID, ',');

            if(null == result) {
                return null;
            }

            GoodsShaderIDsCachingDict.Add(goodsID, result);

            return result;
        }

        /// <summary>
        /// Picks the shader ID for a forge level, treating the parsed array as 1-based by level.
        /// Example with ShaderID "5,6,7": level 2 gives 6, and level 4 gives 0 because it is past
        /// the end. At level 0 only reborn categories (30 to 39) go on, reading the first entry as
        /// if at level 1. Other categories at level 0, and reborn goods with a negative level,
        /// return 0.
        /// </summary>
        public static int GetGoodsShaderIDsByID(int goodsID, int forge_Level) {
            if (forge_Level <= 0) {
                if (!Global.IsRebornEquip(Global.GetCategoriyByGoodsID(goodsID))) {
                    return 0;
                }
                //IDSU生效部分
                if (forge_Level < 0) {
                    return 0;
                }
                if (forge_Level == 0) {
                    forge_Level = 1;
                }
                //IDSU生效部分
            }

            int[] shaderIDArrays = GetGoodsShaderIDArraysByID(goodsID);
            if (null == shaderIDArrays || forge_Level > shaderIDArrays.Length) {
                return 0;
            }

            return shaderIDArrays[forge_Level - 1];
        }

    #region 装备物品

    /// <summary>
    /// Derives the weapon stance from the worn weapon goods, then lets a scene check override it.
    /// The first pass starts from K and only looks at categories 11 to 19, leaving out 18; goods
    /// missing from config are skipped.
    /// </summary>
    public static WeaponStates CalcWeaponState(List<GoodsData> weaponGoodsDataList, List<GameObject> weaponGameObjectList, int occupation) {
            /// 武器

            WeaponStates weaponState = WeaponStates.K;
            if (null != weaponGoodsDataList && weaponGoodsDataList.Count > 0) {
                for (int i = 0; i < weaponGoodsDataList.Count; i++) {
                    GoodVO goodVo = ConfigGoods.GetGoodsXmlNodeByID(weaponGoodsDataList[i].GoodsID);
                    if (null == goodVo) {
                        continue;
                    }

                    int goodsCategory = goodVo.Categoriy;

                    if (goodsCategory >= 11
                        && goodsCategory <= 19) {
                        if (18 == goodsCategory)
                        {
                            continue;
                        } else {
                            // Two D items in a row give SD and stop the loop. A K state leaves the
                            // result unchanged, and any other state replaces it. The switch then
                            // keeps scanning while the result is K or D and leaves the loop on any
                            // other state. Example: states D, K, D give D, then still D, then SD.
                            // States D then X give X.
                            WeaponStates state = GetGoodsActionNameByID(weaponGoodsDataList[i].GoodsID);
                            if (WeaponStates.D == state &&
                                WeaponStates.D == weaponState) {
                                weaponState = WeaponStates.SD;
                                break;
                            } else {
                                if (WeaponStates.K != state) {
                                    weaponState = state;
                                }

                                switch (weaponState) {
                                    case WeaponStates.K:
                                        continue;
                                    case WeaponStates.D:
                                        continue;
                                    default:
                                        break;
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // For base occupation 0 (occupation % 10), any weapon object whose parent transform is
            // named "zuoshou" forces SD, whatever the first pass found. Null objects, transforms
            // or parents are skipped.
            if (Global.CalcOriginalOccupationID(occupation)
                    == 0
                && null != weaponGameObjectList
                && weaponGameObjectList.Count > 0) {
                for (int i = 0; i < weaponGameObjectList.Count; i++) {
                    if (null == weaponGameObjectList[i]
                        || null == weaponGameObjectList[i].transform
                        || null == weaponGameObjectList[i].transform.parent) {
                        continue;
                    }

                    if (weaponGameObjectList[i].transform.parent.name
                            == "zuoshou") {
                        weaponState = WeaponStates.SD;
                        break;
                    }
                }
            }

            return weaponState;
        }
        /// <summary>
        /// Looks the item up by database Id in the role's goods list and does nothing when it is
        /// missing. Otherwise it behaves like ToUseGoods with batch use off.
        /// </summary>
        public static void ToUseGoodsDBId(int goodsDBId, bool needCheck = true) {
            GoodsData useGoodsData = Global.GetGoodsDataByDbID(goodsDBId);
            if (null != useGoodsData) {
                ToUseGoods(useGoodsData, needCheck);
            }
        }
        /// <summary>
        /// 卸载或者装备选中的物品
        /// </summary>
        /// <param name="goodsData_">被选中的物品序列号</param>
        public static void ToUseGoods(GoodsData goodsData_, bool needCheck = true, bool isBatchUse=false) {
            // All later steps set Using and BagIndex on this Clone before sending it. goodsData_
            // itself must not be null.
            GoodsData goodsData = goodsData_.Clone();
            #region 检查...
            //使用与非
            if(needCheck){
                if(!Global.CanUseGoods(goodsData.GoodsID, true, true)) {
                    return;
                }
                if(!Global.CanDirectUseGoods(goodsData.GoodsID, true)) {
                    return;
                }
                if(!CheckBuffer(goodsData)){
                    return;
                }
                if(GetDecorationHaveActive(goodsData.GoodsID)) {
                    return;
                }
            }
            #endregion

            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsData.GoodsID);

            if (null == goodVO) {
                return;
            }

            int categoriy = goodVO.Categoriy;

            //人物
            if (categoriy >= 0
                && categoriy < RoleEquipMaxValue) {
                int actionType = goodVO.ActionType;
                int handType = goodVO.HandType;
                #region  卸载人物装备
                List<GoodsData> foundEquipGoodsDataList = null;

                // Categories 11 to 21 find worn goods through Super.FindWuQi by category, action
                // type and hand type, and refresh currentMJSType. Other categories use
                // Super.FindEquip by category alone.
                if (categoriy >= 11
                	&& categoriy <= 21) {
                    foundEquipGoodsDataList
                            = Super.FindWuQi(categoriy, actionType, handType);
                    currentMJSType = Global.GetMJSType();
                } else {
                    foundEquipGoodsDataList
                            = Super.FindEquip(categoriy);
                }

                //遍历卸载
                if (10 != categoriy
                        && 9 != categoriy
                        && 24 != categoriy
                         && 23 != categoriy
                         ) {
                    int emptyBagIndexCount = GetBaoGuoSpaceCount();
                    if (emptyBagIndexCount < foundEquipGoodsDataList.Count) {
                        GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error,
                            ShowGameInfoTypes.ErrAndBox,
                            StringUtil.substitute(GetLang("背包已满，请先清理出空闲位置后，再卸载装备...")),
                            1
                        );

                        return;
                    }
                }

                for (int i = 0; i < foundEquipGoodsDataList.Count; i++) {
                    if (null != foundEquipGoodsDataList[i]) {
                        // Each removed item takes the BagIndex of the item being put on, swapping
                        // their positions. The swap does not happen when the new category is 6 or
                        // the worn item has hand type 2. It also does not happen when the worn
                        // item is category 17 with action D and the role's Occupation is 3. In
                        // those cases the worn item keeps its own BagIndex.
                        int tempBagIndex = goodsData.BagIndex;

                        if (1 == foundEquipGoodsDataList[i].Using) {
                            foundEquipGoodsDataList[i].Using = 0;

                            //这个装备是双手装备，特殊处理
                            int wornHandType = ConfigGoods.GetGoodsXmlNodeByID(foundEquipGoodsDataList[i].GoodsID).HandType;
                            GoodVO wornGoodVO = ConfigGoods.GetGoodsXmlNodeByID(foundEquipGoodsDataList[i].GoodsID);
                            if (wornGoodVO.Categoriy == 17 &&
                                Data.roleData.Occupation == 3 &&
                                wornGoodVO.ActionType == (int)WeaponStates.D) {
                            } else {
                                if (categoriy != 6
                                        && wornHandType != 2) {
                                    foundEquipGoodsDataList[i].BagIndex = tempBagIndex;
                                }
                            }

                            // For categories 23, 24, 8 and 27, Using is cleared on the found
                            // entry, but no unequip message is sent and the entry stays in
                            // RoleUsingGoodsDataList. For the rest, the server gets mode 2 with
                            // Using 0 and the entry leaves the dictionary.
                            if (24 != categoriy
                                && 23 != categoriy
                                && 8 != categoriy
                                && 27 != categoriy
                               ) {
                                GameInstance.Game.SpriteModGoods(2
                                    , foundEquipGoodsDataList[i].Id
                                    , foundEquipGoodsDataList[i].GoodsID
                                    , foundEquipGoodsDataList[i].Using
                                    , foundEquipGoodsDataList[i].Site
                                    , foundEquipGoodsDataList[i].GCount
                                    , foundEquipGoodsDataList[i].BagIndex);

                                if (Super.GData.RoleUsingGoodsDataList.ContainsKey(foundEquipGoodsDataList[i].Id)) {
                                    Super.GData.RoleUsingGoodsDataList.Remove(foundEquipGoodsDataList[i].Id);
                                }
                            }
                        }
                    }
                }
                #endregion

                //装备
                if (0 == goodsData.Using) {
                    // Categories 23, 24, 8 and 25 to 28 keep Using at 0 in the message. They are
                    // switched on through the activation calls below or the fashion branch further
                    // down.
                    if (23 == categoriy ||
                        24 == categoriy ||
                         8 == categoriy ||
                        ((25 <= categoriy)
                            && 27 >= categoriy) ||
                          28 == categoriy) {
                        goodsData.Using = 0;
                    } else {
                        goodsData.Using = 1;
                    }

                    // Category 6 and hand type 2 items get a slot from Super.FindEquipBagIndex.
                    // Before the lookup, categories 11 to 21 collapse to 11 and 10 to 9. This
                    // rewrites categoriy for the rest of the method, so a two-handed 17 no longer
                    // meets the occupation 3 rule below. Example: category 15 with hand type 2
                    // looks up the slot for 11.
                    if (categoriy == 6
                            || handType == 2) {
                        if (11 <= categoriy
                            && categoriy <= 21) {
                            categoriy = 11;
                        }
                        
                        if (categoriy == 10) {
                            categoriy = 9;
                        }

                        goodsData.BagIndex = Super.FindEquipBagIndex(categoriy);
                    }

                    // Category 17 for Occupation 3, and category 18 for every occupation, take
                    // their BagIndex from Super.FindEquipBagIndex whatever their hand type.
                    if (Data.roleData.Occupation == 3
                        && categoriy == 17) {

                        goodsData.BagIndex = Super.FindEquipBagIndex(categoriy);
                    }


                    if (categoriy == 18)
                    {
                         goodsData.BagIndex = Super.FindEquipBagIndex(categoriy);
                    }

                    // Categories 24 and 8 are activated by item Id, and 23 by goods ID plus item
                    // Id. Every other role category goes out as SpriteModGoods mode 1 with the
                    // Using and BagIndex set above.
                    if (24 == categoriy
                         || 8 == categoriy
                        ) {
                        GameInstance.Game.SendActivateFashion(goodsData.Id);
                    } else if (23 == categoriy) {
                        GameInstance.Game.SendActiveShiPin(goodsData.GoodsID, goodsData.Id);
                    } else {
                        GameInstance.Game.SpriteModGoods(1
                            , goodsData.Id
                            , goodsData.GoodsID
                            , goodsData.Using
                            , goodsData.Site
                            , goodsData.GCount
                            , goodsData.BagIndex);
                    }
                }
            }
            // Reborn categories 30 to 39 follow the same free-then-equip pattern through
            // Super.FindChongShengEquip and the separate reborn bag. Here the space check has no
            // category exemptions. Since categoriy is never 6 in this range, the BagIndex swap
            // depends only on the worn item's hand type not being 2.
            if (IsRebornEquip(categoriy)) { //重生装备
                #region  卸载重生装备
                List<GoodsData> foundEquipGoodsDataList = null;
                foundEquipGoodsDataList
                        = Super.FindChongShengEquip(categoriy);

                //遍历卸载
                int emptyBagIndexCount = GetRebornBaoGuoSpaceCount();
                //是否重生背包
                if (emptyBagIndexCount < foundEquipGoodsDataList.Count) {
                    GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error,
                        ShowGameInfoTypes.ErrAndBox,
                        StringUtil.substitute(GetLang("重生背包已满，请先清理出空闲位置后，再卸载装备...")),
                        1
                    );
                    return;
                }

                for (int i = 0; i < foundEquipGoodsDataList.Count; i++) {
                    if (null != foundEquipGoodsDataList[i]) {
                        int tempBagIndex = goodsData.BagIndex;

                        if (1 == foundEquipGoodsDataList[i].Using) {
                            foundEquipGoodsDataList[i].Using = 0;

                            //这个装备是双手装备，特殊处理
                            int wornHandType = ConfigGoods.GetGoodsXmlNodeByID(foundEquipGoodsDataList[i].GoodsID).HandType;
                            if (categoriy != 6
                                    && wornHandType != 2) {
                                foundEquipGoodsDataList[i].BagIndex = tempBagIndex;
                            }


                            GameInstance.Game.SpriteModGoods(2
                                , foundEquipGoodsDataList[i].Id
                                , foundEquipGoodsDataList[i].GoodsID
                                , foundEquipGoodsDataList[i].Using
                                , foundEquipGoodsDataList[i].Site
                                , foundEquipGoodsDataList[i].GCount
                                , foundEquipGoodsDataList[i].BagIndex);
                            // Removed reborn items leave RoleUsingChongShengGoodsDataList, not
                            // RoleUsingGoodsDataList.
                            if (null != Super.GData.RoleUsingChongShengGoodsDataList
                                && Super.GData.RoleUsingChongShengGoodsDataList.ContainsKey(foundEquipGoodsDataList[i].Id)) {
                                Super.GData.RoleUsingChongShengGoodsDataList.Remove(foundEquipGoodsDataList[i].Id);
                            }

                        }
                    }
                }
                #endregion

                //装备
                if (0 == goodsData.Using) {
                    // Reborn items always go on with Using 1. Only category 36 gets a BagIndex
                    // from Super.FindEquipBagIndex; the others keep their current BagIndex.
                    goodsData.Using = 1;

                    if (categoriy == 36) {
                        goodsData.BagIndex = Super.FindEquipBagIndex(categoriy);
                    }

                    GameInstance.Game.SpriteModGoods(1
                        , goodsData.Id
                        , goodsData.GoodsID
                        , goodsData.Using
                        , goodsData.Site
                        , goodsData.GCount
                        , goodsData.BagIndex);
                }
            } else if ((25 <= categoriy
                && 27 >= categoriy)
                || categoriy == 28){
                // Categories 25 to 28 have already passed through the role block above and are
                // activated here by item Id. Category 27 first needs the Horese function open, and
                // a hint shows when it is not.
                if(categoriy == 27 
                    && !UIHelper.IsGongNengOpenedOrHint(GongNengIDs.Horese,true)){
                    return ;
                }
                GameInstance.Game.SendActivateFashion(goodsData.Id);
            } else if (categoriy == 340) {
               
                // Category 340 is only ever switched on here. An item already in use is left
                // alone, and no unequip message is sent.
                if (goodsData.Using == 0) {
                    goodsData.Using = 1;
                    GameInstance.Game.SpriteModGoods(1
                        , goodsData.Id
                        , goodsData.GoodsID
                        , goodsData.Using
                        , goodsData.Site
                        , goodsData.GCount
                        , goodsData.BagIndex);
                }
                
            }else if(categoriy >= 40 && categoriy <= 45){
                //开放条件
                if (!UIHelper.IsGongNengOpenedOrHint(GongNengIDs.Horese, true))
                {
                    return;
                }
                if (null != goodsData)
                {
                    if (!Global.HorseEquipOpen(goodsData.GoodsID))
                    {
                        Super.HintMainText(GetLang("本功能未开启"), 10, 3);
                        return;
                    }
                }
                // 先卸下，再装上
                GoodsData unUseGoodsData = GetRoleHorseEquipGoodsDataList(Data.RoleID, 1).Find(e =>
                    {
                        return categoriy == GetCategoriyByGoodsID(e.GoodsID);
                    });
                if (null != unUseGoodsData)
                {
                    unUseGoodsData = unUseGoodsData.Clone();
                    unUseGoodsData.Using = 0;
                    GameInstance.Game.SpriteModGoods(2
                        , unUseGoodsData.Id
                        , unUseGoodsData.GoodsID
                        , unUseGoodsData.Using
                        , unUseGoodsData.Site
                        , unUseGoodsData.GCount
                        , unUseGoodsData.BagIndex);
                }

                // ！！！注意：为什么要在下装之后才这样做，是有顺序的。。。
                if (goodsData.Using == 0)
                {
                    goodsData.Using = 1;
                    GameInstance.Game.SpriteModGoods(1
                        , goodsData.Id
                        , goodsData.GoodsID
                        , goodsData.Using
                        , goodsData.Site
                        , goodsData.GCount
                        , goodsData.BagIndex);
                }
            } else {
            #region 使用物品
                // The item-use branch takes every category not matched above, including role
                // equipment categories 0 to 24 and 29 after their equip block. Nothing happens
                // while the scene reports stalling or while Super.IsDisableUsingGoods is true.
                bool inStalling = Data.GameScene.IsInStalling();
                if (!inStalling && !Super.IsDisableUsingGoods()) {
                    #region 使用物品
                    GoodsData gd = goodsData;

                    if (gd != null) {
                        // A positive UsingMode lets the item be used directly. Otherwise it can
                        // only open its GlUI window, and only when that ID is positive.
                        bool isOK = Global.GetGoodsUsingModeByGoodsID(gd.GoodsID) > 0;
                        if (isOK) {
                            // GoodsCoolDown both tests and starts the cooldown, so the timer
                            // restarts here as the request is sent. Batch use of a stack larger
                            // than one sends the whole GCount for category 121 and opens a choice
                            // UI for other categories. Category 704 has its own request, and
                            // everything else is sent with a count of 1.
                            if (!Global.GoodsCoolDown(gd.GoodsID)) {
                                if (isBatchUse && gd.GCount > 1) //批量打开
                                {
                                    if (goodVO.Categoriy == 121) {
                                        GameInstance.Game.SpriteUseGoods(gd.Id, gd.GoodsID, goodsData.GCount);
                                    } else { //显示选择UI
                                        (Super.GData.PlayZoneRoot as PlayZone).ToShowUI(gd.Id);
                                    }
                                } else if (goodVO.Categoriy == 704) {
                                    GameInstance.Game.SendTOUseTaLuopaiSuiPian(gd.Id, gd.GoodsID, 1);
                                } else {
                                    GameInstance.Game.SpriteUseGoods(gd.Id, gd.GoodsID, 1);
                                }
                            } else {
                                string name = GetGoodsNameByID(gd.GoodsID);
                                GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error,
                                    ShowGameInfoTypes.ErrAndBox,
                                     StringUtil.substitute(GetLang("【{0}】在冷却中, 无法使用"), name),
                                     0
                                );
                            }
                        } else {
                            int uiID = goodVO.GlUI;
                            if (uiID > 0) {
                                (Super.GData.PlayZoneRoot as PlayZone).ToShowUI(uiID, gd.GoodsID);
                            }
                        }
                    }
                    #endregion
                }
            #endregion
            }
        }

        /// <summary>
        /// 使用物品前的buffer检查
        /// </summary>
        private static bool CheckBuffer(GoodsData goodsData) {
            // Returning true lets ToUseGoods continue. Returning false either refuses with a
            // message (the buffer 39 case) or opens the overwrite box, and after that only the box
            // callback can finish the use.
            int bufferID = GetGoodsBufferID(goodsData.GoodsID);

            // Negative buffer IDs come both from goods without a buffer and from unknown goods,
            // because GetGoodsBufferID returns -1 for both.
            if (bufferID < 0)//这个物品不需要前置buffer
            {
                return true;
            }
            
            if(bufferID == 29) { //物品宝箱
                return true;
            }
            bool needConfirm = false;
            if(bufferID == 13) {//变身
                return true;
            }
            
            // For these five IDs the active buffer is looked up, and a missing or expired buffer
            // lets the use go ahead.
            if(bufferID == 48 || bufferID == 37 || bufferID == 38 || bufferID == 64 ||  bufferID == 65) {//坐骑验证和飞行器活动验证
                BufferData bufferData = Global.GetBufferDataByID(bufferID);
                if (null == bufferData) {
                    return true;
                }
                if (Global.IsBufferDataOver(bufferData, 0L, false)) {
                    return true;
                }

                // BufferVal holds a goods ID in either 32-bit half. Example: BufferVal 5 * 2^32 +
                // 7 gives LowBitValue 7 and HightValue 5.0, so goods 5 or goods 7 pass. The int
                // cast below yields the same low half. Any other goods sets needConfirm and falls
                // through to the prompt.
                int LowBitValue= (int)(bufferData.BufferVal & 0xFFFFFFFF); 
                double HightValue = (bufferData.BufferVal - LowBitValue)/Math.Pow(2,32);
                if (goodsData.GoodsID == HightValue) {
                    return true;
                }
                int ID = (int)bufferData.BufferVal;
                if (goodsData.GoodsID == ID) {
                    return true;
                }
                needConfirm = true; //坐骑验证
            }
            
            List<int> checkBufferIDList = new List<int>{46, 36, 18, 1};
            int findIndex = checkBufferIDList.IndexOf(bufferID);
            if (findIndex >= 0) {
                bool otherBufferActive = false;
                // If the item already has its own buffer, otherBufferActive stays false and the item is used
                // directly. Otherwise any one of the four listed buffers being active forces the
                // overwrite prompt.
                if (Global.GetBufferDataByGoodsID(goodsData.GoodsID) != null) {
                    otherBufferActive = false;
                } else {
                    for(int i=0; i<checkBufferIDList.Count; i++) {
                        if (Global.IsBufferExist(checkBufferIDList[i])) {
                            otherBufferActive = true;
                        }
                    }
                }

                if (!otherBufferActive) {
                    return true;
                }
                needConfirm = true;
            }

            // While buffer 39 is active, goods whose buffer is 24, 25 or 26 are refused with a
            // message and no prompt, even when an earlier step set needConfirm.
            checkBufferIDList = new List<int> { 24, 26, 25 };
            findIndex = checkBufferIDList.IndexOf(bufferID);
            if (findIndex >= 0 && Global.IsBufferExist(39)) { //新手怒斩
                GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Hot,
                    ShowGameInfoTypes.ErrAndBox,
                     StringUtil.substitute(GetLang("您已拥有怒斩·PK王BUFFER,不能使用该物品")),
                     0
                );
                return false;
            }

            // Reaching here without needConfirm, the prompt shows only when the goods' own buffer
            // ID is already active; otherwise the use goes ahead.
            if (!needConfirm && !Global.IsBufferExist(bufferID)) {
                return true;
            }

            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsData.GoodsID);
            if (null != goodVO) {
                string name = goodVO.Title;
                if(null !=Super._ParcelPart) { 
                    GChildWindow messageBoxWindow =
                            Super.ShowMessageBox(Super._ParcelPart.Container,  1,
                                GetLang("提示"),
                                StringUtil.substitute(GetLang("{0}关联buffer已经存在，使用后将覆盖原有状态，继续使用吗？"), name )
                                , (int)((Super._ParcelPart.Width - 253) / 2),
                                (int)((Super._ParcelPart.Height - 171) / 2),
                                (int)Super._ParcelPart.Width,
                                (int)Super._ParcelPart.Height,
                                0.01,
                                -Super._ParcelPart.transform.parent.localPosition
                        );
                    //关闭窗口处理事件
                    messageBoxWindow.ChildWindowClose = delegate(object s1, EventArgs e1) {
                        // A return value of 0 confirms. The box closes and ToUseGoods runs again
                        // on the same data with needCheck false, so neither CheckBuffer nor the
                        // other gates repeat. Any other value just closes the box.
                        int ret = messageBoxWindow.MessageBoxReturn;
                        Super.CloseMessageBox(Super._ParcelPart.Container, messageBoxWindow);
                        if (ret == 0) {
                            ToUseGoods(goodsData,false);
                        }
                        return true;
                    };
                }
            }

            // Returns false whenever the prompt path is reached, including when goodVO or
            // _ParcelPart is null and no box is shown. The use then only continues through the box
            // callback.
            return false;
        }
        /// <summary>
        ///判断是否是装备
        /// </summary>
        /// <param name="goodsID">物品ID</param>
        /// <returns>装备返回True; 否则, 返回False</returns>
        public static bool IsEquip(int goodsID)
        {
            // Example: categories 1 and 31 count as equipment. Categories 5, 6, 35 and 36 do not,
            // nor does anything from 40 upward, nor unknown goods, which report -1.
            int categoriy = Global.GetCategoriyByGoodsID(goodsID);
            if (categoriy >= 0
                && categoriy < RoleEquipMaxValue
                && categoriy != 6
                && categoriy != 5)
            {
                return true;
            }
            if(IsRebornEquip(categoriy) && categoriy!= 35 && categoriy != 36)
                return true;
            return false;
        }
        #endregion

        /// <summary>
        /// Shows an up or down marker on an icon by comparing the candidate's GetGoodsDataZhanLi
        /// with what is worn in the same place, and hides the marker when they are equal. Only role
        /// categories other than 23 and horse categories 40 to 45 are compared. Items the role
        /// cannot use by extra condition or occupation return early and leave the icon as it was.
        /// </summary>
        public static void SetEquipGoodsZhanLiStat(GGoodIcon icon, GoodsData goodsData) {
            if (null == icon || null == goodsData) {
                return;
            }

            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsData.GoodsID);
            if (null == goodVO) {
                return;
            }

            int categoriy = goodVO.Categoriy;

            if ((categoriy >= 0
                && categoriy < RoleEquipMaxValue)||(40 <= categoriy && 45 >= categoriy)) {
                if (categoriy == 23) {
                    return;
                }
                #region  属性及使用限制判断
                string strExtraTypeProperty = goodVO.ToType.ToString();
                string strExtraTypePropertyValue = goodVO.ToTypeProperty;
                string baoguoId = goodVO.BaoguoID;
                if (!Global.CanUseGoodsByExtraTypeProperty(strExtraTypeProperty
                        , strExtraTypePropertyValue)
                    && string.IsNullOrEmpty(baoguoId)) //BaoguoID 不为空时直接通过, 非空需要另外逻辑判断
                {
                    return;
                }
                // The occupation check is a bit mask. Base occupation 2 tests the value 4, so
                // ToOccupation 5 (values 1 and 4) passes and ToOccupation 3 does not.
                if (0 == (1 << Global.CalcOriginalOccupationID(Data.roleData.Occupation) & goodVO.ToOccupation)) {
                    return;
                }
                #endregion
                //属性
                double wornZhanLi = 0;

                int actionType = goodVO.ActionType;
                int handType = goodVO.HandType;

                List<GoodsData> foundEquipGoodsDataList = null;
                if (categoriy >= 11
                	&& categoriy <= 21) {
                    foundEquipGoodsDataList
                            = Super.FindWuQi(categoriy, actionType, handType);
                } else {
                    foundEquipGoodsDataList
                            = Super.FindEquip(categoriy);
                }

                // Worn values are summed, so when FindWuQi returns two items the candidate is
                // compared against both together. Example: worn 120 and 80 against a candidate of
                // 150 gives down.
                for (int i = 0; i < foundEquipGoodsDataList.Count; i++) {
                    if (null != foundEquipGoodsDataList[i]) {
                        wornZhanLi += Global.GetGoodsDataZhanLi(foundEquipGoodsDataList[i]);
                    }
                }

                // For horse categories the sum is replaced by the value of a worn goods entry of
                // the same category, the last one in list order if there are several.
                if (categoriy >= 40 && categoriy <= 45 && null != Data.roleData) {
                    for (int i = 0; i < Data.roleData.GoodsDataList.Count; i++) {
                        if (Data.roleData.GoodsDataList[i].Using > 0) {
                            GoodVO ware = ConfigGoods.GetGoodsXmlNodeByID(Data.roleData.GoodsDataList[i].GoodsID);
                            if (ware.Categoriy == categoriy) {
                                wornZhanLi = Global.GetGoodsDataZhanLi(Data.roleData.GoodsDataList[i]);
                            }
                        }
                    }
                }

                double candidateZhanLi = GetGoodsDataZhanLi(goodsData);

                if (candidateZhanLi > wornZhanLi) {
                    icon.ZhanLiSprite.gameObject.SetActive(true);
                    icon.ZhanLiSprite.spriteName = "up";
                } else if (candidateZhanLi < wornZhanLi) {
                    icon.ZhanLiSprite.gameObject.SetActive(true);
                    icon.ZhanLiSprite.spriteName = "down";
                } else {
                    icon.ZhanLiSprite.gameObject.SetActive(false);
                }
            }
        }
        #region 使用物品（由const.xml 导入）
        /// <summary>
        /// Gates goods by a function-open rule read from the ItemUse system parameter, whose pairs
        /// give goods ID then function ID. The map is built on the first call that finds the
        /// parameter and then kept. When the parameter is missing or empty, every goods passes and
        /// parsing is tried again on the next call. For a repeated goods ID the first pair wins.
        /// Goods with no pair pass; mapped goods pass only when GongnengYugaoMgr reports the
        /// function open, and otherwise the open condition is hinted and false is returned.
        /// </summary>
        public static bool IsCanUseGoodsByGongnengID(int goodsID) {
            if (null == CanUseGoodsByTaskDict) {

                string[] pairs = ConfigSystemParam.GetSystemParamStringArrayByName("ItemUse", '|');

                if (null == pairs || pairs.Length <= 0) {
                    return true;
                }

                CanUseGoodsByTaskDict = new Dictionary<int, int>();

                for (int i = 0; i < pairs.Length; i++) {
                    string[] fields = pairs[i].Split(',');

                    int pairGoodsID = LibExt.SafeToInt32(fields[0]);

                    int pairGongnengID = LibExt.SafeToInt32(fields[1]);

                    if (!CanUseGoodsByTaskDict.ContainsKey(pairGoodsID)) {
                        CanUseGoodsByTaskDict.Add(pairGoodsID, pairGongnengID);
                    }
                }
            }

            int gongnengID = 0;

            if (CanUseGoodsByTaskDict.TryGetValue(goodsID, out gongnengID)) {
                int needLevel = 0;
                int needTaskID = 0;
				int needVIP = 0;
                if (GongnengYugaoMgr.IsGongNengOpened((GongNengIDs) gongnengID, ref needLevel, ref needTaskID, ref needVIP)) {
                    return true;
                }

                UIHelper.HintGongNengOpenCondition(
                    (GongNengIDs) gongnengID,
                    needLevel,
                    needTaskID,
                    needVIP
                );

                return false;
            }

            return true;
        }
        #endregion

        #region 翅膀
        /// <summary>
        /// Returns the Level element whose ID attribute equals id from the wing XML for the base
        /// occupation, and caches hits per occupation. Example: occupation 12 reads
        /// Config/Wing/Wing_2.xml. An id of 0 or less gives null without loading. A missing file or
        /// Level is not cached, so it is looked up again on every call, although the empty
        /// per-occupation dictionary is created on the first miss.
        /// </summary>
        public static XElement GetWingXmlNodeByID(int id, int occupation) {
            if (id <= 0) {
                return null;
            }

            occupation = Global.CalcOriginalOccupationID(occupation);
            Dictionary<int, XElement> dict = null;

            if (!WingDict.TryGetValue(occupation, out dict)) {
                dict = new Dictionary<int, XElement>();
                WingDict.Add(occupation, dict);
            }

            XElement node = null;
            if (null != dict && dict.TryGetValue(id, out node)) {
                return node;
            }

            XElement xml = GetGameResXml(string.Format("Config/Wing/Wing_{0}.xml", occupation));

            if (null == xml) {
                return null;
            }

            node = GetXElement(xml, "Level", "ID", id.ToString());

            if (null == node) {
                return null;
            }

            dict[id] = node;

            return node;
        }
        #endregion
        #region 寄售所
        /// <summary>
        /// Searches the role's sale list linearly by database Id and returns the first match, or
        /// null when the list has not been created.
        /// </summary>
        public static GoodsData GetSaleGoodsDataByDbID(int id) {
            if(null == Global.Data.SaleGoodsDataList) {
                return null;
            }
            for (int i = 0; i < Global.Data.SaleGoodsDataList.Count; i++) {
                if (id == Global.Data.SaleGoodsDataList[i].Id) {
                    return Global.Data.SaleGoodsDataList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 移除寄售出去的物品
        /// </summary>
        /// <param name="gd"></param>
        public static bool RemoveSaleGoodsData(GoodsData gd) {
            if(null == gd) {
                return false;
            }
            if (null == Global.Data.SaleGoodsDataList) {
                return false;
            }
            int index = Global.Data.SaleGoodsDataList.IndexOf(gd);
            if(index>=0) {
                Global.Data.SaleGoodsDataList.RemoveAt(index);
            }
            return index >=0;
        }
        /// <summary>
        /// 添加寄售物品
        /// </summary>
        /// <param name="gd"></param>
        public static void AddSaleGoodsData(GoodsData gd) {
            // Creates the sale list on first use and appends without looking for an existing
            // entry, so the same item can be added twice.
            if(null == gd) {
                return;
            }
            if(null == Global.Data.SaleGoodsDataList) {
                Global.Data.SaleGoodsDataList = new List<GoodsData>();
            }
            Global.Data.SaleGoodsDataList.Add(gd);
        }
        /// <summary>
        /// Does the same lookup as GetSaleGoodsDataByDbID, but on OtherSaleGoodsDataList.
        /// </summary>
        public static GoodsData GetOtherSaleGoodsDataByDbID(int id) {
            if(null == Global.Data.OtherSaleGoodsDataList) {
                return null;
            }
            for (int i = 0; i < Global.Data.OtherSaleGoodsDataList.Count; i++) {
                if (id == Global.Data.OtherSaleGoodsDataList[i].Id) {
                    return Global.Data.OtherSaleGoodsDataList[i];
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// //更新已完成主线的任务ID
        /// </summary>
        /// <param name="taskID"></param>
        public static void UpdateCompleteTaskID(int taskID) {
            // Only task class 0 updates CompletedMainTaskID. An unknown task reports -1 from
            // GetTaskClassByID and is ignored.
            if (GetTaskClassByID(taskID) == 0) {
                Global.Data.roleData.CompletedMainTaskID = taskID;
            }    
        }

        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetTaskTitleByID(int id) {
            // Returns null for unknown task IDs, whereas GetTaskClassByID returns -1 and
            // GetTaskTeleportsByID returns 0.
            TaskVO taskVO = ConfigTasks.GetTaskXmlNodeByID(id);

            if (null == taskVO) {
                return null;
            }

            return taskVO.Title;
        }
        /// <summary>
        /// 获得任务类别
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetTaskClassByID(int id) {
            TaskVO taskVO = ConfigTasks.GetTaskXmlNodeByID(id);

            if (null == taskVO) {
                return -1;
            }

            return taskVO.TaskClass;
        }
        /// <summary>
        /// 根据任务ID查找关联的章节ID
        /// </summary>
        /// <param name="taskVO"></param>
        /// <param name="zhangJieID"></param>
        /// <returns></returns>
        public static bool CompleteTaskZhangJieByTask(TaskVO taskVO, out int zhangJieID) {
            // zhangJieID stays 0 unless this task is the EndTaskID of its chapter. Example: task
            // 105 with TaskZhangJieID 3, where chapter 3 ends with 105, returns true and sets 3. A
            // task in the middle of chapter 3 returns false.
            zhangJieID = 0;
            if (taskVO != null && taskVO.TaskZhangJieID > 0) {
                TaskZhangJieVO vo = ConfigTasks.GetTaskZhangJieVO(taskVO.TaskZhangJieID);
                if (vo != null && vo.EndTaskID == taskVO.ID) {
                    zhangJieID = vo.ID;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 通过任务ID找的物品名称
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public static string GetTaskPropNameByID(int taskID) {
            TaskVO taskVO = ConfigTasks.GetTaskXmlNodeByID(taskID);

            if (null == taskVO) {
                return null;
            }

            return taskVO.PropsName1;
        }
        /// <summary>
        /// 通过任务ID查找传送点ID
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public static int GetTaskTeleportsByID(int taskID) {
            TaskVO taskVO = ConfigTasks.GetTaskXmlNodeByID(taskID);

            if (null == taskVO) {
                return 0;
            }
            return taskVO.Teleports;
        }
        /// <summary>
        /// 格式:阴魂之戒|10|1105
        /// </summary>
        /// <param name="propName"></param>
        public static void ParsePropNameInfo(string propName, out string goodsName, out int forge_level, out int quality) {
            // Input with fewer than three parts leaves goodsName as the whole string and both
            // numbers at 0, and parts past the third are ignored. Example: "Name|10|3" gives Name,
            // 10 and 3. A non-numeric second or third part makes Convert.ToInt32 throw
            // FormatException.
            goodsName = propName;
            forge_level = 0;
            quality = 0;

            if (string.IsNullOrEmpty(propName)) {
                return;
            }
            string[] arr = propName.Split('|');
            if (arr == null || arr.Length < 3) {
                return;
            }
            goodsName = arr[0];
            forge_level = Convert.ToInt32(arr[1]);
            quality = Convert.ToInt32(arr[2]);
        }
        /// <param name="id"></param>
        /// <returns></returns>
        public static TaskData GetTaskDataByID(int id) {
            // Matches on DoingTaskID and returns the first task data found, or null when the role
            // has no task list.
            if (null == Data.roleData.TaskDataList) {
                return null;
            }

            for (int i = 0; i < Data.roleData.TaskDataList.Count; i++) {
                if (id == Data.roleData.TaskDataList[i].DoingTaskID) {
                    return Data.roleData.TaskDataList[i];
                }
            }

            return null;
        }

        #region 物品、背包与Buffer
        /// <summary>人物装备的类别上限: 0..29 为人物装备, 30..39 为重生装备, 40..45 为坐骑装备</summary>
        public const int RoleEquipMaxValue = 30;

        /// <summary>
        /// Refreshed from Global.GetMJSType in ToUseGoods whenever an item of categories 11 to 21
        /// goes through the role equipment block.
        /// </summary>
        public static int currentMJSType = 0;
        /// <summary>
        /// Maps goods ID to function ID from the ItemUse parameter. It stays null until
        /// IsCanUseGoodsByGongnengID finds that parameter.
        /// </summary>
        public static Dictionary<int, int> CanUseGoodsByTaskDict = null;
        /// <summary>
        /// Holds parsed ShaderID arrays by goods ID, filled by GetGoodsShaderIDArraysByID; only
        /// successful parses are stored.
        /// </summary>
        public static Dictionary<int, int[]> GoodsShaderIDsCachingDict = new Dictionary<int, int[]>();
        /// <summary>
        /// Holds wing Level nodes keyed first by base occupation, then by wing id.
        /// </summary>
        public static Dictionary<int, Dictionary<int, XElement>> WingDict = new Dictionary<int, Dictionary<int, XElement>>();
        /// <summary>
        /// Holds the last use time per goods ID in milliseconds of server time, written by
        /// GoodsCoolDown.
        /// </summary>
        public static Dictionary<int, long> GoodsUsedTicksDict = new Dictionary<int, long>();
        public static Dictionary<int, int> m_DicActiveStar = new Dictionary<int, int>();
        public static List<int> BianQiangStandardList = new List<int>();
        public static List<object> listData = new List<object>();
        /// <summary>
        /// The fields from here down hold the values that ClearFashionAndTitleData restores.
        /// </summary>
        public static bool m_HaveYanHuiKaiQi = false;
        public static bool m_MenuIconBoxYinCan = false;
        public static bool m_MenuIconBoxFlag = true;
        public static int zuoQiLevelByBianQiang = 0;
        public static int _zuoQiLevelByBianQiang = 0;
        public static int JieriXML_Version = 0;
        public static int ZhuanxiangXML_Version = -1;
        public static int ZhuTiFuXML_Version = -1;
        public static int everyDayXML_Version = -1;
        public static long hongBaoPaiHang_Version = -1L;
        public static int requstRetainCount = 0;
        public static int lingyuTotalLevel = 0;
        public static object guardStatue = null;
        public static object CurrentData = null;
        public static object shenQiData = null;

        public static int CalcOriginalOccupationID(int occupation) {
            // The base occupation is the last decimal digit, so 12 and 2 both give 2.
            return occupation % 10;
        }

        public static bool IsRebornEquip(int categoriy) {
            return categoriy >= 30 && categoriy < 40;
        }

        public static int GetCategoriyByGoodsID(int goodsID) {
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            // Unknown goods give -1, which falls outside every category range tested in this
            // class.
            return null == goodVO ? -1 : goodVO.Categoriy;
        }

        public static string GetGoodsNameByID(int goodsID) {
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            return null == goodVO ? string.Empty : goodVO.Title;
        }

        public static int GetGoodsUsingModeByGoodsID(int goodsID) {
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            // Unknown goods report UsingMode 0, which ToUseGoods treats as not directly usable.
            return null == goodVO ? 0 : goodVO.UsingMode;
        }

        public static int GetGoodsBufferID(int goodsID) {
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            return null == goodVO ? -1 : goodVO.BufferID;
        }

        public static int[] String2IntArray(string str, char separator) {
            // Splits on the separator and trims each field before parsing. Any field that fails to
            // parse, including an empty one, makes the whole result null. Example: "5, 6,7" gives
            // [5, 6, 7], while "5,,7" gives null. Null or empty input gives null.
            if (string.IsNullOrEmpty(str)) {
                return null;
            }
            string[] fields = str.Split(separator);
            int[] result = new int[fields.Length];
            for (int i = 0; i < fields.Length; i++) {
                if (!int.TryParse(fields[i].Trim(), out result[i])) {
                    return null;
                }
            }
            return result;
        }

        public static GoodsData GetGoodsDataByDbID(int id) {
            if (null == Data.roleData.GoodsDataList) {
                return null;
            }
            return Data.roleData.GoodsDataList.Find(gd => gd.Id == id);
        }

        /// <summary>职业(位掩码)、转生与等级限制</summary>
        public static bool CanUseGoods(int goodsID, bool hint, bool checkOccupation) {
            // When requested, the occupation bit test runs first, and its message wins. The level
            // rule compares ChangeLifeCount before Level. With ToZhuanSheng 1 and ToLevel 60,
            // ChangeLifeCount 2 at level 10 passes, while ChangeLifeCount 1 at level 59 fails.
            // Unknown goods fail with no message.
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            if (null == goodVO) {
                return false;
            }
            string error = null;
            if (checkOccupation && 0 == (1 << CalcOriginalOccupationID(Data.roleData.Occupation) & goodVO.ToOccupation)) {
                error = "职业不符, 无法使用该物品";
            } else if (Data.roleData.ChangeLifeCount < goodVO.ToZhuanSheng
                || (Data.roleData.ChangeLifeCount == goodVO.ToZhuanSheng && Data.roleData.Level < goodVO.ToLevel)) {
                error = "等级不足, 无法使用该物品";
            }
            if (null == error) {
                return true;
            }
            if (hint) {
                GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error, ShowGameInfoTypes.ErrAndBox, GetLang(error), 0);
            }
            return false;
        }

        /// <summary>附加条件(BaoguoID 不为空时直接通过)和功能开放限制</summary>
        public static bool CanDirectUseGoods(int goodsID, bool hint) {
            // A non-empty BaoguoID skips only the extra condition. IsCanUseGoodsByGongnengID still
            // runs and shows its own hint on failure, even when hint is false.
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            if (null == goodVO) {
                return false;
            }
            if (!CanUseGoodsByExtraTypeProperty(goodVO.ToType.ToString(), goodVO.ToTypeProperty)
                && string.IsNullOrEmpty(goodVO.BaoguoID)) {
                if (hint) {
                    GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error, ShowGameInfoTypes.ErrAndBox, GetLang("未满足使用条件, 无法使用该物品"), 0);
                }
                return false;
            }
            return IsCanUseGoodsByGongnengID(goodsID);
        }

        /// <summary>附加类型: 1 转生次数, 2 翅膀阶数, 3 VIP等级; 其他无限制</summary>
        public static bool CanUseGoodsByExtraTypeProperty(string extraType, string extraTypeValue) {
            // Both strings go through LibExt.SafeToInt32. Type 2 fails when the role has no wing
            // data.
            int value = LibExt.SafeToInt32(extraTypeValue);
            switch (LibExt.SafeToInt32(extraType)) {
                case 1:
                    return Data.roleData.ChangeLifeCount >= value;
                case 2:
                    return null != Data.roleData.MyWingData && Data.roleData.MyWingData.WingID >= value;
                case 3:
                    return Data.roleData.VIPLevel >= value;
                default:
                    return true;
            }
        }

        /// <summary>基础战力随强化每级加10%, 每级追加加10</summary>
        public static double GetGoodsDataZhanLi(GoodsData goodsData) {
            // Example: ZhanLi 100, Forge_level 3 and AppendPropLev 2 give 100 * 1.3 + 20 = 150.
            // Unknown goods give 0.
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsData.GoodsID);
            if (null == goodVO) {
                return 0;
            }
            return goodVO.ZhanLi * (1.0 + goodsData.Forge_level * 0.1) + goodsData.AppendPropLev * 10;
        }

        public static int GetBaoGuoSpaceCount() {
            // Free main bag slots are BagNum minus the goods sitting in the bag, meaning Site 0,
            // not in use, and not reborn. Example: BagNum 50 with 48 such goods leaves 2, and the
            // result never goes below 0. Goods of unknown category count as main bag goods.
            int count = 0;
            if (null != Data.roleData.GoodsDataList) {
                foreach (GoodsData gd in Data.roleData.GoodsDataList) {
                    if (gd.Using <= 0 && 0 == gd.Site && !IsRebornEquip(GetCategoriyByGoodsID(gd.GoodsID))) {
                        count++;
                    }
                }
            }
            return Math.Max(0, Data.roleData.BagNum - count);
        }

        public static int GetRebornBaoGuoSpaceCount() {
            // Does the same count for reborn goods against RebornBagNum, so the two bags are
            // tracked separately.
            int count = 0;
            if (null != Data.roleData.GoodsDataList) {
                foreach (GoodsData gd in Data.roleData.GoodsDataList) {
                    if (gd.Using <= 0 && 0 == gd.Site && IsRebornEquip(GetCategoriyByGoodsID(gd.GoodsID))) {
                        count++;
                    }
                }
            }
            return Math.Max(0, Data.roleData.RebornBagNum - count);
        }

        public static BufferData GetBufferDataByID(int bufferID) {
            if (null == Data.roleData.BufferDataList) {
                return null;
            }
            // Returns the first buffer with this ID, or null when there is none or no list exists.
            return Data.roleData.BufferDataList.Find(bd => bd.BufferID == bufferID);
        }

        /// <summary>时长型Buffer在 StartTime + BufferSecs 到期; 计数型(isValueBuffer)在 BufferVal 用完时结束</summary>
        public static bool IsBufferDataOver(BufferData bufferData, long nowTicks, bool isValueBuffer) {
            // Times are in milliseconds, and a nowTicks of 0 or less means read the server time
            // now. Example: StartTime 10000 with BufferSecs 5 is over from 15000 on.
            if (isValueBuffer) {
                return bufferData.BufferVal <= 0;
            }
            if (nowTicks <= 0) {
                nowTicks = MyTmpTimer.ServerTime.Ticks / TimeSpan.TicksPerMillisecond;
            }
            return bufferData.StartTime + bufferData.BufferSecs * 1000L <= nowTicks;
        }

        /// <summary>该物品自己带来的、尚未结束的Buffer(BufferVal 的高32位或低32位为物品ID)</summary>
        public static BufferData GetBufferDataByGoodsID(int goodsID) {
            // Uses the goods' configured buffer ID and requires that buffer to be running. The
            // high half comes from a shift and the low half from an int cast. Example: for goods
            // 7, a BufferVal of 7 or 7 * 2^32 matches.
            BufferData bufferData = GetBufferDataByID(GetGoodsBufferID(goodsID));
            if (null == bufferData || IsBufferDataOver(bufferData, 0L, false)) {
                return null;
            }
            if ((bufferData.BufferVal >> 32) == goodsID || (int)bufferData.BufferVal == goodsID) {
                return bufferData;
            }
            return null;
        }

        /// <summary>物品冷却: 冷却中返回true; 否则从现在开始计时</summary>
        public static bool GoodsCoolDown(int goodsID) {
            // Checking has a side effect: when not cooling down, the current time is stored, so a
            // second check inside the window returns true. Example: CoolDown 3 and a use at 10000
            // ms blocks until 13000 ms. Goods with no positive CoolDown never record a time.
            GoodVO goodVO = ConfigGoods.GetGoodsXmlNodeByID(goodsID);
            if (null == goodVO || goodVO.CoolDown <= 0) {
                return false;
            }
            long now = MyTmpTimer.ServerTime.Ticks / TimeSpan.TicksPerMillisecond;
            long usedTicks = 0;
            if (GoodsUsedTicksDict.TryGetValue(goodsID, out usedTicks) && now - usedTicks < goodVO.CoolDown * 1000L) {
                return true;
            }
            GoodsUsedTicksDict[goodsID] = now;
            return false;
        }

        public static bool GetDecorationHaveActive(int goodsID) {
            // Returns true when any decoration with the same goods ID is in use; ToUseGoods then
            // stops before sending anything.
            if (null == Data.DecorationList) {
                return false;
            }
            return Data.DecorationList.Exists(gd => gd.GoodsID == goodsID && gd.Using > 0);
        }

        public static List<GoodsData> GetRoleDecorationList() {
            // Returns a new list of in-use decorations, or an empty one when there is no
            // decoration list, so callers can loop over it without a null check.
            if (null == Data.DecorationList) {
                return new List<GoodsData>();
            }
            return Data.DecorationList.FindAll(gd => gd.Using > 0);
        }

        public static List<GoodsData> GetRoleHorseEquipGoodsDataList(int roleID, int usingFlag) {
            // For a role other than the player's own, goods come from Data.OtherRoles, and an
            // unknown role gives an empty list. Only categories 40 to 45 whose Using equals
            // usingFlag exactly are taken.
            RoleData roleData = Data.roleData;
            if (roleID != Data.RoleID && !Data.OtherRoles.TryGetValue(roleID, out roleData)) {
                return new List<GoodsData>();
            }
            List<GoodsData> list = new List<GoodsData>();
            if (null != roleData.GoodsDataList) {
                foreach (GoodsData gd in roleData.GoodsDataList) {
                    int categoriy = GetCategoriyByGoodsID(gd.GoodsID);
                    if (categoriy >= 40 && categoriy <= 45 && gd.Using == usingFlag) {
                        list.Add(gd);
                    }
                }
            }
            return list;
        }

        /// <summary>坐骑装备栏位的开放等级, 系统参数 HorseEquipOpen = "类别,等级|..."; 未配置的栏位不限制</summary>
        public static bool HorseEquipOpen(int goodsID) {
            // Only the first pair whose category matches is used, and pairs with fewer than two
            // fields are skipped. Example: "40,30|41,50" requires level 50 for category 41.
            int categoriy = GetCategoriyByGoodsID(goodsID);
            string[] pairs = ConfigSystemParam.GetSystemParamStringArrayByName("HorseEquipOpen", '|');
            if (null != pairs) {
                foreach (string pair in pairs) {
                    string[] fields = pair.Split(',');
                    if (fields.Length >= 2 && LibExt.SafeToInt32(fields[0]) == categoriy) {
                        return Data.roleData.Level >= LibExt.SafeToInt32(fields[1]);
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
