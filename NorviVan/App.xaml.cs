/*
 * Runs the application's lifetime. Startup claims a named mutex so only one instance runs; it then
 * prepares logging, applies a language passed on the command line, imports an external
 * configuration file, upgrades and logs the settings, sets the UI culture and starts the
 * communication workflow. The main window is built only when that workflow reports it is
 * initialized. Exit disposes the workflow, writes the configuration file back and releases the
 * mutex. Unhandled UI-thread exceptions are logged and shown in a dialog instead of ending the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Windows.Threading;
using AlbezaLogNET10;
using NorviVan.Localization;
using NorviVan.Views;
using NorviVan.Infrastructure;
using NorviVan.ViewModel;
using NorviVan.Properties;
using NorviVan.Communication;

namespace NorviVan
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application, IDisposable
    {
        /// <summary>
        /// Used as the name of the single-instance mutex. Without a "Global\" prefix, Windows
        /// scopes the name to the user's session, so the check works per session.
        /// </summary>
        private readonly string APPLICATION_NAME = "NorviVan";
        /// <summary>
        /// Relative to the user's local application data folder, so each Windows user gets a
        /// separate log directory.
        /// </summary>
        private const string LOG_PATH = @"Melmevia\VCC 1.0\Logging";

        /// <summary>
        /// Set only when this process created the mutex. A second instance sets it to null, which
        /// tells Application_Exit to skip the teardown.
        /// </summary>
        private Mutex m_mutex;

        #region Application Properties

        /// <summary>
        /// Stays null until the workflow has raised its initialized event and the main window has
        /// been built.
        /// </summary>
        internal CommunicatorViewModel ViewModel { get; private set; }

        #region (public) Current (readonly)
        /// <summary>
        /// Hides Application.Current so callers get the typed App without casting. The `as` cast
        /// yields null if the running Application is some other type.
        /// </summary>
        public static new App Current
        {
            get
            {
                return Application.Current as App;
            }
        }
        #endregion
        #endregion

        #region Application (entry) Events
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            bool createdNew;
            // Requests initial ownership. When createdNew is false, another process already holds
            // this name and this thread owns nothing.
            m_mutex = new Mutex(true, APPLICATION_NAME, out createdNew);
            if (!createdNew)
            {
                // application already running, cancel or signal running instance
                m_mutex = null;
                // Shutdown still raises Exit, where the null mutex makes the handler return at
                // once.
                Application.Current.Shutdown();
                return;
			}

            Assembly Assembly = Assembly.GetExecutingAssembly();
            string LocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Creating the directory before Init ensures the logger has a folder to write to.
            DirectoryInfo LogDirectory = new DirectoryInfo(Path.Combine(LocalAppData, LOG_PATH));
            if (!LogDirectory.Exists)
            {
                LogDirectory.Create();
            }

            string VersionString = Assembly.GetName().Version.ToString();
            string Name = Assembly.GetName().Name;
            AlbezaLogNET10.AlbezaLogNET10.Init(LogDirectory.FullName, VersionString, Name);

            // Each argument is logged and then checked as a language switch. Arguments of any
            // other form are only logged.
            if (e.Args != null && e.Args.Length > 0)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', "APP: Application started with parameters:");

                foreach (String Param in e.Args)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', Param);

                    // Accepts exactly "-lang:" followed by a two-letter lowercase language and a
                    // two-letter uppercase region, e.g. "-lang:de-DE".
                    Regex Language = new Regex(@"^-lang:([a-z]{2})-([A-Z]{2})$", RegexOptions.Singleline);
                    if (Language.IsMatch(Param))
                    {
                        // "-lang:" is six characters, so "-lang:nl-BE" becomes "nl-BE".
                        String LanguageID = Param.Remove(0, 6); // Remove the command prefix.

                        // Only these four cultures are applied. A well-formed argument such as
                        // "-lang:es-ES" passes the regex but is ignored here.
                        if (LanguageID == "en-US" ||
                            LanguageID == "de-DE" ||
                            LanguageID == "nl-BE" ||
                            LanguageID == "fr-FR")
                        {
                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "APP: Parameter ({0}) matched as a valid language.", LanguageID));

                            // Saving makes the choice persist, so later runs without the argument
                            // keep this language.
                            NorviVan.Properties.Settings.Default.Language = LanguageID;
                            NorviVan.Properties.Settings.Default.Save();

                            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "OptionsViewModel.cs", 'i', "APP: Application settings changed."); 
                        }
                    }

                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', "APP: Application started (hotfix Northfield Clinic).");
            }
            
            // The same path is rebuilt in Application_Exit, and the two must stay identical for
            // the import and export to address one file.
            string RemoteConfigurationFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Melmevia", "NorviVan.exe.config");
            if (File.Exists(RemoteConfigurationFile))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "APP: Remote configuration found on location {0}", RemoteConfigurationFile));
                
                // Retrieve remote configuration adjustments.
                RemoteConfiguration.Import(RemoteConfigurationFile);	
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'w', String.Format(CultureInfo.InvariantCulture, "APP: Remote configuration not found on location {0}", RemoteConfigurationFile));				
            }

            // ApplicationSettingsBase.Upgrade copies user settings from the previous application
            // version. The flag is cleared afterwards so the copy happens only once per new
            // version.
            if (NorviVan.Properties.Settings.Default.UpdateRequired)
            {
                NorviVan.Properties.Settings.Default.Upgrade();
                NorviVan.Properties.Settings.Default.UpdateRequired = false;
            }

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', "APP: Configuration settings:");
            // Runs after the import and the upgrade, so the log shows the values that will
            // actually be used.
            DumpApplicationSettings();
           
		
			try
			{
				// CultureInfo throws CultureNotFoundException, a subclass of ArgumentException,
				// for an unknown name. The catch then leaves the UI culture unchanged and only
				// logs a warning.
				LocalizationManager.UICulture = new CultureInfo(Settings.Default.Language);
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "APP: Application language set to: {0}.", Settings.Default.Language));
			}
			catch (System.ArgumentException)
			{
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'w', String.Format(CultureInfo.InvariantCulture, "APP: Application cannot be localized to culture: {0}.", Settings.Default.Language));
			}
			
            // Subscribes before Initialize so the initialized event cannot be raised before a
            // handler is attached, which would leave the main window uncreated.
            CommunicationWorkflow.Instance.OnWorkflowInitialized += CommunicationWorkflow_OnWorkflowInitialized;
			
			CommunicationWorkflow.Instance.OnCTIServiceStateChanged += delegate(bool connected)
			{
			};

			CommunicationWorkflow.Instance.OnCTIServiceMonitoredChanged += delegate(bool monitored)
			{
			};

			CommunicationWorkflow.Instance.OnMelmeviaClientStateChanged += delegate(bool connected)
			{
			};

			CommunicationWorkflow.Instance.OnLyncClientStateChanged += delegate(bool connected)
			{
			};

			// Starts the workflow. The main window appears only when
			// CommunicationWorkflow_OnWorkflowInitialized runs.
			CommunicationWorkflow.Instance.Initialize();
		}

        /// <summary>
        /// Tears down in order: workflow first, then the configuration export, then the mutex
        /// release.
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // A second instance never started the workflow nor imported the configuration, so it
            // leaves both to the running instance.
            if (m_mutex == null)
            {
                return;
            }

            // Disposing the workflow before exporting means the exported configuration reflects
            // the state after shutdown of the communication parts.
            CommunicationWorkflow.Instance.Dispose();

            string RemoteConfigurationFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Melmevia", "NorviVan.exe.config");
            if (File.Exists(RemoteConfigurationFile))
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', "APP: Remote configuration updated.");
                
                // Store remote configuration adjustments.
                RemoteConfiguration.Export(RemoteConfigurationFile);	
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'w', String.Format(CultureInfo.InvariantCulture, "APP: Remote configuration not found on location {0}", RemoteConfigurationFile));				
            }
            
            if (m_mutex != null)
            {
                // ReleaseMutex must run on the thread that acquired it. Startup and Exit both run
                // on the application's UI thread.
                m_mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Handles exceptions raised on the UI dispatcher only. Exceptions from other threads do
        /// not arrive here.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'E', "APP: Unknown application exception occured: " + e.Exception.Message);
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'E', "APP: StackTrace: " + e.Exception.StackTrace);
			
            // Only dump unhandled exception BUT do suppress the exception.
            this.Dispatcher.Invoke(() =>
            {
                ExceptionWindow Window = new ExceptionWindow(e.Exception);
                Window.ShowDialog();
            });
            

            // Marking the exception handled keeps the application running after the dialog closes.
            e.Handled = true;
        }

        /// <summary>
        /// Static and internal, so other code can log the current settings again, for example after
        /// they change.
        /// </summary>
        internal static void DumpApplicationSettings()
        {
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: CTI_Service_IP_Address: {0}", Settings.Default.CTI_Service_IP_Address));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: CTI_Service_Port: {0}", Settings.Default.CTI_Service_Port));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: CTI_Service_Alive_Interval: {0}", Settings.Default.CTI_Service_Alive_Interval));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Melmevia_Client_IP_Address: {0}", Settings.Default.Melmevia_Client_IP_Address));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Melmevia_Client_Port: {0}", Settings.Default.Melmevia_Client_Port));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Synchronize_Presence: {0}", Settings.Default.Synchronize_Presence));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Lync_Client_SIP: {0}", Settings.Default.Lync_Client_SIP));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Lync_Auto_SignIn: {0}", Settings.Default.Lync_Auto_SignIn));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Lync_OnHold_Timeout: {0}", Settings.Default.Lync_OnHold_Timeout));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Busy: {0}", Settings.Default.Presence_Handle_Busy));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_Busy: {0}", Settings.Default.PauseReasons_Presence_Busy));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Meeting: {0}", Settings.Default.Presence_Handle_Meeting));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_Meeting: {0}", Settings.Default.PauseReasons_Presence_Meeting));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_DoNotDisturb: {0}", Settings.Default.Presence_Handle_DoNotDisturb));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_DoNotDisturb: {0}", Settings.Default.PauseReasons_Presence_DoNotDisturb));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_BeRightBack: {0}", Settings.Default.Presence_Handle_BeRightBack));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_BeRightBack: {0}", Settings.Default.PauseReasons_Presence_BeRightBack));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_OffWork: {0}", Settings.Default.Presence_Handle_OffWork));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_OffWork: {0}", Settings.Default.PauseReasons_Presence_OffWork));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Away: {0}", Settings.Default.Presence_Handle_Away));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: PauseReasons_Presence_Away: {0}", Settings.Default.PauseReasons_Presence_Away));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Lync_IdleAsPause: {0}", Settings.Default.Lync_IdleAsPause));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Lync_Default_Pause: {0}", Settings.Default.Lync_Default_Pause));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Email: {0}", Settings.Default.Presence_Handle_Email));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Status_Email: {0}", Settings.Default.Presence_Status_Email));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Fax: {0}", Settings.Default.Presence_Handle_Fax));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Status_Fax: {0}", Settings.Default.Presence_Status_Fax));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_Chat: {0}", Settings.Default.Presence_Handle_Chat));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Status_Chat: {0}", Settings.Default.Presence_Status_Chat));

            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Handle_WrapUp: {0}", Settings.Default.Presence_Handle_WrapUp));
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Presence_Status_WrapUp: {0}", Settings.Default.Presence_Status_WrapUp));

            // The header gets correct plurals: a count of 1 logs "(1 item)" and a count of 3 logs
            // "(3 items)".
            if (Settings.Default.Custom_Presence_Pause_List.Count > 0)
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Custom Presence Pause List ({0} item{1}):", Settings.Default.Custom_Presence_Pause_List.Count, Settings.Default.Custom_Presence_Pause_List.Count != 1 ? "s" : ""));
                foreach (string Presence in Settings.Default.Custom_Presence_Pause_List)
                {
                    AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: - {0}", Presence));
                }
            }
            else
            {
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', "CFG: Presence Pause List is empty.");
            }
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "App.xaml.cs", 'i', String.Format(CultureInfo.InvariantCulture, "CFG: Language: {0}", Settings.Default.Language));
        }
        #endregion

        #region Communiction related Events

        /// <summary>
        /// The workflow may raise this event on a non-UI thread. Dispatcher.Invoke moves window
        /// creation to the UI thread, where WPF requires it.
        /// </summary>
        private void CommunicationWorkflow_OnWorkflowInitialized()
        {
            this.Dispatcher.Invoke(() =>
            {
                MainWindow Window = new MainWindow();

                // The view model wraps the workflow singleton and is bound to the window's layout
                // root, not to the window itself.
                ViewModel = new CommunicatorViewModel(CommunicationWorkflow.Instance);
                Window.LayoutRoot.DataContext = ViewModel;
                
                // Inform the MainWindow about the completed integration startup.
                Window.WorkflowInitialized();

                // Locate the window in the lower right corner
                System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                // Places the window 2 pixels inside the right and bottom edges of the primary
                // screen's working area. For example, with Right 1920 and Width 400, Left becomes
                // 1518.
                Window.Left = workingArea.Right - Window.Width - 2;
                Window.Top = workingArea.Bottom - Window.Height - 2;

                // ShowDialog blocks the invoked delegate, and so the workflow's event call, until
                // the main window closes.
                Window.ShowDialog();
            });
        }

        #endregion

        #region Resource management

        /// <summary>
        /// Standard dispose pattern: managed cleanup runs once, and the finalizer is suppressed
        /// because nothing remains for it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passes false, so only the unmanaged branch would run, and Dispose(bool) has no code
        /// there.
        /// </summary>
        ~App()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool bDisposing)
        {
            
            // The workflow and the mutex are managed objects and are touched only on the explicit
            // Dispose path, never from the finalizer.
            if (bDisposing)
            {
                if (CommunicationWorkflow.Instance != null)
                {
                    CommunicationWorkflow.Instance.Dispose();
                }

                if (m_mutex != null)
                {
                    m_mutex.Dispose();
                    // Clearing the field makes a repeated Dispose call skip the mutex.
                    m_mutex = null;
                }
            }
        }
        #endregion

    }
}
