using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Diagnostics;
using System.Timers;
using AlbezaLogNET10;

namespace SollaDor
{
	/// <summary>
	/// Delegate called when a message for a binary type is present.
	/// @param strType	: The type of the binary message.
	/// @param strId	: The client can filter using this ID.
	/// @param buffer	: Binary data.
	/// @param lSize	: Size of the binary data.
	/// </summary>
	/// <param name="strType"></param>
	/// <param name="strId"></param>
	/// <param name="buffer"></param>
	/// <param name="lSize"></param>
	public delegate void BinaryMessageReceived(string strType, string strId, byte[] buffer, long lSize);
	/// <summary>
	/// Delegate called when a xml message is present.
	/// @param strXmlMessage	: The xml encoded message.
	/// </summary>
	/// <param name="strXmlMessage"></param>
	public delegate void XmlMessageReceived(string strXmlMessage);
	/// <summary>
	/// Delegate called when the connection has been lost.
	/// </summary>
	public delegate void ConnectionLost();

	/// <summary>
	/// Client for a framed protocol: every frame starts with a 3-byte type tag, carries
	/// little-endian 4-byte lengths and ends with a one-byte XOR checksum over the payload bytes.
	/// Sends and the delivery of received messages share one lock.
	/// </summary>
	public class TcpIpMsgClient
	{
		//Constants
		private const int m_nBufferSize = 4096;
		/// <summary>
		/// Host and port are stored even when Connect fails with "already connected", so a second
		/// Connect call overwrites them.
		/// </summary>
		private string	m_strHost = "";			//Stores the given host, required for automatic reconnect.
		private int		m_nPort;				//Stores the given port, required for automatic reconnect.
		private string	m_strError = "";		//Stores the last error.
		private bool	m_bConnected;			//True if connected to server.
		/// <summary>
		/// Disconnect sets this to null, and Connect creates a new one, so one instance can be
		/// connected again after a disconnect.
		/// </summary>
		private TcpClient		m_TcpIpClient = new TcpClient();	//The tcpip client used to comunicate with the tcpip server.
		private Thread			m_hTread;		//Receiver thread.
		private System.Timers.Timer	m_tKeepAlive;	//Sends ALIVE messages to the server
		private int				m_nKeepAliveIntervalS;			//This keep alive interval.

		/// <summary>
		/// Delegate which is invoked on reception of a xml message.
		/// Can be set by the client.
		/// </summary>
		public XmlMessageReceived OnXmlMessageReceived;
		/// <summary>
		/// Delegate which is invoked on reception of a binary message.
		/// Can be set by the client.
		/// </summary>
		public BinaryMessageReceived OnBinaryMessageReceived;
		/// <summary>
		/// Delegate which is invoked on connection lost.
		/// Can be set by the client.
		/// </summary>
		public ConnectionLost OnConnectionLost;

		private Chopper m_Chopper = new Chopper();	//Takes the received data, re-assemble it to messages and notify the messages.
		/// <summary>
		/// Sends and message delivery both take this lock. A callback that sends from inside the
		/// receiver thread enters it again on the same thread, which Monitor allows.
		/// </summary>
		private object m_csTrancieve = new object();	//Critical section for transfering the messages from network.
		/// <summary>
		/// Manual reset, so once Disconnect sets it, every later WaitOne(0) in the receiver loop
		/// sees it until Connect resets it.
		/// </summary>
		private EventWaitHandle m_hWait = new EventWaitHandle(false, EventResetMode.ManualReset);	//To interrupt the thread.
	
		public TcpIpMsgClient()
		{
		}

		/// <summary>
		/// The finalizer runs Disconnect, which logs and may join or abort the receiver thread on
		/// the finalizer thread.
		/// </summary>
		~TcpIpMsgClient()
		{
			//Disconnect before destroying the object.
			Disconnect();
		}

		/// <summary>
		/// Get connection status.
		/// </summary>
		/// <returns>true if client is connecteds - otherwise return false</returns>
		public bool IsConnected()
		{
			return m_bConnected;
		}

		/// <summary>
		/// Get last error as string.
		/// </summary>
		/// <returns></returns>
		public string GetLastError()
		{
			return m_strError;
		}

