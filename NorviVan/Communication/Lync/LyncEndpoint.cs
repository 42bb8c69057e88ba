/*
 * Wraps one Lync client for the signed-in user. Initialize gets the LyncClient, hooks its client,
 * conversation-manager and self events, and starts a shared timer that watches for the Lync
 * process. After that, the sign-in, sign-out, presence and call-control methods act on that
 * client. Each conversation the client adds is wrapped in a LyncConversation and stored in a
 * dictionary keyed by the client conversation's hash code, and call-control methods find those
 * wrappers by CallHandle. Client and wrapper events are turned into this class's connected,
 * disconnected, availability, call-state and call-rejected events. SignIn and SignOut throw
 * CommunicationException until Initialize has completed, and Dispose unhooks everything and drops
 * the client so that Initialize can start over.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;

using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Group;

namespace NorviVan.Communication.Lync
{
    /// <summary>
    /// Lync endpoints through which user is connected to Lync.
    /// </summary>
    internal sealed class LyncEndpoint : IDisposable
    {
        #region Constants

        /// <summary>
        /// String exposed in exception when Lync was not properly installed or if is not running.
        /// </summary>
        private const string LYNC_ERROR_NOT_INSTALLED_OR_NOT_RUNNING = "Microsoft Lync Client is not installed or not running.";
        /// <summary>
        /// String exposed in exception when Lync is in invalid state.
        /// </summary>
        private const string LYNC_ERROR_IN_INVALID_STATE = "Microsoft Lync is in an invalid state.";
        /// <summary>
        /// String exposed in exception when signing in operation cannot be performed.
        /// </summary>
        private const string LYNC_ERROR_SIGNIN_NOT_POSSIBLE = "Signing in operation cannot be performed while Lync Client is not running or not initialized.";
        /// <summary>
        /// String exposed in exception when signing out operation cannot be performed.
        /// </summary>
        private const string LYNC_ERROR_SIGNOUT_NOT_POSSIBLE = "Signing out operation cannot be performed as Microsoft Client is not running or not initialized.";

        /// <summary>
        /// String containing Lync process name.
        /// </summary>
        private const string LYNC_2010_PROCESS_NAME = "communicator";
        /// <summary>
        /// String containing Lync 2013 process name (it is for MS Lync 2013).
        /// </summary>
        private const string LYNC_2013_PROCESS_NAME = "lync";

        #endregion Constants
        #region Private Members

        /// <summary>
        /// String containing protocol/user name.
        /// </summary>
        private string m_strUserName;
        /// <summary>
        /// String containing password.
        /// </summary>
        private string m_strPassword;

        /// <summary>
        /// Lync client object.
        /// </summary>
        private LyncClient m_lyncClient;
        /// <summary>
        /// Indicating whether Lync object has been initialized.
        /// </summary>
        private bool m_bIsInitialized = false;
        /// <summary>
        /// Indicating whether the current instance has been subscribed to Lync events.
        /// </summary>
        private bool m_bSubscribedToEvents = false;
        /// <summary>
        /// Indicating whether the current instance has been subscribed to Lync self events.
        /// </summary>
        private bool m_bSubscribedToSelfEvents = false;

        /// <summary>
        /// Policy to be applied when calls are on hold.
        /// </summary>
        private int m_nOnHoldTimeout;

        /// <summary>
        /// Subscribed contacts.
        /// </summary>
        private ContactSubscription m_contactSubscription = null;

        /// <summary>
        /// Timer for checking Lync process.
        /// </summary>
        private static System.Timers.Timer s_timerLyncProcessCheck;

        #endregion Private Members
        #region Delegates

        /// <summary>
        /// Signature of OnAvailabilityChanged. Self_ContactInformationChanged fills it with the
        /// self contact's availability, its notes text as strActivity, its activity id, and the
        /// localized notes cast to LocaleString items.
        /// </summary>
        internal delegate void AvailabilityChanged(Microsoft.Lync.Model.ContactAvailability newAvailability, string strActivity, string strActivityId, List<LocaleString> locales);
        /// <summary>
        /// Signature of OnCallRejected. It is raised for a wrapper whose call terminated, for an
        /// old wrapper replaced by transfer detection in ConversationManager_ConversationAdded, and
        /// for a conference partner ended by RemoveCallsInConference.
        /// </summary>
        internal delegate void CallRejected(LyncConversation currentConversation);
        /// <summary>
        /// Signature of OnCallStateChanged. lyncConversation_OnCallStateChanged relays the wrapper
        /// and its new modality state without changing them.
        /// </summary>
        internal delegate void CallStateChanged(LyncConversation currentConversation, ModalityState newState);
        /// <summary>
        /// Raised by SignIn and also by m_lyncClient_StateChanged when the client reports SignedIn,
        /// so one sign-in can reach handlers from both paths.
        /// </summary>
        internal delegate void LyncConnected();
        /// <summary>
        /// Raised when the client reports SignedOut or ClientDisconnected, when SignOut finds the
        /// client not signed in, and when the process-check timer finds no Lync process.
        /// </summary>
        internal delegate void LyncDisconnected();

        #endregion Delegates
        #region Events

        /// <summary>
        /// Lync connected event.
        /// </summary>
        internal event LyncConnected OnLyncConnected;
        /// <summary>
        /// Lync disconnected event.
        /// </summary>
        internal event LyncDisconnected OnLyncDisconnected;
        /// <summary>
        /// Availability changed event.
        /// </summary>
        internal event AvailabilityChanged OnAvailabilityChanged;
        /// <summary>
        /// Call state has beed modified event.
        /// </summary>
        internal event CallStateChanged OnCallStateChanged;
        /// <summary>
        /// Call has been rejected event.
        /// </summary>
        internal event CallRejected OnCallRejected;

        #endregion Events
        #region Properties

        /// <summary>
        /// Connected and not signed in state. 
        /// If not signed in, presence is unknown.
        /// </summary>
        internal bool Connected
        {
            get
            {
                // True whenever a client object is held and its state is anything but Invalid.
                // That includes SignedOut, SigningIn and Uninitialized, and most operations below
                // gate on this check alone.
                if ((m_lyncClient != null) &&
                    (m_lyncClient.State != ClientState.Invalid))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Connected and signed in state.
        /// </summary>
        internal bool SignedIn
        {
            get
            {
                // Connected is evaluated first, so m_lyncClient is only read after it is known to
                // be non-null.
                return (Connected &&
                        (m_lyncClient.State == ClientState.SignedIn));
            }
        }

        /// <summary>
        /// Gets contacts from the active subscription.
        /// </summary>
        internal IList<Contact> Contacts
        {
            get
            {
                // The subscription is created only by SubscribeToContactChanges. Before that, or
                // when not signed in, a new empty list is returned.
                if ((Connected) &&
                    (m_lyncClient.State == ClientState.SignedIn) &&
                    (m_contactSubscription != null))
                {
                    return m_contactSubscription.Contacts;
                }

                return new List<Contact>();
            }
        }

        #endregion Properties

        /// <summary>
        /// Conversations list.
        /// </summary>
        private Dictionary<int, LyncConversation> m_listConversations = new Dictionary<int, LyncConversation>();

        /// <summary>
        /// Self contact.
        /// </summary>
        private Contact m_self = null;

        /// <summary>
        /// Only stores the on-hold timeout, so no client exists and Connected stays false until
        /// Initialize runs. The value is handed to every LyncConversation created in
        /// ConversationManager_ConversationAdded.
        /// </summary>
        internal LyncEndpoint(int nOnHoldTimeout)
        {
            m_nOnHoldTimeout = nOnHoldTimeout;
        }

        /// <summary>
        /// Works in two locked phases: first it gets the client, hooks its events and starts the
        /// process check; then, for a client in UI suppression mode that is still Uninitialized, it
        /// initializes it and waits. m_bIsInitialized becomes true only after both phases succeed,
        /// and SignIn and SignOut check that flag.
        /// </summary>
        internal void Initialize()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Initializing Lync connection ...");

            try
            {
                lock (this)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Initialization started ...");

                    // The flags are cleared before GetClient, so a failure inside the try leaves
                    // the instance marked as uninitialized and unsubscribed.
                    m_bIsInitialized = false;

                    m_bSubscribedToEvents = false;
                    m_bSubscribedToSelfEvents = false;

                    m_lyncClient = null;
                    // When no client can be reached, GetClient throws, and the catch blocks below
                    // map those exceptions to CommunicationException.
                    m_lyncClient = LyncClient.GetClient();

                    // A client in the Invalid state is disposed on the UI dispatcher, and the
                    // invalid state is reported after the try block.
                    if (m_lyncClient.State == ClientState.Invalid)
                    {
                        // Dispatcher.Invoke blocks until Dispose has run on the UI thread, and
                        // Dispose sets m_lyncClient to null, which the check after the try
                        // detects.
                        App.Current.Dispatcher.Invoke(() => 
                        {
                            Dispose();
                        });
                    }
                    else
                    {
                        // When the client is already signed in, SubscribeToLyncEvents also hooks
                        // the self events.
                        SubscribeToLyncEvents();

                        // The timer is static and shared by every instance. It is created, and its
                        // Elapsed handler attached, only on the first call, so later calls on any
                        // instance only restart it, and the handler stays bound to the instance
                        // that created it.
                        if (s_timerLyncProcessCheck == null)
                        {
                            // The interval comes from the Lync_Process_Check_Interval setting, in
                            // milliseconds as System.Timers.Timer expects.
                            s_timerLyncProcessCheck = new System.Timers.Timer(Properties.Settings.Default.Lync_Process_Check_Interval);
                            s_timerLyncProcessCheck.Enabled = true;
                            s_timerLyncProcessCheck.Elapsed += s_timerLyncProcessCheck_Elapsed;
                        }
                        else
                        {
                            // Dispose only stops the timer, so a later Initialize restarts the
                            // existing one instead of creating another.
                            s_timerLyncProcessCheck.Enabled = true;
                            s_timerLyncProcessCheck.Start();
                        }
                    }
                }
            }
            catch (NotStartedByUserException e)
            {
                // Every client-unreachable failure, including a NullReferenceException raised
                // here, is reported with the same not-installed-or-not-running message, with the
                // original exception kept as the inner exception.
                throw new CommunicationException(LYNC_ERROR_NOT_INSTALLED_OR_NOT_RUNNING, e);
            }
            catch (ClientNotFoundException e)
            {
                throw new CommunicationException(LYNC_ERROR_NOT_INSTALLED_OR_NOT_RUNNING, e);
            }
            catch (COMException e)
            {
                throw new CommunicationException(LYNC_ERROR_NOT_INSTALLED_OR_NOT_RUNNING, e);
            }
            catch (NullReferenceException e)
            {
                throw new CommunicationException(LYNC_ERROR_NOT_INSTALLED_OR_NOT_RUNNING, e);
            }
            catch (InvalidCastException e)
            {
                throw new CommunicationException("Invalid cast exception: ", e);
            }
            catch (Exception e)
            {
                // Any other failure is logged with its inner message when there is one, then
                // rethrown wrapped as an unknown Lync error.
                if (e.InnerException != null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'E',
                        string.Format("LYNC: Unknown Lync error, inner exception: {0}.", e.InnerException.Message));
                }

                throw new CommunicationException("Unknown Lync error.", e);
            }

            // m_lyncClient is null here only when the Invalid branch disposed it. The throw leaves
            // m_bIsInitialized false.
            if (m_lyncClient == null)
            {
                throw new CommunicationException(LYNC_ERROR_IN_INVALID_STATE);
            }

            lock (this)
            {
                // If Lync Client runs in suppressed UI mode, Initialize method must be invoked.
                if (m_lyncClient.InSuppressedMode)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Microsoft Lync Client is in UI Suppression Mode.");

                    // Only an Uninitialized client is initialized. A suppressed-mode client in any
                    // other state is used as it is.
                    if (m_lyncClient.State == ClientState.Uninitialized)
                    {
                        object[] asyncState = new object[1];
                        asyncState[0] = m_lyncClient;

                        // The client is passed in the async state array, so that
                        // InitializeCallback can call EndInitialize on that same object.
                        IAsyncResult initializeResult = m_lyncClient.BeginInitialize(new AsyncCallback(InitializeCallback), asyncState);

                        // Waits without a timeout until the initialize operation signals
                        // completion, and the instance lock stays held for the whole wait.
                        initializeResult.AsyncWaitHandle.WaitOne();

                        AlbezaLogNET10.AlbezaLogNET10.Log(
                            "VLB",
                            "LyncEndpoint.cs",
                            'i',
                            "LYNC: Initializing Lync Client for UI Suppression Mode completed.");
                    }
                }
            }

            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Initialization completed.");

            // Set outside the locks, and only after every step above has completed. An exception
            // anywhere earlier leaves it false.
            m_bIsInitialized = true;
        }

        /// <summary>
        /// Lync process check elapsed timer handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event agruments.</param>
        private void s_timerLyncProcessCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a timer thread at each interval, and locking on the shared timer makes
            // overlapping ticks run one at a time. It looks for the process named by
            // LYNC_2010_PROCESS_NAME first and searches for LYNC_2013_PROCESS_NAME only when none
            // is found.
            lock (s_timerLyncProcessCheck)
            {
                // GetProcessesByName matches the process name without its .exe extension.
                Process[] aProcessList = Process.GetProcessesByName(LYNC_2010_PROCESS_NAME);
                
                if (aProcessList.Length == 0)
                {
                    aProcessList = Process.GetProcessesByName(LYNC_2013_PROCESS_NAME);

                    if (aProcessList.Length == 0)
                    {
                        // Lync process was not found.

                        AlbezaLogNET10.AlbezaLogNET10.Log(
                            "VLB",
                            "LyncEndpoint.cs",
                            'w',
                            "LYNC: Lync process not found.");

                        // The timer is stopped before OnLyncDisconnected is raised, so no later
                        // tick raises it again until Initialize restarts the timer.
                        s_timerLyncProcessCheck.Stop();
                        s_timerLyncProcessCheck.Enabled = false;

                        OnLyncDisconnected();
                    }
                }
            }
        }

        /// <summary>
        /// Signs in with the given SIP address, user name and password, and blocks until the
        /// sign-in operation completes. When the client is already signed in, it only hooks the
        /// self events and raises OnLyncConnected.
        /// </summary>
        internal void SignIn(string strSipNumber, string strUserName, string strPassword)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Signing in ...");

            // Initialize must have finished, including any suppressed-mode initialization, before
            // a sign-in is attempted.
            if (!m_bIsInitialized)
            {
                // Lync object (m_lyncClient) has not yet been created/initialized.
                throw new CommunicationException(LYNC_ERROR_SIGNIN_NOT_POSSIBLE);
            }

            // The client object is the lock shared by the sign-in, sign-out, presence,
            // subscription and self-event code here, so sign-in excludes those while it waits.
            lock (m_lyncClient)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Signing in started ...");

                if (m_lyncClient.State == ClientState.SignedIn)
                {
                    // Lync has already been signed in so subscription must be done.
                    SubscribeToSelfEvents();
                    OnLyncConnected();

                    return;
                }
                else if (m_lyncClient.State == ClientState.Invalid)
                {
                    // An Invalid client cannot sign in. Every other state continues to
                    // BeginSignIn, and an exception from there is mapped in the catch blocks
                    // below.
                    throw new CommunicationException(LYNC_ERROR_IN_INVALID_STATE);
                }

                try
                {
                    object[] asyncState = new object[2];
                    asyncState[0] = m_lyncClient;
                    // SignInCallback reads only the first slot, which holds the client.
                    asyncState[1] = "";

                    // The credentials are stored before BeginSignIn because
                    // m_lyncClient_CredentialRequested submits them if the client asks for a web
                    // ticket during the sign-in.
                    m_strUserName = strUserName;
                    m_strPassword = strPassword;

                    // Sign in to Lync Server now using the specified values.
                    IAsyncResult signInResult = m_lyncClient.BeginSignIn(strSipNumber, strUserName, strPassword, new AsyncCallback(SignInCallback), asyncState);

                    // Blocks until sign-in completes, with no timeout. Exceptions thrown by
                    // EndSignIn are logged in the callback; a failed sign-in leaves the client
                    // signed out.
                    signInResult.AsyncWaitHandle.WaitOne();

                    // Only SignedOut counts as a failure here. Any other state after the wait goes
                    // on to the self subscription and the connected event.
                    if (m_lyncClient.State == ClientState.SignedOut)
                    {
                        throw new CommunicationException(LYNC_ERROR_SIGNIN_NOT_POSSIBLE);
                    }

                    // SubscribeToSelfEvents is guarded by its flag, so when
                    // m_lyncClient_StateChanged has already hooked the self events for the
                    // SignedIn change, nothing is hooked twice.
                    SubscribeToSelfEvents();
                    OnLyncConnected();

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Signing in completed.");
                }
                catch (InvalidOperationException e)
                {
                    // Both of these exception types map to the sign-in-not-possible message. Other
                    // exceptions, including the CommunicationException thrown above, propagate
                    // unchanged.
                    throw new CommunicationException(LYNC_ERROR_SIGNIN_NOT_POSSIBLE, e);
                }
                catch (NotInitializedException e)
                {
                    throw new CommunicationException(LYNC_ERROR_SIGNIN_NOT_POSSIBLE, e);
                }
            }
        }

        /// <summary>
        /// When the client is signed in, signs it out and blocks until the operation completes;
        /// OnLyncDisconnected then comes from m_lyncClient_StateChanged when the client reports
        /// SignedOut. In any other state it only raises OnLyncDisconnected.
        /// </summary>
        internal void SignOut()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Signing out ...");

            if (!m_bIsInitialized)
            {
                // Lync object (m_lyncClient) has not yet been created/initialized.
                throw new CommunicationException(LYNC_ERROR_SIGNOUT_NOT_POSSIBLE);
            }

            lock (m_lyncClient)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Signing out started ...");

                if (m_lyncClient.State == ClientState.SignedIn)
                {
                    if (m_lyncClient.State == ClientState.Invalid)
                    {
                        throw new CommunicationException(LYNC_ERROR_IN_INVALID_STATE);
                    }

                    try
                    {
                        object[] asyncState = new object[2];
                        asyncState[0] = m_lyncClient;
                        asyncState[1] = "";

                        // Sign out from Lync Server.
                        IAsyncResult signOutResult = m_lyncClient.BeginSignOut(new AsyncCallback(SignOutCallback), asyncState);

                        // Waits without a timeout while the client lock is held.
                        signOutResult.AsyncWaitHandle.WaitOne();

                        AlbezaLogNET10.AlbezaLogNET10.Log(
                            "VLB",
                            "LyncEndpoint.cs",
                            'i',
                            "LYNC: Signing out completed.");
                    }
                    catch (NotInitializedException e)
                    {
                        // Only NotInitializedException is mapped; any other exception propagates
                        // unchanged.
                        throw new CommunicationException(LYNC_ERROR_SIGNOUT_NOT_POSSIBLE, e);
                    }
                }
                else
                {
                    OnLyncDisconnected();
                }
            }
        }

        /// <summary>
        /// Reads the self contact's availability and activity id. It returns Offline, with
        /// strActivityId empty, when not connected or while the client is signing in, signing out
        /// or signed out, and in those states the self contact is not read.
        /// </summary>
        internal Microsoft.Lync.Model.ContactAvailability GetCurrentUserAvailability(out string strActivityId)
        {
            strActivityId = string.Empty;

            if (!Connected)
            {
                return ContactAvailability.Offline;
            }

            lock (m_lyncClient)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Getting current user availability ...");

                if ((m_lyncClient.State == ClientState.SigningOut) ||
                    (m_lyncClient.State == ClientState.SignedOut) ||
                    (m_lyncClient.State == ClientState.SigningIn))
                {
                     return ContactAvailability.Offline;
                }

                Contact self = m_lyncClient.Self.Contact;
                // The activity id is stored as an object and cast to string, so a null value
                // arrives as null in the out parameter.
                strActivityId = (string)self.GetContactInformation(ContactInformationType.ActivityId);
                // Availability is stored as an object and is unboxed to ContactAvailability.
                return ((ContactAvailability)self.GetContactInformation(ContactInformationType.Availability));
            }
        }

        /// <summary>
        /// Sets user's availability in Lync presence.
        /// </summary>
        /// <param name="newState">New state to be set.</param>
        /// <param name="activityId">Current activity Id.</param>
        /// <returns>Indication whether user's availability in Lync presence has been set.</returns>
        internal bool SetCurrentUserAvailability(Microsoft.Lync.Model.ContactAvailability newState, string activityId)
        {
            if (Connected)
            {
                string currActivityId = string.Empty;
                // The current published values are compared first, and a request that matches both
                // the availability and the activity id publishes nothing and returns false.
                // Example: with the current state Busy and id "a", a request of Busy with "a"
                // returns false, while Busy with null starts a publish because null differs from
                // "a".
                Microsoft.Lync.Model.ContactAvailability current = GetCurrentUserAvailability(out currActivityId);

                if ((newState == current) && (activityId == currActivityId))
                {
                    return false;
                }

                Dictionary<PublishableContactInformationType, object> stateToPublish = new Dictionary<PublishableContactInformationType, object>();
                stateToPublish.Add(PublishableContactInformationType.Availability, newState);

                // An empty or null activity id publishes the availability alone.
                if (!string.IsNullOrEmpty(activityId))
                {
                    stateToPublish.Add(PublishableContactInformationType.ActivityId, activityId);
                }

                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Setting current user availability ...");

                    object[] asyncState = new object[1];
                    // The Self object travels in the async state so that
                    // PublishContactInformationCallback can call EndPublishContactInformation on
                    // it.
                    asyncState[0] = m_lyncClient.Self;

                    // Publish the supplied information about the self contact.
                    m_lyncClient.Self.BeginPublishContactInformation(stateToPublish, new AsyncCallback(PublishContactInformationCallback), asyncState);

                    // The publish is not awaited. True means only that the request was started; a
                    // failure is logged later by the callback and never reaches the caller.
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Current user availability set.");

                    return true;
                }
            }

            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'w',
                "LYNC: User availability change failed. Lync was not connected.");

            // False covers three cases: nothing to change, no connected client, and a publish that
            // was never started.
            return false;
        }

        /// <summary>
        /// Returns the custom availability states for the one locale identifier this code pairs
        /// with the Language setting. Four settings are recognised, and any other is logged and
        /// gives an empty list. Example: a Language of "de-DE" asks the client for the states under
        /// 1031.
        /// </summary>
        internal IList<CustomAvailabilityState> GetCustomPresenceStates()
        {
            if (Connected && (m_lyncClient.Self != null))
            {
                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Getting custom presence states.");

                    if (Properties.Settings.Default.Language == "en-US")
                    {
                        return m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1033);
                    }
                    else if (Properties.Settings.Default.Language == "de-DE")
                    {
                        return m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1031);
                    }
                    else if (Properties.Settings.Default.Language == "nl-BE")
                    {
                        return m_lyncClient.Self.GetPublishableCustomAvailabilityStates(2067);
                    }
                    else if (Properties.Settings.Default.Language == "fr-FR")
                    {
                        return m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1036);
                    }
                    else
                    {
                        AlbezaLogNET10.AlbezaLogNET10.Log(
                            "VLB",
                            "LyncEndpoint.cs",
                            'w',
                            string.Format(
                                CultureInfo.CurrentCulture,
                                "LYNC: Custom presence states for the current culture ({0}) cannot be retrieved.",
                                Properties.Settings.Default.Language));
                    }
                }
            }
            else
            {
                // When not connected, or when there is no Self object, an empty list is returned
                // instead of querying the client.
                return new List<CustomAvailabilityState>();
            }

            // Reached only through the unrecognised-language branch.
            return new List<CustomAvailabilityState>();
        }

        internal IList<CustomAvailabilityState> GetAllCustomPresenceStates()
        {
            // Concatenates the states for the same four locale identifiers used by
            // GetCustomPresenceStates, in the order en-US, de-DE, nl-BE, fr-FR. No de-duplication
            // is done. When not connected, the list is empty.
            List<CustomAvailabilityState> list = new List<CustomAvailabilityState>();

            if (Connected && (m_lyncClient.Self != null))
            {
                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Getting all custom presence states ...");

                    list.AddRange(m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1033));
                    list.AddRange(m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1031));
                    list.AddRange(m_lyncClient.Self.GetPublishableCustomAvailabilityStates(2067));
                    list.AddRange(m_lyncClient.Self.GetPublishableCustomAvailabilityStates(1036));

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: All custom presence states got.");
                }
            }

            return list;
        }

        /// <summary>
        /// Sets user's presence to a custom one.
        /// </summary>
        /// <param name="nCustomActivityId">Identifier of the state to be set.</param>
        internal void SetCustomPresenceState(int nCustomActivityId)
        {
            // Publishes only the custom activity id, with no availability. Unlike
            // SetCurrentUserAvailability, it does not compare against the current state first, so
            // every call made while connected starts a publish.
            if (Connected)
            {
                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Setting custom presence state ...");

                    Dictionary<PublishableContactInformationType, object> stateToPublish = new Dictionary<PublishableContactInformationType, object>();
                    stateToPublish.Add(PublishableContactInformationType.CustomActivityId, nCustomActivityId);

                    object[] asyncState = new object[1];
                    asyncState[0] = m_lyncClient.Self;

                    // Publish the supplied information about the self contact.
                    m_lyncClient.Self.BeginPublishContactInformation(stateToPublish, new AsyncCallback(PublishContactInformationCallback), asyncState);

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Custom presence state set.");
                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: User presence change to custom state failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Builds one contact subscription over every member of the presence-buddy groups plus the
        /// self contact, and subscribes it for availability and activity id at the high refresh
        /// rate. It does nothing unless the client is signed in. A repeated call reuses the
        /// existing subscription and skips group members already in it.
        /// </summary>
        internal void SubscribeToContactChanges()
        {
            if (Connected && (m_lyncClient.State == ClientState.SignedIn))
            {
                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Subscribing to contact changes ...");

                    if (m_contactSubscription == null)
                    {
                        // The subscription is created only once for this instance and is reused by
                        // later calls.
                        m_contactSubscription = m_lyncClient.ContactManager.CreateSubscription();
                    }

                    // Only groups whose type is PresenceBuddies are used; groups of other types
                    // are ignored.
                    IEnumerable<Group> contactGroups = m_lyncClient.ContactManager.Groups.Where(p => (p.Type == GroupType.PresenceBuddies));
                    if (contactGroups != null)
                    {
                        foreach (Group contactGroup in contactGroups)
                        {
                            // After this, group membership changes are handled by
                            // ContactGroup_ContactAdded and ContactGroup_ContactRemoved.
                            contactGroup.ContactAdded += ContactGroup_ContactAdded;
                            contactGroup.ContactRemoved += ContactGroup_ContactRemoved;

                            foreach (Contact contact in contactGroup)
                            {
                                if ((m_contactSubscription != null) &&
                                    !m_contactSubscription.Contacts.Contains(contact))
                                {
                                    m_contactSubscription.AddContact(contact);
                                }
                            }
                        }
                        
                        // Adding the self contact means its availability and activity id arrive
                        // through the same subscription as the group members'.
                        m_contactSubscription.AddContact(m_lyncClient.Self.Contact);

                        ContactInformationType[] contactInformationTypes = { ContactInformationType.Availability, ContactInformationType.ActivityId };
                        m_contactSubscription.Subscribe(ContactSubscriptionRefreshRate.High, contactInformationTypes);
                    }

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Subscribed to contact changes.");
                }
            }
        }

        /// <summary>
        /// Example: with wrapper A in an audio call and wrapper B not in one, passing B returns
        /// true and passing A returns false, because A's own handle is excluded.
        /// </summary>
        internal bool CalculateWhetherInAnotherConversation(LyncConversation activeConversation)
        {
            lock (m_listConversations)
            {
                // True when any conversation other than the given one, compared by CallHandle, has
                // audio in progress. Adding, removing and looking up a conversation take the
                // same lock.
                return (m_listConversations.Where(p => ((p.Value.CallHandle != activeConversation.CallHandle) && p.Value.InAudioCall)).Count() > 0);
            }
        }

        /// <summary>
        /// Starts an outgoing audio conversation to one number through the client's Automation
        /// object. Nothing happens when not connected or when the number is null or empty. No
        /// wrapper is made here; wrappers are created only in
        /// ConversationManager_ConversationAdded.
        /// </summary>
        internal void CreateNewConversation(string strDialedNumber)
        {
            if (Connected && !string.IsNullOrEmpty(strDialedNumber))
            {
                Automation automation = LyncClient.GetAutomation();

                // A purely numeric input is turned into a tel: URI by ReformatDialedNumber, and
                // anything else is passed through unchanged.
                string[] dialedNumber = new string[] { ReformatDialedNumber(strDialedNumber) };
                Dictionary<AutomationModalitySettings, object> modalitySettings = new Dictionary<AutomationModalitySettings, object>();

                try
                {
                    automation.BeginStartConversation(AutomationModalities.Audio, dialedNumber, modalitySettings, result =>
                    {
                        if (result.IsCompleted)
                        {
                            automation.EndStartConversation(result);
                        }
                    }, null);
                }
                catch (Exception e)
                {
                    // Only the message of the failure is kept. The original exception is not
                    // attached as an inner exception.
                    throw new CommunicationException(e.Message);
                }
            }
        }

        /// <summary>
        /// Looks the wrapper up by call handle and connects its audio. An unknown handle is logged
        /// and ignored, the same pattern the per-call methods below follow.
        /// </summary>
        internal void AcceptConversation(string strCallHandle)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call to accept not found (CH: {0}).", strCallHandle));
                    return;
                }

                conversation.ConnectAudio();
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Accepting conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Same lookup as AcceptConversation, ending with DisconnectAudio on the wrapper that was
        /// found.
        /// </summary>
        internal void EndConversation(string strCallHandle)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call to hang up not found (CH: {0}).", strCallHandle));
                    return;
                }

                conversation.DisconnectAudio();
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Ending conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// The tones string is passed to the wrapper unchanged; this method does not check its
        /// content or length.
        /// </summary>
        internal void SendDtmfTonesToConversation(string strCallHandle, string strTonesToSend)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call for sending DTMF tones not found (CH: {0}).", strCallHandle));
                    return;
                }

                conversation.SendDtmfTones(strTonesToSend);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Sending DTMF tones failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Same lookup, then Hold on the wrapper. HoldAndCreateNewConversation and
        /// SwapConversations also go through here.
        /// </summary>
        internal void PutConversationOnHold(string strCallHandle)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call to put on hold not found (CH: {0}).", strCallHandle));
                    return;
                }

                conversation.Hold();
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Putting conversation on hold failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Same lookup, then Retrieve on the wrapper. SwapConversations calls it after holding the
        /// other call.
        /// </summary>
        internal void RetrieveConversationFromHold(string strCallHandle)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call to retrieve from hold not found (CH: {0}).", strCallHandle));
                    return;
                }

                conversation.Retrieve();
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Retriving conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Holds one call and then retrieves the other as two independent steps. Each step looks up
        /// its own handle, so an unknown handle skips only that step and the other one still runs.
        /// </summary>
        internal void SwapConversations(string strActiveCallHandle, string strHeldCallHandle)
        {
            if (Connected)
            {
                PutConversationOnHold(strActiveCallHandle);
                RetrieveConversationFromHold(strHeldCallHandle);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Swaping conversations failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Holds the first conversation whose audio/video is connected, then dials the new number.
        /// When no conversation has connected audio, nothing is held or dialed.
        /// </summary>
        internal void HoldAndCreateNewConversation(string strDialedNumber)
        {
            if (Connected)
            {
                LyncConversation activeConversation = GetActiveConversation();
                if (activeConversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: No active conversations for putting on hold found."));
                    return;
                }

                // The held call is flagged before it is put on hold. The flag is read by
                // CommunicationWorkflow when it reports the hold.
                activeConversation.OnHoldPendTransfer = true;

                // CreateNewConversation returns after starting the dial, so neither step here
                // waits for the new call to connect.
                PutConversationOnHold(activeConversation.CallHandle);
                CreateNewConversation(strDialedNumber);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Holding and creating new conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Asks the held wrapper to transfer itself via the active one. Both handles must resolve;
        /// otherwise only a warning naming both is logged.
        /// </summary>
        internal void ConsultativeTransfer(string strActiveCallHandle, string strHeldCallHandle)
        {
            if (Connected)
            {
                LyncConversation viaConversation = GetConversation(strActiveCallHandle);
                LyncConversation heldConversation = GetConversation(strHeldCallHandle);

                if ((viaConversation == null) || (heldConversation == null))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: One or more calls to merge not found (CH1: {0}, CH2: {1}).", strActiveCallHandle, strHeldCallHandle));
                    return;
                }

                heldConversation.ConsultativeTransfer(viaConversation);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Consultative transfer failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Same lookup as ConsultativeTransfer, but the held wrapper's Merge receives the active
        /// wrapper. Conference membership is then tracked through
        /// lyncConversation_OnCallInConference.
        /// </summary>
        internal void MergeConversationsIntoConference(string strActiveCallHandle, string strHeldCallHandle)
        {
            if (Connected)
            {
                LyncConversation activeConversation = GetConversation(strActiveCallHandle);
                LyncConversation heldConversation = GetConversation(strHeldCallHandle);

                if ((activeConversation == null) || (heldConversation == null))
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: One or more calls to merge not found (CH1: {0}, CH2: {1}).", strActiveCallHandle, strHeldCallHandle));
                    return;
                }

                heldConversation.Merge(activeConversation);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Merging conversations failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Blind-transfers the first conversation with connected audio to a contact resolved from
        /// the dialed number. When no contact can be resolved, GetContactFromNumber has already
        /// logged it and nothing is transferred.
        /// </summary>
        internal void TransferActiveConversationTo(string strDialedNumber)
        {
            if (Connected)
            {
                LyncConversation activeConversation = GetActiveConversation();
                if (activeConversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: No active conversations for transfer found."));
                    return;
                }

                Contact destination = GetContactFromNumber(strDialedNumber);
                if (destination != null)
                {
                    activeConversation.BlindTransfer(destination);
                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Transfering conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Unlike TransferActiveConversationTo, targets a specific conversation by handle, whose
        /// audio need not be connected, and calls Forward with the resolved contact.
        /// </summary>
        internal void ForwardConversationTo(string strCallHandle, string strDestination)
        {
            if (Connected)
            {
                LyncConversation conversation = GetConversation(strCallHandle);
                if (conversation == null)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'w',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Call to forward not found (CH: {0}).", strCallHandle));
                    return;
                }

                Contact destination = GetContactFromNumber(strDestination);
                if (destination != null)
                {
                    conversation.Forward(destination);
                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    "LYNC: Forwarding conversation failed. Lync was not connected.");
            }
        }

        /// <summary>
        /// Completes BeginInitialize on the client held in slot 0 of the state array; exceptions
        /// from EndInitialize are not caught here.
        /// </summary>
        private void InitializeCallback(IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                object[] asyncState = (object[])result.AsyncState;
                ((LyncClient)asyncState[0]).EndInitialize(result);
            }
        }

        /// <summary>
        /// Any exception from EndSignIn is logged and swallowed, so SignIn learns of a failure only
        /// from the client state after its wait.
        /// </summary>
        private void SignInCallback(IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                object[] asyncState = (object[])result.AsyncState;

                try
                {
                    ((LyncClient)asyncState[0]).EndSignIn(result);
                }
                catch (Exception e)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'E',
                        string.Format("LYNC: Signing in failed: {0}.", e.Message));
                }
            }
        }

        /// <summary>
        /// Completes a publish started by SetCurrentUserAvailability or SetCustomPresenceState. A
        /// failure is only logged.
        /// </summary>
        private void PublishContactInformationCallback(IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                object[] asyncState = (object[])result.AsyncState;

                try
                {
                    ((Self)asyncState[0]).EndPublishContactInformation(result);
                }
                catch (Exception e)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'E',
                        string.Format("LYNC: Publishing contact information failed: {0}.", e.Message));
                }
            }
        }

        /// <summary>
        /// Completes the sign-out started in SignOut. Unlike SignInCallback, it does not catch
        /// exceptions from EndSignOut.
        /// </summary>
        private void SignOutCallback(IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                object[] asyncState = (object[])result.AsyncState;
                ((LyncClient)asyncState[0]).EndSignOut(result);
            }
        }

        #region Event handlers for LyncClient

        /// <summary>
        /// Only logs the URI of the added delegator client; no state in this class changes.
        /// </summary>
        private void m_lyncClient_DelegatorClientAdded(object sender, DelegatorClientCollectionEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                string.Format(CultureInfo.CurrentCulture, "LYNC: Delegator client {0} added.", e.DelegatorClient.Uri));
        }

        /// <summary>
        /// Only logs the URI of the removed delegator client.
        /// </summary>
        private void m_lyncClient_DelegatorClientRemoved(object sender, DelegatorClientCollectionEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                string.Format(CultureInfo.CurrentCulture, "LYNC: Delegator client {0} removed.", e.DelegatorClient.Uri));
        }

        /// <summary>
        /// Only logs the estimated start delay and status code that the client reported.
        /// </summary>
        private void m_lyncClient_SignInDelayed(object sender, SignInDelayedEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Sign in delayed :" + Environment.NewLine +
                "LYNC: ... EstimatedStartDelay: " + e.EstimatedStartDelay + ", " + "StatusCode: " + e.StatusCode);
        }

        /// <summary>
        /// Maps client state changes to this class's events. SignedOut raises OnLyncDisconnected;
        /// SignedIn hooks the self events, once thanks to the flag, and raises OnLyncConnected.
        /// Other states are only logged, and this handler takes no lock of its own.
        /// </summary>
        private void m_lyncClient_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                string.Format(CultureInfo.CurrentCulture, "LYNC: Lync is now {0}.", e.NewState));

            if (e.NewState == ClientState.SignedOut)
            {
                OnLyncDisconnected();
            }
            else if (e.NewState == ClientState.SignedIn)
            {
                SubscribeToSelfEvents();
                OnLyncConnected();
            }
        }

        /// <summary>
        /// Answers only web-ticket requests, using the user name and password stored by SignIn.
        /// Other credential types are logged and left unanswered.
        /// </summary>
        private void m_lyncClient_CredentialRequested(object sender, CredentialRequestedEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Credentials requested :" + Environment.NewLine +
                string.Format(CultureInfo.CurrentCulture, "LYNC: ... Type: {0}, UserName: {1}, CanSavePassword: {2}, IsPasswordSaved: {3}.", e.Type, e.UserName, e.CanSavePassword, e.IsPasswordSaved));

            if (e.Type == CredentialRequestedType.WebTicket)
            {
                e.Submit(m_strUserName, m_strPassword, true);
            }
        }

        /// <summary>
        /// Raised by the client when it disconnects. It only relays OnLyncDisconnected and leaves
        /// m_lyncClient and the subscriptions in place.
        /// </summary>
        private void m_lyncClient_ClientDisconnected(object sender, EventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Client disconnected.");

            OnLyncDisconnected();
        }

        /// <summary>
        /// Builds one log entry that lists every LyncClientCapabilityTypes value for which HasFlag
        /// reports true in PreferredCapabilities.
        /// </summary>
        private void m_lyncClient_CapabilitiesChanged(object sender, PreferredCapabilitiesChangedEventArgs e)
        {
            StringBuilder strLogMessage = new StringBuilder("LYNC: Capabilities changed:");
            strLogMessage.AppendLine();
            foreach (LyncClientCapabilityTypes capabilityType in Enum.GetValues(typeof(LyncClientCapabilityTypes)))
            {
                if (e.PreferredCapabilities.HasFlag(capabilityType))
                {
                    strLogMessage.AppendFormat("LYNC: ... {0} ", Enum.GetName(typeof(LyncClientCapabilityTypes), capabilityType));
                }
            }
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                strLogMessage.ToString());
        }

        #endregion Event handlers for LyncClient
        #region Event handlers for ContactGroup

        /// <summary>
        /// Hooks the three per-contact handlers on a contact added to a presence-buddy group. It
        /// does not add the contact to m_contactSubscription.
        /// </summary>
        private void ContactGroup_ContactAdded(object sender, GroupMemberChangedEventArgs e)
        {
            e.Contact.ContactInformationChanged += Contact_ContactInformationChanged;
            e.Contact.SettingChanged += Contact_SettingChanged;
            e.Contact.UriChanged += Contact_UriChanged;
        }

        /// <summary>
        /// Unhooks the contact and drops it from the subscription only when no subscription-less
        /// case applies and the contact belongs to no custom group anymore. A contact still in
        /// another group stays subscribed.
        /// </summary>
        private void ContactGroup_ContactRemoved(object sender, GroupMemberChangedEventArgs e)
        {
            if ((m_contactSubscription != null) && e.Contact.CustomGroups.Count == 0)
            {
                e.Contact.ContactInformationChanged -= Contact_ContactInformationChanged;
                e.Contact.SettingChanged -= Contact_SettingChanged;
                e.Contact.UriChanged -= Contact_UriChanged;

                m_contactSubscription.RemoveContact(e.Contact);
            }
        }

        #endregion Event handlers for ContactGroup
        #region Event handlers for Contact

        private void Contact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
        }

        private void Contact_SettingChanged(object sender, ContactSettingChangedEventArgs e)
        {
        }

        private void Contact_UriChanged(object sender, UriChangedEventArgs e)
        {
        }

        #endregion Event handlers for Contact
        #region Event handlers for Self

        private void Self_PhonesChanged(object sender, PhonesChangedEventArgs e)
        {
        }

        private void Self_ResiliencyModeChanged(object sender, ResiliencyModeChangedEventArgs e)
        {
        }

        private void Self_SettingChanged(object sender, ContactSettingChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs for changes to the self contact hooked in SubscribeToSelfEvents, while the client
        /// lock is held. It ignores changes while the client is signing in, signing out or signed
        /// out, and otherwise acts only when Availability is among the changed items.
        /// </summary>
        private void Self_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            lock (m_lyncClient)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Self_ContactInformationChanged handling ...");

                if ((m_lyncClient.State == ClientState.SigningOut) ||
                    (m_lyncClient.State == ClientState.SignedOut) ||
                    (m_lyncClient.State == ClientState.SigningIn))
                {
                    return;
                }

                // The sender is the self contact that raised the change.
                Contact self = sender as Contact;

                if (e.ChangedContactInformation.Contains(ContactInformationType.Availability))
                {
                    Microsoft.Lync.Model.ContactAvailability availability = ((Microsoft.Lync.Model.ContactAvailability)self.GetContactInformation(ContactInformationType.Availability));
                    // NotesText reaches handlers as the activity text, and ActivityId as its id.
                    string statusMessage = (string)self.GetContactInformation(ContactInformationType.NotesText);
                    string statusMessageId = (string)self.GetContactInformation(ContactInformationType.ActivityId);
                    List<LocaleString> locales = new List<LocaleString>();
                    // When NotesLocalized is null, the locale list stays empty. Otherwise each
                    // element is added through an as cast to LocaleString.
                    object notesLocalized = self.GetContactInformation(ContactInformationType.NotesLocalized);

                    if (notesLocalized != null)
                    {
                        List<object> list = notesLocalized as List<object>;

                        foreach (object obj in list)
                        {
                            locales.Add(obj as LocaleString);
                        }
                    }

                    // Raised only when a handler is attached, and handlers run while the client
                    // lock is held.
                    if (OnAvailabilityChanged != null)
                    {
                        OnAvailabilityChanged(availability, statusMessage, statusMessageId, locales);
                    }
                }

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Self_ContactInformationChanged handled.");
            }
        }

        private void Self_UriChanged(object sender, UriChangedEventArgs e)
        {
        }

        #endregion Event handlers for Self
        #region Event handlers for ConversationManager

        /// <summary>
        /// Wraps each new client conversation, hooks its four events and stores it. It then passes
        /// the current audio/video state to the wrapper unless that state is Disconnected. Last, it
        /// checks whether the new conversation replaces an existing one through a transfer.
        /// </summary>
        private void ConversationManager_ConversationAdded(object sender, ConversationManagerEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: New conversation added.");

            string conversationId = null;

            // The wrapper stays stored in m_listConversations and is disposed when it is removed.
            {
                LyncConversation lyncConversation = new LyncConversation(this.m_nOnHoldTimeout);
                // Create binds the wrapper to the client conversation. ConversationId is read
                // afterwards and used by the transfer check below.
                lyncConversation.Create(e.Conversation);
                conversationId = lyncConversation.ConversationId;

                lyncConversation.OnCallStateChanged += lyncConversation_OnCallStateChanged;
                lyncConversation.OnCallTerminated += lyncConversation_OnCallTerminated;
                lyncConversation.OnCallInConference += lyncConversation_OnCallInConference;
                lyncConversation.OnCallOutOfConference += lyncConversation_OnCallOutOfConference;

                lock (m_listConversations)
                {
                    // The key is the client conversation's hash code, and
                    // ConversationManager_ConversationRemoved computes its key the same way.
                    // Dictionary.Add throws ArgumentException if that key is already present.
                    m_listConversations.Add(e.Conversation.GetHashCode(), lyncConversation);
                }

                // Only a state other than Disconnected is handed to the wrapper's audio/video
                // state handler.
                ModalityState state = lyncConversation.UnderlyingModel.Modalities[ModalityTypes.AudioVideo].State;
                if (state != ModalityState.Disconnected)
                {
                    lyncConversation.HandleAVModalityStateChanged(state);
                }
            }

            // Transfer detection works like this. A new id longer than 30 characters that does not
            // end in "==" is matched to a stored wrapper whose id equals its first 30 characters
            // plus "==". Example: a 40-character id starting with X, where X is 30 characters,
            // matches a stored 32-character id X + "==". The new wrapper never matches itself,
            // because its id does not end in "==".
            if ((conversationId != null) && conversationId.Length > 30 && (!conversationId.EndsWith("==", StringComparison.OrdinalIgnoreCase)))
            {
                string mark = conversationId.Substring(0, 30);
                // With no match, SingleOrDefault returns the default pair, whose Value is null.
                // With more than one match, it throws InvalidOperationException.
                KeyValuePair<int, LyncConversation> existing = m_listConversations.Where(p => p.Value.ConversationId == (mark + "==")).SingleOrDefault();
                if (existing.Value != null)
                {
                    // The event thread sleeps for one second before, and again after, the old call
                    // is reported and removed.
                    System.Threading.Thread.Sleep(1000);

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Call terminated (due transferring of call).");

                    // The replaced conversation is reported through OnCallRejected, then unhooked,
                    // closed, disposed and removed from the dictionary.
                    OnCallRejected(existing.Value);

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Conversation removed (due transferring of call).");

                    RemoveConversation(existing.Key, existing.Value);

                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Relays the wrapper's state change to OnCallStateChanged unchanged.
        /// </summary>
        private void lyncConversation_OnCallStateChanged(LyncConversation currentConversation, ModalityState newState)
        {
            OnCallStateChanged(currentConversation, newState);
        }

        /// <summary>
        /// First ends one conference partner marked as joined, then reports the terminated wrapper
        /// itself through OnCallRejected. The terminated wrapper stays in the dictionary until
        /// ConversationManager_ConversationRemoved removes it.
        /// </summary>
        private void lyncConversation_OnCallTerminated(LyncConversation currentConversation)
        {
            RemoveCallsInConference(currentConversation);
            OnCallRejected(currentConversation);
        }

        /// <summary>
        /// For each other stored wrapper, sets HasJoinedConference when a non-self participant of
        /// this conversation has a contact URI equal to that wrapper's ConnectedId. The inner break
        /// stops at the first match for each wrapper. ConversationManager_ConversationRemoved skips
        /// marked wrappers, and RemoveCallsInConference ends them later.
        /// </summary>
        private void lyncConversation_OnCallInConference(LyncConversation currentConversation)
        {
            IEnumerable<KeyValuePair<int, LyncConversation>> others = m_listConversations.Where(p => p.Value.CallHandle != currentConversation.CallHandle);
            if (others != null)
            {
                foreach (var other in others)
                {
                    foreach (Participant participant in currentConversation.Participants)
                    {
                        if (!participant.IsSelf && participant.Contact.Uri == other.Value.ConnectedId)
                        {
                            AlbezaLogNET10.AlbezaLogNET10.Log(
                                "VLB",
                                "LyncEndpoint.cs",
                                'i',
                                string.Format(CultureInfo.CurrentCulture, "LYNC: Call has been joined in conference (CH: {0}).", other.Value.CallHandle));

                            other.Value.HasJoinedConference = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the conference ends one joined partner call, just as termination does, but the
        /// current conversation itself is not reported.
        /// </summary>
        private void lyncConversation_OnCallOutOfConference(LyncConversation currentConversation)
        {
            RemoveCallsInConference(currentConversation);
        }

        /// <summary>
        /// Removes the wrapper stored under the client conversation's hash code, unless it is
        /// marked as joined to a conference; such a wrapper stays until RemoveCallsInConference
        /// ends it. An unknown hash code, for example one already removed by transfer detection, is
        /// only logged.
        /// </summary>
        private void ConversationManager_ConversationRemoved(object sender, ConversationManagerEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'i',
                "LYNC: Conversation removed.");
            
            int conversationHashCode = e.Conversation.GetHashCode();

            if (m_listConversations.ContainsKey(conversationHashCode))
            {
                LyncConversation conversation = m_listConversations[conversationHashCode];
                
                if (conversation.HasJoinedConference)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        string.Format(CultureInfo.CurrentCulture, "LYNC: Removing conversation suppressed (CH: {0}).", conversation.CallHandle));
                    return;
                }

                RemoveConversation(conversationHashCode, conversation);
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'w',
                    string.Format(CultureInfo.CurrentCulture, "LYNC: Removing conversation failed due no match by hash code ({0}).", conversationHashCode));
            }
        }

        #endregion Event handlers for ConversationManager
        
        #region Methods
        #region Private Subscribe/Unsubscribe Methods

        /// <summary>
        /// Hooks the client-level and conversation-manager events. The m_bSubscribedToEvents flag
        /// turns later calls into no-ops until UnsubscribeFromLyncEvents clears it. Initialize
        /// clears the flag before getting a client, so the client it gets is hooked here.
        /// </summary>
        internal void SubscribeToLyncEvents()
        {
            lock (m_lyncClient)
            {
                if (m_bSubscribedToEvents)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Already subscribed to lync events (common).");
                    return;
                }

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Subscribing to lync events (common) ...");

                m_lyncClient.CredentialRequested += m_lyncClient_CredentialRequested;
                m_lyncClient.StateChanged += m_lyncClient_StateChanged;
                m_lyncClient.DelegatorClientAdded += m_lyncClient_DelegatorClientAdded;
                m_lyncClient.DelegatorClientRemoved += m_lyncClient_DelegatorClientRemoved;
                m_lyncClient.ClientDisconnected += m_lyncClient_ClientDisconnected;
                m_lyncClient.CapabilitiesChanged += m_lyncClient_CapabilitiesChanged;
                m_lyncClient.SignInDelayed += m_lyncClient_SignInDelayed;

                // The self events are hooked here only when the client is already signed in.
                // Otherwise SignIn, or the SignedIn state change, hooks them later.
                if (m_lyncClient.State == ClientState.SignedIn)
                {
                    SubscribeToSelfEvents();
                }

                // Only conversations announced through ConversationAdded after this point get
                // wrappers.
                m_lyncClient.ConversationManager.ConversationAdded += ConversationManager_ConversationAdded;
                m_lyncClient.ConversationManager.ConversationRemoved += ConversationManager_ConversationRemoved;

                m_bSubscribedToEvents = true;

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Subscribed to lync events (common).");
            }
        }

        /// <summary>
        /// Hooks events on the Self object and on its contact, keeping the contact in m_self so the
        /// same object can be unhooked later. The flag means repeated calls from SignIn,
        /// m_lyncClient_StateChanged and SubscribeToLyncEvents hook only once.
        /// </summary>
        private void SubscribeToSelfEvents()
        {
            lock (m_lyncClient)
            {
                if (m_bSubscribedToSelfEvents)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'i',
                        "LYNC: Already subscribed to lync events (self).");
                    return;
                }

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Subscribing to lync events (self) ...");

                // m_self is set before the contact handlers are added, because
                // UnsubscribeFromSelfEvents unhooks them through this field and skips that step
                // while it is null.
                m_self = m_lyncClient.Self.Contact;

                m_lyncClient.Self.PhonesChanged += Self_PhonesChanged;
                m_lyncClient.Self.ResiliencyModeChanged += Self_ResiliencyModeChanged;
                m_self.ContactInformationChanged += Self_ContactInformationChanged;
                m_self.SettingChanged += Self_SettingChanged;
                m_self.UriChanged += Self_UriChanged;

                m_bSubscribedToSelfEvents = true;

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Subscribed to lync events (self).");
            }
        }

        private void UnsubscribeFromLyncEvents()
        {
            // Called from Dispose while Dispose already holds this same lock. Monitor locks are
            // re-entrant, so the nested lock does not block.
            lock (m_lyncClient)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Unsubscribing from lync events (common) ...");

                // The order is conversation manager first, then the self events, then the client
                // events; the common flag is cleared last.
                m_lyncClient.ConversationManager.ConversationAdded -= ConversationManager_ConversationAdded;
                m_lyncClient.ConversationManager.ConversationRemoved -= ConversationManager_ConversationRemoved;

                UnsubscribeFromSelfEvents();

                m_lyncClient.CredentialRequested -= m_lyncClient_CredentialRequested;
                m_lyncClient.StateChanged -= m_lyncClient_StateChanged;
                m_lyncClient.DelegatorClientAdded -= m_lyncClient_DelegatorClientAdded;
                m_lyncClient.DelegatorClientRemoved -= m_lyncClient_DelegatorClientRemoved;
                m_lyncClient.ClientDisconnected -= m_lyncClient_ClientDisconnected;
                m_lyncClient.CapabilitiesChanged -= m_lyncClient_CapabilitiesChanged;
                m_lyncClient.SignInDelayed -= m_lyncClient_SignInDelayed;

                m_bSubscribedToEvents = false;

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Unsubscribed from lync events (common).");
            }
        }

        /// <summary>
        /// Runs under the caller's client lock. The Self handlers are removed first; the contact
        /// handlers are removed and the flag cleared only when m_self was set, and m_self itself is
        /// kept.
        /// </summary>
        private void UnsubscribeFromSelfEvents()
        {
            m_lyncClient.Self.PhonesChanged -= Self_PhonesChanged;
            m_lyncClient.Self.ResiliencyModeChanged -= Self_ResiliencyModeChanged;

            if (m_self != null)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Unsubscribing from lync events (self) ...");

                m_self.ContactInformationChanged -= Self_ContactInformationChanged;
                m_self.SettingChanged -= Self_SettingChanged;
                m_self.UriChanged -= Self_UriChanged;

                m_bSubscribedToSelfEvents = false;

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Unsubscribed from lync events (self).");
            }
        }

        /// <summary>
        /// Detaches the four wrapper handlers hooked in ConversationManager_ConversationAdded. It
        /// is called before a wrapper is closed and disposed, both in RemoveConversation and in
        /// Dispose.
        /// </summary>
        private void UnsubscribeFromConversationEvents(LyncConversation conversation)
        {
            conversation.OnCallStateChanged -= lyncConversation_OnCallStateChanged;
            conversation.OnCallTerminated -= lyncConversation_OnCallTerminated;
            conversation.OnCallInConference -= lyncConversation_OnCallInConference;
            conversation.OnCallOutOfConference -= lyncConversation_OnCallOutOfConference;

            AlbezaLogNET10.AlbezaLogNET10.Log(
                "VLB",
                "LyncEndpoint.cs",
                'T',
                "LYNC: Unsubscribed from lync events (conversation).");
        }

        #endregion Private Subscribe/Unsubscribe Methods
        #region Private Helper Methods

        /// <summary>
        /// Unhooks, closes and disposes the wrapper before deleting its dictionary entry; only the
        /// deletion runs under the dictionary lock. The caller supplies the key, which must be the
        /// one the wrapper was stored under.
        /// </summary>
        private void RemoveConversation(int hashCode, LyncConversation conversation)
        {
            UnsubscribeFromConversationEvents(conversation);

            conversation.Close();
            conversation.Dispose();
            lock (m_listConversations)
            {
                m_listConversations.Remove(hashCode);
            }
        }

        /// <summary>
        /// Finds wrappers other than the given one that are marked HasJoinedConference, reports the
        /// first through OnCallRejected and removes it. The break ends the loop after that one.
        /// Without it, the next step of the lazy Where over the just-modified dictionary would
        /// throw InvalidOperationException.
        /// </summary>
        private void RemoveCallsInConference(LyncConversation currentConversation)
        {
            IEnumerable<KeyValuePair<int, LyncConversation>> others = m_listConversations.Where(p => p.Value.CallHandle != currentConversation.CallHandle && p.Value.HasJoinedConference);
            if (others != null)
            {
                foreach(var other in others)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'i',
                    string.Format(CultureInfo.CurrentCulture, "LYNC: Participating call terminated (CH: {0}).", other.Value.CallHandle));

                    OnCallRejected(other.Value);

                    AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'i',
                    string.Format(CultureInfo.CurrentCulture, "LYNC: Participating conversation removed (CH: {0}).", other.Value.CallHandle));

                    RemoveConversation(other.Key, other.Value);

                    break;
                }
            }
        }

        /// <summary>
        /// Searches for a conversation with the given call handle.
        /// </summary>
        /// <param name="strCallHandle">Call handle to be searched for.</param>
        /// <returns>Conversation with the given call handle.</returns>
        private LyncConversation GetConversation(string strCallHandle)
        {
            KeyValuePair<int, LyncConversation> result;
            lock (m_listConversations)
            {
                // When no handle matches, FirstOrDefault returns the default pair, whose Value is
                // null. When several wrappers share a handle, the first in dictionary order is
                // returned.
                result = m_listConversations.Where(p => p.Value.CallHandle == strCallHandle).FirstOrDefault();
            }
            if (result.Value == null)
            {
                return null;
            }
            return result.Value;
        }

        private LyncConversation GetActiveConversation()
        {
            // The "active" conversation is the first one whose audio/video is connected. When
            // there is none, Value is null and null is returned.
            KeyValuePair<int, LyncConversation> result;
            lock (m_listConversations)
            {
                // Dictionary order is not guaranteed, so when several calls are connected, which
                // one counts as active is not fixed.
                result = m_listConversations.FirstOrDefault(p => p.Value.UnderlyingModel.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected);
            }
            if (result.Value == null)
            {
                return null;
            }
            return result.Value;
        }

        private static string ReformatDialedNumber(string strDialedNumber)
        {
            // Input that parses as an Int64 gets a "tel:" prefix, for example "4711" becomes
            // "tel:4711" and "+4930123456789" becomes "tel:+4930123456789". Anything else, such as
            // a "sip:" URI, is passed through unchanged.
            long number = 0;
            // Int64.TryParse accepts a leading sign and surrounding whitespace under the current
            // culture. A digit string too long for Int64, such as 20 digits, fails to parse and is
            // returned unchanged, without the tel: prefix.
            if (Int64.TryParse(strDialedNumber, out number))
            {
                return "tel:" + strDialedNumber;
            }
            return strDialedNumber;
        }

        /// <summary>
        /// Resolves a dialed number or URI to a client contact, applying the same tel: rewriting as
        /// CreateNewConversation. It returns null, with a log entry, for empty input or when the
        /// contact manager gives no contact, and callers then skip the transfer or forward.
        /// </summary>
        private Contact GetContactFromNumber(string strDialedNumber)
        {
            if (string.IsNullOrEmpty(strDialedNumber))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'W',
                    "LYNC: Provided number to call is empty.");

                return null;
            }

            string dialedNumber = ReformatDialedNumber(strDialedNumber);
            Contact destination = m_lyncClient.ContactManager.GetContactByUri(dialedNumber);

            if (destination == null)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'E',
                    string.Format(
                        CultureInfo.CurrentCulture, 
                        "LYNC: Cannot create Lync contact out of provided number ({0}).", dialedNumber));
            }

            return destination;
        }

        #endregion Private Helper Methods
        #endregion Methods
        #region IDisposable Members

        /// <summary>
        /// Closes and disposes every stored wrapper, unhooks all client events, stops the shared
        /// process-check timer, then drops the client and clears the initialized flag. When no
        /// client is held, nothing happens, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_lyncClient != null)
            {
                lock (m_lyncClient)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log(
                        "VLB",
                        "LyncEndpoint.cs",
                        'T',
                        "LYNC: Disposing lync objects ...");

                    if (m_listConversations != null && m_listConversations.Count > 0)
                    {
                        // Each wrapper is unhooked, closed and disposed as in RemoveConversation.
                        // The dictionary is cleared once afterwards, because removing entries
                        // while enumerating Values would throw.
                        foreach (LyncConversation conversation in m_listConversations.Values)
                        {
                            UnsubscribeFromConversationEvents(conversation);

                            conversation.Close();
                            conversation.Dispose();
                        }

                        m_listConversations.Clear();
                    }

                    // UnsubscribeFromLyncEvents reads m_lyncClient, so it has to run before the
                    // reference is cleared.
                    UnsubscribeFromLyncEvents();

                    // Initialize starts the process check again.
                    if (s_timerLyncProcessCheck != null)
                    {
                        s_timerLyncProcessCheck.Stop();
                    }

                    // From here on, Connected is false and SignIn and SignOut throw until
                    // Initialize runs again.
                    m_lyncClient = null;
                    m_bIsInitialized = false;
                }

                AlbezaLogNET10.AlbezaLogNET10.Log(
                    "VLB",
                    "LyncEndpoint.cs",
                    'T',
                    "LYNC: Disposed lync objects.");
            }
        }

        #endregion IDisposable Members
    }
}
