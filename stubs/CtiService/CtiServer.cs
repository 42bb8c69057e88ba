// Working replacement of the CTI service for tests and local runs; not the real server.
// It listens on 127.0.0.1, takes one client at a time, answers its ConnectionRequest and its
// keep-alive frames, prints every message it receives and sends the commands given to Command
// (typed on standard input when run as a console program).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AlbezaPbCTIProtocol;
using AlbezaTcpIpMsgClient20;
using IxneNia;
using ProtoBuf;

namespace CtiService
{
    public sealed class CtiServer : IDisposable
    {
        #region Private Attributes

        private readonly TcpListener m_listener;
        private readonly List<object> m_listReceived = new List<object>();
        private readonly object m_csSend = new object();
        private Socket m_client;
        private int m_nMessageId = 0;
        private int m_nRequestId = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts listening at once; port 0 takes a free port (see Port).
        /// </summary>
        public CtiServer(int nPort)
        {
            m_listener = new TcpListener(IPAddress.Loopback, nPort);
            m_listener.Start();
            Thread thread = new Thread(AcceptClients);
            thread.IsBackground = true;
            thread.Start();
        }

        #endregion

        #region Public Properties

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// The extension announced in the last ConnectionRequest; used in every message sent.
        /// </summary>
        public string Extension { get; private set; }

        /// <summary>
        /// Every message received so far: GenericCommonMessage or GenericCTIMessage objects.
        /// </summary>
        public object[] Received { get { lock (m_listReceived) { return m_listReceived.ToArray(); } } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs one typed command: register, unregister,
        /// action &lt;CTIACTION name&gt; [active handle] [destination or digits] [held handle]
        /// ("-" leaves a field out), error &lt;code&gt; &lt;text&gt;.
        /// </summary>
        public void Command(string strLine)
        {
            string[] arrWords = strLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] arrExtension = ProtoConvert.String2Bytes(Extension ?? "");
            string strCommand = arrWords.Length > 0 ? arrWords[0].ToLowerInvariant() : "";

            if (strCommand == "register" || strCommand == "unregister")
            {
                GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
                msgCTIMessage.build = 301;
                if (strCommand == "register")
                {
                    msgCTIMessage.message_type = GenericCTIMessage.MessageType.REGISTER;
                    msgCTIMessage.register = new Register { extension = arrExtension };
                }
                else
                {
                    msgCTIMessage.message_type = GenericCTIMessage.MessageType.UNREGISTER;
                    msgCTIMessage.unregister = new Unregister { extension = arrExtension };
                }
                Send((byte)EAlbezaProtocol.PROTOCOL_CTI, msgCTIMessage);
            }
            else if (strCommand == "action" && arrWords.Length > 1)
            {
                string strAction = arrWords[1].ToUpperInvariant();
                CTIAction msgAction = new CTIAction();
                msgAction.action = (eCTIAction)Enum.Parse(typeof(eCTIAction), strAction.StartsWith("CTIACTION_") ? strAction : "CTIACTION_" + strAction);
                msgAction.request_id = ProtoConvert.String2Bytes(Interlocked.Increment(ref m_nRequestId).ToString(CultureInfo.InvariantCulture));
                msgAction.extension = arrExtension;
                msgAction.active_call_handle = Word(arrWords, 2);
                if (msgAction.action == eCTIAction.CTIACTION_GENERATEDIGITS)
                {
                    msgAction.digits = Word(arrWords, 3);
                }
                else
                {
                    msgAction.destination = Word(arrWords, 3);
                }
                msgAction.held_call_handle = Word(arrWords, 4);
                Send((byte)EAlbezaProtocol.PROTOCOL_COMMON, new GenericCommonMessage { message_type = GenericCommonMessage.MessageType.CTIACTION, build = 114, cti_action = msgAction });
            }
            else if (strCommand == "error" && arrWords.Length > 1)
            {
                string[] arrParts = strLine.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                CTIError msgError = new CTIError();
                msgError.error_code = ProtoConvert.String2Bytes(arrParts[1]);
                msgError.extension = arrExtension;
                msgError.message = Word(arrParts, 2);
                Send((byte)EAlbezaProtocol.PROTOCOL_CTI, new GenericCTIMessage { message_type = GenericCTIMessage.MessageType.CTI_ERROR, build = 301, cti_error = msgError });
            }
            else if (strCommand.Length > 0)
            {
                throw new ArgumentException("Unknown command: " + strLine);
            }
        }

        /// <summary>
        /// Sends a message in a PRB frame under the given protocol id.
        /// </summary>
        public void Send<T>(byte byProtocolId, T msg)
        {
            byte[] arrPayload;
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, msg);
                arrPayload = stream.ToArray();
            }

