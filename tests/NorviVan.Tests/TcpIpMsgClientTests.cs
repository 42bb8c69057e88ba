using System;
using System.Collections.Generic;
using System.Text;
using AlbezaTcpIpMsgClient20;
using Xunit;

namespace NorviVan.Tests
{
    public class TcpIpMsgClientTests
    {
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
                server.Send(Sub(first, 0, 2), Sub(first, 2, 7), Sub(first, 9, first.Length - 9));
                server.Send(Sub(prb, 0, 10), Sub(prb, 10, prb.Length - 10));
                server.Send(Loopback.XmlFrame("<BROKEN/>", false), Loopback.XmlFrame("<NEXT/>"));

                Assert.True(Loopback.WaitFor(() => xml.Count == 2 && proto.Count == 1));
                Assert.Equal(new[] { "<FIRST/>", "<NEXT/>" }, xml);
                Assert.Equal("3:payload", proto[0]);
                client.Disconnect();
            }
        }

        [Fact]
        public void ServerClosingRaisesConnectionLostAndNoListenerFailsToConnect()
        {
            bool bLost = false;
            int nPort;
            TcpIpMsgClient client = new TcpIpMsgClient();
            client.OnConnectionLost += () => bLost = true;
            using (Loopback server = new Loopback())
            {
                nPort = server.Port;
                Assert.True(client.Connect("127.0.0.1", nPort, 1000));
                server.Peer.Close();
            }
            Assert.True(Loopback.WaitFor(() => bLost));
            Assert.False(client.IsConnected());

            TcpIpMsgClient other = new TcpIpMsgClient();
            Assert.False(other.Connect("127.0.0.1", nPort, 0));
            Assert.NotEqual("", other.GetLastError());
        }

        internal static byte[] Sub(byte[] source, int nOffset, int nCount)
        {
            byte[] part = new byte[nCount];
            Array.Copy(source, nOffset, part, 0, nCount);
            return part;
        }
    }
}
