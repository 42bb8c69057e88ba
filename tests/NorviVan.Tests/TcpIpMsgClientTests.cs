/*
 * Tests TcpIpMsgClient from AlbezaTcpIpMsgClient20 against a raw Loopback server. It checks
 * outgoing XML framing byte for byte. It also checks that incoming XML and PRB frames split over
 * several sends are reassembled, that a frame with a bad checksum is dropped without losing the
 * next one, and that stray bytes before a frame are passed over. It then checks loss of the
 * connection and a failed connect. Sub slices byte arrays, and SollaDorTests uses it too.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using AlbezaTcpIpMsgClient20;
using Xunit;

namespace NorviVan.Tests
{
    public class TcpIpMsgClientTests
    {
        /// <summary>
        /// A PRB header is the protocol id byte, a fixed 4-byte field holding 7, and the 4-byte
        /// payload length. Frame computes the checksum over the payload alone.
        /// </summary>
        private static byte[] PrbFrame(byte byProtocolId, byte[] payload)
        {
            List<byte> header = new List<byte> { byProtocolId };
            header.AddRange(BitConverter.GetBytes(7));
            header.AddRange(BitConverter.GetBytes(payload.Length));
            return Loopback.Frame("PRB", header.ToArray(), payload);
        }

        [Fact]
        public void XmlGoesOutAsOneFrame()
        {
            using (Loopback server = new Loopback())
            {
                TcpIpMsgClient client = new TcpIpMsgClient();
                Assert.True(client.Connect("127.0.0.1", server.Port, 0));
                // The payload has a non-ASCII letter, so the length written must be the UTF-8 byte
                // count, as XmlFrame computes it.
                Assert.True(client.SendXmlMessage("<A>é</A>"));
                byte[] expected = Loopback.XmlFrame("<A>é</A>");
                Assert.Equal(expected, server.Receive(expected.Length));
                client.Disconnect();
            }
        }

        [Fact]
        public void SplitXmlAndProtobufFramesArriveAndABadChecksumIsDropped()
        {
            using (Loopback server = new Loopback())
            {
                List<string> xml = new List<string>();
                List<string> proto = new List<string>();
                TcpIpMsgClient client = new TcpIpMsgClient();
                client.OnXmlMessageReceived += s => { lock (xml) xml.Add(s); };
                client.OnProtoBufferMessageReceived += (id, buffer, size) => { lock (proto) proto.Add(id + ":" + Encoding.ASCII.GetString(buffer, 0, (int)size)); };
                Assert.True(client.Connect("127.0.0.1", server.Port, 0));

                byte[] first = Loopback.XmlFrame("<FIRST/>");
                byte[] prb = PrbFrame(3, Encoding.ASCII.GetBytes("payload"));
                // The first cut falls inside the three-byte tag and the second inside the payload,
                // past the 4-byte length.
                server.Send(Sub(first, 0, 2), Sub(first, 2, 7), Sub(first, 9, first.Length - 9));
                // Ten bytes cover the tag, the id byte, the 4-byte field and two bytes of the
                // payload length, so the cut splits the length field.
                server.Send(Sub(prb, 0, 10), Sub(prb, 10, prb.Length - 10));
                // The frame with the inverted checksum raises nothing, and the good frame right
                // after it still arrives.
                server.Send(Loopback.XmlFrame("<BROKEN/>", false), Loopback.XmlFrame("<NEXT/>"));
                // Seven bytes that the client must pass over come first in the same send. The XML
                // frame after them is still reported, as the third entry shows.
                List<byte> chunk = new List<byte> { 0x41, 0x4C, 0x56, 5, 0, 0, 0 };
                chunk.AddRange(Loopback.XmlFrame("<AFTER/>"));
                server.Send(chunk.ToArray());

                Assert.True(Loopback.WaitFor(() => xml.Count == 3 && proto.Count == 1));
                Assert.Equal(new[] { "<FIRST/>", "<NEXT/>", "<AFTER/>" }, xml);
                Assert.Equal("3:payload", proto[0]);
                client.Disconnect();
            }
        }

        [Fact]
        public void ServerClosingRaisesConnectionLostAndNoListenerFailsToConnect()
        {
            bool bLost = false, bCrashed = false;
            UnhandledExceptionEventHandler crash = (s, e) => bCrashed = true;
            int nPort;
            TcpIpMsgClient client = new TcpIpMsgClient();
            TcpIpMsgClient silent = new TcpIpMsgClient();
            client.OnConnectionLost += () => bLost = true;
            AppDomain.CurrentDomain.UnhandledException += crash;
            using (Loopback server = new Loopback())
            using (Loopback second = new Loopback())
            {
                nPort = server.Port;
                Assert.True(client.Connect("127.0.0.1", nPort, 1000));
                Assert.True(silent.Connect("127.0.0.1", second.Port, 0));
                server.Peer.Close();
                second.Peer.Close();
            }
            // The wait happens after both listeners are disposed, and it requires the handler to
            // fire and silent to report itself disconnected.
            Assert.True(Loopback.WaitFor(() => bLost && !silent.IsConnected()));
            Thread.Sleep(200);
            AppDomain.CurrentDomain.UnhandledException -= crash;
            Assert.False(bCrashed);
            Assert.False(client.IsConnected());

            TcpIpMsgClient other = new TcpIpMsgClient();
            // Nothing listens on the old port now, so Connect returns false and leaves a non-empty
            // error text.
            Assert.False(other.Connect("127.0.0.1", nPort, 0));
            Assert.NotEqual("", other.GetLastError());
        }

        /// <summary>
        /// It is internal so that SollaDorTests can split frames with it.
        /// </summary>
        internal static byte[] Sub(byte[] source, int nOffset, int nCount)
        {
            byte[] part = new byte[nCount];
            Array.Copy(source, nOffset, part, 0, nCount);
            return part;
        }
    }
}
