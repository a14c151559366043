/*
 * Tests the FINS/TCP service against the in-memory PLC server and a hand-made socket. The cases
 * cover a write-then-read round trip, a repeated connect, calls made before connecting, a refused
 * connection, an address outside the D area, a PLC end-code error and a handshake header error.
 * Further tests check the error-text and address-parsing helpers. FreePort and Options are shared
 * with PlantTests.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using FinsPlc;
using WellaVia.FinsComs;
using WellaVia.FinsComs.FinsUtils;
using WellaVia.Utilities.ComTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class FinsTcpCommServiceTests
    {
        /// <summary>
        /// Lets the system pick an unused loopback port and then frees it, so the port is free at
        /// the moment of return but not held; a later listener or another process may take it.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static ConnectionOptions Options(int port) => new ConnectionOptions() { Ip = "127.0.0.1", Port = port };

        [Fact]
        public void ConnectWriteReadDisconnect()
        {
            using FinsPlcServer plc = new FinsPlcServer("127.0.0.1", 0);
            using FinsTcpCommService service = new FinsTcpCommService();

            Assert.True(service.Connect(Options(plc.Port)).IsSuccess);
            // Four bytes fill two words, D100 and D101, and reading length 2 from D100 gives the
            // same four bytes back, so the length counts words.
            Assert.True(service.Write("D100", [0x34, 0x12, 0x78, 0x56]).IsSuccess);
            Assert.Equal(new byte[] { 0x34, 0x12, 0x78, 0x56 }, service.Read("D100", 2).Content);
            // D101 holds the bytes 0x78, 0x56, which ReadInt16 turns into 0x5678, taking the first
            // byte as the low one.
            Assert.Equal(0x5678, service.ReadInt16("D101").Content);

            service.Disconnect();
            Assert.False(service.IsConnected);
            // After Disconnect a read fails; nothing reconnects the link by itself.
            Assert.False(service.Read("D100", 1).IsSuccess);
        }

        [Fact]
        public void SecondConnectAnswersAlreadyOnline()
        {
            using FinsPlcServer plc = new FinsPlcServer("127.0.0.1", 0);
            using FinsTcpCommService service = new FinsTcpCommService();
            service.Connect(Options(plc.Port));

            // Connecting again while the link is up succeeds, and the result's message says the
            // link is already online.
            var again = service.Connect(Options(plc.Port));

            Assert.True(again.IsSuccess);
            Assert.Contains("已经在线", again.Message);
        }

        [Fact]
        public void ReadAndWriteFailBeforeConnect()
        {
            using FinsTcpCommService service = new FinsTcpCommService();

            // Without a Connect, both calls fail with the same exact message.
            Assert.Equal("FinsTcp未获取到实例", service.Read("D100", 1).Message);
            Assert.Equal("FinsTcp未获取到实例", service.Write("D100", [1, 0]).Message);
        }

        [Fact]
        public void ConnectFailsWhereNobodyListens()
        {
            using FinsTcpCommService service = new FinsTcpCommService();

            // The port from FreePort has no listener, so the connect is refused and the service
            // stays disconnected.
            Assert.False(service.Connect(Options(FreePort())).IsSuccess);
            Assert.False(service.IsConnected);
        }

        [Fact]
        public void NonDAddressFailsWithoutAsking()
        {
            using FinsPlcServer plc = new FinsPlcServer("127.0.0.1", 0);
            using FinsTcpCommService service = new FinsTcpCommService();
            service.Connect(Options(plc.Port));

            // The W address fails with a message that names it, and the D read that follows shows
            // the link still works.
            var read = service.Read("W100", 1);

            Assert.False(read.IsSuccess);
            Assert.Contains("W100", read.Message);
            Assert.True(service.Read("D100", 1).IsSuccess);
        }

        [Fact]
        public void EndCodeErrorFailsWithFinsErrorsDescription()
        {
            using FinsPlcServer plc = new FinsPlcServer("127.0.0.1", 0);
            using FinsTcpCommService service = new FinsTcpCommService();
            service.Connect(Options(plc.Port));

            // Three bytes make two words with three data bytes, which the PLC answers with 10 03.
            var write = service.Write("D100", [1, 2, 3]);

            Assert.False(write.IsSuccess);
            // The message is exactly the FinsErrors description for main code 0x10 and sub code
            // 0x03.
            Assert.Equal(FinsErrors.GetCommandError(0x10, 0x03).description, write.Message);
            Assert.Contains("指定的数据项数量与实际数量不同", write.Message);
        }

        [Fact]
        public void HeaderErrorFailsWithHeaderErrorText()
        {
            TcpListener fake = new TcpListener(IPAddress.Loopback, 0);
            fake.Start();
            Task.Run(() =>
            {
                // Answers the node handshake with header error code 0x21.
                using TcpClient client = fake.AcceptTcpClient();
                // The 20 bytes are the 16-byte header and the 4-byte client node of the handshake
                // request.
                client.GetStream().ReadExactly(new byte[20]);
                // A length of 8 covers only the command and error fields, so no body follows;
                // command 1 marks the answer to the handshake.
                client.GetStream().Write([.. "FINS"u8, 0, 0, 0, 8, 0, 0, 0, 1, 0, 0, 0, 0x21]);
            });
            using FinsTcpCommService service = new FinsTcpCommService();

            var connect = service.Connect(Options(((IPEndPoint)fake.LocalEndpoint).Port));
            // The listener stops only after Connect has returned, so the fake answer arrives
            // first.
            fake.Stop();

            Assert.False(connect.IsSuccess);
            Assert.Equal(FinsErrors.HeaderError[0x21], connect.Message);
            Assert.False(service.IsConnected);
        }

        [Fact]
        public void GetCommandErrorBranches()
        {
            // Descriptions begin with the codes in decimal inside brackets: main 0x10 with sub
            // 0x03 gives [16-3]. An unknown sub code still shows both codes, while an unknown main
            // code 0x20 shows only [32].
            var known = FinsErrors.GetCommandError(0x10, 0x03);
            Assert.False(known.isSuccess);
            Assert.StartsWith("[16-3]命令格式错误", known.description);

            var unknownSub = FinsErrors.GetCommandError(0x01, 0x09);
            Assert.False(unknownSub.isSuccess);
            Assert.Equal("[1-9]异常子码无法识别，未知异常", unknownSub.description);

            var unknownMain = FinsErrors.GetCommandError(0x20, 0x01);
            Assert.False(unknownMain.isSuccess);
            Assert.Equal("[32]异常主码无法识别，未知异常", unknownMain.description);
        }

        [Fact]
        public void OnlyDAddressesHaveAType()
        {
            // Address parsing ignores case: the lower-case d100 is accepted as a D address of type
            // short, while W100 is refused.
            FinsByteTransformBase transform = new FinsByteTransformBase();
            string d = "d100", w = "W100";

            Assert.True(transform.AnalysyseAddresType(ref d, out Type type));
            Assert.Equal(typeof(short), type);
            Assert.False(transform.AnalysyseAddresType(ref w, out _));
        }
    }
}
