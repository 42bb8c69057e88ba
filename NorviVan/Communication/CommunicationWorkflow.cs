/*
 * Keeps three links in step, as a single shared instance: a CTI protobuf service, a Melmevia
 * Client service and a Lync endpoint. Initialize creates the links and hooks their events.
 * ConnectToServices then opens or re-opens whichever link is down, and ResetConnections tears them
 * all down. CTI actions arriving from the service are turned into Lync conversation operations.
 * Lync call-state changes travel back as CTI call and device updates. Windows power events gate
 * reconnection, and every state change reaches the UI through the internal events.
 */
using AlbezaLogNET10;
namespace NorviVan.Communication
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using Microsoft.Lync.Model;
    using Microsoft.Lync.Model.Conversation;
    using Microsoft.Win32;

    using AlbezaPbCTIProtocol;
    using IxneNia;

    using NorviVan.Communication.Lync;
    using NorviVan.CTIServiceAdapter;
    using NorviVan.Properties;
    using NorviVan.NortaVo;

    /// <summary>
    /// Sealed, with a private constructor, so the only instance is the one handed out by Instance;
    /// Initialize must run before ConnectToServices, because the service fields stay null until
    /// then.
    /// </summary>
    public sealed class CommunicationWorkflow : IDisposable
    {
        /// <summary>
        /// Signatures for the events this class raises toward the UI; the bool ones carry the new
        /// connected or monitored state of one link.
        /// </summary>
        internal delegate void WorkflowInitialized();
        internal delegate void CTIServiceStateChanged(bool bConnected);
        internal delegate void CTIServiceMonitoredChanged(bool bIsMonitored);
        internal delegate void MelmeviaClientStateChanged(bool bConnected);
        internal delegate void LyncClientStateChanged(bool bConnected);
        internal delegate void ReconnectionFinished();
        internal delegate void DisplayErrorMessage(string strErrorCode, string strMessageText);
        internal delegate void CTIDetailedStatus(string strText);

        /// <summary>
        /// Created once in Initialize and then kept; none of these fields is reassigned afterwards,
        /// ResetConnections included.
        /// </summary>
        private CTIProtobufService                  m_ctiService;
        private MelmeviaClientService                m_melmeviaClientService;
        private LyncEndpoint                        m_lyncEndpoint;
        /// <summary>
        /// Set to true on a Windows suspend and false on resume; ConnectToServices checks it first,
        /// so no link is opened while the machine is going to sleep.
        /// </summary>
        private bool                                m_bSuspendServicesReconnection;

        /// <summary>
        /// Each event is raised directly from the service handlers below, often from inside a lock,
        /// so UI handlers run on the thread that raised the service event.
        /// </summary>
        internal event WorkflowInitialized          OnWorkflowInitialized;
        internal event CTIServiceStateChanged       OnCTIServiceStateChanged;
        internal event CTIServiceMonitoredChanged   OnCTIServiceMonitoredChanged;
        internal event MelmeviaClientStateChanged    OnMelmeviaClientStateChanged;
        internal event LyncClientStateChanged       OnLyncClientStateChanged;
        internal event ReconnectionFinished         OnReconnectionFinished;
        internal event DisplayErrorMessage          OnDisplayErrorMessage;
        internal event CTIDetailedStatus            OnCTIDetailedStatus;

        /// <summary>
        /// Private so that every caller goes through Instance.
        /// </summary>
        private CommunicationWorkflow()
        {
        }

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from building two instances; s_Instance
        /// is volatile so the second thread sees the finished object.
        /// </summary>
        public static CommunicationWorkflow Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    lock (s_lock)
                    {
                        if (s_Instance == null)
                        {
                            s_Instance = new CommunicationWorkflow();
                        }
                    }
                }

                return s_Instance;
            }
        }

        /// <summary>
        /// False before Initialize, while m_ctiService is still null, as well as when the socket is
        /// down.
        /// </summary>
        public bool CTIServiceConnected
        {
            get
            {
                return m_ctiService != null && m_ctiService.Connected;
            }
        }

        /// <summary>
        /// Registration counts only while connected; the short-circuit on CTIServiceConnected also
        /// keeps m_ctiService from being dereferenced when it is null.
        /// </summary>
        public bool CTIServiceMonitored
        {
            get
            {
                return CTIServiceConnected && m_ctiService.IsRegistered;
            }
        }
 
        /// <summary>
        /// False before Initialize or while the Melmevia Client link is down.
        /// </summary>
        public bool MelmeviaClientConnected
        {
            get
            {
                return m_melmeviaClientService != null && m_melmeviaClientService.Connected;
            }
        }
   
        /// <summary>
        /// Reports sign-in rather than bare connection, so an endpoint that is connected but not
        /// signed in reads as false here.
        /// </summary>
        public bool LyncClientConnected
        {
            get
            {
                return m_lyncEndpoint != null && m_lyncEndpoint.SignedIn;
            }
        }

        /// <summary>
        /// Each read returns the counter's current value as an invariant-culture string and then
        /// increments it; starting from zero, three reads yield "0", "1" and "2". It is used as a
        /// request id for GetAgentData.
        /// </summary>
        public static string UID
        {
            get
            {
                return (s_nUID++).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Set to true when the CTI service reports EXTENSION_CONFLICT, and cleared by Initialize
        /// and ResetConnections; while it is true, ConnectToServices skips only the CTI step and
        /// still tries Melmevia and Lync.
        /// </summary>
        public bool DisableCTIReconnection
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the three links in a fixed order: Windows hooks, CTI, Melmevia, the Lync
        /// endpoint, presence synchronization (which needs both the Melmevia service and the
        /// endpoint), and finally the Lync start-up. It ends by raising OnWorkflowInitialized so
        /// the UI can draw its first state.
        /// </summary>
        internal void Initialize()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "APP: Communication initiated.");

            // Starts with CTI reconnection allowed, even if an earlier conflict had disabled it.
            DisableCTIReconnection = false;

            // register system events handlers.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // The session handlers only log, except SessionSwitch, which may reset presence.
            SystemEvents.SessionEnding    += new SessionEndingEventHandler(SystemEvents_SessionEnding);
            SystemEvents.SessionEnded     += new SessionEndedEventHandler(SystemEvents_SessionEnded);
            SystemEvents.SessionSwitch    += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);

            // create a CTI service object.
            m_ctiService = new CTIProtobufService();
            // Every CTI message type that this class reacts to is routed to one of the handlers in
            // the CTI region below.
            m_ctiService.OnServiceConnected          += new CTIProtobufService.ServiceConnected(m_ctiService_OnServiceConnected);
            m_ctiService.OnServiceDisconnected       += new CTIProtobufService.ServiceDisconnected(m_ctiService_OnServiceDisconnected);
            m_ctiService.OnConnectionResponseReceived+= new CTIProtobufService.ConnectionResponseReceived(m_ctiService_OnConnectionResponseReceived);
            m_ctiService.OnCTIActionReceived         += new CTIProtobufService.CTIActionReceived(m_ctiService_OnCTIActionReceived);
            m_ctiService.OnRegisterReceived          += new CTIProtobufService.RegisterReceived(m_ctiService_OnRegisterReceived);
            m_ctiService.OnUnregisterReceived        += new CTIProtobufService.UnregisterReceived(m_ctiService_OnUnregisterReceived);
            m_ctiService.OnRegisterOkReceived        += new CTIProtobufService.RegisterOkReceived(m_ctiService_OnRegisterOkReceived);
            m_ctiService.OnRegisterFailedReceived    += new CTIProtobufService.RegisterFailedReceived(m_ctiService_OnRegisterFailedReceived);
            m_ctiService.OnCtiErrorReceived          += new CTIProtobufService.CtiErrorReceived(m_ctiService_OnCtiErrorReceived);

            // create a Melmevia Client service object.
            m_melmeviaClientService = new MelmeviaClientService();
            // Connect and disconnect notifications only; agent data is requested from the
            // connected handler.
            m_melmeviaClientService.OnServiceConnected     += new MelmeviaClientService.ServiceConnected(m_melmeviaClientService_OnServiceConnected);
            m_melmeviaClientService.OnServiceDisconnected  += new MelmeviaClientService.ServiceDisconnected(m_melmeviaClientService_OnServiceDisconnected);

            // create a Lync endpoint object.
            m_lyncEndpoint = new LyncEndpoint(Settings.Default.Lync_OnHold_Timeout);
            // The on-hold timeout from settings goes to the endpoint constructor; these four
            // events drive all CTI call and device updates.
            m_lyncEndpoint.OnLyncConnected       += new LyncEndpoint.LyncConnected(m_lyncEndpoint_OnLyncConnected);
            m_lyncEndpoint.OnLyncDisconnected    += new LyncEndpoint.LyncDisconnected(m_lyncEndpoint_OnLyncDisconnected);
            m_lyncEndpoint.OnCallStateChanged    += new LyncEndpoint.CallStateChanged(m_lyncEndpoint_OnCallStateChanged);
            m_lyncEndpoint.OnCallRejected        += new LyncEndpoint.CallRejected(m_lyncEndpoint_OnCallRejected);

            // initialize the presence synchronizer.
            PresenceSynchronizer.Instance.OnMelmeviaClientStateChanged += new MelmeviaClientStateChanged(this.OnMelmeviaClientStateChanged);
            // The delegate passed in above wraps the OnMelmeviaClientStateChanged subscribers
            // attached at that moment, so UI handlers must be attached before Initialize for
            // presence-synchronizer notifications to reach them.
            PresenceSynchronizer.Instance.Initialize(m_melmeviaClientService, m_lyncEndpoint);

            // A CommunicationException here is swallowed, so a Lync client that is absent or not
            // ready does not stop initialization; ConnectToServices calls Initialize again while
            // the endpoint is not connected.
            try
            {
                m_lyncEndpoint.Initialize();
            }
            catch(CommunicationException)
            {
                // ignore exception
            }

            // force an update of the UI ...
            this.OnWorkflowInitialized();
        }

        /// <summary>
        /// Tries each of the three links in turn and touches only those that are down. A failure on
        /// one link raises that link's state event with false and moves on to the next, so a single
        /// unreachable service never blocks the others.
        /// </summary>
        internal void ConnectToServices()
        {
            // Checked outside the lock, so a call made during suspend returns at once without
            // waiting on ResetConnections.
            if (m_bSuspendServicesReconnection)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "APP: reconnection to the services is temporary disable due system suspend.");
                return;
            }

            // Serializes connection attempts with ResetConnections and Dispose, which lock the
            // same object.
            lock (this)
            {
                // Set after an EXTENSION_CONFLICT error; the other two links are still handled
                // below.
                if (DisableCTIReconnection)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'T', "CTI: reconnection to the service is temporary disabled.");
                }
                else if (m_ctiService.Connected == false)
                {
                    // The socket must be open before the connection request is sent. The request
                    // carries the machine name, Windows user name, this assembly's version and the
                    // configured Lync SIP, and the service's answer arrives later through
                    // OnConnectionResponseReceived.
                    try
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "CTI: Connecting to service (IP: {0}, port: {1}) ...", Settings.Default.CTI_Service_IP_Address, Settings.Default.CTI_Service_Port));
                        m_ctiService.Connect(Settings.Default.CTI_Service_IP_Address, Settings.Default.CTI_Service_Port, Settings.Default.CTI_Service_Alive_Interval);
                        m_ctiService.SendConnectionRequest(Environment.MachineName, Environment.UserName, Assembly.GetExecutingAssembly().GetName().Version.ToString(), Settings.Default.Lync_Client_SIP);
                    }
                    catch (CTIServiceException)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "CTI: service cannot be reached.");
                        // Success is not reported here; true is raised from the service's
                        // OnServiceConnected handler.
                        this.OnCTIServiceStateChanged(false);
                    }
                }

                try
                {
                    // The Melmevia link reuses the CTI keep-alive interval from settings.
                    if (m_melmeviaClientService.Connected == false)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', String.Format(CultureInfo.CurrentCulture, "VC: Connecting to service (IP: {0}, port: {1}) ...", Settings.Default.Melmevia_Client_IP_Address, Settings.Default.Melmevia_Client_Port));
                        m_melmeviaClientService.Connect(Settings.Default.Melmevia_Client_IP_Address, Settings.Default.Melmevia_Client_Port, Settings.Default.CTI_Service_Alive_Interval);
                    }
                }
                catch (NortaVoException)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "VC: service cannot be reached.");
                    this.OnMelmeviaClientStateChanged(false);
                }

                try
                {
                    // The same endpoint lock is taken by the register handler and by
                    // ResetConnections, so sign-in state cannot change under either of them.
                    lock (m_lyncEndpoint)
                    {
                        // Three outcomes: an endpoint that is not connected is initialized; one
                        // that is connected but not signed in is signed in only when
                        // Lync_Auto_SignIn is set; one that is already signed in is left as is.
                        if (m_lyncEndpoint.Connected == false)
                        {
                            m_lyncEndpoint.Initialize();
                        }
                        else if (m_lyncEndpoint.SignedIn == false && Settings.Default.Lync_Auto_SignIn)
                        {
                            // SignIn is called with the configured SIP and two empty strings.
                            m_lyncEndpoint.SignIn(Settings.Default.Lync_Client_SIP, string.Empty, string.Empty);
                        }

                        // Raised on every pass, whatever the branch above did, so the UI shows the
                        // current sign-in state after each attempt.
                        if (m_lyncEndpoint.SignedIn)
                        {
                            this.OnLyncClientStateChanged(true);
                        }
                        else
                        {
                            this.OnLyncClientStateChanged(false);
                        }
                    }
                }
                catch(CommunicationException)
                {
                    // Covers failures from Initialize and SignIn alike.
                    this.OnLyncClientStateChanged(false);
                }
            }
        }

        /// <summary>
        /// Tears down all three links without reopening them; the next ConnectToServices call opens
        /// them again unless a suspend is in progress. Each link is shown as down in the UI before
        /// it is disconnected, and OnReconnectionFinished is raised at the end.
        /// </summary>
        internal void ResetConnections()
        {
            lock (this)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "APP: Resetting connections...");

                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: reconnection to the service is enabled.");
                // A reset clears a previous EXTENSION_CONFLICT block, so CTI is tried again on the
                // next connect.
                DisableCTIReconnection = false;

                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);

                // A failed disconnect raises OnReconnectionFinished and then goes on to the next
                // link, so one failure does not keep the others connected.
                try
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: Disconnecting from the CTI service.");
                    m_ctiService.Disconnect();
                }
                catch (CTIServiceException)
                {
                    // force an update of the UI ...
                    this.OnReconnectionFinished();
                }

                // force an update of the UI ...
                this.OnMelmeviaClientStateChanged(false);

                // Same pattern as the CTI step: report down, disconnect, and carry on if that
                // throws.
                try
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "VC: Disconnecting from the Melmevia Client service.");
                    m_melmeviaClientService.Disconnect();
                }
                catch (NortaVoException)
                {
                    // force an update of the UI ...
                    this.OnReconnectionFinished();
                }

                // force an update of the UI ...
                this.OnLyncClientStateChanged(false);

                // Disposed under the endpoint lock so that a register request being handled cannot
                // use the endpoint halfway through teardown.
                try
                {
                    lock (m_lyncEndpoint)
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "LYNC: Disconnecting from the Lync Client.");
                        m_lyncEndpoint.Dispose();
                    }
                }
                catch (CommunicationException)
                {
                    // force an update of the UI ...
                    this.OnReconnectionFinished();
                }

                // force an update of the UI ...
                this.OnReconnectionFinished();
            }
        }

        #region Windows system events handlers
        /// <summary>
        /// On suspend, the flag is set before the reset so that a ConnectToServices running at the
        /// same moment returns early instead of reopening links. Resume only clears the flag; the
        /// links come back on the next ConnectToServices call, and other power modes are only
        /// logged.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "SYS: Windows power mode changed ({0}).", e.Mode));

            if (e.Mode == PowerModes.Suspend)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'T', "SYS: Suspending services reconnection and disconnecting services.");
                m_bSuspendServicesReconnection = true;

                this.ResetConnections();
            }
            else if (e.Mode == PowerModes.Resume)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'T', "SYS: Reactivating services reconnection.");
                m_bSuspendServicesReconnection = false;
            }
        }

        /// <summary>
        /// Logs the reason and nothing else.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "SYS: Windows session ending ({0}).", e.Reason));
        }

        /// <summary>
        /// Logs the reason and nothing else.
        /// </summary>
        private void SystemEvents_SessionEnded(object sender, SessionEndedEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "SYS: Windows session ended ({0}).", e.Reason));
        }

        /// <summary>
        /// Logons and console or remote connects reset the Lync presence to Free when presence
        /// synchronization is enabled; lock, unlock and the other switch reasons are only logged.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "SYS: Windows session switch ({0}).", e.Reason));

            if (e.Reason == SessionSwitchReason.ConsoleConnect ||
                e.Reason == SessionSwitchReason.RemoteConnect ||
                e.Reason == SessionSwitchReason.SessionLogon)
            {
                if (Properties.Settings.Default.Synchronize_Presence)
                {
                    PresenceSynchronizer.Instance.SetCurrentUserAvailability(ContactAvailability.Free, null);
                }
            }
        }
        #endregion

        #region CTI Service adapter events
        /// <summary>
        /// Drives the CTI state shown in the UI; ConnectToServices does not raise true itself.
        /// </summary>
        private void m_ctiService_OnServiceConnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: service connected.");
            this.OnCTIServiceStateChanged(true);
        }

        /// <summary>
        /// Only reports the state; reconnecting is left to the next ConnectToServices call.
        /// </summary>
        private void m_ctiService_OnServiceDisconnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "CTI: service disconnected.");
            this.OnCTIServiceStateChanged(false);
        }

        /// <summary>
        /// A result of 0 means success; any other value logs the reason bytes after ProtoConvert
        /// turns them into text. Neither case changes any state.
        /// </summary>
        private void m_ctiService_OnConnectionResponseReceived(ConnectionResponse msgConnectionResponse)
        {
            if (msgConnectionResponse.result == 0)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: connection response received (SUCCESS).");
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "CTI: connection response received (FAILURE: {0}).", ProtoConvert.Bytes2String(msgConnectionResponse.reason)));
            }
        }

        /// <summary>
        /// Raises the monitored flag and then answers the service under the endpoint lock:
        /// RegisterOk if the Lync endpoint is connected, RegisterFailed otherwise. A
        /// CTIServiceException from any send is reported as a CTI disconnect.
        /// </summary>
        private void m_ctiService_OnRegisterReceived(Register msgRegister)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: register received.");
            this.OnCTIServiceMonitoredChanged(true);

            try
            {
                lock (m_lyncEndpoint)
                {
                    // Connection alone decides the answer here; sign-in is not checked.
                    if (m_lyncEndpoint.Connected)
                    {
                        // answer to the register request.
                        m_ctiService.SendRegisterOk();

                        // the Lync voice modality could be already connected in another phone call.
                        if (m_lyncEndpoint.CalculateWhetherInAnotherConversation(null))
                        {
                            // Sending on-hook during a live call would give the service the wrong
                            // device state, so the initial update is skipped; null is passed as
                            // the call argument here, whereas HandleCallEnding passes the call
                            // that is ending.
                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "CTI: Device update is suppressed due active conversation.");
                        }
                        else
                        {
                            this.OnCTIDetailedStatus ("DEVICE STATUS: ON HOOK - Registered");

                            // send initial update.
                            m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_ONHOOK, eCTIDeviceEvent.CTIDEVEVENT_ONHOOK, false);
                        }
                    }
                    else
                    {
                        m_ctiService.SendRegisterFailed();
                    }
                }
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }

        /// <summary>
        /// Clears the monitored flag and shows the device as out of service; nothing is sent back
        /// to the service.
        /// </summary>
        private void m_ctiService_OnUnregisterReceived(Unregister msgUnregister)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: unregister received.");
            this.OnCTIServiceMonitoredChanged(false);
            this.OnCTIDetailedStatus("DEVICE STATUS: OUTOFSERVICE - Unregistered");
        }

        /// <summary>
        /// Only logged; the outcome of registration is not tracked.
        /// </summary>
        private void m_ctiService_OnRegisterOkReceived(RegisterOk msgRegisterOk)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: register OK received.");
        }

        /// <summary>
        /// Only logged, with no retry.
        /// </summary>
        private void m_ctiService_OnRegisterFailedReceived(RegisterFailed msgRegisterFailed)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: register failed received.");
        }

        /// <summary>
        /// Converts the error code and message from protobuf bytes, logs them, and always forwards
        /// them to the UI. An EXTENSION_CONFLICT code also stops CTI reconnection until Initialize
        /// or ResetConnections clears the flag.
        /// </summary>
        internal void m_ctiService_OnCtiErrorReceived(CTIError msgCTIError)
        {
            string strErrorCode = ProtoConvert.Bytes2String(msgCTIError.error_code);
            string strMessage   = ProtoConvert.Bytes2String(msgCTIError.message);

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "CTI: error received (error code: {0}, message: {1}).", strErrorCode, strMessage));

            // The comparison ignores case, so "extension_conflict" also matches.
            if (string.Compare(strErrorCode, "EXTENSION_CONFLICT", true) == 0)
            {
                DisableCTIReconnection = true;
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "CTI: reconnection to the service is temporary disabled.");
            }

            this.OnDisplayErrorMessage(strErrorCode, strMessage);
        }

        /// <summary>
        /// Converts each CTI action into one Lync endpoint call, with call handles, digits and
        /// destinations turned from protobuf bytes into strings. Every action, unsupported ones
        /// included, gets exactly one response: null after the switch completes, or the
        /// CommunicationException if the endpoint call threw one.
        /// </summary>
        private void m_ctiService_OnCTIActionReceived(CTIAction msgCTIAction)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "CTI: TAPI action requested ({0}).", msgCTIAction.action));

            try
            {
                switch (msgCTIAction.action)
                {
                    // Places a new call to the destination.
                    case eCTIAction.CTIACTION_DIAL:
                        m_lyncEndpoint.CreateNewConversation(ProtoConvert.Bytes2String(msgCTIAction.destination));
                        break;
                    case eCTIAction.CTIACTION_ANSWER:
                        m_lyncEndpoint.AcceptConversation(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle));
                        break;
                    case eCTIAction.CTIACTION_HANGUP:
                        m_lyncEndpoint.EndConversation(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle));
                        break;
                    case eCTIAction.CTIACTION_GENERATEDIGITS:
                        m_lyncEndpoint.SendDtmfTonesToConversation(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.digits));
                        break;
                    case eCTIAction.CTIACTION_HOLD:
                        m_lyncEndpoint.PutConversationOnHold(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle));
                        break;
                    case eCTIAction.CTIACTION_UNHOLD:
                        m_lyncEndpoint.RetrieveConversationFromHold(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle));
                        break;
                    case eCTIAction.CTIACTION_SWAP:
                        m_lyncEndpoint.SwapConversations(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.held_call_handle));
                        break;
                    // A three-party conference request is mapped to the same consultative transfer
                    // as COMPLETETRANSFER, using the active and held handles.
                    case eCTIAction.CTIACTION_THREEPARTYCONF:
                        m_lyncEndpoint.ConsultativeTransfer(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.held_call_handle));
                        break;
                    case eCTIAction.CTIACTION_BLINDTRANSFER:
                        m_lyncEndpoint.TransferActiveConversationTo(ProtoConvert.Bytes2String(msgCTIAction.destination));
                        break;
                    // First step of a consultative transfer: the active call is held and a new
                    // call is placed to the destination.
                    case eCTIAction.CTIACTION_SETUPTRANSFER:
                        m_lyncEndpoint.HoldAndCreateNewConversation(ProtoConvert.Bytes2String(msgCTIAction.destination));
                        break;
                    case eCTIAction.CTIACTION_COMPLETETRANSFER:
                        m_lyncEndpoint.ConsultativeTransfer(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.held_call_handle));
                        break;
                    case eCTIAction.CTIACTION_MERGE:
                        m_lyncEndpoint.MergeConversationsIntoConference(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.held_call_handle));
                        break;
                    // Deflect forwards the active call to the destination instead of answering it.
                    case eCTIAction.CTIACTION_DEFLECT:
                        m_lyncEndpoint.ForwardConversationTo(ProtoConvert.Bytes2String(msgCTIAction.active_call_handle), ProtoConvert.Bytes2String(msgCTIAction.destination));
                        break;
                    // Logged only; the action still falls through to the null response below.
                    case eCTIAction.CTIACTION_PICKUP:
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "CTI: pickup action currently not supported.");
                        break;
                    default:
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', string.Format(CultureInfo.CurrentCulture, "CTI: unknown CTI action ({0}).", msgCTIAction.action));
                        break;
                }

                // Reached for every branch of the switch, the logging-only ones included.
                m_ctiService.SendCtiActionResponse(msgCTIAction, null);
            }
            catch (CommunicationException e)
            {
                // Only a CommunicationException is answered this way; a CTIServiceException from
                // the response itself is not caught here.
                m_ctiService.SendCtiActionResponse(msgCTIAction, e);
            }
        }

        #endregion

        #region Melmevia Client service events
        /// <summary>
        /// After reporting Melmevia as up, requests agent data with a fresh UID and then raises the
        /// CTI state again with its current value so the UI refreshes both links. If the request
        /// throws, Melmevia is reported down straight after being reported up.
        /// </summary>
        private void m_melmeviaClientService_OnServiceConnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "VC: service connected.");
            this.OnMelmeviaClientStateChanged(true);

            try
            {
                m_melmeviaClientService.GetAgentData(CommunicationWorkflow.UID);
                this.OnCTIServiceStateChanged(CTIServiceConnected);
            }
            catch (NortaVoException)
            {
                this.OnMelmeviaClientStateChanged(false);
            }
        }

        /// <summary>
        /// Only reports the state; reconnecting is left to ConnectToServices.
        /// </summary>
        private void m_melmeviaClientService_OnServiceDisconnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "VC: service disconnected.");
            this.OnMelmeviaClientStateChanged(false);
        }
        #endregion

        #region Lync endpoint events
        /// <summary>
        /// Reports Lync as up and, only while CTI is connected, tells the service the device is on
        /// hook so it can take calls again.
        /// </summary>
        private void m_lyncEndpoint_OnLyncConnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "LYNC: connected to the server.");
            this.OnLyncClientStateChanged(true);

            // send connecting update.
            try
            {
                if (CTIServiceConnected)
                {
                    this.OnCTIDetailedStatus("DEVICE STATUS: ON HOOK - Lync connected");
                    m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_ONHOOK, eCTIDeviceEvent.CTIDEVEVENT_ONHOOK, false);
                }
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }

        /// <summary>
        /// Mirrors the connected handler: while CTI is connected, the device is reported out of
        /// service so the service stops routing calls to it.
        /// </summary>
        private void m_lyncEndpoint_OnLyncDisconnected()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "LYNC: disconnected from the server.");
            this.OnLyncClientStateChanged(false);

            // send out of service update.
            try
            {
                if (CTIServiceConnected)
                {
                    this.OnCTIDetailedStatus("DEVICE STATUS: OUTOFSERVICE - Lync disconnected");
                    m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_OUT_OF_SERVICE, eCTIDeviceEvent.CTIDEVEVENT_OUT_OF_SERVICE, false);
                }
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }

        /// <summary>
        /// Translates each Lync modality change into the CTI call and device updates the service
        /// expects; states not listed in the switch send nothing. For example, an outgoing,
        /// non-transferred, non-conference call reaching Connecting sends NEWCALL, device BUSY,
        /// DIALING, RINGBACK and a direct, internal CONNECTED with the caller and called ids. Any
        /// CTIServiceException is reported as a CTI disconnect.
        /// </summary>
        private void m_lyncEndpoint_OnCallStateChanged(LyncConversation call, ModalityState newState)
        {
            try
            {
                switch (newState)
                {
                    case ModalityState.Connecting:
                    {
                        // Conference legs are skipped in the connecting state, and transferred
                        // calls are only logged here; their CTI updates come when they connect.
                        // An accepted incoming call was already reported when it was notified.
                        if (call.IsInConference == false)
                        {
                            if (call.IsTransferred)
                            {
                                if (call.Direction == ELyncCallDirection.CALL_DIRECTION_INCOMING)
                                {
                                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New incoming call from {0} (transferred by {1}).", call.ConnectedId, call.CallerId));
                                }
                                else
                                {
                                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New outgoing call to {0} (transferred by {1}).", call.ConnectedId, call.CalledId));
                                }
                            }
                            else if (call.Direction == ELyncCallDirection.CALL_DIRECTION_OUTGOING)
                            {
                                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New outgoing call to {0}.", call.CalledId));

                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_NEWCALL);
                                this.OnCTIDetailedStatus("DEVICE STATUS: BUSY - Connecting (outgoing call)");
                                m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_BUSY, eCTIDeviceEvent.CTIDEVEVENT_BUSY, call.IsForwarded);

                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_DIALING, eCTICallEvent.CTICALLEVENT_DIALING);  // outbound calls only.
                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_RINGBACK, eCTICallEvent.CTICALLEVENT_RINGBACK);    // outbound calls only.
                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_CONNECTED, eCTICallReason.CTICALLREASON_DIRECT, eCTICallOrigin.CTICALLORIGIN_INTERNAL, call.CallerId, call.CalledId);  // outbound calls only.
                            }
                        }
                        break;
                    }
                    // Incoming calls are announced here: NEWCALL, device RINGING with the
                    // forwarded flag, then OFFERING marked direct and external.
                    case ModalityState.Notified:
                    {
                        if (call.IsTransferred)
                        {
                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New incoming call from {0} (transferred by {1}).", call.ConnectedId, call.CallerId));
                        }
                        else
                        {
                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', string.Format(CultureInfo.CurrentCulture, "LYNC: New incoming call from {0}.", call.CallerId));
                        }

                        m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_NEWCALL);  // inbound calls only.
                        this.OnCTIDetailedStatus("DEVICE STATUS: RINGING - Notified (incoming call)");
                        m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_RINGING, eCTIDeviceEvent.CTIDEVEVENT_RINGING, call.IsForwarded);

                        m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_OFFERING, eCTICallEvent.CTICALLEVENT_OFFERING, eCTICallReason.CTICALLREASON_DIRECT, eCTICallOrigin.CTICALLORIGIN_EXTERNAL, call.CallerId, call.CalledId);
                        break;
                    }
                    // Transferred calls get NEWCALL only if the service has not seen the handle
                    // yet, then CONNECTED with transfer reason and the transferring party's id.
                    // Non-transferred incoming calls set the device busy here; outgoing ones were
                    // already set busy in Connecting.
                    case ModalityState.Connected:
                    {
                        if (call.IsTransferred)
                        {
                            // The handle may be new to the service because a transferred call's
                            // CTI updates start when it connects.
                            if (m_ctiService.IsCallCreated(call.CallHandle) == false)
                            {
                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_NEWCALL);
                            }

                            m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_OTHERPARTYTRANSFER, eCTICallReason.CTICALLREASON_TRANSFER, call.ConnectedId, call.TransferredById);
                        }
                        else
                        {
                            if (call.Direction == ELyncCallDirection.CALL_DIRECTION_INCOMING)
                            {
                                this.OnCTIDetailedStatus("DEVICE STATUS: BUSY - Connected (incoming call)");
                                m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_BUSY, eCTIDeviceEvent.CTIDEVEVENT_BUSY, call.IsForwarded);
                            }

                            if (m_ctiService.IsCallCreated(call.CallHandle) == false)
                            {
                                // call activity without notification: this values have been already marked as repeated, that means, they should be ignored by TServer.
                                RegisterNotCreatedCall(call);
                            }
                            else
                            {
                                // should be a hold retrieve operation ...
                                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_CONNECTED, call.ConnectedId);  // hold reconnection.
                            }
                        }
                        break;
                    }
                    // A call can reach hold without any earlier CTI update, so it is back-filled
                    // first to make the hold refer to a call the service knows.
                    case ModalityState.OnHold:
                    {
                        if (m_ctiService.IsCallCreated(call.CallHandle) == false)
                        {
                            // call activity without notification: this values have been already marked as repeated, that means, they should be ignored by TServer.
                            RegisterNotCreatedCall(call);
                        }

                        // The flag marks a hold that starts a consultative transfer; it is
                        // reported as on-hold-pending-transfer instead of a plain hold.
                        if (call.OnHoldPendTransfer)
                        {
                            m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_ONHOLDPENDTRANS, eCTICallEvent.CTICALLEVENT_SETUPTRANSFER);
                            // Cleared after use so that a later hold of the same call is reported
                            // as a plain ONHOLD.
                            call.OnHoldPendTransfer = false;
                        }
                        else
                        {
                            m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_ONHOLD, eCTICallEvent.CTICALLEVENT_ONHOLD);  // hold initialization.
                        }

                        break;
                    }
                    case ModalityState.Forwarding:
                    {
                        // Only outgoing calls report a pending transfer; for incoming calls this
                        // state is just logged.
                        if (call.Direction == ELyncCallDirection.CALL_DIRECTION_OUTGOING)
                        {
                            m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_ONHOLDPENDTRANS, eCTICallEvent.CTICALLEVENT_SETUPTRANSFER);
                        }
                        else
                        {
                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "LYNC: OnHoldPendTransfer state ignored due to incoming call.");
                        }
                        break;
                    }
                    case ModalityState.Disconnected:
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "LYNC: Call ended.");
                        // Back-fills unknown calls, then reports disconnect, idle and, when no
                        // other conversation remains, on hook.
                        this.HandleCallEnding(call);
                        break;
                    }
                }
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }

        /// <summary>
        /// A rejected call takes the same ending path as a disconnected one, so the service still
        /// sees it created and then cleared.
        /// </summary>
        private void m_lyncEndpoint_OnCallRejected(LyncConversation call)
        {
            this.HandleCallEnding(call);
        }

        /// <summary>
        /// Back-fills the creation sequence for a call the service has no record of, so that later
        /// updates refer to a known handle. Incoming calls get NEWCALL and OFFERING; outgoing ones
        /// get NEWCALL, DIALING, RINGBACK and a direct CONNECTED. Both then get a CONNECTED
        /// carrying the connected id.
        /// </summary>
        private void RegisterNotCreatedCall(LyncConversation call)
        {
            try
            {
                // in this scenario we can't send a real sequence, as in ordinary sequences (with notification), it should be
                // sequence allowed by TServer ...
                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_NEWCALL);

                // Incoming back-fill mirrors the Notified case, but without the device RINGING
                // update.
                if (call.Direction == ELyncCallDirection.CALL_DIRECTION_INCOMING)
                {
                    // Progress report for TESTCTIServer
                    m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_OFFERING, eCTICallEvent.CTICALLEVENT_OFFERING, eCTICallReason.CTICALLREASON_DIRECT, eCTICallOrigin.CTICALLORIGIN_EXTERNAL, call.CallerId, call.CalledId);
                }
                else if (call.Direction == ELyncCallDirection.CALL_DIRECTION_OUTGOING)
                {
                    // Progress report for TESTCTIServer
                    m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_DIALING, eCTICallEvent.CTICALLEVENT_DIALING);  // outbound calls only.
                    m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_RINGBACK, eCTICallEvent.CTICALLEVENT_RINGBACK);    // outbound calls only.
                    m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_CONNECTED, eCTICallReason.CTICALLREASON_DIRECT, eCTICallOrigin.CTICALLORIGIN_INTERNAL, call.CallerId, call.CalledId);  // outbound calls only.
                }
                else
                {
                    // With no known direction only NEWCALL has been sent, and the early return
                    // also skips the final CONNECTED.
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "LYNC: Unknown call direction.");
                    return;
                }

                // An outgoing call thus gets two CONNECTED updates: the one above with caller and
                // called ids, and this one with the connected id.
                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_CONNECTED, eCTICallEvent.CTICALLEVENT_CONNECTED, call.ConnectedId);  // Progress report for TESTCTIServer
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }

        /// <summary>
        /// Makes sure the service knows the call, then sends DISCONNECTED followed by IDLE. The
        /// device goes back on hook only when no other conversation is active; otherwise it stays
        /// busy for the remaining call.
        /// </summary>
        private void HandleCallEnding(LyncConversation call)
        {
            // Runs outside the try below, but RegisterNotCreatedCall catches its own
            // CTIServiceException.
            if (m_ctiService.IsCallCreated(call.CallHandle) == false)
            {
                // call activity without notification: this values have been already marked as repeated, that means, they should be ignored by TServer.
                RegisterNotCreatedCall(call);
            }

            try
            {
                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_DISCONNECTED, eCTICallEvent.CTICALLEVENT_DISCONNECTED);
                m_ctiService.SendCallUpdate(call.CallHandle, eCTICallState.CTICALLSTATE_IDLE, eCTICallEvent.CTICALLEVENT_IDLE);

                // The ending call is passed in as the argument; a null endpoint counts as no other
                // conversation, so the device is set on hook.
                if (m_lyncEndpoint != null && m_lyncEndpoint.CalculateWhetherInAnotherConversation(call))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'w', "CTI: Device update is suppressed due active conversation.");
                }
                else
                {
                    this.OnCTIDetailedStatus("DEVICE STATUS: ON HOOK - last call ended");
                     // no calls, device should be on-hook.
                    m_ctiService.SendDeviceUpdate(eCTIDeviceState.CTIDEVSTATE_ONHOOK, eCTIDeviceEvent.CTIDEVEVENT_ONHOOK, call.IsForwarded);
                }
            }
            catch (CTIServiceException)
            {
                // force an update of the UI ...
                this.OnCTIServiceStateChanged(false);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up.
        /// </summary>

        public void Dispose()
        {
            // Releases everything in a fixed order: Windows hooks, the presence forwarder, the
            // Lync endpoint (under the same lock as ConnectToServices), the CTI service and the
            // Melmevia service. Handlers are removed before each disconnect, so disconnect
            // notifications no longer reach this class. The logger is stopped last, since nothing
            // here logs after that.
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "APP: Communication ending ...");

            // unregister Windws system events
            SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // A new delegate for the same target and method compares equal to the one added in
            // Initialize, so -= removes that subscription.
            SystemEvents.SessionEnding    -= new SessionEndingEventHandler(SystemEvents_SessionEnding);
            SystemEvents.SessionEnded     -= new SessionEndedEventHandler(SystemEvents_SessionEnded);
            SystemEvents.SessionSwitch    -= new SessionSwitchEventHandler(SystemEvents_SessionSwitch);

            // The removed delegate is built from the current subscriber list, and it matches the
            // one added in Initialize only when that list has not changed since.
            if (OnMelmeviaClientStateChanged != null)
            {
                // unregister events from others object.
                PresenceSynchronizer.Instance.OnMelmeviaClientStateChanged -= new MelmeviaClientStateChanged(this.OnMelmeviaClientStateChanged);
            }

            lock(this)
            {
                if (m_lyncEndpoint != null)
                {
                    m_lyncEndpoint.OnLyncConnected      -= new LyncEndpoint.LyncConnected(m_lyncEndpoint_OnLyncConnected);
                    m_lyncEndpoint.OnLyncDisconnected   -= new LyncEndpoint.LyncDisconnected(m_lyncEndpoint_OnLyncDisconnected);
                    m_lyncEndpoint.OnCallStateChanged   -= new LyncEndpoint.CallStateChanged(m_lyncEndpoint_OnCallStateChanged);
                    m_lyncEndpoint.OnCallRejected       -= new LyncEndpoint.CallRejected(m_lyncEndpoint_OnCallRejected);

                    // Only a connected endpoint is disposed; a disconnected one is left alone.
                    if (m_lyncEndpoint.Connected)
                    {
                        m_lyncEndpoint.Dispose();
                    }
                }
            }

            if (m_ctiService != null)
            {
                m_ctiService.OnServiceConnected          -= new CTIProtobufService.ServiceConnected(m_ctiService_OnServiceConnected);
                m_ctiService.OnServiceDisconnected       -= new CTIProtobufService.ServiceDisconnected(m_ctiService_OnServiceDisconnected);
                m_ctiService.OnConnectionResponseReceived-= new CTIProtobufService.ConnectionResponseReceived(m_ctiService_OnConnectionResponseReceived);
                m_ctiService.OnCTIActionReceived         -= new CTIProtobufService.CTIActionReceived(m_ctiService_OnCTIActionReceived);
                m_ctiService.OnRegisterReceived          -= new CTIProtobufService.RegisterReceived(m_ctiService_OnRegisterReceived);
                m_ctiService.OnUnregisterReceived        -= new CTIProtobufService.UnregisterReceived(m_ctiService_OnUnregisterReceived);
                m_ctiService.OnRegisterOkReceived        -= new CTIProtobufService.RegisterOkReceived(m_ctiService_OnRegisterOkReceived);
                m_ctiService.OnRegisterFailedReceived    -= new CTIProtobufService.RegisterFailedReceived(m_ctiService_OnRegisterFailedReceived);
                m_ctiService.OnCtiErrorReceived          -= new CTIProtobufService.CtiErrorReceived(m_ctiService_OnCtiErrorReceived);

                // The disconnect is skipped when the service is not connected.
                if (this.CTIServiceConnected)
                {
                    m_ctiService.Disconnect();
                }
            }

            if (m_melmeviaClientService != null)
            {
                m_melmeviaClientService.OnServiceConnected     -= new MelmeviaClientService.ServiceConnected(m_melmeviaClientService_OnServiceConnected);
                m_melmeviaClientService.OnServiceDisconnected  -= new MelmeviaClientService.ServiceDisconnected(m_melmeviaClientService_OnServiceDisconnected);

                // The disconnect is skipped when the Melmevia link is not connected.
                if (this.MelmeviaClientConnected)
                {
                    m_melmeviaClientService.Disconnect();
                }
            }

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "CommunicationWorkflow.cs", 'i', "APP: Communication ended.");
            // Stopped after the final message so that the closing log line is written.
            AlbezaLogNET10.AlbezaLogNET10.Stop();
        }
        #endregion

        /// <summary>
        /// Backing counter for UID, starting at zero and shared by every caller.
        /// </summary>
        private static volatile int      s_nUID;
        /// <summary>
        /// Volatile so that the unlocked read in Instance never sees a half-built object.
        /// </summary>
        private static volatile CommunicationWorkflow s_Instance = null;
        /// <summary>
        /// Guards only the creation of the instance in Instance.
        /// </summary>
        private static object            s_lock = new Object();
    }
}
