/*
 * Turns a TCP/IP message client into a typed, event-driven channel to the CTI service. Each
 * outgoing payload is wrapped in a GenericCommonMessage envelope that carries a type tag and the
 * build number. Send then serializes it as a protocol buffer and transmits it under the
 * PROTOCOL_COMMON id. Incoming buffers arrive through the client's callback, are deserialized into
 * the same envelope, and are switched on their type to a handler that raises the matching event
 * with the unwrapped payload. The constructor must create and hook up the client before Connect,
 * and every send needs Connected to be true or it throws CTIServiceException.
 */
using System;
using System.Globalization;
using IxneNia;
using AlbezaTcpIpMsgClient20;

namespace NorviVan.CTIServiceAdapter
{

    /// <summary>
    /// Although abstract, the class declares no abstract members. Subclasses inherit the events and
    /// the public senders, and may override the receive callback to take over incoming dispatch.
    /// </summary>
    public abstract class ProtobufService
    {

        /// <summary>
        /// Each event below keeps a private delegate field behind explicit add/remove accessors.
        /// The class can therefore test that field for null and invoke it directly, while outside
        /// code can only subscribe and unsubscribe.
        /// </summary>
        public delegate void ServiceConnected();
        private ServiceConnected evtConnected;
        public event ServiceConnected OnServiceConnected
        {
            add { evtConnected += value; }
            remove { evtConnected -= value; }
        }

        /// <summary>
        /// Raised only from the client's connection-lost callback; neither Disconnect nor a failed
        /// send raises it in this class.
        /// </summary>
        public delegate void ServiceDisconnected();
        private ServiceDisconnected evtDisconnected;
        public event ServiceDisconnected OnServiceDisconnected
        {
            add { evtDisconnected += value; }
            remove { evtDisconnected -= value; }
        }

        /// <summary>
        /// The message events receive the payload already taken out of the envelope by the receive
        /// callback, never the GenericCommonMessage itself.
        /// </summary>
        public delegate void ConnectionRequestReceived(ConnectionRequest msgConnectionRequest);
        private ConnectionRequestReceived evtConnectionRequestReceived;
        public event ConnectionRequestReceived OnConnectionRequestReceived
        {
            add { evtConnectionRequestReceived += value; }
            remove { evtConnectionRequestReceived -= value; }
        }

        public delegate void ConnectionResponseReceived(ConnectionResponse msgConnectionResponse);
        private ConnectionResponseReceived evtConnectionResponseReceived;
        public event ConnectionResponseReceived OnConnectionResponseReceived
        {
            add { evtConnectionResponseReceived += value; }
            remove { evtConnectionResponseReceived -= value; }
        }

        public delegate void ConnectionInfoReceived(ConnectionInfo msgConnectionInfo);
        private ConnectionInfoReceived evtConnectionInfoReceived;
        public event ConnectionInfoReceived OnConnectionInfoReceived
        {
            add { evtConnectionInfoReceived += value; }
            remove { evtConnectionInfoReceived -= value; }
        }

        public delegate void CustomMessageReceived(CustomMessage msgCustomMessage);
        private CustomMessageReceived evtCustomMessageReceived;
        public event CustomMessageReceived OnCustomMessageReceived
        {
            add { evtCustomMessageReceived += value; }
            remove { evtCustomMessageReceived -= value; }
        }

        public delegate void CustomMessageResponseReceived(CustomMessageResponse msgCustomMessageResponse);
        private CustomMessageResponseReceived evtCustomMessageResponseReceived;
        public event CustomMessageResponseReceived OnCustomMessageResponseReceived
        {
            add { evtCustomMessageResponseReceived += value; }
            remove { evtCustomMessageResponseReceived -= value; }
        }

        /// <summary>
        /// CTIAction and CTIActionResponse follow the same pattern as the connection and custom
        /// message pairs, one event per envelope type tag.
        /// </summary>
        public delegate void CTIActionReceived(CTIAction msgCTIAction);
        private CTIActionReceived evtCTIActionReceived;
        public event CTIActionReceived OnCTIActionReceived
        {
            add { evtCTIActionReceived += value; }
            remove { evtCTIActionReceived -= value; }
        }

