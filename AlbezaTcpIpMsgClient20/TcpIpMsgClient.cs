using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using AlbezaLogNET10;

namespace AlbezaTcpIpMsgClient20
{
    #region Delegates

    public delegate void XmlMessageReceived(String strXmlMessage);
    public delegate void BinaryMessageReceived(String strType, String strId, Byte[] arrBuffer, Int64 lSize);
    public delegate void ProtoBufferMessageReceived(Byte byProtocolId, Byte[] arrBuffer, Int64 lSize);
    public delegate void ConnectionLost();

    #endregion

    #region Structures

    public enum eMessageType
    {
        MSG_TYPE_UNKNOWN = 0,
        MSG_TYPE_XML     = 1,
        MSG_TYPE_BIN     = 2,
        MSG_TYPE_FAX     = 3,
        MSG_TYPE_PRB     = 4,
        MSG_TYPE_ALV     = 5,
    }


    public struct SMessage
    {
        public eMessageType m_eMsgType;
        public Byte[] m_arrPayload;
        public Int32  m_nPayloadSize;
        public String m_strId;
        public String m_strXmlMessage;
        public Byte m_byProtoId;
    }

    #endregion

    /// <summary>
    /// TcpIpClient class that encapsulates the sockets functions
    /// </summary>
    public class TcpIpMsgClient
    {
        private const int m_nBufferSize = 4096;
        private String m_strHost            = "";
        private String m_strError           = "";
        private int  m_nPort                = 0;
        TcpClient m_TcpIpClient             = new TcpClient();
        Chopper   m_Chopper                 = new Chopper();
        private object m_csTrancieve        = new object();
        private EventWaitHandle m_hWait     = new EventWaitHandle(false, EventResetMode.ManualReset);
        Thread m_hTread                     = null;
        private System.Timers.Timer m_tKeepAlive = null;
        private object m_csKeepAlive        = new object();
        private int m_nKeepAliveIntervalS   = 0;
        private int m_nProtoMsgId           = 0;
        private int m_nKeepAliveExpiredTick = 0;
        private bool m_bConnected           = false;
        private Encoding m_Encoding         = Encoding.UTF8;

        public XmlMessageReceived       OnXmlMessageReceived;
        public BinaryMessageReceived    OnBinaryMessageReceived;
        public ProtoBufferMessageReceived OnProtoBufferMessageReceived;
        public ConnectionLost           OnConnectionLost;
      
        #region Constructor / Destructor
        public TcpIpMsgClient()
        {

        }

        /// <summary>
        /// The finalizer closes the connection and stops the receiver thread if the host never
        /// called Disconnect.
        /// </summary>
        ~TcpIpMsgClient()
        {
            Disconnect();
        }

        #endregion

        #region Public interface

        #region Accessor Functions

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public String GetLastError()
        {
            return m_strError;
        }

        #endregion

        /// <summary>
        /// Changes the text encoding used for outgoing XML and passes it to the chopper for
        /// incoming XML.
        /// </summary>
        public bool SetEncodingXMLTransceiver(Encoding encoding)
        {
            bool bRC = false;

            if (m_Chopper != null)
            {
                lock (m_csTrancieve)
                {
                    m_Encoding = encoding;
                    m_Chopper.SetEncodingXMLTransceiver(encoding);
                }
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "Setting XML Transceiver to " + encoding.EncodingName);
                bRC = true;
            }

            return bRC;
        }

