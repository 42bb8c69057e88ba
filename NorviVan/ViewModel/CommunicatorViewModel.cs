/*
 * Turns connection events from a CommunicationWorkflow into bindable status values and texts for
 * the CTI service and the two client connections, and keeps retrying connections on a timer. Each
 * workflow event writes one private flag and then raises one notification covering every property,
 * so the derived properties such as CTIServiceStatus and ServicesStatus are recomputed from the
 * flags on each read rather than stored. The CTI service counts as fully connected only when it is
 * both connected and monitored. The timer calls the workflow from a thread-pool thread every ten
 * seconds, while the reset command starts the workflow's reset on a task and sets IsReconnecting
 * until the workflow reports that the reconnection finished. Listeners of OnServicesStateChanged
 * and the error message boxes are reached through the application dispatcher.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NorviVan.Communication;
using NorviVan.Properties;
using NorviVan.Views;

namespace NorviVan.ViewModel
{
    /// <summary>
    /// View model of the main window and the tray icon. It turns the workflow's events into the
    /// state and text of each service, and it connects and reconnects the services on a timer.
    /// </summary>
    internal class CommunicatorViewModel : ViewModelBase
    {
        /// <summary>
        /// Signature of OnServicesStateChanged, which is raised on the UI dispatcher after any
        /// service flag changes.
        /// </summary>
        internal delegate void ServicesStateChanged();

        /// <summary>
        /// Interval between two connection attempts of the services that are not connected.
        /// </summary>
        private const int RECONNECTION_INTERVAL_MS = 10000;

        private readonly CommunicationWorkflow m_workflow;
        /// <summary>
        /// Kept in a field because a System.Threading.Timer with no remaining reference can be
        /// garbage collected and stop firing.
        /// </summary>
        private readonly Timer m_timerReconnection;
        private bool m_bCTIServiceConnected;
        /// <summary>
        /// Meaningful only while m_bCTIServiceConnected is true; the state handler clears it
        /// whenever the connection drops or newly appears.
        /// </summary>
        private bool m_bCTIServiceMonitored;
        private bool m_bMelmeviaClientConnected;
        private bool m_bLyncClientConnected;
        /// <summary>
        /// True from the moment the reset command runs until the workflow raises
        /// OnReconnectionFinished.
        /// </summary>
        private bool m_bIsReconnecting;
        private bool m_bDebugMode;
        private string m_strCTIDetailedStatus;

        internal event ServicesStateChanged OnServicesStateChanged;

        /// <summary>
        /// The handlers are subscribed before the timer is created, so the first connection
        /// attempt, which starts immediately, cannot raise events that nobody handles yet.
        /// </summary>
        internal CommunicatorViewModel(CommunicationWorkflow workflow)
        {
            m_workflow = workflow;
            m_workflow.OnCTIServiceStateChanged += (bConnected) =>
            {
                // A registration belongs to one connection: a lost, reset or new connection is not
                // monitored until the service registers again; a repeated "connected" keeps it.
                if (!bConnected || !m_bCTIServiceConnected) { m_bCTIServiceMonitored = false; }
                // Assigned only after the check above, which needs the previous value; if the
                // order were swapped, every connected event would look repeated and a stale
                // monitored flag would survive a new connection.
                m_bCTIServiceConnected = bConnected;
                UpdateServicesState();
            };
            // A monitored report is stored as it is, even while the service is flagged
            // disconnected; CTIServiceStatus still reads disconnected then, because it needs both
            // flags.
            m_workflow.OnCTIServiceMonitoredChanged += (bMonitored) => { m_bCTIServiceMonitored = bMonitored; UpdateServicesState(); };
            m_workflow.OnMelmeviaClientStateChanged += (bConnected) => { m_bMelmeviaClientConnected = bConnected; UpdateServicesState(); };
            m_workflow.OnLyncClientStateChanged += (bConnected) => { m_bLyncClientConnected = bConnected; UpdateServicesState(); };
            // Clears the flag only through the property setter, so bound views are notified.
            m_workflow.OnReconnectionFinished += () => { IsReconnecting = false; };
            m_workflow.OnDisplayErrorMessage += Workflow_OnDisplayErrorMessage;
            m_workflow.OnCTIDetailedStatus += (strText) => { CTIDetailedStatus = strText; };

            // No CanExecute predicate is passed, so RelayCommand reports the command as always
            // executable, even while a reset is running.
            ResetConnectionsCommand = new RelayCommand((parameter) =>
            {
                // Set before the task starts, so OnReconnectionFinished from that reset cannot
                // arrive before the flag is raised.
                IsReconnecting = true;
                // The reset runs on a task off the calling thread; the reconnection timer keeps
                // firing meanwhile.
                Task.Factory.StartNew(m_workflow.ResetConnections);
            });

            // The first attempt starts at once; the workflow skips the services already connected.
            m_timerReconnection = new Timer((state) => m_workflow.ConnectToServices(), null, 0, RECONNECTION_INTERVAL_MS);
        }

        /// <summary>
        /// Two flags give three states: connected and monitored gives CONNECTED, connected only
        /// gives ALMOST_CONNECTED, and not connected gives DISCONNECTED whatever the monitored flag
        /// holds.
        /// </summary>
        public EServiceStatus CTIServiceStatus
        {
            get
            {
                if (m_bCTIServiceConnected && m_bCTIServiceMonitored) { return EServiceStatus.SERVICE_STATUS_CONNECTED; }
                return m_bCTIServiceConnected ? EServiceStatus.SERVICE_STATUS_ALMOST_CONNECTED : EServiceStatus.SERVICE_STATUS_DISCONNECTED;
            }
        }

        public string CTIServiceText
        {
            get
            {
                // Switches on the derived status, so the text always agrees with CTIServiceStatus;
                // ALMOST_CONNECTED shows the not-monitored text.
                switch (CTIServiceStatus)
                {
                    case EServiceStatus.SERVICE_STATUS_CONNECTED: return Resources.CTI_State_Connected;
                    case EServiceStatus.SERVICE_STATUS_ALMOST_CONNECTED: return Resources.CTI_State_NotMonitored;
                    default: return Resources.CTI_State_Disconnected;
                }
            }
        }

        public EServiceStatus MelmeviaClientStatus
        {
            get { return m_bMelmeviaClientConnected ? EServiceStatus.SERVICE_STATUS_CONNECTED : EServiceStatus.SERVICE_STATUS_DISCONNECTED; }
        }

        public string MelmeviaClientText
        {
            get { return m_bMelmeviaClientConnected ? Resources.VC_State_Connected : Resources.VC_State_Disconnected; }
        }

        public EServiceStatus LyncClientStatus
        {
            get { return m_bLyncClientConnected ? EServiceStatus.SERVICE_STATUS_CONNECTED : EServiceStatus.SERVICE_STATUS_DISCONNECTED; }
        }

        public string LyncClientText
        {
            get { return m_bLyncClientConnected ? Resources.Lync_State_Connected : Resources.Lync_State_Disconnected; }
        }

        /// <summary>
        /// Connected when every service is fully connected, disconnected when none is connected,
        /// almost connected in between.
        /// </summary>
        public EServiceStatus ServicesStatus
        {
            // The first test uses the derived CTI status, which needs monitoring, but the second
            // uses the raw connection flag; for example, a CTI service that is connected but not
            // monitored, with both clients down, gives ALMOST_CONNECTED, not DISCONNECTED.
            get
            {
                if (CTIServiceStatus == EServiceStatus.SERVICE_STATUS_CONNECTED && m_bMelmeviaClientConnected && m_bLyncClientConnected)
                {
                    return EServiceStatus.SERVICE_STATUS_CONNECTED;
                }
                if (!m_bCTIServiceConnected && !m_bMelmeviaClientConnected && !m_bLyncClientConnected)
                {
                    return EServiceStatus.SERVICE_STATUS_DISCONNECTED;
                }
                return EServiceStatus.SERVICE_STATUS_ALMOST_CONNECTED;
            }
        }

        /// <summary>
        /// The setter raises a notification on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool IsReconnecting
        {
            get { return m_bIsReconnecting; }
            set
            {
                m_bIsReconnecting = value;
                RaisePropertyChanged("IsReconnecting");
            }
        }

        public bool DebugMode
        {
            get { return m_bDebugMode; }
            set
            {
                m_bDebugMode = value;
                RaisePropertyChanged("DebugMode");
            }
        }

        public string CTIDetailedStatus
        {
            get { return m_strCTIDetailedStatus; }
            set
            {
                m_strCTIDetailedStatus = value;
                RaisePropertyChanged("CTIDetailedStatus");
            }
        }

        public ICommand ResetConnectionsCommand { get; private set; }

        /// <summary>
        /// Creates a new window and a new OptionsViewModel on each call and blocks until the window
        /// closes; like any WPF window, it must be created on an STA thread.
        /// </summary>
        internal static void ShowOptions()
        {
            OptionsWindow window = new OptionsWindow();
            window.DataContext = new OptionsViewModel();
            window.ShowDialog();
        }

        /// <summary>
        /// Reads the state texts again in the current UI culture.
        /// </summary>
        internal void RefreshLocalizableContent()
        {
            // Passes an empty property name instead of naming each text property; WPF bindings
            // read an empty name as a change of every property.
            RaisePropertyChanged(string.Empty);
        }

        private void UpdateServicesState()
        {
            // A single flag change affects that service's status, its text and ServicesStatus, so
            // the notification covers every property at once.
            RaisePropertyChanged(string.Empty);
            if (OnServicesStateChanged != null)
            {
                // BeginInvoke queues the listeners on the UI thread and returns at once, so they
                // may run after further flag changes have already happened.
                Application.Current.Dispatcher.BeginInvoke((Action)(() => OnServicesStateChanged()));
            }
        }

        private void Workflow_OnDisplayErrorMessage(string strErrorCode, string strMessageText)
        {
            // EXTENSION_CONFLICT, compared without regard to letter case, is replaced by a
            // localized text and its message text is dropped; other errors show as code, colon,
            // message, for example "TIMEOUT" and "No answer" give "TIMEOUT: No answer", and a null
            // code gives ": No answer".
            string strText = string.Compare(strErrorCode, "EXTENSION_CONFLICT", true) == 0
                ? Resources.CTI_Extension_Conflict
                : strErrorCode + ": " + strMessageText;
            // The box is shown through BeginInvoke, so the thread raising the error does not wait
            // for the user to close it.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                MessageBox.Show(strText, Resources.MessageBox_Title_Error, MessageBoxButton.OK, MessageBoxImage.Error)));
        }
    }
}
