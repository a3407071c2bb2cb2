/*
 * TestServer points the client's ServerPort at a loopback listener and decodes each frame the
 * client sends into a command id, body kind and body. Each read waits at most five seconds, and
 * Dispose writes the old port back. The network test sends one text command and one protobuf
 * command and checks that both arrive in order, with their fields intact.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using ProtoBuf;
using Server.Data;
using Xunit;

namespace Game.Tests
{
    // The game server for a test: a loopback listener on a free port that the client's Config points at.
    internal sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, which the constructor then writes
        /// into the config.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the port in use
        /// before it is overwritten.
        /// </summary>
        private readonly int oldPort = GameInstance.Config.Read<int>("ServerPort");

        private TcpClient accepted;

        private BinaryReader reader;

        public TestServer()
        {
            listener.Start();
            // The existing client connection is closed before the port changes; Next expects the
            // client to connect to this listener.
            GameInstance.Game.Close();
            GameInstance.Config.Write("ServerPort", ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        public (GameCmds cmd, byte kind, byte[] body) Next()
        {
            if (null == reader)
            {
                // The connection is accepted lazily on the first read and fails the test if the
                // client does not connect within five seconds.
                Task<TcpClient> accept = listener.AcceptTcpClientAsync();
                Assert.True(accept.Wait(5000), "the client did not connect");
                accepted = accept.Result;
                accepted.ReceiveTimeout = 5000;
                reader = new BinaryReader(accepted.GetStream());
            }
            // Each frame is a little-endian int32 length covering the command id and the kind
            // byte, then the body: a 17-byte body gives a length of 22.
            int length = reader.ReadInt32();
            return ((GameCmds)reader.ReadInt32(), reader.ReadByte(), reader.ReadBytes(length - 5));
        }

        public string NextFields(GameCmds expected)
        {
            var (cmd, kind, body) = Next();
            Assert.Equal((expected, GameClient.TextBody), (cmd, kind));
            return Encoding.UTF8.GetString(body);
        }

        // True when nothing more arrives within a moment.
        public bool Silent()
        {
            GameInstance.Game.Close();
            // If the client never connected, silence means no pending connection; otherwise a read
            // returning 0 bytes means the client closed without sending more, and a read timeout
            // throws.
            return null == reader ? !listener.Pending() : accepted.GetStream().Read(new byte[1], 0, 1) == 0;
        }

        public void Dispose()
        {
            GameInstance.Game.Close();
            GameInstance.Config.Write("ServerPort", oldPort);
            if (null != accepted)
            {
                accepted.Close();
            }
            listener.Stop();
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which keeps the shared static game
    /// state and the config port from being used by two tests at once.
    /// </summary>
    [Collection("Game")]
    public class NetworkTests
    {
        [Fact]
        public void GameCallAndSendCmd_ArriveAsCommandIdAndFields()
        {
            using (TestServer server = new TestServer())
            {
                // Fields of a text command arrive joined by ':' in argument order.
                GameInstance.Game.SpriteModGoods(1, 11, 1001, 1, 0, 1, 3);
                GameInstance.Game.SendCMD(new BloodCastleAwardCmd { RoleID = 7, Point = 7000, FuBenID = 50100, ExpMulti = 1.5 });

                Assert.Equal("1:11:1001:1:0:1:3", server.NextFields(GameCmds.SpriteModGoods));
                var (cmd, kind, body) = server.Next();
                Assert.Equal((GameCmds.BloodCastleAwardCmd, GameClient.ProtoBody), (cmd, kind));
                // A protobuf body deserializes back to the same values that were sent.
                BloodCastleAwardCmd got = Serializer.Deserialize<BloodCastleAwardCmd>(new MemoryStream(body));
                Assert.Equal((7, 7000, 50100, 1.5), (got.RoleID, got.Point, got.FuBenID, got.ExpMulti));
            }
        }
    }
}