        #region Connection / Disconnection
        public bool Connect(String strHost, int nPort, int nKeepAliveIntervalMS)
        {
            bool bRC = true;

            m_strError    = "";
            m_strHost     = strHost;
            m_nPort       = nPort;
            m_nKeepAliveExpiredTick = 0;
            if (m_bConnected)
            {
                bRC = false;
                m_strError = "The client was already connected.";
            }
            else
            {
                try
                {
                    if (m_TcpIpClient == null)
                        m_TcpIpClient = new TcpClient();
                    // Bytes left over from a previous session are dropped so the first frame of
                    // the new connection is parsed from its start.
                    m_Chopper.Reset();
                    // Blocking mode is required because the receiver uses synchronous Receive with
                    // a timeout.
                    m_TcpIpClient.Client.Blocking = true;

                    // Connect to a remote TCP client
                    m_TcpIpClient.Connect(strHost, nPort);

                    if (m_TcpIpClient.Connected)
                    {
                        m_bConnected = true;
                        // The handle stays set after a Disconnect, so it must be cleared before
                        // the new receiver thread starts or that thread would exit immediately.
                        m_hWait.Reset();
                        m_TcpIpClient.Client.DontFragment = true;

                        //Create a thread to receive the incoming data
                        m_hTread = new Thread(new ThreadStart(ReceiverThreadFunc));
                        m_hTread.Start();

                        // Create the keep-alive timer (at least one second interval).
                        if (nKeepAliveIntervalMS > 0)
                        {
                            m_tKeepAlive = new System.Timers.Timer();
                            m_tKeepAlive.AutoReset = true;
                            m_tKeepAlive.Elapsed += new System.Timers.ElapsedEventHandler(m_tKeepAlive_Elapsed);
                            m_tKeepAlive.Enabled = true;
                            // The timer period is clamped to at least 1000 ms, so the local tick
                            // rate and the advertised seconds stay roughly consistent.
                            m_tKeepAlive.Interval = nKeepAliveIntervalMS < 1000 ? 1000 : nKeepAliveIntervalMS;
                            // The interval sent to the server is in whole seconds, truncated and
                            // never below one: 2500 ms gives 2, 1000 ms and 700 ms both give 1.
                            m_nKeepAliveIntervalS = nKeepAliveIntervalMS > 1000 ? nKeepAliveIntervalMS / 1000 : nKeepAliveIntervalMS == 0 ? 0 : 1;
                            m_tKeepAlive.Start();
                        }
                    }
                    else
                    {
                        bRC = false;
                        m_strError = "Error could not connect to server.";
                    }
                }
                catch (Exception e)
                {
                    bRC = false;
                    m_strError = "Error while connecting to server.";
                    AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
                }
            }
            return bRC;
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private void m_tKeepAlive_Elapsed(Object sender, ElapsedEventArgs e)
        {
            bool bExpired = false;

            lock (m_csKeepAlive)
            {
                // The counter is reset to zero for every whole frame received, so expiry needs
                // more than four timer ticks in a row with no complete message from the server;
                // with a 5000 ms interval that is over 20 seconds of silence.
                if (m_nKeepAliveExpiredTick > 3)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', "Keep-alive Expired");
                    bExpired = true;
                }
                else
                {
                    m_nKeepAliveExpiredTick++;
                    AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'K', "Keep-alive Tick = " + m_nKeepAliveExpiredTick.ToString());
                }
            }

            if (bExpired)
            {
                Disconnect();
                if (OnConnectionLost != null)
                    OnConnectionLost();
                return;
            }

            // The keep-alive frame is 7 bytes: the "ALV" tag followed by the interval in seconds
            // as a 4-byte integer in machine byte order, with no checksum byte.
            uint nMessageSize = 3 + 4;
            Byte[] buff = new Byte[nMessageSize];
            System.Text.Encoding.UTF8.GetBytes("ALV", 0, 3, buff, 0);
            Array.Copy(BitConverter.GetBytes(m_nKeepAliveIntervalS), 0, buff, 3, 4);