		/// <summary>
		/// Connect to the server, create receiver thread and send keep alive messages.
		/// </summary>
		/// <param name="strHost">The hostname or ip address of the server.</param>
		/// <param name="nPort">The server port.</param>
		/// <param name="nKeepAliveIntervalMS">The keep alive interval in milli seconds.</param>
		/// <returns>true : successfully connected to server - otherwise false</returns>
		public bool Connect(string strHost, int nPort, int nKeepAliveIntervalMS)
		{
			// Only the early returns ever report failure, and each of them sets m_strError first.

			//Clear the last error message.
			m_strError	= "";
			//Store parameters for reconnect.
			m_strHost	= strHost;
			m_nPort		= nPort;
			//Check if connected.
			if (true == m_bConnected)
			{
				m_strError = "The client was already connected.";
				return false;
			}
			
			//Try to connect.
			try
			{
				//Create a new client.
				if (null == m_TcpIpClient)
				{
					// Needed after a Disconnect, which closes the client and sets the field to
					// null.
					m_TcpIpClient = new TcpClient();
				}

				//Reset Chopper
				m_Chopper.Reset();
				
				//We want blocking.
				m_TcpIpClient.Client.Blocking = true;		

				//Connect the client to server.
				m_TcpIpClient.Connect(strHost, nPort);
				// The receiver thread is started only after m_bConnected is true and m_hWait is
				// reset. Otherwise the loop would see the old signal from the last Disconnect and
				// exit at once.
				if (true == m_TcpIpClient.Connected)	//Successfully connected.
				{
					//Set connection status.
					m_bConnected = true;
					//Clear wait event.
					m_hWait.Reset();
					//Disable fragmentation.
					m_TcpIpClient.Client.DontFragment = true;
					//Create receiver thread.
					m_hTread = new Thread(ReceiverThreadFunc);
					m_hTread.Start();
					//Create keep alive timer; an interval of 0 sends no keep alive.
					if (nKeepAliveIntervalMS > 0)
					{
						m_tKeepAlive = new System.Timers.Timer();
						m_tKeepAlive.AutoReset = true;
						m_tKeepAlive.Elapsed += new ElapsedEventHandler(m_tKeepAlive_Elapsed);
						m_tKeepAlive.Enabled = true;
						m_tKeepAlive.Interval = nKeepAliveIntervalMS;
						// Interval sent in ALIVE messages, in whole seconds and rounded down: 5500 ms
						// gives 5. Values from 1 to 1000 ms are raised to 1 s.
						if (nKeepAliveIntervalMS > 1000)
							m_nKeepAliveIntervalS = nKeepAliveIntervalMS / 1000;
						else if (nKeepAliveIntervalMS == 0)
							m_nKeepAliveIntervalS = 0;
						else
							m_nKeepAliveIntervalS = 1;
						//The timer will send an alive message.
						m_tKeepAlive.Start();
					}
				}
				else
				{
					m_strError = "Error could not connect to server.";
					return false;
				}
			}
			catch (System.Exception ex)
			{
				m_strError = "Error while connecting to server.";
                AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', ex.Message + "\n" + ex.StackTrace);
				return false;
			}
			
			//Success - > stay connected.
			return true;
		}

		//Send an alive message.
		void m_tKeepAlive_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The receiver filters this exact ALIVE shape out of incoming XML, so keep-alives are
			// never passed to OnXmlMessageReceived.
			SendXmlMessage("<?xml version='1.0' encoding='iso-8859-1' ?><ALIVE><Interval>" + m_nKeepAliveIntervalS.ToString() + "</Interval></ALIVE>");
		}