            // "PRB", protocol id, message id, payload length, payload, XOR of the payload.
            List<byte> listFrame = new List<byte>(Encoding.ASCII.GetBytes("PRB"));
            listFrame.Add(byProtocolId);
            listFrame.AddRange(BitConverter.GetBytes(Interlocked.Increment(ref m_nMessageId)));
            listFrame.AddRange(BitConverter.GetBytes(arrPayload.Length));
            listFrame.AddRange(arrPayload);
            byte byXor = 0;
            foreach (byte b in arrPayload)
            {
                byXor ^= b;
            }
            listFrame.Add(byXor);
            Write(listFrame.ToArray());
            Console.WriteLine("-> {0}: {1}", byProtocolId, IxneNia.Debug.ProtoToString(msg));
        }

        public void Dispose()
        {
            m_listener.Stop();
            Socket client = m_client;
            if (null != client)
            {
                client.Close();
            }
        }

        #endregion

        #region Private Methods

        private static byte[] Word(string[] arrWords, int nIndex)
        {
            return (arrWords.Length > nIndex && arrWords[nIndex] != "-") ? ProtoConvert.String2Bytes(arrWords[nIndex]) : null;
        }

        private void Write(byte[] arrFrame)
        {
            Socket client = m_client;
            if (null == client)
            {
                throw new InvalidOperationException("No client is connected.");
            }
            lock (m_csSend)
            {
                client.Send(arrFrame);
            }
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    m_client = m_listener.AcceptSocket();
                    Console.WriteLine("Client connected.");
                    Chopper chopper = new Chopper();
                    byte[] arrBuffer = new byte[4096];
                    try
                    {
                        int nRead;
                        while ((nRead = m_client.Receive(arrBuffer)) > 0)
                        {
                            chopper.AddData(arrBuffer, nRead);
                            while (chopper.IsNewMessagePresent())
                            {
                                HandleMessage(chopper.GetMessage());
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Connection error: " + e.Message);
                    }
                    m_client.Close();
                    m_client = null;
                    Console.WriteLine("Client disconnected.");
                }
            }
            catch (Exception)
            {
                // The listener was stopped by Dispose.
            }
        }

        private void HandleMessage(SMessage sMsg)
        {
            if (eMessageType.MSG_TYPE_ALV == sMsg.m_eMsgType)
            {
                // Keep-alive: answered with the same 7-byte frame ("ALV" and an interval).
                Write(new byte[] { 0x41, 0x4C, 0x56, 0, 0, 0, 0 });
                return;
            }

            object msg;
            using (MemoryStream stream = new MemoryStream(sMsg.m_arrPayload ?? new byte[0]))
            {
                if ((byte)EAlbezaProtocol.PROTOCOL_COMMON == sMsg.m_byProtoId && eMessageType.MSG_TYPE_PRB == sMsg.m_eMsgType)
                {
                    msg = Serializer.Deserialize<GenericCommonMessage>(stream);
                }
                else if ((byte)EAlbezaProtocol.PROTOCOL_CTI == sMsg.m_byProtoId && eMessageType.MSG_TYPE_PRB == sMsg.m_eMsgType)
                {
                    msg = Serializer.Deserialize<GenericCTIMessage>(stream);
                }
                else
                {
                    Console.WriteLine("<- {0} frame, protocol {1}: not handled", sMsg.m_eMsgType, sMsg.m_byProtoId);
                    return;
                }
            }
            Console.WriteLine("<- {0}: {1}", sMsg.m_byProtoId, IxneNia.Debug.ProtoToString(msg));

            GenericCommonMessage msgCommon = msg as GenericCommonMessage;
            if (null != msgCommon && GenericCommonMessage.MessageType.CONNECTIONREQUEST == msgCommon.message_type)
            {
                ConnectionRequest msgRequest = msgCommon.connection_request;
                if (null != msgRequest.cti_specific && msgRequest.cti_specific.devices.Count > 0)
                {
                    Extension = ProtoConvert.Bytes2String(msgRequest.cti_specific.devices[0].extension);
                }
                ConnectionResponse msgResponse = new ConnectionResponse();
                msgResponse.result = 0;
                msgResponse.server = new Connection { connection_type = eConnectionType.CONNECTION_CTI, module_type = eModuleType.MODULE_CTI, module_version = ProtoConvert.String2Bytes("CtiService stub") };
                msgResponse.protocol_version = msgRequest.protocol_version;
                Send((byte)EAlbezaProtocol.PROTOCOL_COMMON, new GenericCommonMessage { message_type = GenericCommonMessage.MessageType.CONNECTIONRESPONSE, build = 114, connection_response = msgResponse });
            }
            lock (m_listReceived)
            {
                m_listReceived.Add(msg);
            }
        }

        #endregion
    }

    public static class Program
    {
        /// <summary>
        /// Usage: mono CtiService.exe [port] (default 7010); commands are read from standard input.
        /// </summary>
        public static void Main(string[] args)
        {
            int nPort = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 7010;
            CtiServer server = new CtiServer(nPort);
            Console.WriteLine("CTI service replacement listening on 127.0.0.1:{0}.", server.Port);
            Console.WriteLine("Commands: register | unregister | action <CTIACTION name> [active handle|-] [destination or digits|-] [held handle] | error <code> <text>");
            string strLine;
            while (null != (strLine = Console.ReadLine()))
            {
                try
                {
                    server.Command(strLine);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Command failed: " + e.Message);
                }
            }
            // Without standard input (e.g. started in the background) it serves until killed.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
