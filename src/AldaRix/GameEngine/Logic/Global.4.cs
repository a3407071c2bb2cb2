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

        public const string MAIN_ROLE_NAME = "Leader";

        public static GameObject CloneRoleGameObject;

        public static double ROLE_LEVELUP_GIFT_VALUE;

        private static GameSceneObject mainPlayer;

        private static GameObject mainCamera;

        private static int goodsDbID;

        public static int MainRoleID
        {
            get { return Data.roleData.RoleID; }
        }

        /// <summary>
        /// 主摄像机(带帧率显示), 第一次用到时创建
        /// </summary>
        public static GameObject MainCamera
        {
            get
            {
                if (null == mainCamera)
                {
                    mainCamera = new GameObject("Main Camera");
                    mainCamera.AddComponent<FPSCounter>();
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
                mainPlayer = AddSpriteObject(new WCPoint(Data.roleData.PosX, Data.roleData.PosY), Data.roleData.RoleID, GSpriteTypes.Leader, 0, 1, null, Data.roleData.Level, 0, 0);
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
            GameObject go = new GameObject(spriteType == GSpriteTypes.Leader ? MAIN_ROLE_NAME : spriteType + "_" + id);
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
            sprite.PreObject = obj;
            ObjectsManager.Add(sprite);
            return obj;
        }

        public static GSprite FindSprite(string name)
        {
            if (name == MAIN_ROLE_NAME)
            {
                return GetMainPlayer().GSprite;
            }
            return ObjectsManager.FindObject(name) as GSprite;
        }

        public static GSprite FindSprite(int roleID, bool includeLeader)
        {
            foreach (GSprite sprite in ObjectsManager.Root.transform.gameObject.GetComponentsInChildren<GSprite>())
            {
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
            for (int i = min; i <= max; i++)
            {
                if (Array.IndexOf(excludes, i) < 0)
                {
                    list.Add(i);
                }
            }
            return list[RandomNumber.GetNextNumber(0, list.Count)];
        }

        public static void SetLocalTimeSubServerTime(long value)
        {
            TimeManager.LocalTimeSubServerTime = value;
        }

        public static int GetXElementAttributeValue(XElement xml, string name)
        {
            return int.Parse(xml.Attribute(name).Value);
        }

        /// <summary>
        /// 读取 xml 文件, 文件不存在时为 null
        /// </summary>
        public static XElement GetXml(string filePath)
        {
            return File.Exists(filePath) ? XElement.Load(filePath) : null;
        }

        public static void RemoveNullComponent<T>(ref T obj) where T : UnityEngine.Object
        {
            if (null != obj)
            {
                UnityEngine.Object.Destroy(obj);
            }
            obj = null;
        }

        public static void HintNotLoggedInCustomize(int code)
        {
            Super.HintMainText(GetLang("与服务器的连接已断开, 请重新登录") + "(" + code + ")", 10, 3);
        }

        public static GoodsData CreateGoodsData(int roleID, int goodsID)
        {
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
            ComcfgItem item = CacheSetManager.GetInstance().DBManager.RunDBCommand<int, ComcfgItem>(SqlCommandIndex.GetComCfgItem, cfgID);
            int rate = ComputationUtil.GetProrate(item);
            long icash = ((long)num + rate - 1) / rate;
            if (Data.roleData.Money1 < icash)
            {
                return 0;
            }
            Data.roleData.Money1 -= (int)icash;
            return num;
        }

        public static int GetAvailableBinYinLiang(GameSceneObject player, int num)
        {
            int n = ExchangeByIcash(num, 30);
            player.BinYinLiang += n;
            return n;
        }

        public static int GetAvailableTongQian(GameSceneObject player, int num)
        {
            int n = ExchangeByIcash(num, 31);
            player.TongQian += n;
            return n;
        }

        public static int GetAvailableBinDiamond(GameSceneObject player, int num)
        {
            int n = ExchangeByIcash(num, 32);
            player.BinDiamond += n;
            return n;
        }

        /// <summary>
        /// 扣钻石: 先扣绑定钻石, 不够再扣钻石; 总数不够时不扣
        /// </summary>
        public static bool DoDeductGold(InstanceType type, GameSceneObject player, int num)
        {
            if (player.BinDiamond + player.Diamond < num)
            {
                return false;
            }
            int fromBind = Math.Min(num, player.BinDiamond);
            player.BinDiamond -= fromBind;
            player.Diamond -= num - fromBind;
            return true;
        }

        public static int GetBattleExpVal(GameSceneObject player, int num)
        {
            Data.roleData.BattleExpVal += num;
            return Data.roleData.BattleExpVal;
        }

        public static void AddToUserIcash(GameSceneObject player, int icash, int type)
        {
            Data.roleData.Money1 += icash;
        }

        public static void AddBindYinLiang(GameSceneObject player, int num, AddJinBiType type)
        {
            player.BinYinLiang += num;
        }

        public static void AddGoodsDataToRoleData(int roleID, int equipIndex, int goodsID, int gcount, int level, int forgeLevel, bool binding, int quality, bool isUsing, int site, int strong, int excellenceInfo, int appendPropLev, int suitIndex, int lifeCount)
        {
            throw new NotImplementedException();
        }

        public static void UpdateDBGoodsCount(int roleID, int goodsID, int count, bool add, int site)
        {
            throw new NotImplementedException();
        }

        public static void RequestRoleGoods(bool refresh, int goodsID)
        {
            throw new NotImplementedException();
        }

        public static double GMNewGoodsCheck(GameSceneObject player)
        {
            throw new NotImplementedException();
        }

        public static int GetEquipCategoriyByEquipIndex(int equipIndex)
        {
            throw new NotImplementedException();
        }

        public static int GetEquipIndexByEquipCategoriy(int categoriy)
        {
            throw new NotImplementedException();
        }

        public static GoodsData GetEquipByCategoriy(RoleData roleData, int categoriy)
        {
            throw new NotImplementedException();
        }

        public static double CalcEquipValue(GoodsData goodsData, ref bool hasValue)
        {
            throw new NotImplementedException();
        }

        public static GoodsData GetGoodsDataByEquipIndex(int equipIndex, out int bagIndex)
        {
            throw new NotImplementedException();
        }

        public static void UpdateEquipProperties(GoodsData goodsData, int propIndex, int value)
        {
            throw new NotImplementedException();
        }

        public static int GetFashionIDByZhiye(int zhiye)
        {
            throw new NotImplementedException();
        }

        public static MyRichMan GetRandomRich(int level)
        {
            throw new NotImplementedException();
        }

        public static int GetCurDailyActiveNumByType(DailyActiveTypes type)
        {
            throw new NotImplementedException();
        }

        public static int GetMaxDailyActiveNumByType(DailyActiveTypes type)
        {
            throw new NotImplementedException();
        }

        public static int GetMacheTaskNumUL()
        {
            throw new NotImplementedException();
        }

        public static TaskData GetMainTaskData()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region 界面用到的

        public static bool IsBinding;

        public static int GetVIPLeve()
        {
            return Data.roleData.VIPLevel;
        }

        public static void DetectionIDBinding()
        {
            throw new NotImplementedException();
        }

        public static Point GetMonsterPointByID(int mapCode, int monsterID)
        {
            throw new NotImplementedException();
        }

        public static Point GetNPCPointByID(int mapCode, int npcID)
        {
            throw new NotImplementedException();
        }

        public static bool IsOperateUnPermitInKuaFuMapCheck(bool bShow, bool isDangFu)
        {
            throw new NotImplementedException();
        }

        public static void ZuDuiFuBenTeam(DPSelectedItemEventHandler handler, int teamID)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