            try
            {
                m_TcpIpClient.Client.Send(buff);
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'K', "Keep-alive sent");
            }
            catch (Exception err)
            {
                m_strError = err.Message;
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', err.Message + "\n" + err.StackTrace);
                // Only socket failures count as a lost connection; other errors are recorded and
                // the timer keeps running.
                if (err.GetType() == typeof(SocketException))
                {
                    Disconnect();
                    if (OnConnectionLost != null)
                        OnConnectionLost();
                }
            }
        }

        public void Disconnect()
        {
            m_strError = "";
            if (m_tKeepAlive != null)
            {
                m_tKeepAlive.Stop();
            }

            if (m_TcpIpClient != null)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "Disconnecting from the server");

                // Setting the handle first tells the receiver loop and the message dispatch loop
                // to stop before the socket is closed.
                m_hWait.Set();
                // When Disconnect runs on the receiver thread itself (after a socket error),
                // joining would wait on the current thread, so the reference is just dropped.
                if (m_hTread != null && m_hTread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    m_hTread = null;
                }
                else if (m_hTread != null && !m_hTread.Join(2000))
                {
                    m_hTread.Abort();
                    Thread.Sleep(1000);
                }
                m_TcpIpClient.Client.Close();
                m_TcpIpClient.Close();
                m_TcpIpClient = null;
            }
            m_bConnected = false;
            AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "Disconnected");
        }

        #endregion

        #region Receive Thread Function

        private void ReceiverThreadFunc()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "ReceiverThread starting");
            try
            {
                SocketError sError;
                bool bError = false;
                Byte[] buffer = new Byte[m_nBufferSize];
                // A 1-second receive timeout keeps the loop from blocking forever, so it can
                // notice the stop signal set by Disconnect.
                m_TcpIpClient.Client.ReceiveTimeout = 1000;
                while (!bError)
                {
                    if (m_hWait.WaitOne(0))
                        break;
                    buffer.Initialize();
                    //After completing the connection , then Receive any data.
                    int nBytesRead = m_TcpIpClient.Client.Receive(buffer, 0, buffer.GetLength(0), SocketFlags.None, out sError);
                    if ((nBytesRead > 0) && (sError == SocketError.Success))
                    {
                        // Buffered data and dispatch are handled under the same lock as
                        // SendXmlMessage and the encoding change, so XML framing never sees a
                        // half-applied encoding switch.
                        lock (m_csTrancieve)
                        {
                            try
                            {
                                m_Chopper.AddData(buffer, nBytesRead);
                                // Several complete frames may arrive in one read, so they are
                                // drained in a loop; the stop check lets Disconnect interrupt a
                                // long backlog.
                                while (!m_hWait.WaitOne(0) && m_Chopper.IsNewMessagePresent())
                                {
                                    lock (m_csKeepAlive)
                                    {
                                        // Any complete frame, including keep-alive replies, counts
                                        // as proof that the server is alive.
                                        m_nKeepAliveExpiredTick = 0;
                                        AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'K', "Keep-alive Tick = " + m_nKeepAliveExpiredTick.ToString());
                                    }
                                    SMessage sMsg = m_Chopper.GetMessage();
                                    if (sMsg.m_eMsgType != eMessageType.MSG_TYPE_ALV)
                                    {
                                        // A message whose callback has not been set is dropped.
                                        if (sMsg.m_eMsgType == eMessageType.MSG_TYPE_XML && OnXmlMessageReceived != null)
                                        {
                                            OnXmlMessageReceived(sMsg.m_strXmlMessage);
                                        }
                                        else if ((sMsg.m_eMsgType == eMessageType.MSG_TYPE_BIN || sMsg.m_eMsgType == eMessageType.MSG_TYPE_FAX) && OnBinaryMessageReceived != null)
                                        {
                                            OnBinaryMessageReceived(m_Chopper.GetMessageTypeAsString(sMsg.m_eMsgType), sMsg.m_strId, sMsg.m_arrPayload, sMsg.m_nPayloadSize);
                                        }
                                        else if (sMsg.m_eMsgType == eMessageType.MSG_TYPE_PRB && OnProtoBufferMessageReceived != null)
                                        {
                                            OnProtoBufferMessageReceived(sMsg.m_byProtoId, sMsg.m_arrPayload, sMsg.m_nPayloadSize);
                                        }
                                    }
                                }
                            }
                            catch(Exception e)
                            {
                                m_strError = e.Message;
                                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
                            }
                        }
                    }
                    else
                    {
                        // These codes mean the connection cannot continue, so the loop ends and
                        // the host is notified once.
                        switch (sError)
                        {
                            case SocketError.Success                    :   ///< Receive returned 0 bytes: the server closed the connection
                            case SocketError.SocketError                :   ///< This error is returned if no specific error code is available
                            case SocketError.OperationAborted           :   ///< Overlapped operation aborted
                            case SocketError.Interrupted                :   ///< The (blocking) call was canceled via WSACancelBlockingCall
                            case SocketError.AccessDenied               :   ///< An attempt was made to access a socket in a way forbidden by its access permissions
                            case SocketError.Fault                      :   ///< An invalid pointer address was detected by the underlying socket provider
                            case SocketError.InvalidArgument            :   ///< An invalid argument was supplied to a Windows Sockets API
                            case SocketError.NotSocket                  :   ///< An operation was attempted on something that is not a socket
                            case SocketError.DestinationAddressRequired :   ///< A required address was omitted from an operation on a socket
                            case SocketError.MessageSize                :   ///< The datagram is too long
                            case SocketError.ProtocolType               :   ///< The protocol type is incorrect for this socket
                            case SocketError.ProtocolOption             :   ///< The option is unknown or unsupported
                            case SocketError.ProtocolNotSupported       :   ///< The protocol is not implemented or has not been configured
                            case SocketError.SocketNotSupported         :   ///< The support for the specified socket type does not exist in this address family
                            case SocketError.OperationNotSupported      :   ///< The attempted operation is not supported for the type of object referenced
                            case SocketError.ProtocolFamilyNotSupported :   ///< The protocol family has not been configured into the system or no implementation for it exists
                            case SocketError.AddressFamilyNotSupported  :   ///< An address incompatible with the requested protocol was used
                            case SocketError.AddressAlreadyInUse        :   ///< Only one use of an address is normally permitted
                            case SocketError.AddressNotAvailable        :   ///< The selected IP address is not valid in this context
                            case SocketError.NetworkDown                :   ///< The network has been shut down
                            case SocketError.NetworkUnreachable         :   ///< The network can't be reached from this host at this time
                            case SocketError.NetworkReset               :   ///< The connection has been broken due to keep-alive activity detecting a failure while the operation was in progress
                            case SocketError.ConnectionAborted          :   ///< The connection has been aborted
                            case SocketError.ConnectionReset            :   ///< The connection has been reset by the peer
                            case SocketError.NoBufferSpaceAvailable     :   ///< No free buffer space available for an operation
                            case SocketError.IsConnected                :   ///< The socket is already connected
                            case SocketError.NotConnected               :   ///< The application tried to send or receive data, and the socket is not connected
                            case SocketError.Shutdown                   :   ///< A request to send or receive data was disallowed because the socket had already been shut down in that direction with a previous Shutdown call
                            case SocketError.ConnectionRefused          :   ///< No connection could be made because the target computer actively refused it
                            case SocketError.HostDown                   :   ///< A socket operation failed because the destination host was down
                            case SocketError.HostUnreachable            :   ///< No route to host
                            case SocketError.ProcessLimit               :   ///< Too many processes
                            case SocketError.SystemNotReady             :   ///< The underlying network subsystem is not ready for network communication
                            case SocketError.VersionNotSupported        :   ///< The version of the underlying network subsystem is not supported for network communication
                            case SocketError.NotInitialized             :   ///< Communication subsystem has not been initialized
                            case SocketError.Disconnecting              :   ///< Graceful shutdown is in the process by the remote system
                            case SocketError.TypeNotFound               :   ///< The specified class was not found
                            case SocketError.HostNotFound               :   ///< No such host could be found
                            case SocketError.NoRecovery                 :   ///< A non-recoverable error occurred during a database lookup
                            case SocketError.NoData                     :   ///< The requested name or IP address was not found on the name server
                            {
                                bError = true;
                                m_strError = "TcpIpClient error [" + sError.ToString() + "]";
                                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', "receive returns [" + sError.ToString() + "]");
                                Disconnect();
                                if (OnConnectionLost != null)
                                    OnConnectionLost();
                                break;
                            }
                            default:
                            // Timeouts and other unlisted codes are treated as temporary; the
                            // short wait also wakes at once when Disconnect signals.
                            case SocketError.TryAgain:
                                {
                                    m_hWait.WaitOne(200);
                                    break;
                                }
                           }
                    }
                }
            }
            catch (Exception e)
            {
                m_strError = e.Message;
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
                Disconnect();
                if (OnConnectionLost != null)
                    OnConnectionLost();
            }
            AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'i', "ReceiverThread stopped");
        }

        #endregion

        #region Message emitters

        public bool SendXmlMessage(String strXmlMessage)
        {
            bool bRC = true;

            lock (m_csTrancieve)
            {
                Byte nCrc = 0;
                UInt32 nMsgPayloadSize = 0;
                // The frame is "XML" (3 bytes), a 4-byte payload length, the encoded text, then
                // one checksum byte; the length counts encoded bytes, not characters, so "é" in
                // UTF-8 adds 2.
                UInt32 nMessageSize = (UInt32)(7 + m_Encoding.GetByteCount(strXmlMessage) + 1);
                Byte[] buff = new Byte[nMessageSize];
                m_Encoding.GetBytes("XML", 0, 3, buff, 0);
                nMsgPayloadSize = nMessageSize - 3 - 4 - 1;

                byte[] message_len_bytes = new byte[4];
                message_len_bytes = BitConverter.GetBytes(nMsgPayloadSize);
                for (int i = 0; i < 4; ++i)
                    buff[3 + i] = message_len_bytes[i];

                // The text is encoded with the same encoding used to size the buffer, so the
                // payload fills exactly the bytes between the header and the checksum.
                m_Encoding.GetBytes(strXmlMessage, 0, strXmlMessage.Length, buff, 7);

                // The checksum is the XOR of the payload bytes only; the type tag and length field
                // are not included.
                for (uint i = 0; i < nMsgPayloadSize; i++)
                    nCrc ^= buff[7 + i];
                buff[nMessageSize - 1] = nCrc;
                
                try
                {
                    m_TcpIpClient.Client.Send(buff);
                }
                catch (Exception e)
                {
                    m_strError = e.Message;
                    bRC = false;
                    AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
                }
                buff = null;
            }
            return bRC;
        }

        public bool SendBinaryMessage(String strType, String strId, Byte[] buffer, UInt32 nBufferSize)
        {
            bool bRC = true;

            // The type must be exactly 3 characters to fill the fixed tag slot; an empty id is
            // rejected before anything is sent.
            if (strType.Length == 3 && strId.Length > 0)
            {
                Byte nCrc = 0;
                UInt32 nMsgPayloadSize = 0;
                int nIdSize = System.Text.Encoding.UTF8.GetByteCount(strId);
                // The frame is type (3), id length (4), id bytes, payload length (4), payload,
                // checksum (1); id "AB" with a 10-byte payload gives 3+4+2+4+10+1 = 24 bytes.
                UInt32 nMessageSize = (UInt32)(7 + nIdSize + 4) + nBufferSize + 1; // +1 for crc
                Byte[] buff = new Byte[nMessageSize];
                System.Text.Encoding.UTF8.GetBytes(strType, 0, 3, buff, 0);

                byte[] numAsBytes = new byte[4];
                numAsBytes = BitConverter.GetBytes((UInt32)nIdSize);
                for (int i = 0; i < 4; ++i)
                    buff[3 + i] = numAsBytes[i];

                System.Text.Encoding.UTF8.GetBytes(strId, 0, strId.Length, buff, 7);

                // This recovers nBufferSize from the total size, so exactly nBufferSize bytes of
                // the caller's buffer are copied.
                nMsgPayloadSize = (UInt32)(nMessageSize - 3 - 4 - nIdSize - 4 - 1);
                byte[] len = new byte[4];
                len = BitConverter.GetBytes(nMsgPayloadSize);
                for (int i = 0; i < 4; ++i)
                    buff[7 + nIdSize + i] = len[i];

                for (int i = 0; i < nMsgPayloadSize; i++)
                    buff[(7 + nIdSize + 4 + i)] = buffer[i];

                // The checksum covers the id bytes and the payload, but not the type tag or either
                // length field.
                for (uint i = 0; i < nIdSize; i++)
                    nCrc ^= buff[(7 + i)];

                for (uint i = 0; i < nMsgPayloadSize; i++)
                    nCrc ^= buff[(7 + nIdSize + 4 + i)];

                buff[nMessageSize - 1] = nCrc;
                try
                {
                    lock (m_csTrancieve)
                        m_TcpIpClient.Client.Send(buff);
                }
                catch (Exception e)
                {
                    m_strError = e.Message;
                    bRC = false;
                    AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
                }
                buff = null;
            }
            else
            {
                m_strError = "The type is not 3 characters long or the id is empty.";
                bRC = false;
            }

            return bRC;
        }

        public bool SendProtoBuffer(Byte byProtocolId, Byte[] arrBuffer, UInt32 nBufferSize)
        {
            bool bRC = true;
            UInt32 nMessageSize;
            Byte[] arrSendBuff;
            Byte nCrc = 0;
            // Each protobuf frame gets a fresh message id; Interlocked keeps ids unique when
            // several threads send at once, and the first id is 1.
            UInt32 nMessageId = (UInt32)Interlocked.Increment(ref m_nProtoMsgId);

            // The frame is "PRB" (3), protocol id (1), message id (4), payload length (4),
            // payload, checksum (1): 13 bytes of overhead, so a 100-byte payload makes a 113-byte
            // frame.
            nMessageSize = 3 + 1 + 4 + 4 + nBufferSize + 1;
            arrSendBuff = new Byte[nMessageSize];
            Encoding.UTF8.GetBytes("PRB", 0, 3, arrSendBuff, 0);  // Type
            arrSendBuff[3] = byProtocolId;                        // Protocol Id
            //                                                       Protocol ID (1 Byte) + Msg ID (4 Bytes) + Buffer Legnth (4 Bytes) + data (nBufferSize Bytes) + CRC8 (1 Byte)
            Byte[] arrBytes = BitConverter.GetBytes(nMessageId);
            Array.Copy(arrBytes, 0, arrSendBuff, 4, arrBytes.Length);
            arrBytes = BitConverter.GetBytes(nBufferSize);
            Array.Copy(arrBytes, 0, arrSendBuff, 8, arrBytes.Length);
            Array.Copy(arrBuffer, 0, arrSendBuff, 12, nBufferSize);

            // The checksum covers only the payload bytes, not the header.
            for (uint i = 0; i < nBufferSize; i++)
                nCrc ^= arrBuffer[i];
            arrSendBuff[nMessageSize - 1] = nCrc;

            try
            {
                m_TcpIpClient.Client.Send(arrSendBuff);
            }
            catch (Exception e)
            {
                m_strError = e.Message;
                bRC = false;
                AlbezaLogNET10.AlbezaLogNET10.Log("AlbezaTcpIpMsgClient20", "TcpIpMsgClient.cs", 'E', e.Message + "\n" + e.StackTrace);
            }
            arrSendBuff = null;
            return bRC;
        }

        #endregion

        #endregion
    }
}