		/// <summary>
		/// Disconnect from server, stop keep alive timer, stop receiver thread and disconnect the tpc/ip client.
		/// </summary>
		public void Disconnect()
		{
			//Clear the last error message.
			m_strError	= "";
			//Stop and destroy keep alive if present.
			if (m_tKeepAlive != null)
			{
				// The timer is stopped but not disposed. Each Connect creates a new timer.
				m_tKeepAlive.Stop();
			}

			//Stop receiver thread and close connection.
			if (m_TcpIpClient != null)
			{
				// The block below is skipped when the client is already null, which makes a second
				// Disconnect do nothing here.
				AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'i', "Disconnecting from the server");
				
				//Wait event to stop receiver.
				m_hWait.Set();
				
				//Only wait if the disconnect was not started by the thread itself.
				if (null == m_hTread || m_hTread.ManagedThreadId != Thread.CurrentThread.ManagedThreadId)
				{					
					//Stop thread with 2 second timeout.
					if (null != m_hTread)
					{
						// The receive timeout of 1 s plus the 200 ms back-off means a healthy
						// thread checks m_hWait at least every 1.2 s, inside this 2 s limit.
						if (false == m_hTread.Join(2000))
						{
							m_hTread.Abort();
							Thread.Sleep(1000);
						}
					}
				}
				else
				{
					m_hTread = null;
				}
			
				//Close the connection.
				m_TcpIpClient.Client.Close();
				//Close the client.
				m_TcpIpClient.Close();
				//Destroy the client.
				m_TcpIpClient = null;
			}

