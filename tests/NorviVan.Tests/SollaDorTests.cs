/*
 * Tests the SollaDor TcpIpMsgClient against a raw Loopback server. Outgoing XML and binary frames
 * are compared byte for byte with frames built by Loopback.Frame. Incoming frames are sent split
 * or whole and must be reassembled. Closing the server end must be reported whether or not an
 * OnConnectionLost handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using SollaDor;
using Xunit;

namespace NorviVan.Tests
{
    public class SollaDorTests
    {
        [Fact]
        public void XmlAndBinaryFramesGoOutAndComeIn()
        {
            using (Loopback server = new Loopback())
            {
                List<string> received = new List<string>();
                TcpIpMsgClient client = new TcpIpMsgClient();
                // The handlers run on the client's receive thread, so the list is locked on every
                // add.
                client.OnXmlMessageReceived += s => { lock (received) received.Add(s); };
                client.OnBinaryMessageReceived += (type, id, buffer, size) => { lock (received) received.Add(type + "/" + id + "/" + Encoding.ASCII.GetString(buffer, 0, (int)size)); };
                Assert.True(client.Connect("127.0.0.1", server.Port, 60000));

                Assert.True(client.SendXmlMessage("<NAME>Müller</NAME>"));
                byte[] expected = Loopback.XmlFrame("<NAME>Müller</NAME>");
                Assert.Equal(expected, server.Receive(expected.Length));

                Assert.True(client.SendBinaryMessage("BIN", "AB", Encoding.ASCII.GetBytes("data"), 4));
                // A binary header is the 4-byte length of the id, the id bytes, and then the
                // 4-byte payload length.
                List<byte> header = new List<byte>(BitConverter.GetBytes(2));
                header.AddRange(Encoding.ASCII.GetBytes("AB"));
                header.AddRange(BitConverter.GetBytes(4));
                expected = Loopback.Frame("BIN", header.ToArray(), Encoding.ASCII.GetBytes("data"));
                // Loopback.Frame XORs only the payload, but the binary checksum also covers the
                // id, so the XOR of the two id bytes is folded in here.
                expected[expected.Length - 1] ^= (byte)('A' ^ 'B');
                Assert.Equal(expected, server.Receive(expected.Length));
                // A non-ASCII id is sized and checked by its UTF-8 bytes.
                Assert.True(client.SendBinaryMessage("BIN", "é", new byte[] { 1 }, 1));
                Assert.Equal(new byte[] { 0x42, 0x49, 0x4E, 2, 0, 0, 0, 0xC3, 0xA9, 1, 0, 0, 0, 1, 0xC3 ^ 0xA9 ^ 1 }, server.Receive(15));

                byte[] xml = Loopback.XmlFrame("<WORLD/>");
                // The XML frame arrives in two sends, cut after five bytes, and the client must
                // join them.
                server.Send(TcpIpMsgClientTests.Sub(xml, 0, 5), TcpIpMsgClientTests.Sub(xml, 5, xml.Length - 5));
                // The same AB frame built above is sent back in. It is reported as
                // type/id/payload, "BIN/AB/data".
                server.Send(expected);
                Assert.True(Loopback.WaitFor(() => received.Count == 2));
                Assert.Equal(new[] { "<WORLD/>", "BIN/AB/data" }, received);
                client.Disconnect();
            }
        }

        [Fact]
        public void ServerClosingIsReportedWithOrWithoutAHandler()
        {
            // client has a lost-connection handler and silent has none. The handler on
            // AppDomain.UnhandledException catches any exception that escapes either receive
            // thread when its peer closes.
            bool bLost = false, bCrashed = false;
            UnhandledExceptionEventHandler crash = (s, e) => bCrashed = true;
            TcpIpMsgClient client = new TcpIpMsgClient();
            TcpIpMsgClient silent = new TcpIpMsgClient();
            client.OnConnectionLost += () => bLost = true;
            AppDomain.CurrentDomain.UnhandledException += crash;
            using (Loopback server = new Loopback())
            using (Loopback other = new Loopback())
            {
                Assert.True(client.Connect("127.0.0.1", server.Port, 60000));
                Assert.True(silent.Connect("127.0.0.1", other.Port, 0));
                server.Peer.Close();
                other.Peer.Close();
                Assert.True(Loopback.WaitFor(() => bLost && !silent.IsConnected()));
            }
            // This gives the receive threads time to finish before the crash handler is removed.
            Thread.Sleep(200);
            AppDomain.CurrentDomain.UnhandledException -= crash;
            Assert.False(bCrashed);
            Assert.False(client.IsConnected());
        }
    }
}
