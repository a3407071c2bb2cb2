/*
 * Builds a GM test panel for PlayZone. Pressing F1 in Update steps through pages read from
 * Resources/gmlist.txt, and OnGUI draws the current page. On the first press, OnF1 loads property
 * names and fills ActionDict, which maps each command name to a delegate that draws its own
 * GUILayout controls and runs its action on the frame its button is clicked. gmlist.txt is parsed
 * again only when its MD5 changes. Each "#panel" line opens a page, and every other command line
 * becomes a row whose first field is looked up in ActionDict. The delegates share text inputs
 * through TestGUIData and pass work to game managers and to the static helpers at the end of the
 * class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using Server.Tools;
using Server.Data;
using Server.Protocol;
using Server.Tools.Pattern;
using Server.Robot;
using Server.Utilities;
using GameServer.Server;
using Server.Protocol.Command;
using ProtoBuf;
using ProtoBuf.Meta;
using AldaRix.GameFramework;
using AldaRix.GameFramework.Parser;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Network;
using AldaRix.GameEngine.Network.Tools;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Logic.Config;
using AldaRix.GameEngine.Network.GameInstance;
using AldaRix.GameEngine.Network.CmdProcessorHandles;
using AldaRix.GameEngine.Scene;
using AldaRix.GameEngine.Sprite;
using AldaRix.GameEngine.Scene.Tools;
using SystemInterface;
using Garmerix.Terrain;
using GameLoader.Helper;
using AldaRix.GameEngine.HotfixPatcher;
using AldaRix.GameFramework.Logic;
using AldaRix.GameEngine.Logic.Network.Data.Tools;
using AldaRix.GameFramework.Common;
using AldaRix.Drawing;
using Logger;
using LogicUtility;
using GameRes;
using PlayerAction;
using Input;
using Mellalia.Contract;
using Mellalia.Contract.Const;
using Mellalia.Contract.Interface;
using Mellalia.Xml;
using LogicFrame;

public partial class PlayZone : BasePlayZone, ISystemHelpPart
{
	/// <summary>
	/// Current page, counted from 1, where 0 means the panel is hidden. OnGUI reads entry
	/// PanelIndex - 1 of PanelItemlist and PanelPosionList, so while showMenu is true this must
	/// stay between 1 and PanelItemlist.Count. Update keeps it there by calling off as soon as it
	/// passes the count.
	/// </summary>
	private int PanelIndex;

	/// <summary>
	/// MD5 of the gmlist.txt contents that were last parsed. off() does not clear it, so reopening
	/// the panel with an unchanged file keeps the existing pages instead of rebuilding them.
	/// </summary>
	private string gmListMd5;

	/// <summary>
	/// Raw lines of gmlist.txt. They are replaced only when the file's hash differs from gmListMd5.
	/// </summary>
	private string[] testcode;

	/// <summary>
	/// While false, OnGUI returns at once and draws nothing.
	/// </summary>
	private bool showMenu;

	/// <summary>
	/// Static, so every PlayZone shares it. While it is false, the next OnF1 reloads propertyName
	/// and runs InitActions again. off() clears it.
	/// </summary>
	public static bool init;

	/// <summary>
	/// One display name per ExtPropIndexes entry, in file order, with "%" appended when the entry's
	/// Percent attribute is exactly "1".
	/// </summary>
	public static string[] propertyName;

	/// <summary>
	/// Pages of rows. Each row is one gmlist.txt line split on commas, and its first field must be
	/// a key of ActionDict.
	/// </summary>
	private List<List<string[]>> PanelItemlist;

	/// <summary>
	/// Scroll position of each page, kept at the same length and order as PanelItemlist so each
	/// page remembers how far it was scrolled.
	/// </summary>
	private List<Vector2> PanelPosionList;

	/// <summary>
	/// Holds, in element 0, the Time.realtimeSinceStartup of the last F1 press that OnF1 accepted.
	/// </summary>
	private float[] lastF1Time;

	/// <summary>
	/// Maps a command name to its drawing delegate. OnGUI calls the delegate once per GUI event for
	/// each matching row and passes the row's fields. None of the delegates shown read that
	/// argument; they take their inputs from TestGUIData instead.
	/// </summary>
	private Dictionary<string, Action<string[]>> ActionDict;

	/// <summary>
	/// Registers every command through indexer assignment, so running it again after off()
	/// overwrites the existing keys instead of throwing on duplicates. A gmlist.txt row selects an
	/// entry by its key, which for some entries differs from the label drawn on its button.
	/// </summary>
	private void InitActions()
	{
		// Captured once and closed over by the delegates: 32% of the screen width, the same width
		// OnGUI gives its area. At 1920 pixels it is 1920 * 32 / 100 = 614, so a field sized
		// _width * 3 / 10 is 184 pixels and one sized _width * 2 / 10 is 122. A resolution change
		// takes effect only after InitActions runs again.
		int _width = Screen.width * 32 / 100;
		this.ActionDict["日志开关"] = delegate(string[] nTransferString)
		{
			// A toggle rather than a button. Its return value is written back on every pass, so
			// the debug flag always follows the checkbox.
			MUDebug.IsOpenDebug = GUILayout.Toggle(MUDebug.IsOpenDebug, "日志开关", new GUILayoutOption[0]);
		};
		this.ActionDict["刷掉落物品"] = delegate(string[] nTransferString2)
		{
			// GUILayout.Button returns true only on the GUI event that completes the click. The
			// delegate is called every frame, but its body runs once per click.
			if (GUILayout.Button("刷掉落物品", new GUILayoutOption[0]))
			{
				// The integer overload of Random.Range excludes its upper bound, so both loot IDs
				// fall between 0 and 99,999.
				int lootID1 = UnityEngine.Random.Range(0, 100000);
				int lootID2 = UnityEngine.Random.Range(0, 100000);
				// This only queues the drops. On its next run, Update turns each {loot ID, goods
				// ID, 0} entry into a GameObject beside the main player and then sets loadLoot
				// back to null, so a second click before then replaces the queue rather than
				// adding to it.
				PlayZone.loadLoot = new List<int[]>
				{
					new int[]
					{
						lootID1,
						Global.GetRandomNumber(29020001, 29020003 + 1),
						0
					},
					new int[]
					{
						lootID2,
						Global.GetRandomNumber(29020001, 29020003 + 1),
						0
					}
				};
			}
		};
		this.ActionDict["血色城堡奖励"] = delegate(string[] nTransferString3)
		{
			if (GUILayout.Button("血色城堡奖励", new GUILayoutOption[0]))
			{
				BloodCastleAwardCmd bloodCastleAwardCmd = new BloodCastleAwardCmd();
				bloodCastleAwardCmd.RoleID = Global.GetRoleID();
				bloodCastleAwardCmd.Point = 7000;
				bloodCastleAwardCmd.RankingIndex = 51;
				bloodCastleAwardCmd.FuBenID = 50100;
				// The experience, bound currency and ExpMulti fields are filled only when the
				// random rich entry is a MyRichMan. Otherwise they keep the command's defaults.
				// The fixed point, rank and FuBenID are sent either way.
				MyRichMan myRichMan = Global.GetRandomRich(15) as MyRichMan;
				if (null != myRichMan)
				{
					bloodCastleAwardCmd.Exp = myRichMan.Experience;
					bloodCastleAwardCmd.BindJinBi = myRichMan.BindJinBi;
					bloodCastleAwardCmd.BindTongQianBi = myRichMan.BindTongQian;
					bloodCastleAwardCmd.ExpMulti = 1.5;
				}
				GameInstance.Game.SendCMD<BloodCastleAwardCmd>(bloodCastleAwardCmd);
			}
		};
		// Sends the same command type as the entry above, with a different point, rank and
		// FuBenID.
		this.ActionDict["恶魔广场奖励"] = delegate(string[] nTransferString4)
		{
			if (GUILayout.Button("恶魔广场奖励", new GUILayoutOption[0]))
			{
				BloodCastleAwardCmd bloodCastleAwardCmd2 = new BloodCastleAwardCmd();
				bloodCastleAwardCmd2.RoleID = Global.GetRoleID();
				bloodCastleAwardCmd2.Point = 9000;
				bloodCastleAwardCmd2.RankingIndex = 4;
				bloodCastleAwardCmd2.FuBenID = 50101;
				MyRichMan myRichMan2 = Global.GetRandomRich(15) as MyRichMan;
                if (null != myRichMan2)
                {
                    bloodCastleAwardCmd2.Exp = myRichMan2.Experience;
                    bloodCastleAwardCmd2.BindJinBi = myRichMan2.BindJinBi;
                    bloodCastleAwardCmd2.BindTongQianBi = myRichMan2.BindTongQian;
                    bloodCastleAwardCmd2.ExpMulti = 1.5;
                }
				GameInstance.Game.SendCMD<BloodCastleAwardCmd>(bloodCastleAwardCmd2);
			}
		};

        this.ActionDict["新装备提示"] = delegate(string[] nTransferString5)
        {
            if (GUILayout.Button("新装备提示", new GUILayoutOption[0]))
            {
                // The check value from GMNewGoodsCheck is the bar an equipped item must reach to
                // get a hint. Before ConfigQualification is reinitialised, the level-up gift value
                // is set to 100 below that bar.
                double checkValue = Global.GMNewGoodsCheck(Global.GetMainPlayer());
                Global.ROLE_LEVELUP_GIFT_VALUE = checkValue - 100.0;
                ConfigQualification.InitConfigQualification();
                bool hasValue = false;
                // Within this loop's range of 0 to 13, only equip indexes 8 to 11 pass the test
                // below. For each of them, the equipped item of the mapped category is fetched,
                // and if its CalcEquipValue reaches checkValue a hint is sent with the goods type
                // for the main sprite's job.
                for (int k = 0; k <= 13; k++)
                {
                    int equipCategoriyByEquipIndex = Global.GetEquipCategoriyByEquipIndex(k);
                    if ((k >= 8 && k <= 11) || (k >= 14 && k <= 18))
                    {
                        GoodsData equipByCategoriy = AldaRix.GameEngine.Logic.Global.GetEquipByCategoriy(AldaRix.GameEngine.Logic.Global.Data.roleData, equipCategoriyByEquipIndex);
                        if (null != equipByCategoriy && AldaRix.GameEngine.Logic.Global.CalcEquipValue(equipByCategoriy, ref hasValue) >= checkValue)
                        {
                            int good_Type = sprite.GetGood_Type(equipByCategoriy.GJob, equipCategoriyByEquipIndex, Global.GetSpriteJob());
                            GameInstance.Game.SendEquipHintCmd(good_Type, equipByCategoriy.Quality, 1, null);
                        }
                    }
                }
            }
        };
        this.ActionDict["新成就提示"] = delegate(string[] nTransferString6)
		{
			if (GUILayout.Button("新成就提示", new GUILayoutOption[0]))
			{
			}
		};
		this.ActionDict["UI-显示主角"] = delegate(string[] nTransferString7)
		{
			if (GUILayout.Button("UI-显示主角", new GUILayoutOption[0]))
			{
				PlayZone.CreateUIModel();
			}
		};
		this.ActionDict["临时技能列表"] = delegate(string[] nTransferString8)
		{
			if (GUILayout.Button("临时技能列表", new GUILayoutOption[0]))
			{
				// TempSkil and TempSkilLv are parallel comma lists, and the k-th level belongs to
				// the k-th ID, so the level list needs at least as many entries as the ID list.
				// Empty IDs and IDs not above zero are skipped, and a non-numeric field makes
				// int.Parse throw. With "101,,203" and "1,,2" the list holds skill 101 at level 1
				// and skill 203 at level 2.
				string[] skillIDs = TestGUIData.TempSkil.Split(new char[]
				{
					','
				});
				string[] skillLevels = TestGUIData.TempSkilLv.Split(new char[]
				{
					','
				});
				List<SkillData> list = new List<SkillData>();
				for (int k = 0; k < skillIDs.Length; k++)
				{
					if (!string.IsNullOrEmpty(skillIDs[k]))
					{
						int skillID = int.Parse(skillIDs[k]);
						if (skillID > 0)
						{
							SkillData skillData = new SkillData();
							// The skill ID also serves as DbID, so two entries with the same ID
							// get the same DbID.
							skillData.DbID = skillID;
							skillData.SkillID = skillID;
							skillData.SkillLevel = int.Parse(skillLevels[k]);
							list.Add(skillData);
						}
					}
				}
				// The new list replaces the session's temporary skills as a whole before
				// SendSkillBagData runs, so input with no valid IDs leaves an empty list.
				GameInstance.Game.CurrentSession.roleData.tempSkillList = list;
				GameInstance.Game.SendSkillBagData(-1, ConfigItem.GetNewTempSkillID());
			}
		};
		this.ActionDict["战力变化"] = delegate(string[] nTransferString9)
		{
			if (GUILayout.Button("战力变化", new GUILayoutOption[0]))
			{
				// Both values lie between 0 and 99,999, because the integer Random.Range excludes
				// its upper bound.
				int zhanLi = UnityEngine.Random.Range(0, 100000);
				int oldZhanLi = UnityEngine.Random.Range(0, 100000);
				if ((zhanLi + oldZhanLi) % 2 == 5)
				{
					SystemHelpPart.ZhanLiChangeTo(zhanLi, oldZhanLi);
				}
				else
				{
					SystemHelpPart.ZhanLiChangeTo(zhanLi, -1);
				}
			}
		};
		this.ActionDict["定时消息框"] = delegate(string[] nTransferString10)
		{
			if (GUILayout.Button("定时消息框", new GUILayoutOption[0]))
			{
				// The callback passed to ShowBox is empty, so choosing any of the three options
				// runs nothing from this entry.
				MessageBox.ShowBox("请选择想要屏蔽的平台", new List<string>
				{
					"关闭机器人",
					"关闭打宝任务",
					"继续执行"
				}, 0, 600, 0, delegate
				{
				}, null, 0, false, "如果服务器正在维护，请勿删除标记文件");
			}
		};
		this.ActionDict["信息提示"] = delegate(string[] nTransferString11)
		{
			if (GUILayout.Button("信息提示", new GUILayoutOption[0]))
			{
				GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Normal, ShowGameInfoTypes.OnlyErr, Global.GetLang("下一波怪物刷新"), 0, -1, -1, 0);
			}
		};
		this.ActionDict["联赛观战"] = delegate(string[] nTransferString12)
		{
			if (GUILayout.Button("联赛观战", new GUILayoutOption[0]))
			{
				UIManager.LaLiGuanZhan();
			}
		};
		this.ActionDict["物品模型"] = delegate(string[] nTransferString13)
		{
			if (GUILayout.Button("物品模型", new GUILayoutOption[0]))
			{
				GoodsData goodsData = new GoodsData();
				// Each TryParse writes 0 into its field when the text is not a number. Empty
				// inputs therefore yield goods ID 0, forge 0 and color 0 before AddResByGoodsData
				// builds the model name.
				int.TryParse(TestGUIData.ResID, out goodsData.GoodsID);
				int.TryParse(TestGUIData.ResForge, out goodsData.Forge);
				int.TryParse(TestGUIData.ResColor, out goodsData.Color);
				PlayZone.AddResByGoodsData(goodsData);
			}
		};
		this.ActionDict["显示内存"] = delegate(string[] nTransferString14)
		{
			if (GUILayout.Button("显示内存", new GUILayoutOption[0]))
			{
				// For textures, meshes, audio clips, animations and materials, sums
				// Profiler.GetRuntimeMemorySize over every loaded object that FindObjectsOfTypeAll
				// returns, and logs each total in megabytes.
				object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
				double totalTextureSize = 0.0;
				for (int k = 0; k < textures.Length; k++)
				{
					Texture texture = (Texture)textures[k];
					int textureSize = Profiler.GetRuntimeMemorySize(texture);
					totalTextureSize += textureSize;
					// This is integer division. Only textures of at least 1,048,576 bytes are
					// logged individually, and their size is truncated, so 3,500,000 bytes prints
					// as 3M. The totals are doubles and keep their fractions.
					if (textureSize / 1024 / 1024 >= 1)
					{
						MUDebug.Log<string>("Texture object " + texture.name + " using: " + textureSize / 1024 / 1024 + "M");
					}
				}
				MUDebug.Log<string>("TotalTextureSize:" + totalTextureSize / 1024.0 / 1024.0);
				object[] meshes = Resources.FindObjectsOfTypeAll<Mesh>();
				double totalMeshSize = 0.0;
				for (int k = 0; k < meshes.Length; k++)
				{
					Mesh mesh = (Mesh)meshes[k];
					totalMeshSize += Profiler.GetRuntimeMemorySize(mesh);
				}
				MUDebug.Log<string>("totalMeshSize:" + totalMeshSize / 1024.0 / 1024.0);
				object[] clips = Resources.FindObjectsOfTypeAll<AudioClip>();
				double totalAudioSize = 0.0;
				for (int k = 0; k < clips.Length; k++)
				{
					AudioClip clip = (AudioClip)clips[k];
					totalAudioSize += Profiler.GetRuntimeMemorySize(clip);
				}
				MUDebug.Log<string>("totalAudioSize:" + totalAudioSize / 1024.0 / 1024.0);
				object[] animations = Resources.FindObjectsOfTypeAll<Animation>();
				double totalAnimationSize = 0.0;
				for (int k = 0; k < animations.Length; k++)
				{
					Animation animation = (Animation)animations[k];
					totalAnimationSize += Profiler.GetRuntimeMemorySize(animation);
				}
				MUDebug.Log<string>("totalAnimationsSize:" + totalAnimationSize / 1024.0 / 1024.0);
				object[] materials = Resources.FindObjectsOfTypeAll<Material>();
				double totalMaterialSize = 0.0;
				for (int k = 0; k < materials.Length; k++)
				{
					Material material = (Material)materials[k];
					totalMaterialSize += Profiler.GetRuntimeMemorySize(material);
				}
				MUDebug.Log<string>("totalMaterialSize:" + totalMaterialSize / 1024.0 / 1024.0);
				// Collects first, so the Mono used size logged next leaves out objects that were
				// already unreachable.
				GC.Collect();
				UnityEngine.Debug.Log("Mono used size" + Profiler.GetMonoUsedSize() / 1024f / 1024f + "M");
				UnityEngine.Debug.Log("Allocated Mono heap size" + Profiler.GetMonoHeapSize() / 1024f / 1024f + "M");
			}
		};
		this.ActionDict["副本奖励窗口"] = delegate(string[] nTransferString15)
		{
			if (GUILayout.Button("副本奖励窗口", new GUILayoutOption[0]))
			{
				// Builds two reward groups: item 1 with count 99, and ten items with IDs 431 to
				// 440 and counts 0 to 9. The reward form is opened before ShowFuBenResultInfo
				// receives the groups and an empty string.
				List<List<GoodsPackItem>> list = new List<List<GoodsPackItem>>();
				List<GoodsPackItem> e = new List<GoodsPackItem>
				{
					new GoodsPackItem
					{
						GoodsID = 1,
						GoodsNum = 99
					}
				};
				list.Add(e);
				List<GoodsPackItem> list2 = new List<GoodsPackItem>();
				for (int k = 0; k < 10; k++)
				{
					list2.Add(new GoodsPackItem
					{
						GoodsID = k + 431,
						GoodsNum = k
					});
				}
				list.Add(list2);
				UIManager.ShowFuBenRewardGoodsForm();
				object[] data = new object[]
				{
					list,
					string.Empty
				};
				CopyMapManager.ShowFuBenResultInfo(360007, data);
			}
		};
		this.ActionDict["天使神殿奖励"] = delegate(string[] nTransferString16)
		{
			if (GUILayout.Button("天使神殿奖励", new GUILayoutOption[0]))
			{
				// Sends fake rewards down the same path as server rewards: three groups of one,
				// one and three items, all created for the main player's role, with 10,000,000
				// experience.
				PlayZone.OnGetFuBenRewardsFromServer(360009, new List<List<GoodsData>>
				{
					new List<GoodsData>
					{
						Global.CreateGoodsData(Global.GetMainPlayer().RoleID, 808000001)
					},
					new List<GoodsData>
					{
						Global.CreateGoodsData(Global.GetMainPlayer().RoleID, 808000005)
					},
					new List<GoodsData>
					{
						Global.CreateGoodsData(Global.GetMainPlayer().RoleID, 808000010),
						Global.CreateGoodsData(Global.GetMainPlayer().RoleID, 808000011),
						Global.CreateGoodsData(Global.GetMainPlayer().RoleID, 808000012)
					}
				}, 10000000);
			}
		};
		this.ActionDict["任务窗口"] = delegate(string[] nTransferString17)
		{
			if (GUILayout.Button("任务窗口", new GUILayoutOption[0]))
			{
				int curDailyActiveNumByType = Global.GetCurDailyActiveNumByType(DailyActiveTypes.Task);
				int maxDailyActiveNumByType = Global.GetMaxDailyActiveNumByType(DailyActiveTypes.Task);
				// The task cap from GetMacheTaskNumUL minus today's completed count. For example,
				// 5 done with a cap of 8 leaves 3.
				int remainingTasks = Global.GetMacheTaskNumUL() - curDailyActiveNumByType;
				// Reads config row 28 through the DB command. GetPrate turns it into the value
				// placed in addLing.
				ComcfgItem comcfgItem = CacheSetManager.GetInstance().DBManager.RunDBCommand<int, ComcfgItem>(SqlCommandIndex.GetComCfgItem, 28);
				int prestigeExchangeRate = ComputationUtil.GetPrate(comcfgItem);
				List<GoodsPackItem> list = new List<GoodsPackItem>
				{
					new GoodsPackItem
					{
						GoodsID = 10000015,
						GoodsNum = 20
					}
				};
				List<GoodsPackItem> list2 = new List<GoodsPackItem>();
				for (int k = 0; k < 10; k++)
				{
					GoodsPackItem goods = new GoodsPackItem
					{
						GoodsID = k + 431,
						GoodsNum = k + 1
					};
					list2.Add(goods);
				}
				List<GoodsPackItem> taskGoodsAwardList = CacheSetManager.GetInstance().MObjCacheMgr.GetTaskGoodsAwardList(364);
				int extend = 7;
				// extend is 7 while tasks remain and today's count is below its maximum, and 1
				// otherwise. With 5 done out of a maximum of 10 and 3 remaining it stays 7. With
				// 10 done out of 10 it becomes 1.
				if (curDailyActiveNumByType >= maxDailyActiveNumByType || remainingTasks <= 0)
				{
					extend = 1;
				}
				TaskExchOpCmdData cmdData = new TaskExchOpCmdData
				{
					roleID = Global.GetRoleID(),
					opType = 15,
					taskID = 364,
					taskClass = 5,
					extend = extend,
					stepID = 4,
					npcID = 77,
					taskAdmirableInfo = new TaskAdmirableInformaiton
					{
						addExpRate = 1.2,
						addLing = prestigeExchangeRate,
						getGoodsList = list,
						addServyGoodsList = taskGoodsAwardList,
						addExpList = null,
						taskAdmirableOnDealGoodsList = null,
						addGoodsList = null,
						addJinbiList = null,
						addYinliangList = null
					}
				};
				// addGoodsList is null in the initializer and is replaced here with two groups: 20
				// of goods 10000015, then goods 431 to 440 with counts 1 to 10.
				cmdData.taskAdmirableInfo.addGoodsList = new List<List<GoodsPackItem>>();
				List<GoodsPackItem> item = new List<GoodsPackItem>
				{
					new GoodsPackItem
					{
						GoodsID = 10000015,
						GoodsNum = 20
					}
				};
				cmdData.taskAdmirableInfo.addGoodsList.Add(item);
				cmdData.taskAdmirableInfo.addGoodsList.Add(list2);
				// The command data is only handed to form 520 for display. Nothing in this entry
				// sends it to the server.
				UIManager.BasicItemShowForm(520, cmdData);
			}
		};
		this.ActionDict["获得套装"] = delegate(string[] nTransferString18)
		{
			if (GUILayout.Button("获得套装", new GUILayoutOption[0]))
			{
				UIManager.ShopForm.Close();
				// Suit 99 adds all 13 suits. For each k from 0 to 12 it adds IDs 101 + k, 151 + k
				// and 122 + k at the equip index of category k + 1, with the second-to-last
				// argument running from k * 3 + 1 to k * 3 + 3. Any other number adds one suit at
				// category 1; for example, 4 gives 104, 154 and 125 with that argument at 0.
				var suitID = TestGUIData.Suit;
                if (suitID == 99)
                {
                    for (int k = 0; k < 13; k++)
                    {
                        Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(k + 1), 101 + k, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, k*3+1, 0);
                        Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(k + 1), 151 + k, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, k * 3 + 2, 0);
                        Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(k + 1), 122 + k, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, k * 3 + 3, 0);
                    }
                }
                else
                {
                   Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(1), 101 + suitID - 1, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, 0, 0);
				   Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(1), 151 + suitID - 1, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, 0, 0);
				   Global.AddGoodsDataToRoleData(GameManager.MainPlayerID, Global.GetEquipIndexByEquipCategoriy(1), 122 + suitID - 1, 1, 60, 5, false, 10, false, 0, 10000, 0, 0, 0, 0);
                }
			}
		};
		this.ActionDict["VIP和主线任务"] = delegate(string[] nTransferString19)
		{
			if (GUILayout.Button("VIP和主线任务", new GUILayoutOption[0]))
			{
				// int.MaxValue marks every main task as completed. Each click raises the VIP level
				// by one up to 12, and the click after 12 resets it to 0 and clears IsVIP. For
				// example, 11 goes to 12 with IsVIP 1, then the next click goes to 0.
				Global.Data.roleData.CompletedMainTaskID = int.MaxValue;
				if (Global.Data.roleData.VIPLevel < 12)
				{
					Global.Data.roleData.VIPLevel++;
					Global.Data.roleData.IsVIP = 1;
				}
				else
				{
					Global.Data.roleData.VIPLevel = 0;
					Global.Data.roleData.IsVIP = 0;
				}
				Super.HintMainText(Global.GetLang("客户端虚拟VIP等级 = ") + Global.Data.roleData.VIPLevel, 10, 3);
			}
		};
		this.ActionDict["刷任务物品"] = delegate(string[] nTransferString20)
		{
			if (GUILayout.Button("刷任务物品", new GUILayoutOption[0]))
			{
				// Raises the counts of fixed task goods, then requests the copper-coin goods data.
				// After that it adds fixed items, plus the fashion item of each job from 2 to 5,
				// to the pack.
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450001, 10, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450002, 6, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450003, 6, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450020, 10, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450001, 9, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450002, 9, true, -1);
				Global.UpdateDBGoodsCount(GameManager.MainPlayerID, 29450003, 9, true, -1);
				Global.RequestRoleGoods(true, TongQianManager.TongQianGoodsID);
				BuyGoodsManager.AddGoodsInPack(1400, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(Global.GetFashionIDByZhiye(2), GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(Global.GetFashionIDByZhiye(3), GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(Global.GetFashionIDByZhiye(4), GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(Global.GetFashionIDByZhiye(5), GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29810000, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29810001, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(93010015, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29700009, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29450007, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29450026, GameManager.MainPlayerID);
				BuyGoodsManager.AddGoodsInPack(29450025, GameManager.MainPlayerID);
			}
		};
		this.ActionDict["伤害数字"] = delegate(string[] nTransferString21)
		{
			// The field holds at most 9 characters. Empty text gives -1, and non-numeric text
			// makes int.Parse throw. Entering 0 fills the field with a random value for the next
			// click, while this click still uses 0.
			TestGUIData.Damage = UnityEngine.GUILayout.TextField(TestGUIData.Damage, 9, new GUILayoutOption[]
			{
				GUILayout.Width(_width * 3 / 10)
			});
			if (GUILayout.Button("伤害数字", new GUILayoutOption[0]))
			{
				int damage = (TestGUIData.Damage == string.Empty) ? -1 : int.Parse(TestGUIData.Damage);
				if (damage == 0)
				{
					TestGUIData.Damage = ((float)UnityEngine.Random.Range(1, 1998000)).ToString();
				}
				// Both coordinates come from the camera: posZ is its y plus 200 and posX is its x
				// minus 20. They are used only by the world-position branch below.
				int posZ = (int)(Global.MainCamera.transform.position.y + 200f);
				int posX = (int)(Global.MainCamera.transform.position.x - 20f);
				UIDamageCIFNumber uIDamageCIFNumber = null;
				ScreenPoint screenPoint = MiniMapManager.WorldToGridPos(new ScreenPoint((int)RedPocketManager.GetInstance().transform.position.x, (int)RedPocketManager.GetInstance().transform.position.z));
				// The shown number folds in the red pocket's grid cell as damage + X * 100 + Y.
				// For example, 500 at cell (3, 7) shows 807.
				int shownDamage = damage + screenPoint.X * 100 + screenPoint.Y;
				// Mode 0 anchors the number to a scene object: the main player, or the attacker
				// sprite named in result when one is found. Any other mode places it at the world
				// position and picks the player or monster style at random, with the monster style
				// passing 0 as its miss value.
				if (DamageNumberManager.ShowDamageMode == 0)
				{
					GameSceneObject player = Global.GetMainPlayerPreSprite();
					GSprite gSprite = Global.GetGSprite(result.AttackerRoleID);
					if (null != gSprite)
					{
						player = gSprite.PreObject;
					}
					uIDamageCIFNumber = UIDamageCIFNumberMgr.ShowAttackDamage(DamageType.Player, shownDamage, result.EnhanceMiss, player);
				}
				else
				{
					Vector3 pos = new Vector3(posX, 100f, posZ);
					if (RandomNumber.GetNextNumber(0, 100) > 50)
					{
						uIDamageCIFNumber = UIDamageCIFNumberMgr.ShowAttackDamage(DamageType.Player, shownDamage, result.EnhanceMiss, pos);
					}
					else
					{
						uIDamageCIFNumber = UIDamageCIFNumberMgr.ShowAttackDamage(DamageType.Monster, shownDamage, 0, pos);
					}
				}
				if (null != uIDamageCIFNumber)
				{
					GameSceneObject damagedPreObject = Global.GetMainPlayerPreSprite();
					GSprite gSprite2 = Global.FindSprite(result.AttackedRoleID, true);
					if (null != gSprite2)
					{
						damagedPreObject = gSprite2.PreObject;
					}
					// result is the field initialised to a new SpriteAttackResultData, and none of
					// these entries assign it. The skill and customer passed here are therefore
					// whatever that object holds.
					uIDamageCIFNumber.Damage(result.TheSkill, result.Customer);
				}
			}
		};
		this.ActionDict["新任务"] = delegate(string[] nTransferString22)
		{
			if (GUILayout.Button("新任务", new GUILayoutOption[0]))
			{
				TaskManager.ShowTaskMessageInfo("找NPC 交任务奖励golgothal", TaskMessageType.Golgothal, 1);
				TaskManager.ShowTaskMessageInfo("找NPC 交任务奖励gold", TaskMessageType.Gold, 1);
				TaskManager.ShowTaskMessageInfo("找NPC 交任务奖励silver", TaskMessageType.Silver, 1);
				TaskManager.ShowTaskMessageInfo("找NPC 交任务奖励copper", TaskMessageType.Copper, 1);
				TaskData mainTaskData = Global.GetMainTaskData();
				// Re-announces the current main task as a new task, after the four task messages
				// above have been shown.
				TaskManager.NewTasks(new List<TaskData>
				{
					mainTaskData
				});
				MainDialogUI.ClickNPC = UnityEngine.Random.Range(1, 2);
			}
		};
		this.ActionDict["同屏-克隆主角"] = delegate(string[] nTransferString23)
		{
			if (GUILayout.Button("同屏-克隆主角", new GUILayoutOption[0]))
			{
				GameObject mainPlayer = Global.GetMainPlayer();
				if (null != mainPlayer)
				{
					// Each click flips the clone flag. Switching it off removes the clone object
					// and the object named "M-P-CLONEOBJECT" if a clone exists; switching it on
					// asks SpriteManager to show the clone.
					SDSpriteMgr.LeaderRoleMulClonePlayer = !SDSpriteMgr.LeaderRoleMulClonePlayer;
					if (!SDSpriteMgr.LeaderRoleMulClonePlayer)
					{
						if (Global.CloneRoleGameObject != null)
						{
							Global.RemoveNullComponent(ref Global.CloneRoleGameObject);
							Global.RemoveObject("M-P-CLONEOBJECT");
						}
					}
					else
					{
						SpriteManager.ShowMainPlayerCloneObject();
					}
				}
			}
		};
		this.ActionDict["根据配表添加其他角色"] = delegate(string[] nTransferString24)
		{
			if (GUILayout.Button("根据配表添加其他角色", new GUILayoutOption[0]))
			{
				// The random number from GetDataTableRandomNumber, minus one, is the index passed
				// to AddSpriteClone for the main role.
				int myIndex = Global.GetDataTableRandomNumber(1, 14, 0, 0, 0, 0, 0, 0, 0, 0) - 1;
				SDSpriteMgr.AddSpriteClone(Global.MainRoleID, myIndex);
			}
		};
		this.ActionDict["添加13套各角色套装"] = delegate(string[] nTransferString25)
		{
			if (GUILayout.Button("添加13套各角色套装", new GUILayoutOption[0]))
			{
				PlayZone.AddAllSuitItemsInPack();
			}
		};
		this.ActionDict["清空客户端缓存"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("清空客户端缓存", new GUILayoutOption[0]))
			{
				// Clears Unity's cache of downloaded asset bundles.
				Caching.CleanCache();
			}
		};

        this.ActionDict["生成GameRes资源"] = delegate(string[] nTransferString26)
        {
            if (GUILayout.Button("生成GameRes资源", new GUILayoutOption[0]))
            {
                // Copies the XML configs into the persistent data path; see GetUnzipXMLFiles.
                GetUnzipXMLFiles();
            }
        };
		this.ActionDict["倒计时"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("倒计时", new GUILayoutOption[0]))
			{
				SystemHelpPart.Countdown(3, null, false);
			}
		};
		this.ActionDict["显示隐藏-FPSCounter"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("显示隐藏-FPSCounter", new GUILayoutOption[0]))
			{
				// The counter is toggled only when the main camera carries an FPSCounter
				// component. Without one, the click does nothing.
				FPSCounter component = Global.MainCamera.GetComponent<FPSCounter>();
				if (null != component)
				{
					component.enabled = !component.enabled;
				}
			}
		};
		// Each click on this entry flips isShowF1Btn and switches between normal speed and
		// triple speed.
		this.ActionDict["真机快捷菜单"] = delegate(string[] nTransferString26)
		{
			if (!GUILayout.Button("真机快捷菜单", new GUILayoutOption[0]))
			{
				return;
			}
			if (this.isShowF1Btn)
			{
				this.isShowF1Btn = false;
			}
			else
			{
				this.isShowF1Btn = true;
			}
            // At time scale 1, the player is scaled by 0.5 and time and actions run at 3x.
            // Otherwise the player is scaled by 2 and both are set back to 1x. Two clicks return
            // the player scale to its starting value.
            if (1f == UnityEngine.Time.timeScale)
            {
                IPlayeManager Player = Framework.Instance.GetService(typeof(IPlayeManager)) as IPlayeManager;
                Player.Scale(Player.Main, 0.5f);
                UnityEngine.Time.timeScale = 3f;
                IActionManager Action = Framework.Instance.GetService(typeof(IActionManager)) as IActionManager;
                Action.Scale = 3f;
            }
            else
            {
                IPlayeManager Player = Framework.Instance.GetService(typeof(IPlayeManager)) as IPlayeManager;
                Player.Scale(Player.Main, 2f);
                UnityEngine.Time.timeScale = 1f;
                IActionManager Action = Framework.Instance.GetService(typeof(IActionManager)) as IActionManager;
                Action.Scale = 1f;
            }
		};

		// Each click on this entry sets the player state to Normal and flips isForceReconnect.
		this.ActionDict["断线重连"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("断线重连", new GUILayoutOption[0]))
			{
				GameInstance.Game.MainPlayerState = PlayerStates.Normal;
				this.isForceReconnect = !this.isForceReconnect;
				Global.HintNotLoggedInCustomize(500);
			}
		};
		this.ActionDict["设置时间"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("设置时间", new GUILayoutOption[0]))
			{
				// Empty text gives -1, and non-numeric text makes int.Parse throw. Hour 14 and
				// minute 30 set today's date at midnight plus 14 hours and 30 minutes. Any value
				// outside 0 to 23 or 0 to 59, including empty, goes to the else branch.
				int hour = (TestGUIData.ClientHour == "") ? -1 : int.Parse(TestGUIData.ClientHour);
				int minute = (TestGUIData.ClientMinute == "") ? -1 : int.Parse(TestGUIData.ClientMinute);
				if (hour >= 0 && hour < 24 && minute >= 0 && minute < 60)
				{
					DateTime value = DateTime.Now;
					value = value.Date;
					value = value.AddHours(hour);
					value = value.AddMinutes(minute);
					// The system clock is stopped before the temporary server time is set. The
					// else branch lets it run again.
					MyTmpTimer.StopSystemTime();
					MyTmpTimer.SetTempServerTime(value);
				}
				else
				{
					MyTmpTimer.ContinueSystemTime();
				}
			}
		};
		this.ActionDict["计算视野格子"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("计算视野格子", new GUILayoutOption[0]))
			{
				// A failed TryParse writes 0 into the static bounds. The grid blocks are rebuilt
				// from those bounds immediately.
				int.TryParse(TestGUIData.MapDistMinX, out SpriteVisionManager.MinX);
				int.TryParse(TestGUIData.MapDistMinZ, out SpriteVisionManager.MinZ);
				SpriteVisionManager.CreateSpriteVisionGridBlocks();
			}
		};
		this.ActionDict["一键回收包裹物品"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("一键回收包裹物品", new GUILayoutOption[0]))
			{
				PlayZone.AutoRecolectGoodsPackGoods();
			}
		};
		this.ActionDict["发送所有技能消息"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("发送所有技能消息", new GUILayoutOption[0]))
			{
				PlayZone.SendAllSkillToServer();
			}
		};
		this.ActionDict["发送技能10秒每秒10次"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("发送技能10秒每秒10次", new GUILayoutOption[0]))
			{
				PlayZone.Send10ASecondSkillBy10Seconds();
			}
		};
		this.ActionDict["跨服主线地图"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("跨服主线地图", new GUILayoutOption[0]))
			{
				// SafeToInt32 falls back to 0 for either field. The line comes first in the call
				// and the map code second. The text fields are drawn after the button, so an edit
				// takes effect on the next click.
				GameInstance.Game.EnterKuaFuMap(LibExt.SafeToInt32(TestGUIData.KuaFuLine, 0), LibExt.SafeToInt32(TestGUIData.KuaFuMapCode, 0), 0, 0);
			}
			TestGUIData.KuaFuMapCode = UnityEngine.GUILayout.TextField(TestGUIData.KuaFuMapCode, 6, new GUILayoutOption[0]);
			TestGUIData.KuaFuLine = UnityEngine.GUILayout.TextField(TestGUIData.KuaFuLine, 6, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["客户端/服务器时间差"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("客户端/服务器时间差[分钟|值]", new GUILayoutOption[0]))
			{
				// An empty field or "0" asks the game to resynchronise the time. Any other value
				// shifts the stored client-server difference: in minutes when the flag field is
				// "1", otherwise in seconds. For example, 5 with flag "1" adds 5 * 600,000,000 =
				// 3,000,000,000 ticks, and without the flag it adds 50,000,000.
				if (TestGUIData.ClienLocalTimeSubServerTime == string.Empty || TestGUIData.ClienLocalTimeSubServerTime == "0")
				{
					GameInstance.Game.TimeSynchronizationByClient();
				}
				else
				{
					long offset = Global.SafeConvertToInt32(TestGUIData.ClienLocalTimeSubServerTime);
					if (TestGUIData.ClienLocalTimeSubServerTimeMinus == "1")
					{
						Global.SetLocalTimeSubServerTime(TimeManager.LocalTimeSubServerTime + offset * TimeSpan.TicksPerMinute);
					}
					else
					{
						Global.SetLocalTimeSubServerTime(TimeManager.LocalTimeSubServerTime + offset * TimeSpan.TicksPerSecond);
					}
				}
			}
			TestGUIData.ClienLocalTimeSubServerTimeMinus = UnityEngine.GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTimeMinus, 1, new GUILayoutOption[0]);
			TestGUIData.ClienLocalTimeSubServerTime = UnityEngine.GUILayout.TextField(TestGUIData.ClienLocalTimeSubServerTime, 10, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["加速方式1"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			TestGUIData.UnityTimeScale = UnityEngine.GUILayout.TextField(TestGUIData.UnityTimeScale, new GUILayoutOption[0]);
			if (GUILayout.Button("加速方式1", new GUILayoutOption[0]))
			{
				float scale;
				if (float.TryParse(TestGUIData.UnityTimeScale, out scale))
				{
					// The value is rounded to two decimals before use, so "1.256" sets a time
					// scale of 1.26. The field is then rewritten with the scale Unity actually
					// holds. Text that is not a number leaves everything unchanged.
					scale = (float)Math.Round(scale, 2);
					UnityEngine.Time.timeScale = scale;
					TestGUIData.UnityTimeScale = UnityEngine.Time.timeScale.ToString();
				}
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["激活剧情"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("激活剧情", new GUILayoutOption[0]))
			{
				UIFirstScreenPlot.ShowFirstScreenPlot(0);
			}
		};
		this.ActionDict["激活引导"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("激活引导", new GUILayoutOption[0]))
			{
				PlayGuideManager.RunPlayGuideEvent(new PlayGuideCondition
				{
					ConditionIndex = "1001"
				});
			}
		};
		this.ActionDict["功能开启"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("功能开启", new GUILayoutOption[0]))
			{
				string openNames = string.Empty;
				// Collects the names of daily-activity categories 2 to 26 that the completed main
				// task has opened, then the names of icons 0 to 28 that IconStateManager reports
				// open, looked up as ID l + 301. Each name is followed by "|".
				for (int k = 2; k <= 26; k++)
				{
					if (this.IsCanOpenCategoryByMainTaskID(k))
					{
						openNames = string.Concat(new object[]
						{
							openNames,
							MainStateUI.GetDailyActiveShowName(k),
							"|"
						});
					}
				}
				for (int l = 0; l <= 28; l++)
				{
					if (IconStateManager.IsOpen(l))
					{
						openNames = openNames + MainStateUI.GetDailyActiveShowName(l + 301) + "|";
					}
				}
				// Removes the trailing "|" before posting the notice, so "A|B|" is shown as "A|B".
				// If nothing is open, no notice is posted.
				if (!string.IsNullOrEmpty(openNames) && openNames.Length > 1)
				{
					openNames = openNames.Substring(0, openNames.Length - 1);
					SysNoticeManager.Instance.SetNotice(SysNoticeType.Normal, 0, openNames, string.Empty, true, false);
				}
				openNames = string.Empty;
				// Resets the shared segment counter on every click, whether or not a notice was
				// shown.
				this.menuSegmentCount = 0;
			}
		};
		this.ActionDict["设置等级"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("设置等级", new GUILayoutOption[0]))
			{
				int level = (TestGUIData.UserLevel == "") ? 1 : int.Parse(TestGUIData.UserLevel);
				// The level applied is the job's maximum level from GetMaxLevel, capped at
				// ConfigManager.MaxLevel, and it is written only to the client's role data.
				level = Global.GetMaxLevel(Global.GetUserJob(Global.GetMainPlayer().SPRITE_OBJECT));
				if (level > ConfigManager.MaxLevel)
				{
					level = ConfigManager.MaxLevel;
				}
				Global.Data.roleData.Level = level;
				Super.HintMainText(Global.GetLang("客户端等级 = ") + Global.Data.roleData.Level, 10, 3);
			}
		};
		this.ActionDict["升级到等级"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("升级到等级", new GUILayoutOption[0]))
			{
				// Empty text gives 1, which is then capped at ConfigManager.MaxLevel. On each pass
				// the loop adds the experience needed at the current level and lets ResetMaxLevel
				// recompute the level. The loop ends only when the level reaches the target, and a
				// role already at or above the target skips it.
				int targetLevel = (TestGUIData.LevelupTo == "") ? 1 : int.Parse(TestGUIData.LevelupTo);
				targetLevel = Math.Min(ConfigManager.MaxLevel, targetLevel);
				while (Global.Data.roleData.Level < targetLevel)
				{
					Global.Data.roleData.Experience += AldaRix.GameEngine.Logic.Global.GetLevelUpExperience(Global.Data.roleData.Job, Global.Data.roleData.Level);
					Global.Data.roleData.Level = Global.ResetMaxLevel(Global.Data.roleData.Level, Global.GetUserJob(Global.GetMainPlayer().SPRITE_OBJECT));
				}
				Super.HintMainText(Global.GetLang("客户端等级 = ") + Global.Data.roleData.Level, 10, 3);
			}
		};
		this.ActionDict["设置任务"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("设置任务", new GUILayoutOption[0]))
			{
				// SafeToInt32 turns empty or non-numeric text into 0, which is then written as the
				// completed main and daily task IDs.
				int mainTaskID = LibExt.SafeToInt32(TestGUIData.CompletedMainTaskID, 0);
				Global.Data.roleData.CompletedMainTaskID = mainTaskID;
				int dayTaskID = LibExt.SafeToInt32(TestGUIData.CompletedDayTaskID, 0);
				Global.Data.roleData.CompletedDayTaskID = dayTaskID;
			}
		};
		this.ActionDict["点击NPC"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("点击NPC", new GUILayoutOption[0]))
			{
				// An ID of 0 or less, including empty text, means every NPC on the current map.
				// The map code comes from the scene, falling back to the role's stored map code
				// when the scene returns a negative value.
				int npcID = (TestGUIData.ClickNPCID == "") ? 0 : int.Parse(TestGUIData.ClickNPCID);
				int mapCode = Global.Data.GameScene.GetMapCode();
				if (mapCode < 0)
				{
					mapCode = Global.Data.roleData.MapCode;
				}
				List<int> list = new List<int>();
				if (npcID <= 0)
				{
					// The NPC list is read from mMapDataPath + "NPC/<mapCode>.xml", collecting the
					// ID attribute of every NPC element. A missing file or one with no NPC
					// elements leaves the list empty, and the loop below then does nothing.
					string filePath = this.mMapDataPath + "NPC/" + mapCode + ".xml";
					XElement xml = Global.GetXml(filePath);
					if (null != xml)
					{
						List<XElement> xElementList = Global.GetXElementList(xml, "NPC");
						if (null != xElementList)
						{
							for (int k = 0; k < xElementList.Count; k++)
							{
								XElement xElement = xElementList[k];
								int xElementAttributeValue = Global.GetXElementAttributeValue(xElement, "ID");
								list.Add(xElementAttributeValue);
							}
						}
					}
				}
				else
				{
					list.Add(npcID);
				}
				for (int k = 0; k < list.Count; k++)
				{
					npcID = list[k];
					// For each ID, the main player is sent a facing-down movement notice, and an
					// NPC sprite with that ID is added at the player's current stored position.
					Global.Data.RecvNotifyMovingResult(Global.GetMainPlayerPreSprite().GSprite, Global.MAIN_ROLE_NAME, AldaRix.GameEngine.Scene.Tools.Direction.Down.ToState(), 13, 0);
					GameSceneObject gameSceneObject = Global.AddSpriteObject(new WCPoint(Global.Data.roleData.PosX, Global.Data.roleData.PosY), npcID, GSpriteTypes.NPC, -1, 30, null, 0, 0, 60);
					// The pause runs only between NPCs, never after the last one, and only when
					// the AutoContinue config is true.
					if (k != list.Count - 1 && list.Count > 1)
					{
						if (GameInstance.Config.Read<bool>("AutoContinue"))
						{
							MUDebug.Log<string>("NPCID Flag:" + k);
							AldaRix.GameFramework.ResourceSystem.ResourcesManager.GetInstance().AsyncLoadSingleResource("/Event/asb_button_touch", 12, null);
							// Joining the current thread with a timeout waits the full 2,000 ms.
							// Because this runs inside OnGUI, each pause holds the frame for that
							// long.
							Thread.CurrentThread.Join(2000);
							MUDebug.Log<string>("NPCID Flag: Over = " + k);
						}
					}
				}
			}
			// The text field is drawn after the button, so a typed ID is used from the next click
			// on.
			TestGUIData.ClickNPCID = UnityEngine.GUILayout.TextField(TestGUIData.ClickNPCID, 9, new GUILayoutOption[]
			{
				GUILayout.Width(_width * 2 / 10)
			});
			GUILayout.EndHorizontal();
		};
		this.ActionDict["场景特效"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("场景特效", new GUILayoutOption[0]))
			{
				// Spawns the scene effect named by the text field at the main player; see AddFx.
				this.AddFx(TestGUIData.FxSceneID);
			}
			TestGUIData.FxSceneID = UnityEngine.GUILayout.TextField(TestGUIData.FxSceneID, 4, new GUILayoutOption[]
			{
				GUILayout.Width(_width * 2 / 10)
			});
			GUILayout.EndHorizontal();
		};
		this.ActionDict["UI特效"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("UI特效", new GUILayoutOption[0]))
			{
				this.AddUIFx(TestGUIData.FxUIID);
			}
			TestGUIData.FxUIID = UnityEngine.GUILayout.TextField(TestGUIData.FxUIID, 4, new GUILayoutOption[]
			{
				GUILayout.Width(_width * 2 / 10)
			});
			GUILayout.EndHorizontal();
		};
		this.ActionDict["减少耐久"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("减少耐久", new GUILayoutOption[0]))
			{
				// An empty category uses the main sprite's own CategoriyIndex, and an empty
				// percent uses 101. Non-numeric text makes int.Parse throw. If no item is equipped
				// at the mapped index, nothing is changed.
				int categoriyIndex = (TestGUIData.CategoriyIndex == "") ? Global.GetMainPlayerPreSprite().CategoriyIndex : int.Parse(TestGUIData.CategoriyIndex);
				int reducePercent = (TestGUIData.ReduceDurPro == "") ? 101 : int.Parse(TestGUIData.ReduceDurPro);
				int equipIndexByEquipCategoriy = Global.GetEquipIndexByEquipCategoriy(categoriyIndex);
				int bagIndex = 0;
				GoodsData goodsDataByEquipIndex = Global.GetGoodsDataByEquipIndex(equipIndexByEquipCategoriy, out bagIndex);
				if (null != goodsDataByEquipIndex)
				{
					Global.UpdateEquipProperties(goodsDataByEquipIndex, Global.EquipPropStrongReduce, reducePercent);
				}
			}
		};
		this.ActionDict["徽记等级"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("徽记等级", new GUILayoutOption[0]))
			{
				int hJLevel = (TestGUIData.HJLevel == "") ? 0 : int.Parse(TestGUIData.HJLevel);
				MedalManager.SetHJLevel(hJLevel);
			}
			TestGUIData.HJLevel = UnityEngine.GUILayout.TextField(TestGUIData.HJLevel, new GUILayoutOption[]
			{
				GUILayout.Width(_width * 2 / 10)
			});
			GUILayout.EndHorizontal();
		};
		this.ActionDict["刷财富值"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			TestGUIData.MoneyValue = UnityEngine.GUILayout.TextField(TestGUIData.MoneyValue, new GUILayoutOption[]
			{
				GUILayout.Width((float)(_width / 5))
			});
			// An empty, non-numeric or non-positive amount falls back to 1,000,000.
			int num = LibExt.SafeToInt32(TestGUIData.MoneyValue, 1000000);
			if (num <= 0)
			{
				num = 1000000;
			}
			// Each Get...Available call that returns 0 is treated as a failure and shows the
			// top-up message. Any other result passes silently. num is recalculated on every GUI
			// pass, so every button uses the current text.
			if (GUILayout.Button("刷绑定铜钱", new GUILayoutOption[0]))
			{
				if (Global.GetAvailableBinYinLiang(Global.GetMainPlayer(), num) == 0)
				{
					InputIcashMessageBox.Show("ICASH不足，充值1个ICASH赠送10个ICASH");
				}
			}
			if (GUILayout.Button("刷绑钻", new GUILayoutOption[0]))
			{
				if (Global.GetAvailableBinDiamond(Global.GetMainPlayer(), num) == 0)
				{
					InputIcashMessageBox.Show("ICASH不足，充值1个ICASH赠送10个ICASH");
				}
			}
			if (GUILayout.Button("清绑钻", new GUILayoutOption[0]))
			{
				// Clears the balance by deducting exactly the main player's current bound diamond
				// amount.
				Global.DoDeductGold(InstanceType.Diamond, Global.GetMainPlayer(), Global.GetMainPlayer().BinDiamond);
			}
			if (GUILayout.Button("刷阅历", new GUILayoutOption[0]))
			{
				int battleExpVal = Global.GetBattleExpVal(Global.GetMainPlayer(), 100000);
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("刷铜钱", new GUILayoutOption[0]))
			{
				if (Global.GetAvailableTongQian(Global.GetMainPlayer(), num) == 0)
				{
					InputIcashMessageBox.Show("ICASH不足，充值1个ICASH赠送10个ICASH");
				}
			}
			if (GUILayout.Button("刷ICASH礼金", new GUILayoutOption[0]))
			{
				// Writes straight into the client's role data without any call to the server.
				Global.Data.roleData.MoneyBind += num;
			}
			if (GUILayout.Button("刷荣誉", new GUILayoutOption[0]))
			{
				Global.Data.roleData.Prestige += num;
				Function_GuME.AddStateText(Global.GetMainPlayer(), StateInfoType.Prestige, num);
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("刷银两", new GUILayoutOption[0]))
			{
				if (Global.GetAvailableBinYinLiang(Global.GetMainPlayer(), num) == 0)
				{
					InputIcashMessageBox.Show("ICASH不足，充值1个ICASH赠送10个ICASH");
				}
			}
			if (GUILayout.Button("刷钻石", new GUILayoutOption[0]))
			{
				if (Global.GetAvailableBinDiamond(Global.GetMainPlayer(), num) == 0)
				{
					InputIcashMessageBox.Show("ICASH不足，充值1个ICASH赠送10个ICASH");
				}
			}
			if (GUILayout.Button("清钻石", new GUILayoutOption[0]))
			{
				Global.DoDeductGold(InstanceType.Diamond, Global.GetMainPlayer(), Global.GetMainPlayer().Diamond);
			}
			if (GUILayout.Button("刷经验", new GUILayoutOption[0]))
			{
				SpeedRobot.AddExperience((double)num);
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("刷体力", new GUILayoutOption[0]))
			{
				SpeedRobot.AddPhysicalAndChangeMapCode((long)num);
			}
			if (GUILayout.Button("刷阅历", new GUILayoutOption[0]))
			{
				Global.Data.roleData.BattleExpVal += num;
			}
			if (GUILayout.Button("刷饱食度", new GUILayoutOption[0]))
			{
				// YaYunCishu is set to 0, SaveTime is stamped with the current time in
				// milliseconds, and YaYunCishu is then set to 101. After that the bottom UI shows
				// 1000 and the value is sent to the server as 0.
				Global.Data.roleData.YaYunCishu = 0;
				Global.Data.roleData.SaveTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				Global.Data.roleData.YaYunCishu = 101;
				MainBottomUI.SetYaYunCiShu(1000);
				Supply.UpdateYaYunCiShu();
				GameInstance.Game.SendYaYunCiShu(0);
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			TestGUIData.MoneyCharge = UnityEngine.GUILayout.TextField(TestGUIData.MoneyCharge, new GUILayoutOption[]
			{
				GUILayout.Width((float)(_width / 5))
			});
			if (GUILayout.Button("充值", new GUILayoutOption[0]))
			{
				// Charging works only when the platform agent's app name is exactly "Test",
				// compared case-sensitively.
				string aPPName = PlatformAgentSwitch.getAgent().getAPPName();
				if (string.Compare(aPPName, "Test", false) == 0)
				{
					int num2 = 0;
					// Only amounts from 1 to 49,999 are accepted, and each unit adds ten to
					// Money1, so 100 adds 1,000. Anything else, including empty text, shows the
					// range message.
					if (int.TryParse(TestGUIData.MoneyCharge, out num2) && num2 > 0 && num2 < 50000)
					{
						UIChongZhiForm.ShowGetIcashSuccessFormEx(num2);
						Global.Data.roleData.Money1 += num2 * 10;
					}
					else
					{
						InputIcashMessageBox.Show("充值0~50000");
					}
				}
				else
				{
					InputIcashMessageBox.Show("充值0~50000");
				}
			}
			if (GUILayout.Button("刷技能点", new GUILayoutOption[0]))
			{
				Function_Guild.AddMoney(Global.GetMainPlayer(), InstanceType.GuildMoney, num);
			}
			if (GUILayout.Button("刷ICASH城战", new GUILayoutOption[0]))
			{
				// Reads config row 29, turns it into a rate with GetProrate, and computes an ICASH
				// award from 20,000 and the first two entries of TestGUIData.xuyuan.
				ComcfgItem comcfgItem = CacheSetManager.GetInstance().DBManager.RunDBCommand<int, ComcfgItem>(SqlCommandIndex.GetComCfgItem, 29);
				int icashExchangeRate = ComputationUtil.GetProrate(comcfgItem);
				int icashAwardByGuildResourcesVal = ComputationUtil.GetIcashAwardByGuildResourcesVal(20000, icashExchangeRate, TestGUIData.xuyuan[0], TestGUIData.xuyuan[1]);
				Global.AddToUserIcash(Global.GetMainPlayer(), icashAwardByGuildResourcesVal, 0);
			}
			if (GUILayout.Button("刷充值", new GUILayoutOption[0]))
			{
				Global.AddBindYinLiang(Global.GetMainPlayer(), num, AddJinBiType.ContriBute);
			}
			if (GUILayout.Button("刷元宝", new GUILayoutOption[0]))
			{
				SpeedRobot.AddBindJinBi((long)num);
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["刷物品"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("进入副本", new GUILayoutOption[0]))
			{
				// A sequence ID of 0 or less, including empty or non-numeric text, enters the
				// dungeon by its ID alone. A positive one sends both the ID and the sequence.
				if (LibExt.SafeToInt32(TestGUIData.FuBenSeqID, 0) <= 0)
				{
					GameInstance.Game.SpriteEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID, 0));
				}
				else
				{
					GameInstance.Game.SpriteNotifyEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID, 0), LibExt.SafeToInt32(TestGUIData.FuBenSeqID, 0));
				}
			}
			TestGUIData.FuBenID = UnityEngine.GUILayout.TextField(TestGUIData.FuBenID, 10, new GUILayoutOption[]
			{
				GUILayout.Width(_width / 10)
			});
			TestGUIData.FuBenSeqID = UnityEngine.GUILayout.TextField(TestGUIData.FuBenSeqID, 4, new GUILayoutOption[]
			{
				GUILayout.Width(_width / 10)
			});
			GUILayout.EndHorizontal();
		};
		this.ActionDict["进入副本"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// Behaves like the button in the entry above, but with text fields of default width.
			if (GUILayout.Button("进入副本", new GUILayoutOption[0]))
			{
				if (LibExt.SafeToInt32(TestGUIData.FuBenSeqID, 0) <= 0)
				{
					GameInstance.Game.SpriteEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID, 0));
				}
				else
				{
					GameInstance.Game.SpriteNotifyEnterFuBen(LibExt.SafeToInt32(TestGUIData.FuBenID, 0), LibExt.SafeToInt32(TestGUIData.FuBenSeqID, 0));
				}
			}
			TestGUIData.FuBenID = UnityEngine.GUILayout.TextField(TestGUIData.FuBenID, 10, new GUILayoutOption[0]);
			TestGUIData.FuBenSeqID = UnityEngine.GUILayout.TextField(TestGUIData.FuBenSeqID, 4, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["搜索物品名"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("搜索物品名", new GUILayoutOption[0]))
			{
				// Lists every goods ID whose title contains the search text, counts the matches
				// and measures the elapsed milliseconds from DateTime ticks. Empty search text
				// matches every title, because IndexOf of an empty string returns 0.
				long ticks = DateTime.Now.Ticks;
				StringBuilder stringBuilder = new StringBuilder();
				int matchCount = 0;
				using (Dictionary<int, GoodVO>.Enumerator enumerator = ConfigGoods.GoodsXmlNodeDict.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, GoodVO> current = enumerator.Current;
						if (current.Value.Title.IndexOf(TestGUIData.FindGoodsName) >= 0)
						{
							matchCount++;
							stringBuilder.Append(current.Key);
							stringBuilder.Append(",");
						}
					}
				}
				// TrimEnd with an empty char array trims only white space, so the trailing comma
				// after the last ID stays. The printed line is the ID list, the match count and
				// the elapsed milliseconds.
				print(stringBuilder.ToString().TrimEnd(new char[0]) + "    " + matchCount + "    " + (DateTime.Now.Ticks - ticks) / TimeSpan.TicksPerMillisecond);
			}
			TestGUIData.FindGoodsName = UnityEngine.GUILayout.TextField(TestGUIData.FindGoodsName, 8, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["商品列表"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("商品列表", new GUILayoutOption[0]))
			{
				// Joins the five sale fields with "$" and adds an empty sixth field, so the string
				// always ends in "$". For example, "1", "2", "3", "4" and "5" give "1$2$3$4$5$".
				GameInstance.Game.SpriteMarketGoodsList2(3, string.Format("{0}${1}${2}${3}${4}${5}", new object[]
				{
					TestGUIData.SaleType,
					TestGUIData.SaleID,
					TestGUIData.SaleMoney,
					TestGUIData.SaleColor,
					TestGUIData.SaleDesc,
					string.Empty
				}), 0, 4);
			}
			TestGUIData.SaleType = UnityEngine.GUILayout.TextField(TestGUIData.SaleType, 8, new GUILayoutOption[0]);
			TestGUIData.SaleID = UnityEngine.GUILayout.TextField(TestGUIData.SaleID, 8, new GUILayoutOption[0]);
			TestGUIData.SaleMoney = UnityEngine.GUILayout.TextField(TestGUIData.SaleMoney, 8, new GUILayoutOption[0]);
			TestGUIData.SaleColor = UnityEngine.GUILayout.TextField(TestGUIData.SaleColor, 8, new GUILayoutOption[0]);
			TestGUIData.SaleDesc = UnityEngine.GUILayout.TextField(TestGUIData.SaleDesc, 8, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["城战竞价"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("城战竞价", new GUILayoutOption[0]))
			{
				// The site field allows one character and the money field eight. SafeToInt32 turns
				// text that does not parse into 0 for both.
				GameInstance.Game.ChengZhanJingJia(LibExt.SafeToInt32(TestGUIData.ChengZhanBidSite, 0), LibExt.SafeToInt32(TestGUIData.ChengZhanBidMoney, 0));
			}
			TestGUIData.ChengZhanBidSite = UnityEngine.GUILayout.TextField(TestGUIData.ChengZhanBidSite, 1, new GUILayoutOption[0]);
			TestGUIData.ChengZhanBidMoney = UnityEngine.GUILayout.TextField(TestGUIData.ChengZhanBidMoney, 8, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["城战奖励"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("城战奖励", new GUILayoutOption[0]))
			{
				GameInstance.Game.GetChengZhanDailyAwards();
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["进入城战"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("进入城战", new GUILayoutOption[0]))
			{
				ChengZhanMgr.ShowChengZhanForm();
			}
		};
		this.ActionDict["自动跑主线任务"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("自动跑主线任务", new GUILayoutOption[0]))
			{
				// Sets PlayGuideManager.gmRun before starting the test client, on every click.
				PlayGuideManager.gmRun = true;
				new TestClient().Main(null);
			}
		};
		this.ActionDict["设置光幕"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("设置光幕", new GUILayoutOption[0]))
			{
				int guangMuID = LibExt.SafeToInt32(TestGUIData.GuangMuID, 0);
				// A non-negative ID sets one light curtain. A negative one, such as "-1", which
				// fits the two-character field, sets them all. Empty or non-numeric text falls
				// back to 0 and so targets curtain 0.
				if (guangMuID >= 0)
				{
					Global.Data.GameScene.SetGuangMuState(guangMuID, LibExt.SafeToInt32(TestGUIData.GuangMuState, 0), true, -1);
				}
				else
				{
					Global.Data.GameScene.SetGuangMuStateAll(LibExt.SafeToInt32(TestGUIData.GuangMuState, 0));
				}
			}
			TestGUIData.GuangMuID = UnityEngine.GUILayout.TextField(TestGUIData.GuangMuID, 2, new GUILayoutOption[0]);
			TestGUIData.GuangMuState = UnityEngine.GUILayout.TextField(TestGUIData.GuangMuState, 1, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["设置活动次数"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("设置活动次数", new GUILayoutOption[0]))
			{
				int dailyActivity = LibExt.SafeToInt32(TestGUIData.DailyActive, 0);
				// Negative values are ignored. Empty or non-numeric text becomes 0, which is
				// written.
				if (dailyActivity >= 0)
				{
					Global.Data.roleData.DailyActivity = dailyActivity;
				}
			}
		};
		this.ActionDict["罗兰城主"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("罗兰城主", new GUILayoutOption[0]))
			{
				GameInstance.Game.GetLuoLanChengZhuInfo();
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["罗兰城战结果"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("罗兰城战结果", new GUILayoutOption[0]))
			{
				GameInstance.Game.GetLuoLanCityWarResult();
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["狼魂领域结果"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("狼魂领域结果", new GUILayoutOption[0]))
			{
				GameInstance.Game.GetLangHunWarResult();
			}
			GUILayout.EndHorizontal();
		};
		this.ActionDict["隐身和瞬移"] = delegate(string[] nTransferString26)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("隐身和瞬移", new GUILayoutOption[0]))
			{
				// Writes the map code straight into the session's role data and moves the sprite
				// found as "Leader" to the typed coordinates. Any field that does not parse
				// becomes 0.
				GameInstance.Game.CurrentSession.roleData.MapCode = LibExt.SafeToInt32(TestGUIData.CheatMapCode, 0);
				GSprite gSprite = Global.FindSprite("Leader");
				gSprite.Coordinate = new Point(LibExt.SafeToInt32(TestGUIData.CheatPosX, 0), LibExt.SafeToInt32(TestGUIData.CheatPosY, 0));
			}
			TestGUIData.CheatMapCode = UnityEngine.GUILayout.TextField(string.Empty + TestGUIData.CheatMapCode, 5, new GUILayoutOption[0]);
			TestGUIData.CheatPosX = UnityEngine.GUILayout.TextField(string.Empty + TestGUIData.CheatPosX, 5, new GUILayoutOption[0]);
			TestGUIData.CheatPosY = UnityEngine.GUILayout.TextField(string.Empty + TestGUIData.CheatPosY, 5, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
		};
		this.ActionDict["场景障碍物和安全区"] = delegate(string[] nTransferString26)
		{
			if (GUILayout.Button("场景障碍物和安全区", new GUILayoutOption[0]))
			{
				// Flips the terrain overlay: it closes when open, and otherwise opens with the
				// main sprite's cell thickness.
				bool isOpen = TerrainSpriteCtrl.GetInstance().IsOpen;
				if (isOpen)
				{
					TerrainSpriteCtrl.GetInstance().Close();
				}
				else
				{
					TerrainSpriteCtrl.GetInstance().Open(Global.GetMainPlayerPreSprite().GSprite.CellThickness, 0);
				}
			}
		};
	}

	/// <summary>
	/// Returns up to 50 configured IDs, starting at the first space-separated token of
	/// TestGUIData.NPCID, with each ID followed by a space. With NPCID "100 abc" and only 100, 102
	/// and 105 configured, it returns "100 102 105 ". Monsters are checked against ConfigMonsters
	/// and NPCs against ConfigNPCs. Any other type scans the whole range and returns an empty
	/// string.
	/// </summary>
	private string CollectConfiguredIDs(GSpriteTypes type)
	{
		// A first token that does not parse, or an empty NPCID, starts the scan at 0.
		int startID = (TestGUIData.NPCID.Split(new char[]
		{
			' '
		}).Length <= 0) ? 0 : LibExt.SafeToInt32(TestGUIData.NPCID.Split(new char[]
		{
			' '
		})[0], 0);
		List<int> list = new List<int>();
		// The scan covers at most 10,000,000 consecutive IDs and stops early once 50 are found.
		for (int i = 0; i < 10000000; i++)
		{
			int item = startID + i;
			if (type == GSpriteTypes.Monster)
			{
				if (ConfigMonsters.MonsterXmlNode.ContainsKey(item))
				{
					list.Add(item);
					if (list.Count >= 50)
					{
						break;
					}
				}
			}
			else if (type == GSpriteTypes.NPC)
			{
				if (ConfigNPCs.NPCVODict.ContainsKey(item))
				{
					list.Add(item);
					if (list.Count >= 50)
					{
						break;
					}
				}
			}
		}
		string ids = string.Empty;
		foreach (int id in list)
		{
			ids = ids + id + " ";
		}
		return ids;
	}

	public void OnF1new()
	{
	}

	/// <summary>
	/// Hides the panel and resets paging. Clearing the static init also makes the next F1 rebuild
	/// propertyName and ActionDict.
	/// </summary>
	public void off()
	{
		init = false;
		showMenu = false;
		PanelIndex = 0;
	}

	/// <summary>
	/// Handles one F1 press. It initialises on first use, ignores presses that come too fast,
	/// advances PanelIndex, and on page 1 reloads gmlist.txt when the file has changed. Update
	/// calls off afterwards if the index has run past the last page.
	/// </summary>
	public void OnF1()
	{
		if (!init)
		{
			init = true;
			// Runs once per open cycle. It reads every ExtPropIndexes entry in file order into
			// propertyName, then seeds two TestGUIData fields from the role's name and faction
			// before building ActionDict.
			XElement gameResXml = Global.GetGameResXml("Config/ExtPropIndexes.xml");
			List<XElement> xElementList = Global.GetXElementList(gameResXml, "ExtPropIndexes");
			PlayZone.propertyName = new string[xElementList.Count];
			string description = string.Empty;
			for (int i = 0; i < xElementList.Count; i++)
			{
				XElement xml = xElementList[i];
				description = Global.GetXElementAttributeStr(xml, "Description");
				if (Global.GetXElementAttributeStr(xml, "Percent").Equals("1"))
				{
					description += "%";
				}
				PlayZone.propertyName[i] = description;
			}
			TestGUIData.pkking = GetFormatRoleName(Global.Data.roleData) + string.Empty;
			TestGUIData.luolan = Global.Data.roleData.Faction + string.Empty;
			InitActions();
		}
		// Presses less than 0.2 seconds after the last accepted one are ignored, so a held or
		// bouncing key does not flip through several pages at once. The time is read from
		// Time.realtimeSinceStartup, so a time scale set from this menu does not hold it.
		if (Time.realtimeSinceStartup - lastF1Time[0] < 0.2f)
		{
			return;
		}
		lastF1Time[0] = Time.realtimeSinceStartup;
        //根据多次按F1的情况，调整显示不同的界面，首页和ActionDict中的内容
		if (!showMenu)
		{
			// A closed panel always opens on page 1, and an open one moves forward a page. With
			// three pages, presses show pages 1, 2 and 3, and the fourth press leaves PanelIndex
			// at 4, which Update turns into off().
			if (PanelIndex == 0)
			{
				//   如果页面序号为0，令页面序号为1
				PanelIndex++;
			}
		}
		else
		{
			//   页面序号增1
			PanelIndex++;
		}
		if (PanelIndex != 0)
		{
			showMenu = true;
            MUDebug.Log<string>("第一页GM不显示：1");
		}
		else
		{
			//   如果页面序号等于0，关掉GM页面
			off();
		}
		// The file is checked only when landing on page 1. Edits made while later pages are shown
		// are picked up on the next pass through page 1.
		if (PanelIndex == 1)
		{
            MUDebug.Log<string>("第一页GM不显示：2");
			bool gmListChanged = false;
            //读取gmlist.txt文件，code就是txt里面的命令
			if (File.Exists(UnityEngine.Application.dataPath + "/Resources/gmlist.txt"))
			{
                MUDebug.Log<string>("第一页GM不显示：3");
				// The file is hashed each time page 1 is reached, but it is parsed again only when
				// the hash differs from the stored one. If the file is missing, the stored pages
				// are kept.
				string md5 = MD5Helper.get_md5_string(File.ReadAllBytes(UnityEngine.Application.dataPath + "/Resources/gmlist.txt"));
				if (gmListMd5 != md5)
				{
                    MUDebug.Log<string>("第一页GM不显示：4----" + md5);
					gmListMd5 = md5;
					gmListChanged = true;
                    //读取gmlist.txt文件，code就是txt里面的命令
					testcode = File.ReadAllLines(UnityEngine.Application.dataPath + "/Resources/gmlist.txt", Encoding.Default);
				}
			}
			if (gmListChanged)
			{
                MUDebug.Log<string>("第一页GM不显示：5");
				// Both lists are cleared together and grown together below, so page n and its
				// scroll position always share an index.
				PanelPosionList.Clear();
				PanelItemlist.Clear();
				// Rows read before the first "#panel" line go into this list, which is never added
				// to PanelItemlist, so they do not appear on any page.
				List<string[]> list = new List<string[]>();
                //测试脚本数组
				for (int i = 0; i < testcode.Length; i++)
				{
                    MUDebug.Log<string>("第一页GM不显示：6");
                    //测试脚本，以‘,’分割所有命令
					string[] fields = testcode[i].Split(new char[]
					{
						','
					});
					// Lines whose first field is empty or a single character are skipped. A line
					// starting with "#" that is not exactly "#panel", including "##" lines, is
					// also ignored, and every other line becomes a row of the latest page.
					if (!string.IsNullOrEmpty(fields[0]) && fields[0].Length >= 2)
					{
						if (fields[0] == "#panel")
						{
                            //如果#panel则创建一个编辑页面
                            MUDebug.Log<string>("第一页GM不显示：7");
							list = new List<string[]>();
							PanelItemlist.Add(list);
							PanelPosionList.Add(default(Vector2));
						}
						else if (fields[0][0] == '#')
						{
							if (fields[0].StartsWith("##"))
							{
							}
						}
						else
						{
							//   命令的具体处理放在list里面
							list.Add(fields);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds a blank row h pixels high. OnGUI puts 2 pixels between command rows this way.
	/// </summary>
	private void spacing(int h)
	{
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Label(string.Empty, new GUILayoutOption[]
		{
			GUILayout.Height(h)
		});
		GUILayout.EndHorizontal();
	}

   /// <summary>
   /// Maps an excellence level from 1 to 4 to an ID string, using one table for categories 37 and
   /// 38 and another for all others. For example, category 37 with "3" gives "300", and category 10
   /// with "3" gives "400". Any other number gives an empty string, a null string converts to 0 and
   /// so also gives empty, and non-numeric text makes Convert.ToInt32 throw.
   /// </summary>
   public string chongsheng(int categoriy , string excelence)
   {
        string FriendlyMonsterID=string.Empty;
    
        if (categoriy == 37 || categoriy == 38)
        {
            switch (System.Convert.ToInt32(excelence))
            {
                case 1:
                    FriendlyMonsterID = "500";
                    break;
                case 2:
                    FriendlyMonsterID = "301";
                    break;
                case 3:
                    FriendlyMonsterID = "300";
                    break;
                case 4:
                    FriendlyMonsterID = "100";
                    break;
            }
        }
        else
        {
            switch (System.Convert.ToInt32(excelence))
            {
                case 1:
                    FriendlyMonsterID = "501";
                    break;
                case 2:
                    FriendlyMonsterID = "401";
                    break;
                case 3:
                    FriendlyMonsterID = "400";
                    break;
                case 4:
                    FriendlyMonsterID = "200";
                    break;
            }
        }
        return FriendlyMonsterID;
   }

    public PlayZone()
    {
        // Creates the collections that OnF1 and OnGUI fill and read, so they exist before the
        // first F1 press.
        ActionDict = new Dictionary<string, Action<string[]>>();
        PanelItemlist = new List<List<string[]>>();
        PanelPosionList = new List<Vector2>();
        // 上次翻页时间从 -1 秒开始, 开场的第一次 F1 不被 0.2 秒的间隔挡住
        lastF1Time = new float[] { -1f };
    }

    /// <summary>
    /// F1 翻页; 翻过最后一页回到第 0 页, 关闭面板. 刷出的掉落物品({ID, 物品ID, 0})落在主角身边
    /// </summary>
    private void Update()
    {
        if (UnityEngine.Input.GetKeyDown(KeyCode.F1))
        {
            OnF1();
            // Moving past the last page closes the panel. A missing or page-less gmlist.txt closes
            // it on the very first press, because page 1 is already greater than a count of 0.
            if (PanelIndex > PanelItemlist.Count)
            {
                off();
            }
        }
        // Consumes the queue filled by the drop entry. Entry i is placed i + 1 units along x from
        // the main player, named from its loot ID and goods ID, and the queue is then cleared so
        // each drop is created only once.
        if (null != loadLoot)
        {
            for (int i = 0; i < loadLoot.Count; i++)
            {
                GameObject drop = new GameObject("Loot_" + loadLoot[i][0] + "_" + loadLoot[i][1]);
                drop.transform.SetParent(AldaRix.GameEngine.Object.ObjectsManager.Root.transform, false);
                drop.transform.position = sprite.transform.position + new Vector3(i + 1, 0f, 0f);
            }
            loadLoot = null;
        }
    }

    /// <summary>
    /// 画当前页: 每行调用 ActionDict[命令名](这一行的各字段)
    /// </summary>
    private void OnGUI()
    {
        if (!showMenu)
        {
            return;
        }
        // The area starts at 2% of the width and 5% of the height and is 32% wide and 87.5% tall.
        // At 1920 by 1080 that is x 38, y 54, width 614 and height 945.
        GUILayout.BeginArea(new Rect(Screen.width / 50, Screen.height / 20, Screen.width * 32 / 100, Screen.height * 7 / 8));
        // The returned position is stored back so scrolling on this page persists between frames
        // and is kept separately from the other pages.
        PanelPosionList[PanelIndex - 1] = GUILayout.BeginScrollView(PanelPosionList[PanelIndex - 1], new GUILayoutOption[0]);
        GUILayout.Label("GM " + PanelIndex + "/" + PanelItemlist.Count, new GUILayoutOption[0]);
        foreach (string[] item in PanelItemlist[PanelIndex - 1])
        {
            // A row whose first field is not a key of ActionDict makes the dictionary indexer
            // throw KeyNotFoundException, which stops drawing the rest of the page for that pass.
            ActionDict[item[0]](item);
            spacing(2);
        }
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Queue of pending drops as {loot ID, goods ID, 0} arrays. The drop entry sets it and Update
    /// empties it.
    /// </summary>
    public static List<int[]> loadLoot;

    /// <summary>
    /// Flipped by the quick-menu entry. Nothing else in this code reads it.
    /// </summary>
    private bool isShowF1Btn;

    /// <summary>
    /// Flipped on each click of the reconnect entry.
    /// </summary>
    private bool isForceReconnect;

    /// <summary>
    /// Reset to 0 by the feature-open entry after each click.
    /// </summary>
    private int menuSegmentCount;

    /// <summary>
    /// Evaluated when PlayZone is constructed. The click-NPC entry appends
    /// "NPC/&lt;mapCode&gt;.xml" to this path.
    /// </summary>
    private string mMapDataPath = UnityEngine.Application.dataPath + "/GameRes/Map/";

    // 最近一次攻击结果(伤害数字用)
    private SpriteAttackResultData result = new SpriteAttackResultData();

    // 主角的场景对象
    private GameSceneObject sprite
    {
        get { return Global.GetMainPlayer(); }
    }

    /// <summary>
    /// Returns the role name unchanged. OnF1 copies it into TestGUIData.pkking.
    /// </summary>
    private string GetFormatRoleName(RoleData roleData)
    {
        return roleData.RoleName;
    }

    /// <summary>
    /// 把配置 xml 解出到可写目录(persistentDataPath/GameRes/Config)
    /// </summary>
    private void GetUnzipXMLFiles()
    {
        // Copies every XML under dataPath/GameRes/Config, including subfolders, to the same
        // relative path under the persistent data path, creating folders as needed and overwriting
        // existing files. For example, from/a/b.xml lands at to/a/b.xml.
        string from = UnityEngine.Application.dataPath + "/GameRes/Config";
        string to = UnityEngine.Application.persistentDataPath + "/GameRes/Config";
        foreach (string file in Directory.GetFiles(from, "*.xml", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    /// <summary>
    /// 日常活跃分类是否已随主线开放: 配置的 TaskID 不大于已完成的主线任务
    /// </summary>
    private bool IsCanOpenCategoryByMainTaskID(int categoriy)
    {
        XElement item = MainStateUI.GetDailyActiveItem(categoriy);
        // A category with no config item counts as closed. With a TaskID of 120 and a completed
        // main task of 150 it is open, and with a completed task of 100 it is not.
        return null != item && Global.Data.roleData.CompletedMainTaskID >= Global.GetXElementAttributeInt(item, "TaskID");
    }

    /// <summary>
    /// 主角位置的场景特效 Fx_ID(Prefabs/Effect/ID, 缺美术资源时是空白占位)
    /// </summary>
    private void AddFx(string fxID)
    {
        // The effect is created under the object root, named "Fx_" plus the ID, and moved to the
        // main player's position at the time of the click. It does not follow the player
        // afterwards.
        GameObject fx = NGUITools.AddChild(AldaRix.GameEngine.Object.ObjectsManager.Root.transform.gameObject, Resources.Load("Prefabs/Effect/" + fxID) as GameObject);
        fx.name = "Fx_" + fxID;
        fx.transform.position = Global.GetMainPlayer().transform.position;
    }

    /// <summary>
    /// 界面特效 UIFx_ID(Prefabs/UIEffect/ID), 挂在界面 Root 下
    /// </summary>
    private void AddUIFx(string fxID)
    {
        // Parented under this PlayZone's Root and named "UIFx_" plus the ID. Unlike AddFx, it is
        // not given a position.
        GameObject fx = NGUITools.AddChild(Root.gameObject, Resources.Load("Prefabs/UIEffect/" + fxID) as GameObject);
        fx.name = "UIFx_" + fxID;
    }

    /// <summary>
    /// 界面上的主角模型 UIModel(按职业加载 Prefabs/Role/职业), 再次调用时替换
    /// </summary>
    public static void CreateUIModel()
    {
        Transform root = GData.GlobalPlayZone.Root.transform;
        Transform old = root.Find("UIModel");
        if (null != old)
        {
            // Destroy is deferred to the end of the frame, so the old model is detached first.
            // That way a later Find in the same frame cannot return it in place of the new model.
            old.parent = null;
            UnityEngine.Object.Destroy(old.gameObject);
        }
        NGUITools.AddChild(root.gameObject, Resources.Load("Prefabs/Role/" + Global.Data.roleData.Occupation) as GameObject).name = "UIModel";
    }

    private static GameObject goodsModel;

    /// <summary>
    /// 物品模型: 场景里只留一个, 名字带物品ID、强化、颜色和强化对应的着色
    /// </summary>
    public static void AddResByGoodsData(GoodsData goodsData)
    {
        // Only one goods model is kept. The previous one is destroyed, and the new object's name
        // records goods ID, forge, color and shader IDs, such as GoodsModel_1001_5_2_ followed by
        // the shader value.
        UnityEngine.Object.Destroy(goodsModel);
        goodsModel = new GameObject(string.Format("GoodsModel_{0}_{1}_{2}_{3}", goodsData.GoodsID, goodsData.Forge, goodsData.Color, Global.GetGoodsShaderIDsByID(goodsData.GoodsID, goodsData.Forge)));
    }

    /// <summary>
    /// 服务器发来的副本奖励: 物品按 ID/数量 与所得经验显示在副本奖励窗口
    /// </summary>
    public static void OnGetFuBenRewardsFromServer(int fuBenID, List<List<GoodsData>> goodsList, int exp)
    {
        List<List<GoodsPackItem>> list = new List<List<GoodsPackItem>>();
        foreach (List<GoodsData> goods in goodsList)
        {
            // Each server group becomes a display group of goods ID and count, in the same order.
            // The experience is appended as text after the localized label.
            list.Add(goods.ConvertAll(g => new GoodsPackItem { GoodsID = g.GoodsID, GoodsNum = g.GCount }));
        }
        CopyMapManager.ShowFuBenResultInfo(fuBenID, new object[] { list, Global.GetLang("经验") + exp });
    }

    /// <summary>
    /// 13 套套装, 每套三个角色各一件(物品ID基数 101、151、122), 都放进背包
    /// </summary>
    public static void AddAllSuitItemsInPack()
    {
        // Adds 39 items in all: IDs 101 to 113, 151 to 163 and 122 to 134.
        for (int k = 0; k < 13; k++)
        {
            BuyGoodsManager.AddGoodsInPack(101 + k, GameManager.MainPlayerID);
            BuyGoodsManager.AddGoodsInPack(151 + k, GameManager.MainPlayerID);
            BuyGoodsManager.AddGoodsInPack(122 + k, GameManager.MainPlayerID);
        }
    }

    /// <summary>
    /// 一键回收: 背包里没穿的装备都交给服务器回收, 并从背包拿掉
    /// </summary>
    public static void AutoRecolectGoodsPackGoods()
    {
        List<GoodsData> goods = Global.GetRoleGoodsList(GameManager.MainPlayerID);
        List<int> ids = new List<int>();
        // Walks backwards so that RemoveAt does not shift items not yet visited. Inserting at
        // index 0 keeps the collected IDs in their original list order. Only unused items at site
        // 0 that are equipment are taken.
        for (int i = goods.Count - 1; i >= 0; i--)
        {
            if (goods[i].Using <= 0 && 0 == goods[i].Site && Global.IsEquip(goods[i].GoodsID))
            {
                ids.Insert(0, goods[i].Id);
                goods.RemoveAt(i);
            }
        }
        if (ids.Count > 0)
        {
            // The IDs are sent as one comma-joined string, and only when at least one was found.
            GameInstance.Game.SpriteRecycleGoods(string.Join(",", ids));
        }
    }

    /// <summary>
    /// 主角的每个技能都向服务器发一次攻击(原地, 无目标)
    /// </summary>
    public static void SendAllSkillToServer()
    {
        if (null == Global.Data.roleData.SkillDataList)
        {
            return;
        }
        GSprite leader = Global.GetMainPlayer().GSprite;
        foreach (SkillData skill in Global.Data.roleData.SkillDataList)
        {
            // Each skill is sent as an attack from the leader, with no target, at the leader's
            // current coordinate.
            Global.DoInjure2(leader, null, leader.Coordinate, skill.SkillID);
        }
    }

    /// <summary>
    /// 用第一个技能每秒攻击 10 次, 共 10 秒; 没有技能时不发
    /// </summary>
    public static void Send10ASecondSkillBy10Seconds()
    {
        if (null == Global.Data.roleData.SkillDataList || 0 == Global.Data.roleData.SkillDataList.Count)
        {
            return;
        }
        // The sender is set to 10 attacks per second and 100 in total, which covers 10 seconds. It
        // uses only the first skill in the list and lives on a new GameObject named "SkillSender".
        SkillSender sender = new GameObject("SkillSender").AddComponent<SkillSender>();
        sender.MagicCode = Global.Data.roleData.SkillDataList[0].SkillID;
        sender.PerSecond = 10;
        sender.Total = 100;
    }
}