			//Stay disconnected.
			m_bConnected = false;
			AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'i', "Disconnected");
		}

		/// <summary>
		/// Loop of the receiver thread. It returns after a hard socket error or an orderly close by
		/// the peer, after an unhandled exception, or when m_hWait is set. The first two paths call
		/// Disconnect and then OnConnectionLost, if set, on this thread.
		/// </summary>
		private void ReceiverThreadFunc()
		{
			AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'i', "ReceiverThread starting");
			try
			{
				bool			bError = false;	//True if an error occurs.
				SocketError		eError;			//Stores socket receive errors.
				byte[]	buffer = new byte[m_nBufferSize];	//Network buffer.

				//We want a timeout during reading the incoming data.
				m_TcpIpClient.Client.ReceiveTimeout = 1000;
				//Receive data until error or wait event is signaled.
				while (!bError && m_hWait.WaitOne(0) == false)
				{
					//Clear the receive buffer array.
					buffer.Initialize();
					//Receive data from network.
					int nReceived = m_TcpIpClient.Client.Receive(buffer, 0, buffer.GetLength(0), SocketFlags.None, out eError);
					//Received data and no error occured.
					if (nReceived > 0 && eError == SocketError.Success)
					{
						//Enter critical section, because this thread transfers the messages to the client.
						lock (m_csTrancieve)
						{
							// An exception from a callback is logged and swallowed, and the
							// connection stays up. Messages still queued stay in the Chopper until
							// the next data arrives.
							try
							{
								//Add data to the class which takes care of generating complte messages.
								m_Chopper.AddData(buffer, nReceived);
								//Transfer all messages.
								while (m_hWait.WaitOne(0) == false && m_Chopper.IsNewMessagePresent())
								{
									SMessage Message = m_Chopper.GetMessage();
									// A message whose callback has not been set is dropped.
									if (Message.m_MsgType == eMessageType.MSG_TYPE_XML)
									{
										//Filter keep alive messages.
										if ((!(Message.m_strXmlMessage.Contains("<ALIVE><Interval>") && Message.m_strXmlMessage.Contains("</Interval></ALIVE>"))) && (!Message.m_strXmlMessage.Contains("<ALIVE></ALIVE>")) && null != OnXmlMessageReceived)
										{
											//Invoke the delegate to transfer the message.
											OnXmlMessageReceived(Message.m_strXmlMessage);
									   }
									}
									else if ((Message.m_MsgType == eMessageType.MSG_TYPE_BIN || Message.m_MsgType == eMessageType.MSG_TYPE_FAX) && null != OnBinaryMessageReceived)
									{
										//Invoke the delegate to transfer the message.
										OnBinaryMessageReceived(m_Chopper.GetMessageTypeAsString(Message.m_MsgType), Message.m_strId, Message.m_payload, Message.m_nPayloadSize);
									}
								}
							}
							catch (System.Exception ex)
							{
								m_strError = ex.Message;
                                AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', ex.Message + "\n" + ex.StackTrace);
							}
						} //Leave critical section.
					}
					else
					{
						// A timeout (TimedOut) or WouldBlock falls to the default case and only
						// waits. A return of 0 with Success is an orderly close by the peer and is
						// reported as lost like the errors.
						switch (eError)	//Handle errors.
						{			
							case SocketError.Success:
							case SocketError.SocketError:
							case SocketError.OperationAborted:
							case SocketError.Interrupted:
							case SocketError.AccessDenied:
							case SocketError.Fault:
							case SocketError.InvalidArgument:
							case SocketError.NotSocket:
							case SocketError.DestinationAddressRequired:
							case SocketError.MessageSize:
							case SocketError.ProtocolType:
							case SocketError.ProtocolOption:
							case SocketError.ProtocolNotSupported:
							case SocketError.SocketNotSupported:
							case SocketError.OperationNotSupported:
							case SocketError.ProtocolFamilyNotSupported:
							case SocketError.AddressFamilyNotSupported:
							case SocketError.AddressAlreadyInUse:
							case SocketError.AddressNotAvailable:
							case SocketError.NetworkDown:
							case SocketError.NetworkUnreachable:
							case SocketError.NetworkReset:
							case SocketError.ConnectionAborted:
							case SocketError.ConnectionReset:
							case SocketError.NoBufferSpaceAvailable:
							case SocketError.IsConnected:
							case SocketError.NotConnected:
							case SocketError.Shutdown:
							case SocketError.ConnectionRefused:
							case SocketError.HostDown:
							case SocketError.HostUnreachable:
							case SocketError.ProcessLimit:
							case SocketError.SystemNotReady:
							case SocketError.VersionNotSupported:
							case SocketError.NotInitialized:
							case SocketError.Disconnecting:
							case SocketError.TypeNotFound:
							case SocketError.HostNotFound:
							case SocketError.NoRecovery:
							case SocketError.NoData:
								bError = true;
								m_strError = "TcpIpClient error [" + eError.ToString() + "]";
                                AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', "receive returns [" + eError.ToString() + "]");
								// Disconnect runs before the callback so that IsConnected is
								// already false when the host is notified.
								Disconnect();
								if (null != OnConnectionLost)
									OnConnectionLost();
								break;
							default:
								//Wait before next
								m_hWait.WaitOne(200);
								break;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				m_strError = ex.Message;
                AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', ex.Message + "\n" + ex.StackTrace);
				Disconnect();
				if (null != OnConnectionLost)
					OnConnectionLost();
			}
			
			AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'i', "ReceiverThread stopped");
		}
	 
		/// <summary>
		/// Send XML message to the server.
		/// </summary>
		/// <param name="strXmlMessage"></param>
		/// <returns>true : message sucessfully sent otherwise false</returns>
		public bool SendXmlMessage(string strXmlMessage)
		{
			bool bRetVal = true;		//Default is no error.
			uint nMessageSize;			//Total message size.
			byte[] message;				//Contains message
			byte nChecksum = 0;			//Message checksum.
			uint nOperatorValueSize = 0;		//Size of operator value.

			//Enter critical section, because the server need all data in one message.
			lock (m_csTrancieve)
			{
				try
				{
					//Fill message header.
					nMessageSize = (uint)(3 + 4 + Encoding.UTF8.GetByteCount(strXmlMessage) + 1);
					message = new byte[nMessageSize];
					Encoding.UTF8.GetBytes("XML", 0, 3, message, 0);

					//Fill message length (all data without head and checksum).
					nOperatorValueSize = nMessageSize - 3 - 4 - 1;
					Byte[] arByteMessageLength;
					arByteMessageLength = new Byte[4];
					// BitConverter writes in machine byte order. The receiver reads it back with
					// ToInt32, so both sides must agree on the byte order, which is little-endian
					// on Windows.
					arByteMessageLength = BitConverter.GetBytes(nOperatorValueSize);
					for (int i = 0; i < 4; i++)
						message[3 + i] = arByteMessageLength[i];

					//Fill message data.
					Encoding.UTF8.GetBytes(strXmlMessage, 0, strXmlMessage.Length, message, 3 + 4);

					//Calc checksum.
					for (uint j = 0; j < nOperatorValueSize; j++)
						nChecksum ^= message[3 + 4 + j];
					// XOR of the payload bytes only; the header and length are not included. The
					// receiver computes the same value.
					message[nMessageSize - 1] = nChecksum;

					//Send message.
					try
					{
						// Sending while m_TcpIpClient is null throws NullReferenceException, which
						// this catch turns into a false return with the message text in
						// m_strError.
						m_TcpIpClient.Client.Send(message);
					}
					catch (System.Exception ex)
					{
						m_strError = ex.Message;
						bRetVal = false;
                        AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', ex.Message + "\n" + ex.StackTrace);
					}

					//Free array.
					message = null;
				}
				finally
				{
					//Leave critical section after transmit.
				}
			}

			return bRetVal;

		}

		/// <summary>
		/// Send a binary message.
		/// </summary>
		/// <param name="strType">A 3 character long string. You are free to define your own type.</param>
		/// <param name="strId">An ID which is used for filtering by the clients.</param>
		/// <param name="buffer">The binary buffer containing the data.</param>
		/// <param name="nBufferSize">The binary buffer size.</param>
		/// <returns></returns>
		public bool SendBinaryMessage(string strType, string strId, byte[] buffer, uint nBufferSize)
		{
			bool	bRetVal		= true;		//Default is no error.
			uint	nMessageSize;			//Total message size.
			byte[]	message;				//Contains message
			byte	nChecksum	= 0;		//Message checksum.
			uint	nOperatorValueSize	= 0;//Size of operator value.
			int		nIdSize		= Encoding.UTF8.GetByteCount(strId);	//Size of the UTF-8 encoded id.

			//Check if type is 3 characters long.
			if (strType.Length == 3)
			{
				//Check for valid id.
				if (strId.Length > 0)
				{
					//3 = "BIN";
					//4 = length id length;
					//7 = length id.
					//4 = nBufferSize.
					//1 = sizeof(byte).
					nMessageSize = (uint)(3 + 4 + nIdSize + 4 + nBufferSize + 1);
					message = new byte[nMessageSize];
					//Type.
					Encoding.UTF8.GetBytes(strType, 0, 3, message, 0);

					//Fill ID length.
					Byte[] arByteLength;
					arByteLength = new Byte[4];
					arByteLength = BitConverter.GetBytes(nIdSize);
					for (int i = 0; i < 4; i++)
						message[3 + i] = arByteLength[i];

					//Fill id.
					Encoding.UTF8.GetBytes(strId, 0, strId.Length, message, 3 + 4);

					//Fill binary length.
					nOperatorValueSize = nMessageSize - 3 - 4 - (uint)nIdSize - 4 - 1;
					Byte[] arByteBufferLength;
					arByteBufferLength = new Byte[4];
					arByteBufferLength = BitConverter.GetBytes(nOperatorValueSize);
					for (int i = 0; i < 4; i++)
						message[3 + 4 + nIdSize + i] = arByteBufferLength[i];

					//Fill binary value
					for (int i = 0; i < nOperatorValueSize; i++)
						message[3 + 4 + nIdSize + 4 + i] = buffer[i];

					//Calc checksum.
					for (uint i = 0; i < nIdSize; i++)
						nChecksum ^= message[3 + 4 + i];

					//Clac checksum.
					for (uint i = 0; i < nBufferSize; i++)
						nChecksum ^= message[3 + 4 + nIdSize + 4 + i];

					//Store checksum.
					message[nMessageSize - 1] = nChecksum;

					try
					{
						//Send, in the critical section like the xml messages.
						lock (m_csTrancieve)
							m_TcpIpClient.Client.Send(message);
					}
					catch( System.Exception ex)
					{
						m_strError = ex.Message;
						bRetVal = false;
                        AlbezaLogNET10.AlbezaLogNET10.Log("SollaDor", "TcpIpMsgClient.cs", 'E', ex.Message + "\n" + ex.StackTrace);
					}

					//Free array.
					message = null;
				}
				else //Invalid id.
				{
					m_strError = "The type is not 3 characters long or the id is empty.";
					bRetVal = false;
				}
			}
			else //Wrong type.
			{
				m_strError = "The type is not 3 characters long or the id is empty.";
				bRetVal = false;
			}
			
			return bRetVal;
		}
	}																					 
}
