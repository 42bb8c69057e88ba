using System;
using System.Collections.Generic;
using System.Text;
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
                client.OnXmlMessageReceived += s => { lock (received) received.Add(s); };
                client.OnBinaryMessageReceived += (type, id, buffer, size) => { lock (received) received.Add(type + "/" + id + "/" + Encoding.ASCII.GetString(buffer, 0, (int)size)); };
                Assert.True(client.Connect("127.0.0.1", server.Port, 60000));

                Assert.True(client.SendXmlMessage("<NAME>Müller</NAME>"));
                byte[] expected = Loopback.XmlFrame("<NAME>Müller</NAME>");
                Assert.Equal(expected, server.Receive(expected.Length));

                Assert.True(client.SendBinaryMessage("BIN", "AB", Encoding.ASCII.GetBytes("data"), 4));
                List<byte> header = new List<byte>(BitConverter.GetBytes(2));
                header.AddRange(Encoding.ASCII.GetBytes("AB"));
                header.AddRange(BitConverter.GetBytes(4));
                expected = Loopback.Frame("BIN", header.ToArray(), Encoding.ASCII.GetBytes("data"));
                expected[expected.Length - 1] ^= (byte)('A' ^ 'B');
                Assert.Equal(expected, server.Receive(expected.Length));

                byte[] xml = Loopback.XmlFrame("<WORLD/>");
                server.Send(TcpIpMsgClientTests.Sub(xml, 0, 5), TcpIpMsgClientTests.Sub(xml, 5, xml.Length - 5));
                server.Send(expected);
                Assert.True(Loopback.WaitFor(() => received.Count == 2));
                Assert.Equal(new[] { "<WORLD/>", "BIN/AB/data" }, received);
                client.Disconnect();
            }
        }
    }
}
