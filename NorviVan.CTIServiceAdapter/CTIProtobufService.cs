/*
 * Adapts the base protobuf service to the CTI protocol in both directions. Incoming buffers arrive
 * through the overridden receive callback, which only queues them. A single background task
 * started by the constructor drains that queue in order, passes common-protocol messages back to
 * the base class, and unpacks CTI messages into one of nine typed events, so every event handler
 * runs on that worker thread. Outgoing, each Send method wraps its payload in a GenericCTIMessage
 * stamped with the protocol build number and throws CTIServiceException when the base Send reports
 * failure. SendConnectionRequest stores the extension that the convenience overloads later put on
 * register, device and call messages, and sent NEWCALL updates are remembered for IsCallCreated.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

using AlbezaLogNET10;

using AlbezaPbCTIProtocol;
using IxneNia;

#endregion // Using Directives

namespace NorviVan.CTIServiceAdapter
{
  /// <summary>
  /// State is touched from two sides: the worker task writes m_bIsRegistered while handling server
  /// messages, and the public Send methods, run on whatever thread calls them, write the active
  /// extension and the call list.
  /// </summary>
  public sealed class CTIProtobufService : ProtobufService
  {
    #region Public Delegates

    /// <summary>
    /// Each delegate receives the sub-message already deserialized from the GenericCTIMessage
    /// wrapper, and the matching event is raised on the worker thread, not on the thread that
    /// called into this class.
    /// </summary>
    public delegate void ChangeProviderReceived(ChangeProvider msgChangeProvider);
    public delegate void CtiCallUpdateReceived(CTICallUpdate msgCTICallUpdate);
    public delegate void CtiDeviceUpdateReceived(CTIDeviceUpdate msgCTIDeviceUpdate);
    public delegate void CtiErrorReceived(CTIError msgCTIError);
    public delegate void MarkReceived(Mark msgMark);
    public delegate void RegisterFailedReceived(RegisterFailed msgRegisterFailed);
    public delegate void RegisterOkReceived(RegisterOk msgRegisterOk);
    public delegate void RegisterReceived(Register msgRegister);
    public delegate void UnregisterReceived(Unregister msgUnregister);

    #endregion // Public Delegates

    #region Private Constants

    /// <summary>
    /// Sent as protocol_version in the connection request so the peer can check which CTI protocol
    /// revision this client speaks.
    /// </summary>
    private const string CTI_PROTOCOL_VERSION = "5.1.0.0";
    /// <summary>
    /// Reported as the switch_version of the CTI-specific part of the connection request.
    /// </summary>
    private const string LYNC_CLIENT_SDK_VERSION = "4.0.7577.5";
    /// <summary>
    /// Fixed reason text carried by the parameterless SendRegisterFailed overload.
    /// </summary>
    private const string LYNC_CLIENT_NOT_CONNECTED = "Lync Client not connected";

    #endregion // Private Constants

    #region Public Events

    #region Register

    /// <summary>
    /// Raised only after IsRegistered has already been set to true, so a handler reading the
    /// property sees the new value.
    /// </summary>
    public event RegisterReceived OnRegisterReceived;

    #endregion // Register

    #region Unregister

    /// <summary>
    /// Raised only after IsRegistered has already been set to false.
    /// </summary>
    public event UnregisterReceived OnUnregisterReceived;

    #endregion // Unregister

    #region RegisterFailed

    public event RegisterFailedReceived OnRegisterFailedReceived;

    #endregion // RegisterFailed

    #region RegisterOk

    public event RegisterOkReceived OnRegisterOkReceived;

    #endregion // RegisterOk

    #region Mark

    public event MarkReceived OnMarkReceived;

    #endregion // Mark

    #region CtiCallUpdate

    public event CtiCallUpdateReceived OnCtiCallUpdateReceived;

    #endregion // CtiCallUpdate

    #region CtiDeviceUpdate

    public event CtiDeviceUpdateReceived OnCtiDeviceUpdateReceived;

    #endregion // CtiDeviceUpdate

    #region CtiError

    public event CtiErrorReceived OnCtiErrorReceived;

    #endregion // CtiError

    #region ChangeProvider

    public event ChangeProviderReceived OnChangeProviderReceived;

    #endregion // ChangeProvider

    #endregion // Public Events

    #region Public Properties

    /// <summary>
    /// Changes only when an incoming Register or Unregister is handled; receiving RegisterOk or
    /// sending any message leaves it as it is.
    /// </summary>
    public bool IsRegistered { get { return this.m_bIsRegistered; } }

    #endregion // Public Properties

    #region Private Attributes

    private bool m_bIsRegistered = false;
    /// <summary>
    /// Call handles recorded from sent NEWCALL updates, stored as strings converted from the byte
    /// handle; read by IsCallCreated.
    /// </summary>
    private List<string> m_listActiveCalls = new List<string>();
    /// <summary>
    /// The "sip:"-prefixed extension set by SendConnectionRequest and reused by every convenience
    /// overload. Until that call it holds the zero-length array it starts with.
    /// </summary>
    private byte[] m_arrActiveExtension = new byte[0];
    private byte[] m_arrActiveProvider = new byte[0];
    /// <summary>
    /// Handle of the worker started in the constructor that runs ProcessReceivedMessages for the
    /// life of the service.
    /// </summary>
    private Task m_task;
    /// <summary>
    /// Queue between the network receive callback, the producer, and the worker task, the single
    /// consumer. Each entry holds the protocol id, the buffer and the size, in that order.
    /// </summary>
    private BlockingCollection<Tuple<byte, byte[], long>> m_receivedMessages = new BlockingCollection<Tuple<byte, byte[], long>>();

    #endregion // Private Attributes

    #region Constructor

    public CTIProtobufService()
      : base()
    {
      // Starting the consumer here means messages are handled even before any event is subscribed.
      // Register and Unregister still update IsRegistered in that case, while other messages are
      // dropped once no subscriber is found.
      this.m_task = Task.Factory.StartNew(ProcessReceivedMessages);
    }

    #endregion // Constructor

    #region Private Methods

    private void ProcessReceivedMessages()
    {
      AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'T',
        string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "ProcessReceivedMessages started."));

      // GetConsumingEnumerable blocks while the queue is empty and yields entries in the order
      // they were added. The loop, and with it the worker, ends only after CompleteAdding has been
      // called on the collection.
      foreach (Tuple<byte, byte[], long> data in this.m_receivedMessages.GetConsumingEnumerable())
      {
        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'T',
          string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "ProcessReceivedMessages processing..."));

        // The try is per message, so an exception from deserialization, from an unknown protocol
        // or from an event subscriber is logged and the loop goes on to the next entry instead of
        // ending the worker.
        try
        {
          HandleEvents(data.Item1, data.Item2, data.Item3);
        }
        catch (Exception ex)
        {
          AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'E',
            string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "ProcessReceivedMessages error: " + ex.Message));
        }
      }

      AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'T',
        string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "ProcessReceivedMessages finished."));
    }

    /// <summary>
    /// Replaces the base handling on the network thread: it only queues the data and returns, so
    /// slow event subscribers cannot hold up reception. Common-protocol messages still reach the
    /// base implementation later, from HandleEvents on the worker.
    /// </summary>
    public override void TcpIpMsgClient_OnProtoBufferMessageReceived(byte byProtocolId, byte[] arrBuffer, long lSize)
    {
      AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'T',
        string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "TcpIpMsgClient_OnProtoBufferMessageReceived"));

      // Add does not block here, because the collection is created without a bounded capacity.
      m_receivedMessages.Add(new Tuple<byte, byte[], long>(byProtocolId, arrBuffer, lSize));
    }

    /// <summary>
    /// Runs only on the worker task, one message at a time, so events are raised in the same order
    /// the messages arrived.
    /// </summary>
    private void HandleEvents(byte byProtocolId, byte[] arrBuffer, long lSize)
    {
      AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'T',
        string.Format("THREAD ID: {0}, METHOD: {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, "HandleEvents"));

      // Only common and CTI protocols are accepted here; any other protocol throws, and the
      // worker loop logs that and moves on.
      EAlbezaProtocol eProtocolName = CheckProtocol(byProtocolId);

      if (eProtocolName == EAlbezaProtocol.PROTOCOL_COMMON)
      {
        // send it to the base and exit
        base.TcpIpMsgClient_OnProtoBufferMessageReceived(byProtocolId, arrBuffer, lSize);
        // Common messages are left entirely to the base class and never reach the CTI events.
        return;
      }
      else if (eProtocolName == EAlbezaProtocol.PROTOCOL_CTI)
      {
        // The whole buffer is read as one GenericCTIMessage envelope; its message_type decides
        // which of its sub-message fields is handed on below.
        GenericCTIMessage msgCTIMessage = CommunicationHelper.Deserialize<GenericCTIMessage>(arrBuffer);
        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'x',
          string.Format(CultureInfo.CurrentCulture, "{0}: INPUT={1}", eProtocolName, Debug.ProtoToString(msgCTIMessage)));

        // Each known type passes exactly the sub-message field that matches it to its handler. For
        // example, a CTI_ERROR envelope passes cti_error to HandleCTIError, which raises
        // OnCtiErrorReceived.
        switch (msgCTIMessage.message_type)
        {
          case GenericCTIMessage.MessageType.REGISTER:
            {
              HandleRegister(msgCTIMessage.register);
              break;
            }
          case GenericCTIMessage.MessageType.UNREGISTER:
            {
              HandleUnregister(msgCTIMessage.unregister);
              break;
            }
          case GenericCTIMessage.MessageType.REGISTER_FAILED:
            {
              HandleRegisterFailed(msgCTIMessage.register_failed);
              break;
            }
          case GenericCTIMessage.MessageType.REGISTER_OK:
            {
              HandleRegisterOk(msgCTIMessage.register_ok);
              break;
            }
          case GenericCTIMessage.MessageType.MARK:
            {
              HandleMark(msgCTIMessage.mark);
              break;
            }
          case GenericCTIMessage.MessageType.CTI_CALL_UPDATE:
            {
              HandleCTICallUpdate(msgCTIMessage.cti_call_update);
              break;
            }
          case GenericCTIMessage.MessageType.CTI_DEVICE_UPDATE:
            {
              HandleCTIDeviceUpdate(msgCTIMessage.cti_device_update);
              break;
            }
          case GenericCTIMessage.MessageType.CTI_ERROR:
            {
              HandleCTIError(msgCTIMessage.cti_error);
              break;
            }
          case GenericCTIMessage.MessageType.CHANGE_PROVIDER:
            {
              HandleChangeProvider(msgCTIMessage.change_provider);
              break;
            }
          default:
            {
              // unknown CTI protocol message received
              AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CTIProtobufService.cs", 'W',
                string.Format(CultureInfo.CurrentCulture, "Unknown CTI protocol message received ({0}).", msgCTIMessage.message_type));
              break;
            }
        }
      }
      else
      {
        // incorrect protocol handled
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, "Incorrect protocol handled in CTIProtobufService ({0}).", eProtocolName));
      }
    }

    /// <summary>
    /// The flag is set before the event, so it stays true even if a subscriber throws; that
    /// exception then reaches the worker loop and is logged there.
    /// </summary>
    private void HandleRegister(Register msgRegister)
    {
      this.m_bIsRegistered = true;
      if (null != this.OnRegisterReceived)
      {
        this.OnRegisterReceived(msgRegister);
      }
    }

    /// <summary>
    /// Mirrors HandleRegister: the flag is cleared first, then subscribers are told.
    /// </summary>
    private void HandleUnregister(Unregister msgUnregister)
    {
      this.m_bIsRegistered = false;
      if (null != this.OnUnregisterReceived)
      {
        this.OnUnregisterReceived(msgUnregister);
      }
    }

    /// <summary>
    /// This and the handlers below only forward the message. With no subscriber attached, the
    /// message has no further effect once it has been logged as input.
    /// </summary>
    private void HandleRegisterFailed(RegisterFailed msgRegisterFailed)
    {
      if (null != this.OnRegisterFailedReceived)
      {
        this.OnRegisterFailedReceived(msgRegisterFailed);
      }
    }

    private void HandleRegisterOk(RegisterOk msgRegisterOk)
    {
      if (null != this.OnRegisterOkReceived)
      {
        this.OnRegisterOkReceived(msgRegisterOk);
      }
    }

    private void HandleMark(Mark msgMark)
    {
      if (null != this.OnMarkReceived)
      {
        this.OnMarkReceived(msgMark);
      }
    }

    private void HandleCTICallUpdate(CTICallUpdate msgCTICallUpdate)
    {
      if (null != this.OnCtiCallUpdateReceived)
      {
        this.OnCtiCallUpdateReceived(msgCTICallUpdate);
      }
    }

    private void HandleCTIDeviceUpdate(CTIDeviceUpdate msgCTIDeviceUpdate)
    {
      if (null != this.OnCtiDeviceUpdateReceived)
      {
        this.OnCtiDeviceUpdateReceived(msgCTIDeviceUpdate);
      }
    }

    private void HandleCTIError(CTIError msgCTIError)
    {
      if (null != this.OnCtiErrorReceived)
      {
        this.OnCtiErrorReceived(msgCTIError);
      }
    }

    private void HandleChangeProvider(ChangeProvider msgChangeProvider)
    {
      if (null != this.OnChangeProviderReceived)
      {
        this.OnChangeProviderReceived(msgChangeProvider);
      }
    }

    /// <summary>
    /// Only a call entering NEWCALL is recorded; other states leave the list unchanged, and
    /// nothing removes entries, so a handle stays known for the life of this service and a repeated
    /// NEWCALL adds a duplicate.
    /// </summary>
    private void UpdateCallHistory(byte[] arrCallHandle, eCTICallState eNewState)
    {
      if (eCTICallState.CTICALLSTATE_NEWCALL == eNewState)
      {
        // A_Alerting
        this.m_listActiveCalls.Add(ProtoConvert.Bytes2String(arrCallHandle));
      }
    }

    #endregion // Private Methods

    #region SEND Methods

    #region Send Register, Unregister, RegisterFailed, RegisterOk, Mark, CallUpdate, DeviceUpdate, error

    /// <summary>
    /// Every sender in this region follows the same steps: wrap the payload in a new envelope, tag
    /// it with its type and BuildNumber.BUILD_NUMBER, then hand it to the base Send on the CTI
    /// protocol.
    /// </summary>
    public void SendRegister(Register msgRegister)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.REGISTER;
      msgCTIMessage.register = msgRegister;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      // A false result from Send becomes a CTIServiceException whose text comes from the base
      // ERROR_SENDING_MESSAGE format filled with the message type, so callers see a failed send as
      // an exception and not as a return value.
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendUnregister(Unregister msgUnregister)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.UNREGISTER;
      msgCTIMessage.unregister = msgUnregister;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendRegisterFailed(RegisterFailed msgRegisterFailed)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.REGISTER_FAILED;
      msgCTIMessage.register_failed = msgRegisterFailed;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendRegisterOk(RegisterOk msgRegisterOk)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.REGISTER_OK;
      msgCTIMessage.register_ok = msgRegisterOk;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendMark(Mark msgMark)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.MARK;
      msgCTIMessage.mark = msgMark;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    /// <summary>
    /// Apart from its null check, this is the only sender with a side effect after sending: it can
    /// add the handle to the active call list.
    /// </summary>
    public void SendCallUpdate(CTICallUpdate msgCallUpdate)
    {
      // The null check comes before anything is built, because the history step after the send
      // reads the update's handle and state.
      if (null == msgCallUpdate)
      {
        throw new CTIServiceException("CTICallUpdate object provided for SendCallUpdate method is null.");
      }

      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.CTI_CALL_UPDATE;
      msgCTIMessage.cti_call_update = msgCallUpdate;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }

      // Runs only after a successful send; when Send fails, the exception above skips this step,
      // so an unsent NEWCALL is never recorded.
      UpdateCallHistory(msgCallUpdate.call_handle, msgCallUpdate.state);
    }

    public void SendDeviceUpdate(CTIDeviceUpdate msgDeviceUpdate)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.CTI_DEVICE_UPDATE;
      msgCTIMessage.cti_device_update = msgDeviceUpdate;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendCTIError(CTIError msgError)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.CTI_ERROR;
      msgCTIMessage.cti_error = msgError;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    public void SendChangeProvider(ChangeProvider msgChangeProvider)
    {
      GenericCTIMessage msgCTIMessage = new GenericCTIMessage();
      msgCTIMessage.message_type = GenericCTIMessage.MessageType.CHANGE_PROVIDER;
      msgCTIMessage.change_provider = msgChangeProvider;
      msgCTIMessage.build = (int)AlbezaPbCTIProtocol.BuildNumber.BUILD_NUMBER;
      if (!Send<GenericCTIMessage>(msgCTIMessage, EAlbezaProtocol.PROTOCOL_CTI))
      {
        throw new CTIServiceException(string.Format(CultureInfo.CurrentCulture, ERROR_SENDING_MESSAGE, msgCTIMessage.message_type));
      }
    }

    #endregion // Send Register, Unregister, RegisterFailed, RegisterOk, Mark, CallUpdate, DeviceUpdate, error

    /// <summary>
    /// Announces this client to the server and fixes the extension used by later convenience sends.
    /// It should be called before the overloads that take no extension, or those send the initial
    /// zero-length array.
    /// </summary>
    public void SendConnectionRequest(string strMachineName, string strUserName, string strApplicationVersion, string strExtension)
    {
      // The extension gets a "sip:" prefix before conversion; for example, "1234" is stored as the
      // bytes of "sip:1234".
      this.m_arrActiveExtension = ProtoConvert.String2Bytes(string.Format(CultureInfo.InvariantCulture, "sip:{0}", strExtension));

      ConnectionRequest msgConnectionRequest = new ConnectionRequest();

      msgConnectionRequest.client = new Connection();
      // Declares a primary connection for the CTI module type, with the caller's application
      // version as the module version.
      msgConnectionRequest.client.connection_type = eConnectionType.CONNECTION_PRIMARY;
      msgConnectionRequest.client.module_type = eModuleType.MODULE_CTI;
      msgConnectionRequest.client.module_version = ProtoConvert.String2Bytes(strApplicationVersion);
      msgConnectionRequest.protocol_version = ProtoConvert.String2Bytes(CTI_PROTOCOL_VERSION);
      msgConnectionRequest.cti_specific = new ConnectionRequest.CTISpecific();
      // The id joins machine and user with a hyphen; for example, machine "HOST" and user "agent"
      // give "HOST-agent".
      msgConnectionRequest.cti_specific.id = ProtoConvert.String2Bytes(string.Format(CultureInfo.InvariantCulture, "{0}-{1}", strMachineName, strUserName));
      msgConnectionRequest.cti_specific.name = ProtoConvert.String2Bytes("Melmevia Lync Client Integration");
      msgConnectionRequest.cti_specific.switch_name = ProtoConvert.String2Bytes("Microsoft Lync Server 2010/2013");
      msgConnectionRequest.cti_specific.switch_version = ProtoConvert.String2Bytes(LYNC_CLIENT_SDK_VERSION);
      // A single device is described. Its extension is the same array held in
      // m_arrActiveExtension, so the server sees the same value as in later updates.
      CTIDeviceInfo msgDeviceInfo = new CTIDeviceInfo();
      msgDeviceInfo.device_id = ProtoConvert.String2Bytes("LYNC");
      msgDeviceInfo.extension = this.m_arrActiveExtension;
      // Advertises thirteen call actions this device accepts, from answer and hangup through
      // transfers, hold, mute, digit generation and silent monitoring.
      msgDeviceInfo.device_capabilities.AddRange(new List<eCTIAction> {
        eCTIAction.CTIACTION_ANSWER,
        eCTIAction.CTIACTION_HANGUP,
        eCTIAction.CTIACTION_THREEPARTYCONF,
        eCTIAction.CTIACTION_SETUPTRANSFER,
        eCTIAction.CTIACTION_HOLD,
        eCTIAction.CTIACTION_DIAL,
        eCTIAction.CTIACTION_MUTE,
        eCTIAction.CTIACTION_UNHOLD,
        eCTIAction.CTIACTION_GENERATEDIGITS,
        eCTIAction.CTIACTION_SETDEVICESTATE,
        eCTIAction.CTIACTION_SILENTMONITOR,
        eCTIAction.CTIACTION_BLINDTRANSFER,
        eCTIAction.CTIACTION_UNMUTE
      });
      msgConnectionRequest.cti_specific.devices.Add(msgDeviceInfo);

      // The built request is passed to the base class, which does the sending.
      base.SendConnectionRequest(msgConnectionRequest);
    }

    /// <summary>
    /// Convenience overload that confirms registration for the extension stored by
    /// SendConnectionRequest.
    /// </summary>
    public void SendRegisterOk()
    {
      RegisterOk msgRegisterOk = new RegisterOk();
      msgRegisterOk.extension = this.m_arrActiveExtension;
      SendRegisterOk(msgRegisterOk);
    }

    /// <summary>
    /// Convenience overload that reports failure for the stored extension with the fixed
    /// not-connected reason.
    /// </summary>
    public void SendRegisterFailed()
    {
      RegisterFailed msgRegisterFailed = new RegisterFailed();
      msgRegisterFailed.extension = this.m_arrActiveExtension;
      msgRegisterFailed.reason = ProtoConvert.String2Bytes(LYNC_CLIENT_NOT_CONNECTED);
      SendRegisterFailed(msgRegisterFailed);
    }

    /// <summary>
    /// Builds the reply to a CTIAction request: the request id, extension and action are copied
    /// from the request so the peer can pair the reply with what it asked for.
    /// </summary>
    public void SendCtiActionResponse(CTIAction msgCTIAction, Exception e)
    {
      if (null == msgCTIAction)
      {
        throw new CTIServiceException("CTIAction object provided for SendCtiActionResponse method is null.");
      }

      CTIActionResponse msgResponse = new CTIActionResponse();
      msgResponse.request_id = msgCTIAction.request_id;
      msgResponse.extension = msgCTIAction.extension;
      msgResponse.action = msgCTIAction.action;

      // A null exception means success and gives response code 0 with no text. Otherwise the
      // exception's HResult becomes the code and its Message becomes the text.
      if (null != e)
      {
        msgResponse.response_code = e.HResult;
        msgResponse.response_text = ProtoConvert.String2Bytes(e.Message);
      }
      else
      {
        msgResponse.response_code = 0;
      }

      // Hands the completed response to the overload that takes a CTIActionResponse.
      SendCtiActionResponse(msgResponse);
    }

    /// <summary>
    /// Reports a device state change for the stored extension through the envelope-building
    /// SendDeviceUpdate, so a failed send throws CTIServiceException.
    /// </summary>
    public void SendDeviceUpdate(eCTIDeviceState eDeviceState, eCTIDeviceEvent eDeviceEvent, bool bForwarded)
    {
      CTIDeviceUpdate msgDeviceUpdate = new CTIDeviceUpdate();
      msgDeviceUpdate.extension = this.m_arrActiveExtension;
      msgDeviceUpdate.state = eDeviceState;
      msgDeviceUpdate.@event = eDeviceEvent;
      msgDeviceUpdate.forwarded = bForwarded;
      SendDeviceUpdate(msgDeviceUpdate);
    }

    /// <summary>
    /// Minimal call update carrying only extension, handle and state. Like every overload below it,
    /// it goes through SendCallUpdate(CTICallUpdate), so a NEWCALL state is recorded for
    /// IsCallCreated.
    /// </summary>
    public void SendCallUpdate(string strCallHandle, eCTICallState eCallState)
    {
      CTICallUpdate msgCallUpdate = new CTICallUpdate();
      msgCallUpdate.extension = this.m_arrActiveExtension;
      msgCallUpdate.call_handle = ProtoConvert.String2Bytes(strCallHandle);
      msgCallUpdate.state = eCallState;
      SendCallUpdate(msgCallUpdate);
    }

    /// <summary>
    /// Adds the call event to the minimal update.
    /// </summary>
    public void SendCallUpdate(string strCallHandle, eCTICallState eCallState, eCTICallEvent eCallEvent)
    {
      CTICallUpdate msgCallUpdate = new CTICallUpdate();
      msgCallUpdate.extension = this.m_arrActiveExtension;
      msgCallUpdate.call_handle = ProtoConvert.String2Bytes(strCallHandle);
      msgCallUpdate.state = eCallState;
      msgCallUpdate.@event = eCallEvent;
      SendCallUpdate(msgCallUpdate);
    }

    /// <summary>
    /// Adds reason, origin, caller id and called id; each string is converted to bytes the same way
    /// as the handle.
    /// </summary>
    public void SendCallUpdate(string strCallHandle, eCTICallState eCallState, eCTICallEvent eCallEvent, eCTICallReason eReason, eCTICallOrigin eOrigin, string strCallerId, string strCalledId)
    {
      CTICallUpdate msgCallUpdate = new CTICallUpdate();
      msgCallUpdate.extension = this.m_arrActiveExtension;
      msgCallUpdate.call_handle = ProtoConvert.String2Bytes(strCallHandle);
      msgCallUpdate.state = eCallState;
      msgCallUpdate.@event = eCallEvent;
      msgCallUpdate.reason = eReason;
      msgCallUpdate.origin = eOrigin;
      msgCallUpdate.caller_id = ProtoConvert.String2Bytes(strCallerId);
      msgCallUpdate.called_id = ProtoConvert.String2Bytes(strCalledId);
      SendCallUpdate(msgCallUpdate);
    }

    /// <summary>
    /// Adds the connected party id alongside the event.
    /// </summary>
    public void SendCallUpdate(string strCallHandle, eCTICallState eCallState, eCTICallEvent eCallEvent, string strConnectedId)
    {
      CTICallUpdate msgCallUpdate = new CTICallUpdate();
      msgCallUpdate.extension = this.m_arrActiveExtension;
      msgCallUpdate.call_handle = ProtoConvert.String2Bytes(strCallHandle);
      msgCallUpdate.state = eCallState;
      msgCallUpdate.@event = eCallEvent;
      msgCallUpdate.connected_id = ProtoConvert.String2Bytes(strConnectedId);
      SendCallUpdate(msgCallUpdate);
    }

    /// <summary>
    /// Adds reason, connected id and redirecting id; origin and the caller and called ids are not
    /// set by this overload.
    /// </summary>
    public void SendCallUpdate(string strCallHandle, eCTICallState eCallState, eCTICallEvent eCallEvent, eCTICallReason eReason, string strConnectedId, string strRedirectingId)
    {
      CTICallUpdate msgCallUpdate = new CTICallUpdate();
      msgCallUpdate.extension = this.m_arrActiveExtension;
      msgCallUpdate.call_handle = ProtoConvert.String2Bytes(strCallHandle);
      msgCallUpdate.state = eCallState;
      msgCallUpdate.@event = eCallEvent;
      msgCallUpdate.reason = eReason;
      msgCallUpdate.connected_id = ProtoConvert.String2Bytes(strConnectedId);
      msgCallUpdate.redirecting_id = ProtoConvert.String2Bytes(strRedirectingId);
      SendCallUpdate(msgCallUpdate);
    }

    #endregion // SEND Methods

    /// <summary>
    /// True only for handles sent in a NEWCALL call update through SendCallUpdate; handles seen
    /// only in server messages are never recorded.
    /// </summary>
    public bool IsCallCreated(string strCallHandle)
    {
      return m_listActiveCalls.Contains(strCallHandle);
    }
  }
}
