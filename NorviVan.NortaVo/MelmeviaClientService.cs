/*
 * Connects to the Melmevia Client through a TcpIpMsgClient, sends agent commands as XML, and turns
 * received XML into typed events. Outgoing commands go through ExecuteCommand, which wraps them in
 * an EXECUTECOMMAND envelope, and then through Send, which needs a live connection. Incoming
 * strings are queued by the client callback and drained by a background task that is started in
 * the constructor. The last known pause reason is shared by Pause and Resume, and it is refreshed
 * from UPDATEAGENTSTATUS messages.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml;
using NorviVan.NortaVo.Messages;
using AlbezaLogNET10;
using AlbezaTcpIpMsgClient20;

namespace NorviVan.NortaVo
{
    public sealed class MelmeviaClientService
    {
        #region Constants

        /// <summary>
        /// Format text for send failures. {0} takes the message type, so ExecuteCommand produces
        /// "EXECUTECOMMAND message cannot be sent to the Melmevia Client."
        /// </summary>
        private const string VC_ERROR_SENDING_MESSAGE = "{0} message cannot be sent to the Melmevia Client.";

        #endregion // Constants

        #region Events Delegates
        /// <summary>
        /// Handler signatures for the events below. The ones that carry a message are invoked from
        /// the background task in HandleEvents, not on the thread that called Connect.
        /// </summary>
        public delegate void ServiceConnected();
        public delegate void AgentData(AgentDataMessage message);
        public delegate void UpdatePauseReasons(UpdatePauseReasonsMessage message);
        public delegate void UpdateAgentStatus(UpdateAgentStatusMessage message);
        public delegate void ContactInformation(ContactInformationMessage message);
        public delegate void StartWrapUp(VCStartWrapUpMessage message);
        public delegate void StopWrapUp(StopWrapUpMessage message);
        public delegate void ServiceDisconnected();
        #endregion  // Events Delegates

        #region Private Fields

        private TcpIpMsgClient m_client;
        /// <summary>
        /// Used only as a factory for the CDATA sections placed in outgoing commands.
        /// </summary>
        private XmlDocument m_document = new XmlDocument();
        /// <summary>
        /// Pause reason ID as text. A successful Pause sets it, and each UPDATEAGENTSTATUS message
        /// that has a subscriber overwrites it with its StatusDetails. Null or empty means no
        /// reason is known.
        /// </summary>
        private string m_strLastPauseReason;
        /// <summary>
        /// Hand-off queue between the receive callback and ProcessReceivedMessages. Items are
        /// consumed in arrival order by a single task, so handlers never run at the same time as
        /// each other.
        /// </summary>
        private BlockingCollection<string> m_receivedMessages = new BlockingCollection<string>();
        private Task m_task;

        #endregion // Private Fields

        #region Public Properties

        /// <summary>
        /// True only when the client exists and reports an open connection. Send checks this before
        /// each outgoing message.
        /// </summary>
        public bool Connected
        {
            get
            {
                if ((null != m_client) && m_client.IsConnected())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion // Public Properties

        #region Events
        public event ServiceConnected OnServiceConnected;
        public event AgentData OnAgentData;
        public event UpdatePauseReasons OnUpdatePauseReasons;
        public event UpdateAgentStatus OnUpdateAgentStatus;
        public event ContactInformation OnContactInformation;
        public event StartWrapUp OnStartWrapUp;
        public event StopWrapUp OnStopWrapUp;
        public event ServiceDisconnected OnServiceDisconnected;
        #endregion // Events

        #region Constructors

        public MelmeviaClientService()
        {
            try
            {
                m_client = new TcpIpMsgClient();
                m_client.OnXmlMessageReceived += new XmlMessageReceived(MelmeviaClientService_OnXmlMessageReceived);
                m_client.OnConnectionLost += new ConnectionLost(MelmeviaClientService_OnConnectionLost);
                m_client.SetEncodingXMLTransceiver(System.Text.Encoding.Default);
                // The consumer task starts here, before any connection exists, so messages are
                // handled as soon as the client begins delivering them.
                m_task = Task.Factory.StartNew(new Action(ProcessReceivedMessages));
            }
            catch (Exception ex)
            {
                throw new NortaVoException("TCP/IP Message Client cannot be initialized.", ex);
            }
        }

        #endregion // Constructors

        #region Public Methods

        public void Connect(string strIpAddress, int nPortNumber, int nKeepAliveInterval)
        {
            // A false result is turned into a NortaVoException. OnServiceConnected is therefore
            // raised only after the client reports success, and it runs on the calling thread.
            bool bConnected = m_client.Connect(strIpAddress, nPortNumber, nKeepAliveInterval);

            if (!bConnected)
            {
                throw new NortaVoException("Unable to connect to the Melmevia Client.");
            }

            if (OnServiceConnected != null)
            {
                OnServiceConnected();
            }
        }

        /// <summary>
        /// Does nothing when the client is not connected, so repeated calls are harmless.
        /// </summary>
        public void Disconnect()
        {
            if (m_client.IsConnected())
            {
                m_client.Disconnect();
            }
        }

        /// <summary>
        /// Sends a GETAGENTDATA command, with strUID as the envelope's CommandId. It throws through
        /// ExecuteCommand when the client is not connected or the send fails.
        /// </summary>
        public void GetAgentData(string strUID)
        {
            CommandBase command = new CommandBase { Name = "GETAGENTDATA" };
            ExecuteCommand(strUID, command);
        }

        /// <summary>
        /// Returns false without sending when the requested ID equals the last known reason. For
        /// example, after Pause(uid, 5) succeeds, a second Pause(uid, 5) returns false until a
        /// status update changes the stored reason.
        /// </summary>
        public bool Pause(string strUID, int nPauseReasonId)
        {
            if (!string.IsNullOrEmpty(m_strLastPauseReason) &&
                nPauseReasonId.ToString(CultureInfo.CurrentCulture) == m_strLastPauseReason)
            {
                return false;
            }

            CommandPause command = new CommandPause
            {
                Name = "PAUSE",
                PauseReasonID = m_document.CreateCDataSection(nPauseReasonId.ToString(CultureInfo.CurrentCulture)) 
            };

            ExecuteCommand<CommandPause>(strUID, command);

            // This runs only after ExecuteCommand returns, because a failed send throws first and
            // leaves the stored reason unchanged.
            m_strLastPauseReason = nPauseReasonId.ToString(CultureInfo.CurrentCulture);

            return true;
        }

        /// <summary>
        /// Returns false when no reason is known or the stored reason is "0". Otherwise it sends a
        /// PAUSE command that carries the stored reason text unchanged.
        /// </summary>
        public bool Resume(string strUID)
        {
            if ( string.IsNullOrEmpty(m_strLastPauseReason) || m_strLastPauseReason == "0")
            {
                return false;
            }
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'i', "VC: Resuming agent:");

            CommandPause command = new CommandPause
            {
                Name = "PAUSE",
                PauseReasonID = m_document.CreateCDataSection(m_strLastPauseReason)
            };

            ExecuteCommand(strUID, command);

            return true;
        }

        public void Logout(string strUID)
        {
            CommandBase command = new CommandBase { Name = "LOGOFF" };
            ExecuteCommand(strUID, command);
        }
        #endregion //Public Methods

        #region Private Methods

        void MelmeviaClientService_OnConnectionLost()
        {
            if (OnServiceDisconnected != null)
            {
                OnServiceDisconnected();
            }
        }

        /// <summary>
        /// GetConsumingEnumerable blocks until a message is queued and yields each one once. An
        /// exception from one message, whether a parse failure or a handler exception, is logged
        /// and the loop continues with the next.
        /// </summary>
        private void ProcessReceivedMessages()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'T',
                string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId,
                    "ProcessReceivedMessages started."));
            foreach (string item in m_receivedMessages.GetConsumingEnumerable())
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'T',
                    string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId,
                    "ProcessReceivedMessages processing..."));

                try
                {
                    HandleEvents(item);
                }
                catch (Exception ex)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'E',
                        string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId,
                            "ProcessReceivedMessages error: " + ex.Message));
                }
                
            }
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'T', 
                string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId,
                    "ProcessReceivedMessages finished."));
        }

        /// <summary>
        /// Only enqueues the message, so slow event handlers do not hold up the transport's receive
        /// callback.
        /// </summary>
        private void MelmeviaClientService_OnXmlMessageReceived(string strXmlMessage)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'T', string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "TcpIpMsgClient_OnProtoBufferMessageReceived"));

            m_receivedMessages.Add(strXmlMessage);
        }

        private void HandleEvents(string strXmlMessage)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'T', string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "HandleEvents"));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'x',
                string.Format(CultureInfo.CurrentCulture, "VC: INPUT={0}", strXmlMessage));
           
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external entities or DTDs referenced by the received text are not
            // fetched while it is loaded.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.LoadXml(strXmlMessage);
            }
            catch (XmlException ex)
            {
                throw new NortaVoException("Cannot load XML from the received xml message string.", ex);
            }

            using (XmlNodeReader reader = new XmlNodeReader(xmlDocument.DocumentElement))
            {
                try
                {
                    // Positions the reader on the root element, so Deserialize starts at the
                    // element whose name selects the message type.
                    reader.MoveToContent();
                }
                catch (System.Xml.XmlException xox)
                {
                    throw new NortaVoException("Incorrect XML encountered in the input stream.", xox);
                }

                // Get message type
                EMessageType messageType;
                // The root name must match an EMessageType name exactly, because TryParse here is
                // case-sensitive. <AGENTDATA UID="7"> gives AGENTDATA, while <AgentData> falls
                // back to UNKNOWN, which no case handles.
                if (!Enum.TryParse(reader.Name, out messageType))
                {
                    messageType = EMessageType.UNKNOWN;
                }

                // Validate handlers
                switch (messageType)
                {
                    // Each case deserializes only when its event has a subscriber, so a type
                    // nobody listens to is never parsed beyond its root name.
                    case EMessageType.AGENTDATA:
                        if (OnAgentData != null)
                        {
                            AgentDataMessage message = CommunicationHelper.Deserialize<AgentDataMessage>(reader);

                                OnAgentData(message);
                        }
                        break;
                    case EMessageType.UPDATEPAUSEREASONS:
                        if (OnUpdatePauseReasons != null)
                        {
                            UpdatePauseReasonsMessage message = CommunicationHelper.Deserialize<UpdatePauseReasonsMessage>(reader);

                            OnUpdatePauseReasons(message);
                        }
                        break;
                    case EMessageType.UPDATEAGENTSTATUS:
                        if (OnUpdateAgentStatus != null)
                        {
                            UpdateAgentStatusMessage message = CommunicationHelper.Deserialize<UpdateAgentStatusMessage>(reader);
                            // The stored reason is refreshed only here, and only while
                            // OnUpdateAgentStatus has a subscriber. A missing or xsi:nil
                            // StatusDetails stores null, after which Resume returns false and
                            // Pause no longer suppresses repeats.
                            m_strLastPauseReason = message.StatusDetails;
                            OnUpdateAgentStatus(message);
                        }
                        break;
                    case EMessageType.CONTACTINFORMATION:
                        if (OnContactInformation != null)
                        {
                            ContactInformationMessage message = CommunicationHelper.Deserialize<ContactInformationMessage>(reader);

                            OnContactInformation(message);
                        }
                        break;
                    case EMessageType.STARTWRAPUP:
                        if (OnStartWrapUp != null)
                        {
                            VCStartWrapUpMessage message = CommunicationHelper.Deserialize<VCStartWrapUpMessage>(reader);

                            OnStartWrapUp(message);
                        }
                        break;
                    case EMessageType.STOPWRAPUP:
                        if (OnStopWrapUp != null)
                        {
                            StopWrapUpMessage message = CommunicationHelper.Deserialize<StopWrapUpMessage>(reader);

                            OnStopWrapUp(message);
                        }
                        break;

                    // Recognised but ignored, just as UNKNOWN is, which has no case at all.
                    case EMessageType.UPDATECONTACTINFORMATION:
                        break;
                }
            }
        }

        /// <summary>
        /// TCommand is inferred from the argument, so the serializer sees CommandPause for Pause
        /// and Resume and CommandBase for the other commands. The UID becomes the CDATA CommandId.
        /// </summary>
        private void ExecuteCommand<TCommand>(string strUID, TCommand command)
        {
            VCExecuteCommandMessage<TCommand> message = new VCExecuteCommandMessage<TCommand>
            {
                CommandId = m_document.CreateCDataSection(strUID),
                CommandValue = new VCCommand<TCommand> { Command = command } 
            };

            // A false send result becomes a NortaVoException naming EXECUTECOMMAND. A disconnected
            // client has already thrown inside Send.
            if (!Send("VC", message))
            {
                throw new NortaVoException(string.Format(CultureInfo.CurrentCulture,
                    VC_ERROR_SENDING_MESSAGE, EMessageType.EXECUTECOMMAND));
            }
        }

        private bool Send(string strServiceName, object oMessage)
        {
            if (!Connected)
            {
                throw new NortaVoException("XML Client is not connected.");
            }

            string strOutput = CommunicationHelper.Serialize(oMessage);

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "MelmeviaClientService.cs", 'x',
                string.Format(CultureInfo.CurrentCulture, "{0}: OUTPUT={1}", strServiceName, strOutput));

            // Each outgoing message is terminated with a NUL character.
            return m_client.SendXmlMessage(strOutput + '\0');
        }

        #endregion // Private Methods
    }
}
