// Stand-in for the game server: listens on the host and port of Assets/Settings.txt and prints one line per
// command received (frame as written by AldaRix.GameEngine.Network.GameClient). No game logic.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AldaRix.GameEngine.Network;
using ProtoBuf;

namespace GameServerStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            GameConfig config = new GameConfig();
            TcpListener listener = new TcpListener(IPAddress.Parse(config.Read<string>("ServerHost")), config.Read<int>("ServerPort"));
            listener.Start();
            Console.WriteLine("GameServer stand-in listening on " + listener.LocalEndpoint);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            string who = client.Client.RemoteEndPoint.ToString();
            Console.WriteLine(who + " connected");
            try
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                while (true)
                {
                    int length = reader.ReadInt32();
                    GameCmds cmd = (GameCmds)reader.ReadInt32();
                    byte kind = reader.ReadByte();
                    byte[] body = reader.ReadBytes(length - 5);
                    Console.WriteLine(who + " " + cmd + "(" + (int)cmd + ") " + (GameClient.TextBody == kind ? "fields: " + Encoding.UTF8.GetString(body) : DescribeProto(body)));
                }
            }
            catch (EndOfStreamException)
            {
                Console.WriteLine(who + " disconnected");
            }
            catch (IOException ex)
            {
                Console.WriteLine(who + " closed: " + ex.Message);
            }
        }

        // Decodes a protobuf body field by field with protobuf-net's reader (no schema: field number = value).
        private static string DescribeProto(byte[] body)
        {
            StringBuilder sb = new StringBuilder("protobuf " + body.Length + " bytes:");
            ProtoReader.State state = ProtoReader.State.Create(new ReadOnlyMemory<byte>(body), null);
            try
            {
                int field;
                while ((field = state.ReadFieldHeader()) > 0)
                {
                    sb.Append(" " + field + "=");
                    switch (state.WireType)
                    {
                        case WireType.Varint: sb.Append(state.ReadInt64()); break;
                        case WireType.Fixed64: sb.Append(state.ReadDouble()); break;
                        case WireType.Fixed32: sb.Append(state.ReadSingle()); break;
                        case WireType.String: sb.Append(state.ReadString()); break;
                        default: state.SkipField(); sb.Append("?"); break;
                    }
                }
            }
            finally
            {
                state.Dispose();
            }
            return sb.ToString();
        }
    }
}