        public delegate void CTIActionResponseReceived(CTIActionResponse msgCTIActionResponse);
        private CTIActionResponseReceived evtCTIActionResponseReceived;
        public event CTIActionResponseReceived OnCTIActionResponseReceived
        {
            add { evtCTIActionResponseReceived += value; }
            remove { evtCTIActionResponseReceived -= value; }
        }

        /// <summary>
        /// Created once in the constructor and never reassigned; connecting, disconnecting, sending
        /// and the Connected check all go through this one client.
        /// </summary>
        private TcpIpMsgClient m_client;
        /// <summary>
        /// The {0} slot is filled with the envelope's message type when a send returns false.
        /// </summary>
        internal const string ERROR_SENDING_MESSAGE = "{0} message cannot be sent to the Melmevia service.";

        /// <summary>
        /// Send checks this before every transmission, so a null client or one reporting itself
        /// disconnected stops a send with an exception instead of a false return.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (null != m_client && true == m_client.IsConnected())
                {
                    return true;
                }
                else    // if (null == m_client || false == m_client.IsConnected())
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Any failure while creating the client or subscribing is rethrown as CTIServiceException
        /// with the original as inner exception. Both callbacks are attached here, before Connect
        /// can be called, so traffic from the first connection already reaches the dispatcher.
        /// </summary>
        public ProtobufService()
        {
            try
            {
                //--------
                //  Create the TCP/IP client.
                m_client = new TcpIpMsgClient();

                //--------
                //  Define message types to be handled: Connection, Custom...
                m_client.OnProtoBufferMessageReceived += new ProtoBufferMessageReceived(TcpIpMsgClient_OnProtoBufferMessageReceived);
                // Lets a dropped connection surface as OnServiceDisconnected to subscribers of
                // this class.
                m_client.OnConnectionLost += new ConnectionLost(TcpIpMsgClient_OnConnectionLost);
            }
            catch (Exception exception)
            {
                throw new CTIServiceException("TCP/IP Message Client cannot be initialized.", exception);
            }
        }

        #region Public Methods

        /// <summary>
        /// The address, port and keep-alive interval pass through to the client unchanged. A false
        /// result becomes CTIServiceException and no event fires. On success, OnServiceConnected is
        /// raised synchronously on the caller's thread before Connect returns, and only if someone
        /// has subscribed.
        /// </summary>
        public void Connect(string strIpAddress, int nPortNumber, int nKeepAliveInterval)
        {
            //--------
            //  Connect to the Melmevia CTIS using the TCP/IP protocol.
            bool bConnected = m_client.Connect(strIpAddress, nPortNumber, nKeepAliveInterval);
            if (false == bConnected)
            {
                throw new CTIServiceException("Unable to connect to the CTI service.");
            }
            else    // if (true == bConnected)
            {
                //--------
                //  Notify successful connection status.
                if (null != evtConnected)
                {
                    evtConnected();
                }
            }
        }

        /// <summary>
        /// Acts only while the client reports a connection, so calling it before Connect or a
        /// second time does nothing. It raises no event itself.
        /// </summary>
        public void Disconnect()
        {
            if (true == m_client.IsConnected())
            {
                //--------
                //  Disconnect from the Melmevia CTIS using the TCP/IP protocol.
                m_client.Disconnect();
            }
        }

        /// <summary>
        /// All seven public senders share one pattern. Each builds a fresh envelope, sets the type
        /// tag, fills the single payload field that matches that tag, and stamps the build number.
        /// It then calls Send with PROTOCOL_COMMON. A not-connected client throws inside Send; a
        /// false result from the client throws here with the formatted message.
        /// </summary>
        public void SendConnectionRequest(ConnectionRequest msgConnectionRequest)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CONNECTIONREQUEST;

