/*
 * Gathers static helpers for the GM panel and the UI that work on the shared Global.Data.roleData
 * and on GameSceneObject wallets. The main camera and the main player are created on first read;
 * the main player copies its position, ID, level and occupation from roleData at that moment, so
 * roleData must be filled before the first GetMainPlayer call. Goods are GoodsData entries in each
 * role's GoodsDataList: worn ones are flagged by Using and placed by equip slot, the rest by site
 * and bag index. Other members answer map, feature and daily-limit questions from system params,
 * map XML and config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Server.Data;
using Server.Tools;
using LogicUtility;
using AldaRix.Drawing;
using AldaRix.GameEngine.Sprite;
using AldaRix.GameEngine.Object;
using AldaRix.GameEngine.Logic.Config;
using AldaRix.GameFramework.Common;

namespace AldaRix.GameEngine.Logic
{
    public static partial class Global
    {
        #region GM 面板用到的

        /// <summary>
        /// GameObject name of the leader; FindSprite treats a request for this name as a request
        /// for the main player.
        /// </summary>
        public const string MAIN_ROLE_NAME = "Leader";

        public static GameObject CloneRoleGameObject;

        public static double ROLE_LEVELUP_GIFT_VALUE;

        /// <summary>
        /// Cached main player; Unity's null check makes a destroyed one count as missing, so
        /// GetMainPlayer rebuilds it.
        /// </summary>
        private static GameSceneObject mainPlayer;

        private static GameObject mainCamera;

        /// <summary>
        /// Last ID handed out by CreateGoodsData; the first created item gets 1.
        /// </summary>
        private static int goodsDbID;

        /// <summary>
        /// Reads roleData on every call, so it follows the current role, unlike the cached main
        /// player.
        /// </summary>
        public static int MainRoleID
        {
            get { return Data.roleData.RoleID; }
        }

        /// <summary>
        /// 主摄像机(帧率显示先关着), 第一次用到时创建
        /// </summary>
        public static GameObject MainCamera
        {
            get
            {
                // Unity's null check makes a destroyed camera count as missing, so a new one is
                // built on the next read.
                if (null == mainCamera)
                {
                    mainCamera = new GameObject("Main Camera");
                    // The counter is attached but disabled, so nothing is measured or drawn until
                    // a caller enables it.
                    mainCamera.AddComponent<FPSCounter>().enabled = false;
                }
                return mainCamera;
            }
        }

        public static int GetRoleID()
        {
            return Data.roleData.RoleID;
        }

        /// <summary>
        /// 主角的场景对象, 不在场景中时按角色数据创建
        /// </summary>
        public static GameSceneObject GetMainPlayer()
        {
            if (null == mainPlayer)
            {
                // Built once; later changes to roleData position or level do not move or update
                // this cached object.
                mainPlayer = AddSpriteObject(new WCPoint(Data.roleData.PosX, Data.roleData.PosY), Data.roleData.RoleID, GSpriteTypes.Leader, 0, 1, null, Data.roleData.Level, 0, 0);
                // AddSpriteObject takes no occupation, so it is set here; GetSpriteJob reads it
                // from this sprite.
                mainPlayer.GSprite.Occupation = Data.roleData.Occupation;
            }
            return mainPlayer;
        }

        public static GameSceneObject GetMainPlayerPreSprite()
        {
            return GetMainPlayer();
        }

        /// <summary>
        /// 在场景中放一个精灵: 主角名为 MAIN_ROLE_NAME, 其它为 类型_ID
        /// </summary>
        public static GameSceneObject AddSpriteObject(WCPoint pos, int id, GSpriteTypes spriteType, int direction, int cellThickness, object tag, int level, int vLife, int moveSpeed)
        {
            // Example: a non-leader type T with id 7 is named "T_7", while any Leader gets
            // MAIN_ROLE_NAME whatever its id.
            GameObject go = new GameObject(spriteType == GSpriteTypes.Leader ? MAIN_ROLE_NAME : spriteType + "_" + id);
            // Map X and Y become Unity X and Z at height 0, so the sprite sits on the ground
            // plane.
            go.transform.localPosition = new Vector3(pos.X, 0f, pos.Y);
            GSprite sprite = go.AddComponent<GSprite>();
            sprite.RoleID = id;
            sprite.SpriteType = spriteType;
            sprite.Direction = direction;
            sprite.CellThickness = cellThickness;
            sprite.Tag = tag;
            sprite.VLife = vLife;
            sprite.Coordinate = new Point(pos.X, pos.Y);
            GameSceneObject obj = go.AddComponent<GameSceneObject>();
            obj.GSprite = sprite;
            obj.RoleID = id;
            // The sprite and the scene object reference each other, so either can be reached from
            // the other.
            sprite.PreObject = obj;
            ObjectsManager.Add(sprite);
            return obj;
        }

        public static GSprite FindSprite(string name)
        {
            if (name == MAIN_ROLE_NAME)
            {
                // Goes through GetMainPlayer, which creates the main player if it does not exist
                // yet.
                return GetMainPlayer().GSprite;
            }
            // The as cast gives null when the found object is not a GSprite.
            return ObjectsManager.FindObject(name) as GSprite;
        }

        public static GSprite FindSprite(int roleID, bool includeLeader)
        {
            // GetComponentsInChildren without includeInactive skips sprites on inactive objects,
            // and the first match in hierarchy order is returned.
            foreach (GSprite sprite in ObjectsManager.Root.transform.gameObject.GetComponentsInChildren<GSprite>())
            {
                // With includeLeader false a Leader sprite with the same RoleID is passed over, so
                // a non-leader sprite with that ID can match.
                if (sprite.RoleID == roleID && (includeLeader || sprite.SpriteType != GSpriteTypes.Leader))
                {
                    return sprite;
                }
            }
            return null;
        }

        public static GSprite GetGSprite(int roleID)
        {
            return FindSprite(roleID, true);
        }

        public static int GetSpriteJob()
        {
            // Calls GetMainPlayer, so the main player is created if needed before its occupation
            // is read.
            return GetUserJob(GetMainPlayer().GSprite);
        }

        public static int GetUserJob(GSprite sprite)
        {
            return sprite.Occupation;
        }

        public static int GetMaxLevel(int job)
        {
            return ConfigManager.GetJobMaxLevel(job);
        }

        public static long GetLevelUpExperience(int job, int level)
        {
            return ConfigManager.GetLevelUpExperience(level);
        }

        /// <summary>
        /// 升一级, 不超过职业的最高等级
        /// </summary>
        public static int ResetMaxLevel(int level, int job)
        {
            // Example: level 49 with a job maximum of 50 gives 50, and level 50 also gives 50, so
            // the result never passes the maximum.
            return Math.Min(level + 1, GetMaxLevel(job));
        }

        public static int GetRandomNumber(int min, int max)
        {
            return RandomNumber.GetNextNumber(min, max);
        }

        /// <summary>
        /// [min, max] 中除 excludes 里非 0 值以外的随机数
        /// </summary>
        public static int GetDataTableRandomNumber(int min, int max, params int[] excludes)
        {
            List<int> list = new List<int>();
            // Every value from min to max inclusive is kept unless it appears in excludes, 0
            // included. Example: min 1, max 5, excludes {2, 0} keeps 1, 3, 4, 5.
            for (int i = min; i <= max; i++)
            {
                if (Array.IndexOf(excludes, i) < 0)
                {
                    list.Add(i);
                }
            }
            // The exclusions must leave at least one value in range, since an element of the list
            // is indexed here.
            return list[RandomNumber.GetNextNumber(0, list.Count)];
        }

        public static void SetLocalTimeSubServerTime(long value)
        {
            TimeManager.LocalTimeSubServerTime = value;
        }

        public static int GetXElementAttributeValue(XElement xml, string name)
        {
            return GetXElementAttributeInt(xml, name);
        }

        /// <summary>
        /// 读取 xml 文件, 文件不存在时为 null
        /// </summary>
        public static XElement GetXml(string filePath)
        {
            // A missing file gives null without trying to load it.
            return File.Exists(filePath) ? XElement.Load(filePath) : null;
        }

        public static void RemoveNullComponent<T>(ref T obj) where T : UnityEngine.Object
        {
            if (null != obj)
            {
                // Unity defers Destroy to the end of the frame, but the ref clears the caller's
                // own field at once.
                UnityEngine.Object.Destroy(obj);
            }
            obj = null;
        }

        public static void HintNotLoggedInCustomize(int code)
        {
            // The code follows the localized text in parentheses, e.g. code 5 ends the text with
            // "(5)".
            Super.HintMainText(GetLang("与服务器的连接已断开, 请重新登录") + "(" + code + ")", 10, 3);
        }

        public static GoodsData CreateGoodsData(int roleID, int goodsID)
        {
            // The prefix increment gives every created item a new ID within this process.
            return new GoodsData
            {
                Id = ++goodsDbID,
                GoodsID = goodsID,
                GCount = 1,
            };
        }

        /// <summary>
        /// 用 ICASH(Money1) 按缓存库 ComCfg 配置的比例兑换 num 个货币, ICASH 不足时为 0
        /// </summary>
        private static int ExchangeByIcash(int num, int cfgID)
        {
            // Reads the ComCfg item for cfgID through the cache database; GetProrate turns it into
            // the rate, used below as currency units bought per ICASH.
            ComcfgItem item = CacheSetManager.GetInstance().DBManager.RunDBCommand<int, ComcfgItem>(SqlCommandIndex.GetComCfgItem, cfgID);
            int rate = ComputationUtil.GetProrate(item);
            // Rounds up, so a part of a unit still costs a full ICASH, and the long sum cannot
            // overflow near int.MaxValue. Example: num 250, rate 100 gives (250 + 99) / 100 = 3.
            long icash = ((long)num + rate - 1) / rate;
            // When Money1 is short nothing is deducted and 0 is returned, so the callers add 0 to
            // the wallet.
            if (Data.roleData.Money1 < icash)
            {
                return 0;
            }
            Data.roleData.Money1 -= (int)icash;
            // On success the full requested num is granted, not the worth of the rounded-up ICASH
            // paid.
            return num;
        }

        public static int GetAvailableBinYinLiang(GameSceneObject player, int num)
        {
            // Adds what ExchangeByIcash granted, num or 0, to BinYinLiang and returns the same
            // amount; config entry 30 sets the rate.
            int n = ExchangeByIcash(num, 30);
            player.BinYinLiang += n;
            return n;
        }

        public static int GetAvailableTongQian(GameSceneObject player, int num)
        {
            // As GetAvailableBinYinLiang, but with config entry 31 and the TongQian field.
            int n = ExchangeByIcash(num, 31);
            player.TongQian += n;
            return n;
        }

        public static int GetAvailableBinDiamond(GameSceneObject player, int num)
        {
            // As GetAvailableBinYinLiang, but with config entry 32 and the BinDiamond field.
            int n = ExchangeByIcash(num, 32);
            player.BinDiamond += n;
            return n;
        }

        /// <summary>
        /// 扣钻石: 先扣绑定钻石, 不够再扣钻石; 总数不够时不扣
        /// </summary>
        public static bool DoDeductGold(InstanceType type, GameSceneObject player, int num)
        {
            // A total shortfall returns false before any field changes, so there is no partial
            // deduction.
            if (player.BinDiamond + player.Diamond < num)
            {
                return false;
            }
            // Example: BinDiamond 30, Diamond 100, num 50 takes 30 from BinDiamond and 20 from
            // Diamond.
            int fromBind = Math.Min(num, player.BinDiamond);
            player.BinDiamond -= fromBind;
            player.Diamond -= num - fromBind;
            return true;
        }

        public static int GetBattleExpVal(GameSceneObject player, int num)
        {
            // Adds to the role-wide BattleExpVal in roleData, not to the player object, and
            // returns the new total.
            Data.roleData.BattleExpVal += num;
            return Data.roleData.BattleExpVal;
        }

        public static void AddToUserIcash(GameSceneObject player, int icash, int type)
        {
            // ICASH is roleData.Money1, the same field ExchangeByIcash spends.
            Data.roleData.Money1 += icash;
        }

        public static void AddBindYinLiang(GameSceneObject player, int num, AddJinBiType type)
        {
            player.BinYinLiang += num;
        }

        // 装备栏位(EquipIndex)放的物品分类: 栏位 11 放全部武器(分类 11-21)
        private static readonly int[] EquipIndexCategoriys = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 22, 23 };

        // 装备属性: 耐久减少的百分比
        public const int EquipPropStrongReduce = 773;

        /// <summary>
        /// 角色的物品列表(没有时建一个空的)
        /// </summary>
        public static List<GoodsData> GetRoleGoodsList(int roleID)
        {
            // The main role's list comes from Data.roleData, any other role's from
            // Data.OtherRoles.
            RoleData roleData = roleID == Data.roleData.RoleID ? Data.roleData : Data.OtherRoles[roleID];
            // Created on demand so callers can add to the list without a null check.
            if (null == roleData.GoodsDataList)
            {
                roleData.GoodsDataList = new List<GoodsData>();
            }
            return roleData.GoodsDataList;
        }

        /// <summary>
        /// 背包(site 0)里第一个空格
        /// </summary>
        public static int GetFreeBagIndex(int roleID)
        {
            List<GoodsData> list = GetRoleGoodsList(roleID);
            int index = 0;
            // Counts up from 0 while a non-worn site-0 item holds the index. Example: items at bag
            // indexes 0, 1 and 3 give 2.
            while (list.Exists(gd => gd.Using <= 0 && 0 == gd.Site && gd.BagIndex == index))
            {
                index++;
            }
            return index;
        }

        /// <summary>
        /// 直接给角色加一件物品: 穿戴的放在装备栏位 equipIndex, 否则放在背包格 bagIndex
        /// </summary>
        public static void AddGoodsDataToRoleData(int roleID, int equipIndex, int goodsID, int gcount, int level, int forgeLevel, bool binding, int quality, bool isUsing, int site, int strong, int excellenceInfo, int appendPropLev, int bagIndex, int lifeCount)
        {
            // CreateGoodsData sets a new ID and count 1; the lines below overwrite the count and
            // the other fields.
            GoodsData goodsData = CreateGoodsData(roleID, goodsID);
            goodsData.GCount = gcount;
            goodsData.Forge_level = forgeLevel;
            goodsData.Binding = binding ? 1 : 0;
            goodsData.Quality = quality;
            goodsData.Using = isUsing ? 1 : 0;
            goodsData.Site = site;
            goodsData.Strong = strong;
            goodsData.ExcellenceInfo = excellenceInfo;
            goodsData.AppendPropLev = appendPropLev;
            // A worn item stores its equip slot in BagIndex, which GetGoodsDataByEquipIndex later
            // returns as the bag index.
            goodsData.BagIndex = isUsing ? equipIndex : bagIndex;
            GetRoleGoodsList(roleID).Add(goodsData);
        }

        /// <summary>
        /// 改背包(site 小于 0 即 0)里一种物品的数量: add 时加上 count, 否则设为 count; 没有时放进空格, 减到 0 时移除
        /// </summary>
        public static void UpdateDBGoodsCount(int roleID, int goodsID, int count, bool add, int site)
        {
            // A negative site is treated as 0, so site -1 works on the bag.
            site = Math.Max(0, site);
            List<GoodsData> list = GetRoleGoodsList(roleID);
            // Only non-worn stacks match, so a worn copy of the same goods is never counted or
            // changed.
            GoodsData goodsData = list.Find(gd => gd.GoodsID == goodsID && gd.Using <= 0 && gd.Site == site);
            if (null == goodsData)
            {
                goodsData = CreateGoodsData(roleID, goodsID);
                goodsData.GCount = 0;
                goodsData.Site = site;
                // GetFreeBagIndex chooses the slot by looking only at site-0 entries.
                goodsData.BagIndex = GetFreeBagIndex(roleID);
                list.Add(goodsData);
            }
            // Example: a stack of 5 with add true and count -3 becomes 2; with add false and count
            // 0 it becomes 0.
            goodsData.GCount = add ? goodsData.GCount + count : count;
            // A count of 0 or less removes the stack, so a new entry that stays at 0 or below is
            // added and removed in one call and the list ends as before.
            if (goodsData.GCount <= 0)
            {
                list.Remove(goodsData);
            }
        }

        /// <summary>
        /// 请服务器重发角色的物品(refresh 时连同 goodsID 的数量)
        /// </summary>
        public static void RequestRoleGoods(bool refresh, int goodsID)
        {
            GameInstance.Game.SpriteGetGoodsList(refresh ? 1 : 0, goodsID);
        }

        /// <summary>
        /// GM 新装备检查值: 角色身上装备的最高评分
        /// </summary>
        public static double GMNewGoodsCheck(GameSceneObject player)
        {
            // Starting at 0 means no worn items, or only scores of 0 or less, give 0.
            double max = 0.0;
            bool hasValue = false;
            foreach (GoodsData gd in GetRoleGoodsList(player.RoleID))
            {
                if (gd.Using > 0)
                {
                    max = Math.Max(max, CalcEquipValue(gd, ref hasValue));
                }
            }
            return max;
        }

        public static int GetEquipCategoriyByEquipIndex(int equipIndex)
        {
            // Example: slot 12 gives category 22; a slot below 0 or above 13 gives -1.
            return (equipIndex >= 0 && equipIndex < EquipIndexCategoriys.Length) ? EquipIndexCategoriys[equipIndex] : -1;
        }

        public static int GetEquipIndexByEquipCategoriy(int categoriy)
        {
            // Every weapon category from 11 to 21 folds into slot 11; other categories map by
            // their position, e.g. 22 gives 12, and a category not in the table gives -1.
            return Array.IndexOf(EquipIndexCategoriys, (categoriy >= 11 && categoriy <= 21) ? 11 : categoriy);
        }

        /// <summary>
        /// 角色身上穿的该分类的装备
        /// </summary>
        public static GoodsData GetEquipByCategoriy(RoleData roleData, int categoriy)
        {
            // Categories are compared exactly, so each weapon category is found on its own, unlike
            // the slot lookup that groups all weapons.
            return roleData.GoodsDataList.Find(gd => gd.Using > 0 && GetCategoriyByGoodsID(gd.GoodsID) == categoriy);
        }

        /// <summary>
        /// 装备评分: 战力乘以品质的资质系数; hasValue 为物品是否有配置
        /// </summary>
        public static double CalcEquipValue(GoodsData goodsData, ref bool hasValue)
        {
            // hasValue only tells whether the goods has a config node; the score is computed
            // either way.
            hasValue = null != ConfigGoods.GetGoodsXmlNodeByID(goodsData.GoodsID);
            // Example: a ZhanLi of 200 with a quality rate of 1.5 gives 300.
            return GetGoodsDataZhanLi(goodsData) * ConfigQualification.GetQualificationRate(goodsData.Quality);
        }

        /// <summary>
        /// 主角穿在装备栏位 equipIndex 上的物品和它的格子(没有时为 null, -1)
        /// </summary>
        public static GoodsData GetGoodsDataByEquipIndex(int equipIndex, out int bagIndex)
        {
            // The first worn item whose category maps to the slot is returned, so for slot 11 any
            // weapon category matches.
            GoodsData goodsData = GetRoleGoodsList(Data.roleData.RoleID).Find(gd => gd.Using > 0 && GetEquipIndexByEquipCategoriy(GetCategoriyByGoodsID(gd.GoodsID)) == equipIndex);
            bagIndex = null == goodsData ? -1 : goodsData.BagIndex;
            return goodsData;
        }

        /// <summary>
        /// 改装备属性: EquipPropStrongReduce 按 value 百分比减少耐久(不低于 0)
        /// </summary>
        public static void UpdateEquipProperties(GoodsData goodsData, int propIndex, int value)
        {
            // Any other propIndex leaves the item unchanged.
            if (EquipPropStrongReduce == propIndex)
            {
                // The product is taken in long so a large Strong cannot overflow, and the division
                // truncates. Example: Strong 200 with value 15 gives 170; value 150 would give
                // -100, which is clamped to 0.
                goodsData.Strong = Math.Max(0, goodsData.Strong - (int)((long)goodsData.Strong * value / 100));
            }
        }

        /// <summary>
        /// 职业 zhiye 能穿的第一件时装(分类 24), 没有时为 -1
        /// </summary>
        public static int GetFashionIDByZhiye(int zhiye)
        {
            foreach (var pair in ConfigGoods.GoodsXmlNodeDict)
            {
                // ToOccupation is a bit mask with bit zhiye for the job, e.g. zhiye 2 tests mask
                // 4; the first match in the dictionary's enumeration order is returned.
                if (24 == pair.Value.Categoriy && 0 != (pair.Value.ToOccupation & (1 << zhiye)))
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// level 级的随机奖励: 经验为该级升级经验的 1 到 10 成, 绑金 level 到 10 * level, 绑定铜钱为绑金的 100 倍
        /// </summary>
        public static MyRichMan GetRandomRich(int level)
        {
            MyRichMan rich = new MyRichMan();
            // Multiplying before dividing keeps the tenths. Example: a level needing 1000
            // experience with a roll of 3 gives 300.
            rich.Experience = ConfigManager.GetLevelUpExperience(level) * GetRandomNumber(1, 11) / 10;
            // A second, separate roll sets BindJinBi, so it need not match the experience roll;
            // BindTongQian then follows it at 100 times.
            rich.BindJinBi = level * GetRandomNumber(1, 11);
            rich.BindTongQian = rich.BindJinBi * 100;
            return rich;
        }

        /// <summary>
        /// 今天已完成的次数(角色的 DailyActivity)
        /// </summary>
        public static int GetCurDailyActiveNumByType(DailyActiveTypes type)
        {
            // The same DailyActivity count is returned whatever the type.
            return Data.roleData.DailyActivity;
        }

        /// <summary>
        /// 每天次数上限: 系统参数 DailyActiveMaxNum 的 "类型,上限|..."
        /// </summary>
        public static int GetMaxDailyActiveNumByType(DailyActiveTypes type)
        {
            // Example: a param "1,5|2,10" with type 2 gives 10; the first entry with the type
            // wins, and no matching entry gives 0.
            foreach (string item in ConfigSystemParam.GetSystemParamStringArrayByName("DailyActiveMaxNum", '|'))
            {
                int[] pair = String2IntArray(item, ',');
                if (pair[0] == (int)type)
                {
                    return pair[1];
                }
            }
            return 0;
        }

        /// <summary>
        /// 任务完成次数上限(系统参数 MacheTaskNumUL)
        /// </summary>
        public static int GetMacheTaskNumUL()
        {
            return SafeConvertToInt32(ConfigSystemParam.GetSystemParamByName("MacheTaskNumUL"));
        }

        /// <summary>
        /// 正在做的主线任务(任务配置 TaskClass 为 0), 没有时为 null
        /// </summary>
        public static TaskData GetMainTaskData()
        {
            List<TaskData> tasks = Data.roleData.TaskDataList;
            // A null TaskDataList gives null without searching; otherwise the first task whose
            // doing task has class 0 is returned.
            return null == tasks ? null : tasks.Find(t => 0 == GetTaskClassByID(t.DoingTaskID));
        }

        #endregion

        #region 界面用到的

        public static bool IsBinding;

        public static int GetVIPLeve()
        {
            return Data.roleData.VIPLevel;
        }

        /// <summary>
        /// 账户绑定检测: the account counts as bound once its binding is recorded in the local preferences.
        /// </summary>
        public static void DetectionIDBinding()
        {
            // A missing key reads as the default 0, so the account counts as unbound until
            // IDBinding is stored as 1.
            IsBinding = 1 == PlayerPrefs.GetInt("IDBinding", 0);
        }

        public static Point GetMonsterPointByID(int mapCode, int monsterID)
        {
            return GetMapObjectPoint("Monster", mapCode, monsterID);
        }

        public static Point GetNPCPointByID(int mapCode, int npcID)
        {
            return GetMapObjectPoint("NPC", mapCode, npcID);
        }

        /// <summary>
        /// Where a monster or NPC of the map stands (Map/{kind}/{mapCode}.xml); (-1, -1) when the map or the ID is unknown.
        /// </summary>
        private static Point GetMapObjectPoint(string kind, int mapCode, int id)
        {
            // Example: kind NPC and mapCode 101 read Map/NPC/101.xml.
            XElement xml = GetGameResXml("Map/" + kind + "/" + mapCode + ".xml");
            XElement node = null == xml ? null : GetXElement(xml, kind, "ID", id.ToString());
            // A null map XML and a missing node both end here with (-1, -1).
            if (null == node)
            {
                return new Point(-1, -1);
            }
            return new Point(GetXElementAttributeInt(node, "X"), GetXElementAttributeInt(node, "Y"));
        }

        /// <summary>
        /// Refused (true) inside a cross-server map (system param "KuaFuMapCodes") and, with isDangFu, also inside this
        /// server's cross-server activity maps ("DangFuMapCodes"); bShow tells the player.
        /// </summary>
        public static bool IsOperateUnPermitInKuaFuMapCheck(bool bShow, bool isDangFu)
        {
            int mapCode = Data.GameScene.GetMapCode();
            // The DangFu list is read only when isDangFu is true, because && and || stop early.
            bool unPermit = IsMapInParam("KuaFuMapCodes", mapCode) || (isDangFu && IsMapInParam("DangFuMapCodes", mapCode));
            if (unPermit && bShow)
            {
                Super.HintMainText(GetLang("跨服地图中，不允许操作"), 10, 3);
            }
            return unPermit;
        }

        private static bool IsMapInParam(string name, int mapCode)
        {
            // Map codes are compared as decimal strings, so an entry matches only when its text
            // equals mapCode.ToString().
            return Array.IndexOf(ConfigSystemParam.GetSystemParamStringArrayByName(name, ','), mapCode.ToString()) >= 0;
        }

        /// <summary>
        /// Asks a player in a copy team whether to leave it; the answer reaches handler as ID 0 (leave) or 1 (stay).
        /// </summary>
        public static void ZuDuiFuBenTeam(DPSelectedItemEventHandler handler, int teamID)
        {
            MessageBox.ShowBox(GetLang("您在组队副本队伍中, 继续将退出队伍, 是否继续?"), new List<string> { GetLang("确定"), GetLang("取消") }, 1, 0, 0,
                delegate(int index)
                {
                    // The handler gets a null sender and the chosen button index as ID.
                    handler(null, new DPSelectedItemEventArgs { ID = index });
                }, null, 0, false, "");
        }

        #endregion
    }
}
