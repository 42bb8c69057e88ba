using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// The libraries share one static logger, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorviVan.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 that a test opens; it accepts one client and reads and writes raw bytes.
    /// </summary>
    public sealed class Loopback : IDisposable
    {
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private Socket m_peer;

        public Loopback() { m_listener.Start(); }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public Socket Peer
        {
            get
            {
                if (m_peer == null)
                {
                    m_peer = m_listener.AcceptSocket();
                    m_peer.ReceiveTimeout = 5000;
                }
                return m_peer;
            }
        }

        public void Send(params byte[][] parts)
        {
            foreach (byte[] part in parts)
            {
                Peer.Send(part);
                Thread.Sleep(50);
            }
        }

        public byte[] Receive(int nCount)
        {
            byte[] buffer = new byte[nCount];
            int nRead = 0;
            while (nRead < nCount)
            {
                int n = Peer.Receive(buffer, nRead, nCount - nRead, SocketFlags.None);
                if (n == 0) throw new SocketException((int)SocketError.ConnectionReset);
                nRead += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            if (m_peer != null) m_peer.Close();
            m_listener.Stop();
        }

        /// <summary>Builds a frame: tag, 4-byte length (or header bytes), payload, XOR byte.</summary>
        public static byte[] Frame(string strTag, byte[] header, byte[] payload, bool bGoodChecksum = true)
        {
            List<byte> frame = new List<byte>(Encoding.ASCII.GetBytes(strTag));
            frame.AddRange(header);
            frame.AddRange(payload);
            byte crc = 0;
            foreach (byte b in payload) crc ^= b;
            frame.Add(bGoodChecksum ? crc : (byte)(crc ^ 0xFF));
            return frame.ToArray();
        }

        public static byte[] XmlFrame(string strXml, bool bGoodChecksum = true)
        {
            byte[] payload = Encoding.UTF8.GetBytes(strXml);
            return Frame("XML", BitConverter.GetBytes(payload.Length), payload, bGoodChecksum);
        }

        /// <summary>Waits until the condition holds or five seconds pass.</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end) Thread.Sleep(20);
            return condition();
        }
    }
}