            //--------
            //  Copy the specified parameters.
            msgGeneric.connection_request = msgConnectionRequest;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                // The message type enum formats as its member name, so the text reads, for
                // example, "CONNECTIONREQUEST message cannot be sent to the Melmevia
                // service."
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CONNECTIONRESPONSE tag with the connection_response field; the receive callback
        /// in this class maps that same tag back to OnConnectionResponseReceived.
        /// </summary>
        public void SendConnectionResponse(ConnectionResponse msgConnectionResponse)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CONNECTIONRESPONSE;

            //--------
            //  Copy the specified parameters.
            msgGeneric.connection_response = msgConnectionResponse;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CONNECTIONINFO tag with the connection_info field, which incoming dispatch
        /// routes to OnConnectionInfoReceived.
        /// </summary>
        public void SendConnectionInfo(ConnectionInfo msgConnectionInfo)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CONNECTIONINFO;

            //--------
            //  Copy the specified parameters.
            msgGeneric.connection_info = msgConnectionInfo;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CUSTOMMESSAGE tag with the custom_message field, which incoming dispatch routes
        /// to OnCustomMessageReceived.
        /// </summary>
        public void SendCustomMessage(CustomMessage msgCustomMessage)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CUSTOMMESSAGE;

            //--------
            //  Copy the specified parameters.
            msgGeneric.custom_message = msgCustomMessage;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CUSTOMMESSAGERESPONSE tag with the custom_message_response field, which maps to
        /// OnCustomMessageResponseReceived on receipt.
        /// </summary>
        public void SendCustomMessageResponse(CustomMessageResponse msgCustomMessageResponse)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CUSTOMMESSAGERESPONSE;

            //--------
            //  Copy the specified parameters.
            msgGeneric.custom_message_response = msgCustomMessageResponse;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CTIACTION tag with the cti_action field, which maps to OnCTIActionReceived on
        /// receipt.
        /// </summary>
        public void SendCtiAction(CTIAction msgCTIAction)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CTIACTION;

