// Working replacement of the Melmevia agent client for tests and local runs; not the real client.
// It listens on 127.0.0.1, takes one NorviVan connection at a time, answers GETAGENTDATA, PAUSE
// and LOGOFF, and sends what is typed on its console (see Execute).
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using NorviVan.NortaVo;
using NorviVan.NortaVo.Messages;

namespace MelmeviaClient
{
    public sealed class MelmeviaClientServer : IDisposable
    {
        #region Private Fields

        private TcpListener m_listener;
        private Socket m_peer;
        private object m_csSend = new object();
        private Collection<AgentPauseReason> m_pauseReasons = new Collection<AgentPauseReason>();

        #endregion // Private Fields

        #region Public Properties

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public bool Connected
        {
            get { return m_peer != null; }
        }

        public EAgentStatus AgentStatus { get; private set; }

        public int PauseReasonId { get; private set; }

        #endregion // Public Properties

        #region Constructors

        /// <summary>
        /// Pause reasons are given as "id=name"; the first is the default. Port 0 takes a free port.
        /// </summary>
        public MelmeviaClientServer(int nPort, params string[] pauseReasons)
        {
            foreach (string strReason in pauseReasons.Length > 0 ? pauseReasons : new[] { "1=Break", "2=Lunch", "3=Meeting" })
            {
                string[] parts = strReason.Split(new[] { '=' }, 2);
                m_pauseReasons.Add(new AgentPauseReason { ID = int.Parse(parts[0], CultureInfo.InvariantCulture), Name = parts[1] });
            }
            AgentStatus = EAgentStatus.FREE;
            m_listener = new TcpListener(IPAddress.Loopback, nPort);
            m_listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Console commands: status FREE|PAUSE|LOGGEDOFF [reason id], reasons, contact id type status,
        /// wrapup id, stopwrapup id.
        /// </summary>
        public void Execute(string strLine)
        {
            string[] args = strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (args[0])
            {
                case "status":
                    EAgentStatus status = (EAgentStatus)Enum.Parse(typeof(EAgentStatus), args[1]);
                    SetStatus(status, args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : status == EAgentStatus.PAUSE ? m_pauseReasons[0].ID : 0);
                    break;
                case "reasons":
                    Collection<PauseReason> reasons = new Collection<PauseReason>();
                    foreach (AgentPauseReason reason in m_pauseReasons)
                    {
                        reasons.Add(new PauseReason { PauseReasonId = reason.ID, PauseReasonName = reason.Name });
                    }
                    Send(new UpdatePauseReasonsMessage { PauseReasons = reasons, DefaultPauseReasonId = m_pauseReasons[0].ID });
                    break;
                case "contact":
                    Send(new ContactInformationMessage { ContactId = args[1], ContactType = args[2], Status = args[3] });
                    break;
                case "wrapup":
                    Send(new VCStartWrapUpMessage { ContactId = args[1] });
                    break;
                case "stopwrapup":
                    Send(new StopWrapUpMessage { ContactId = args[1] });
                    break;
                default:
                    Console.WriteLine("Unknown command: " + strLine);
                    break;
            }
        }

        /// <summary>
        /// Sends one XML frame: "XML", 4-byte little-endian length, payload, XOR of the payload.
        /// </summary>
        public void Send(string strXml)
        {
            byte[] payload = Encoding.Default.GetBytes(strXml);
            byte[] frame = new byte[3 + 4 + payload.Length + 1];
            Encoding.ASCII.GetBytes("XML", 0, 3, frame, 0);
            BitConverter.GetBytes(payload.Length).CopyTo(frame, 3);
            payload.CopyTo(frame, 7);
            foreach (byte b in payload)
            {
                frame[frame.Length - 1] ^= b;
            }
            Socket peer = m_peer;
            if (peer == null)
            {
                throw new InvalidOperationException("NorviVan is not connected.");
            }
            lock (m_csSend)
            {
                peer.Send(frame);
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
            if (m_peer != null)
            {
                m_peer.Close();
            }
        }

        #endregion // Public Methods

        #region Private Methods

        private void Run()
        {
            try
            {
                while (true)
                {
                    m_peer = m_listener.AcceptSocket();
                    Console.WriteLine("NorviVan connected.");
                    try
                    {
                        byte[] header = new byte[7];
                        while (Read(header))
                        {
                            // Keep-alive frames ("ALV" and the interval) are sent back as they are.
                            if (Encoding.ASCII.GetString(header, 0, 3) == "ALV")
                            {
                                lock (m_csSend)
                                {
                                    m_peer.Send(header);
                                }
                                continue;
                            }
                            byte[] payload = new byte[BitConverter.ToInt32(header, 3) + 1];
                            if (Read(payload))
                            {
                                // Each message from the service ends in a NUL before the checksum byte.
                                Handle(Encoding.Default.GetString(payload, 0, payload.Length - 1).TrimEnd('\0'));
                            }
                        }
                    }
                    catch (SocketException)
                    {
                    }
                    m_peer.Close();
                    m_peer = null;
                    Console.WriteLine("NorviVan disconnected.");
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private bool Read(byte[] buffer)
        {
            int nRead = 0;
            while (nRead < buffer.Length)
            {
                int n = m_peer.Receive(buffer, nRead, buffer.Length - nRead, SocketFlags.None);
                if (n == 0)
                {
                    return false;
                }
                nRead += n;
            }
            return true;
        }

        private void Handle(string strXml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strXml);
            XmlElement command = (XmlElement)document.SelectSingleNode("/EXECUTECOMMAND/CommandValue/Command");
            string strName = command.GetAttribute("Name");
            Console.WriteLine("Received {0} {1}", strName, command.InnerText);

            switch (strName)
            {
                case "GETAGENTDATA":
                    Send(new AgentDataMessage { PauseReasons = m_pauseReasons, DefaultPauseReasonId = m_pauseReasons[0].ID });
                    break;
                case "PAUSE":
                    // PAUSE with the reason the agent is paused with is how the service resumes.
                    int nReasonId = int.Parse(command.InnerText, CultureInfo.InvariantCulture);
                    if (AgentStatus == EAgentStatus.PAUSE && PauseReasonId == nReasonId)
                    {
                        SetStatus(EAgentStatus.FREE, 0);
                    }
                    else
                    {
                        SetStatus(EAgentStatus.PAUSE, nReasonId);
                    }
                    break;
                case "LOGOFF":
                    SetStatus(EAgentStatus.LOGGEDOFF, 0);
                    break;
            }
        }

        private void SetStatus(EAgentStatus status, int nReasonId)
        {
            AgentStatus = status;
            PauseReasonId = nReasonId;
            Console.WriteLine("Agent status {0} {1}", status, nReasonId);
            Send(new UpdateAgentStatusMessage { AgentStatus = status.ToString(), StatusDetails = nReasonId.ToString(CultureInfo.InvariantCulture) });
        }

        private void Send(object oMessage)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);
            using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(oMessage.GetType()).Serialize(xmlWriter, oMessage, ns);
            }
            Send(writer.ToString());
        }

        #endregion // Private Methods
    }

    public static class Program
    {
        /// <summary>
        /// Arguments: [port] [id=name ...]; reads commands from standard input until Ctrl+C.
        /// </summary>
        public static void Main(string[] args)
        {
            MelmeviaClientServer server = new MelmeviaClientServer(args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 7020, args.Skip(1).ToArray());
            Console.WriteLine("Melmevia client replacement listening on 127.0.0.1:{0}", server.Port);

            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                try
                {
                    if (strLine.Trim().Length > 0)
                    {
                        server.Execute(strLine);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
