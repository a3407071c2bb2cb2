/*
 * Sends commands to the game server over one TCP connection that is opened lazily. The command
 * methods pass their arguments to SendFields, which joins them with ':' as UTF-8 text; SendCMD
 * serializes an object with protobuf-net instead. Both paths end in Send, which builds the frame
 * and writes it while holding sendLock, so frames from different threads never interleave. A
 * failed write drops only that command and closes the connection, and the next send reconnects.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using ProtoBuf;
using UnityEngine;
using AldaRix.Drawing;
using AldaRix.GameEngine.Logic;
using Server.Data;

namespace AldaRix.GameEngine.Network
{
    // Command channel to the game server. Frame: int32 length of the rest, int32 command id (GameCmds),
    // byte body kind (0: the fields as UTF-8 text joined by ':', 1: a protobuf-net body), body; little-endian.
    public class GameClient
    {
        public const byte TextBody = 0;

        public const byte ProtoBody = 1;

        private readonly GameConfig config;

        /// <summary>
        /// Guards the client field and each frame's writes; Close takes it too, so the socket is
        /// never closed in the middle of a frame.
        /// </summary>
        private readonly object sendLock = new object();

        private TcpClient client;

        /// <summary>
        /// Its roleData reads and writes the role held in Global.Data.
        /// </summary>
        public GameSession CurrentSession = new GameSession();

        public PlayerStates MainPlayerState;

        public GameClient(GameConfig config)
        {
            this.config = config;
        }

        public void SpriteModGoods(int modType, int id, int goodsID, int isUsing, int site, int gcount, int bagIndex)
        {
            SendFields(GameCmds.SpriteModGoods, modType, id, goodsID, isUsing, site, gcount, bagIndex);
        }

        public void SpriteUseGoods(int id, int goodsID, int count)
        {
            SendFields(GameCmds.SpriteUseGoods, id, goodsID, count);
        }

        public void SendActivateFashion(int id)
        {
            SendFields(GameCmds.SendActivateFashion, id);
        }

        public void SendActiveShiPin(int goodsID, int id)
        {
            SendFields(GameCmds.SendActiveShiPin, goodsID, id);
        }

        public void SendTOUseTaLuopaiSuiPian(int id, int goodsID, int count)
        {
            SendFields(GameCmds.SendTOUseTaLuopaiSuiPian, id, goodsID, count);
        }

        public void SpriteSetSystemOpenParams(int type)
        {
            // Sets the bit for type locally before sending, e.g. type 3 ORs in 8. The bit stays
            // set even if the send is dropped, and because C# masks int shift counts to five bits,
            // type 33 sets the same bit as type 1.
            CurrentSession.roleData.SystemOpenValue |= 1 << type;
            SendFields(GameCmds.SpriteSetSystemOpenParams, type);
        }

        public void SpriteAttack(Point attackerPos, int enemyID, Point targetPos, Point enemyPos, int magicCode)
        {
            SendFields(GameCmds.SpriteAttack, attackerPos.X, attackerPos.Y, enemyID, targetPos.X, targetPos.Y, enemyPos.X, enemyPos.Y, magicCode);
        }

        public void SpriteAttack2(int roleID, Point attackerPos, int enemyID, Point targetPos, Point enemyPos, int magicCode)
        {
            // Same field order as SpriteAttack with the role ID in front, making nine fields.
            SendFields(GameCmds.SpriteAttack2, roleID, attackerPos.X, attackerPos.Y, enemyID, targetPos.X, targetPos.Y, enemyPos.X, enemyPos.Y, magicCode);
        }

        public void SpriteCopyTeam(TeamCmds teamCmd)
        {
            // The team command travels as its integer value.
            SendFields(GameCmds.SpriteCopyTeam, (int)teamCmd);
        }

        public void SpriteTaskTransport(int mapCode, int toX, int toY, int taskID)
        {
            SendFields(GameCmds.SpriteTaskTransport, mapCode, toX, toY, taskID);
        }

        public void SendEquipHintCmd(int goodType, int quality, int state, string extra)
        {
            SendFields(GameCmds.SendEquipHintCmd, goodType, quality, state, extra);
        }

        public void SendSkillBagData(int bagIndex, int skillID)
        {
            SendFields(GameCmds.SendSkillBagData, bagIndex, skillID);
        }

        public void EnterKuaFuMap(int line, int mapCode, int toX, int toY)
        {
            SendFields(GameCmds.EnterKuaFuMap, line, mapCode, toX, toY);
        }

        public void TimeSynchronizationByClient()
        {
            // Sends the local clock in milliseconds, converted from 100-nanosecond ticks by
            // dividing by 10,000.
            SendFields(GameCmds.TimeSynchronizationByClient, DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
        }

        public void SpriteEnterFuBen(int fuBenID)
        {
            SendFields(GameCmds.SpriteEnterFuBen, fuBenID);
        }

        public void SpriteNotifyEnterFuBen(int fuBenID, int fuBenSeqID)
        {
            SendFields(GameCmds.SpriteNotifyEnterFuBen, fuBenID, fuBenSeqID);
        }

        public void SpriteMarketGoodsList2(int pageType, string filter, int startIndex, int count)
        {
            SendFields(GameCmds.SpriteMarketGoodsList2, pageType, filter, startIndex, count);
        }

        public void ChengZhanJingJia(int site, int money)
        {
            SendFields(GameCmds.ChengZhanJingJia, site, money);
        }

        public void GetChengZhanDailyAwards()
        {
            SendFields(GameCmds.GetChengZhanDailyAwards);
        }

        public void GetLuoLanChengZhuInfo()
        {
            SendFields(GameCmds.GetLuoLanChengZhuInfo);
        }

        public void GetLuoLanCityWarResult()
        {
            SendFields(GameCmds.GetLuoLanCityWarResult);
        }

        public void GetLangHunWarResult()
        {
            SendFields(GameCmds.GetLangHunWarResult);
        }

        public void SendYaYunCiShu(int count)
        {
            SendFields(GameCmds.SendYaYunCiShu, count);
        }

        public void SpriteGetGoodsList(int refresh, int goodsID)
        {
            SendFields(GameCmds.SpriteGetGoodsList, refresh, goodsID);
        }

        public void SpriteRecycleGoods(string dbIDs)
        {
            SendFields(GameCmds.SpriteRecycleGoods, dbIDs);
        }

        // The command id is the GameCmds member named after the class T.
        public void SendCMD<T>(T cmd)
        {
            // Serializing into memory first means the body length is known before the frame header
            // is written.
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, cmd);
            // Enum.Parse throws when GameCmds has no member spelled exactly like T, and that
            // happens before Send's try block. A class named BloodCastleAwardCmd, for example,
            // maps to id 300.
            Send((GameCmds)Enum.Parse(typeof(GameCmds), typeof(T).Name), ProtoBody, ms.ToArray());
        }

        private void SendFields(GameCmds cmd, params object[] fields)
        {
            // Fields use their default ToString text, so a bool becomes True or False and no
            // fields give an empty body. String fields must not contain ':', because the joined
            // text has no escaping.
            Send(cmd, TextBody, Encoding.UTF8.GetBytes(string.Join(":", fields)));
        }

        // Connects on the first send; an unreachable server only logs and drops the command.
        private void Send(GameCmds cmd, byte kind, byte[] body)
        {
            lock (sendLock)
            {
                try
                {
                    if (null == client)
                    {
                        // Host and port are read from GameConfig on the first send and again after
                        // any failure has reset client; a missing key reads as null or 0.
                        client = new TcpClient(config.Read<string>("ServerHost"), config.Read<int>("ServerPort"));
                    }
                    // The writer is not disposed, because disposing a BinaryWriter would close the
                    // network stream under it.
                    BinaryWriter writer = new BinaryWriter(client.GetStream());
                    // The length counts everything after itself: 4 bytes of command id, 1 kind
                    // byte and the body, e.g. a 6-byte body gives 11.
                    writer.Write(5 + body.Length);
                    writer.Write((int)cmd);
                    writer.Write(kind);
                    writer.Write(body);
                    writer.Flush();
                }
                catch (Exception ex)
                {
                    Debug.Log("GameClient: " + cmd + " dropped, " + ex.Message);
                    // Close takes sendLock again, which works because C# locks are re-entrant for
                    // the thread that holds them; resetting client makes the next send reconnect.
                    Close();
                }
            }
        }

        public void Close()
        {
            lock (sendLock)
            {
                if (null != client)
                {
                    client.Close();
                    client = null;
                }
            }
        }
    }
}