            //--------
            //  Copy the specified parameters.
            msgGeneric.cti_action = msgCTIAction;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        /// <summary>
        /// Uses the CTIACTIONRESPONSE tag with the cti_action_response field, which maps to
        /// OnCTIActionResponseReceived on receipt.
        /// </summary>
        public void SendCtiActionResponse(CTIActionResponse msgCTIActionResponse)
        {
            GenericCommonMessage msgGeneric = new GenericCommonMessage();

            //--------
            //  Set the message type.
            msgGeneric.message_type = GenericCommonMessage.MessageType.CTIACTIONRESPONSE;

            //--------
            //  Copy the specified parameters.
            msgGeneric.cti_action_response = msgCTIActionResponse;

            //--------
            //  Copy the mandatory build number (version).
            msgGeneric.build = (int)BuildNumber.BUILD_NUMBER;

            //--------
            //  Send the message to the Melmevia service.
            if (false == Send(msgGeneric, EAlbezaProtocol.PROTOCOL_COMMON))
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgGeneric.message_type));
            }
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Within this class every caller passes a GenericCommonMessage and PROTOCOL_COMMON.
        /// Because a missing connection throws here, a false return can only come from the client's
        /// SendProtoBuffer result.
        /// </summary>
        internal bool Send<T>(T msgGeneric, EAlbezaProtocol eProtocolType)
        {
            if (false == Connected)
            {
                throw new CTIServiceException("TCP/IP Message Client is not connected.");
            }

            //--------
            //  Serialize object message using Protocol Buffer format.
            byte[] byBuffer = CommunicationHelper.Serialize<T>(msgGeneric);

            //--------
            //  Send the buffer using the TCP/IP protocol.
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "ProtobufService.cs", 'x', string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: OUTPUT={1}", eProtocolType,IxneNia.Debug.ProtoToString(msgGeneric)));
            // The protocol enum is narrowed to a byte to act as the protocol id on the wire, and
            // the array length is passed as the uint size. For example, a 40-byte buffer goes out
            // as size 40 under the PROTOCOL_COMMON id.
            return m_client.SendProtoBuffer((byte)eProtocolType, byBuffer, (uint)byBuffer.Length);
        }

        /// <summary>
        /// Converts the protocol id byte into the enum. The receive callback then switches on the
        /// result, and every value other than PROTOCOL_COMMON lands in that switch's throwing
        /// default branch.
        /// </summary>
        internal static EAlbezaProtocol CheckProtocol(byte byProtocolId)
        {
            try
            {
                return (EAlbezaProtocol)byProtocolId;
            }
            catch (Exception)
            {
                throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, "Incorrect protocol handled ({0}).", byProtocolId));
            }
        }

        #endregion Internal Methods

        #region TCP/IP Callback Methods

        /// <summary>
        /// Runs on whatever thread the client uses to report the loss, and raises
        /// OnServiceDisconnected there.
        /// </summary>
        private void TcpIpMsgClient_OnConnectionLost()
        {
            // Read once, so a subscriber leaving on another thread cannot null it between the
            // check and the call.
            ServiceDisconnected evtHandler = evtDisconnected;
            if (null != evtHandler)
            {
                evtHandler();
            }
        }

        /// <summary>
        /// Public and virtual, and bound to the client in the constructor through a delegate on
        /// this object. The language binds such a delegate to the most derived override, so a
        /// subclass override receives all incoming buffers in place of this dispatch.
        /// </summary>
        public virtual void TcpIpMsgClient_OnProtoBufferMessageReceived(byte byProtocolId, byte[] arrBuffer, long lSize)
        {
            //--------
            //  Checks the version of the protocol.
            EAlbezaProtocol eProtocol = CheckProtocol(byProtocolId);

            // Only the PROTOCOL_COMMON envelope is understood. Any other protocol id is not parsed
            // at all and reaches the throwing default branch.
            switch (eProtocol)
            {
                //--------
                //  Protocol using Google Protocol Buffer:
                case EAlbezaProtocol.PROTOCOL_COMMON:
                    {
                        //--------
                        //  Deserializes the specified buffer to a message object to be handled
                        //  according to the message type.
                        GenericCommonMessage msgCommon = CommunicationHelper.Deserialize<GenericCommonMessage>(arrBuffer);
                        // Mirrors the OUTPUT entry in Send: it uses level 'x' and the INPUT
                        // prefix, and is written before any handler runs, so a handler that throws
                        // still leaves the message logged.
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "ProtobufService.cs", 'x', string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: INPUT={1}", eProtocol, IxneNia.Debug.ProtoToString(msgCommon)));

                        //--------
                        //  Process the message according to the type.
                        switch (msgCommon.message_type)
                        {
                            //--------
                            //  Connection Request.
                            case GenericCommonMessage.MessageType.CONNECTIONREQUEST:
                                {
                                    HandleConnectionRequest(msgCommon.connection_request);
                                    break;
                                }

                            //--------
                            //  Connection Response.
                            case GenericCommonMessage.MessageType.CONNECTIONRESPONSE:
                                {
                                    HandleConnectionResponse(msgCommon.connection_response);
                                    break;
                                }

                            //--------
                            //  Connection Info.
                            case GenericCommonMessage.MessageType.CONNECTIONINFO:
                                {
                                    HandleConnectionInfo(msgCommon.connection_info);
                                    break;
                                }

                            //--------
                            // Custom Message.
                            case GenericCommonMessage.MessageType.CUSTOMMESSAGE:
                                {
                                    HandleCustomMessage(msgCommon.custom_message);
                                    break;
                                }

                            //--------
                            //  Custom Message Response.
                            case GenericCommonMessage.MessageType.CUSTOMMESSAGERESPONSE:
                                {
                                    HandleCustomMessageResponse(msgCommon.custom_message_response);
                                    break;
                                }

                            //--------
                            // Melmevia CTI Message Requests.
                            case GenericCommonMessage.MessageType.CTIACTION:
                                {
                                    HandleCTIAction(msgCommon.cti_action);
                                    break;
                                }

                            //--------
                            //  Melmevia CTI Message Responses.
                            case GenericCommonMessage.MessageType.CTIACTIONRESPONSE:
                                {
                                    HandleCTIActionResponse(msgCommon.cti_action_response);
                                    break;
                                }

                            // An unrecognised type tag is logged at level 'W' and dropped. No
                            // exception is thrown, so later buffers are still processed normally.
                            default:
                                {
                                    //--------
                                    //  Unknown message type received.
                                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "ProtobufService.cs", 'W', string.Format(CultureInfo.CurrentCulture, "Unknown common protocol message received ({0}).", msgCommon.message_type));
                                    break;
                                }
                        }
                        // Ends the protocol case after the inner dispatch, so a handled message
                        // never falls into the throwing default below.
                        break;
                    }

                //--------
                //  Protocol Version Unknown:
                default:
                    {
                        // This exception leaves the callback and propagates to the client code
                        // that invoked it, not to any caller of this class's public methods.
                        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, "Incorrect protocol handled in ProtobufSerice ({0}).", eProtocol));
                    }
            }
        }

        #endregion TCP/IP Callback Methods

        #region Message Handler Methods

        /// <summary>
        /// Runs on the thread of the receive callback. With no subscriber the message is silently
        /// discarded, since nothing else reads the payload.
        /// </summary>
        private void HandleConnectionRequest(ConnectionRequest msgConnectionRequest)
        {
            if (null != evtConnectionRequestReceived)
            {
                evtConnectionRequestReceived(msgConnectionRequest);
            }
        }

        /// <summary>
        /// Same pattern: raises OnConnectionResponseReceived with the unwrapped payload when a
        /// subscriber exists, otherwise drops it.
        /// </summary>
        private void HandleConnectionResponse(ConnectionResponse msgConnectionResponse)
        {
            if (null != evtConnectionResponseReceived)
            {
                evtConnectionResponseReceived(msgConnectionResponse);
            }
        }

        /// <summary>
        /// Raises OnConnectionInfoReceived when subscribed; the payload is passed exactly as the
        /// envelope held it.
        /// </summary>
        private void HandleConnectionInfo(ConnectionInfo msgConnectionInfo)
        {
            if (null != evtConnectionInfoReceived)
            {
                evtConnectionInfoReceived(msgConnectionInfo);
            }
        }

        /// <summary>
        /// Raises OnCustomMessageReceived when subscribed; an exception from a subscriber
        /// propagates back through the receive callback.
        /// </summary>
        private void HandleCustomMessage(CustomMessage msgCustomMessage)
        {
            if (null != evtCustomMessageReceived)
            {
                evtCustomMessageReceived(msgCustomMessage);
            }
        }

        /// <summary>
        /// Raises OnCustomMessageResponseReceived when subscribed, otherwise the payload is
        /// dropped.
        /// </summary>
        private void HandleCustomMessageResponse(CustomMessageResponse msgCustomMessageResponse)
        {
            if (null != evtCustomMessageResponseReceived)
            {
                evtCustomMessageResponseReceived(msgCustomMessageResponse);
            }
        }

        /// <summary>
        /// Raises OnCTIActionReceived when subscribed; subscribers run one after another in
        /// subscription order on the callback's thread.
        /// </summary>
        private void HandleCTIAction(CTIAction msgCTIAction)
        {
            if (null != evtCTIActionReceived)
            {
                evtCTIActionReceived(msgCTIAction);
            }
        }

        /// <summary>
        /// Raises OnCTIActionResponseReceived when subscribed, completing the one-to-one mapping
        /// between the seven envelope tags and the seven message events.
        /// </summary>
        private void HandleCTIActionResponse(CTIActionResponse msgCTIActionResponse)
        {
            if (null != evtCTIActionResponseReceived)
            {
                evtCTIActionResponseReceived(msgCTIActionResponse);
            }
        }

        #endregion Message Handler Methods

    }   // class ProtobufService

}   // namespace NorviVan.CTIServiceAdapter
