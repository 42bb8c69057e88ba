/*
 * Backs an options window: it loads application settings into fields, exposes them as bindable
 * properties, validates them through IDataErrorInfo and writes them back on save. Load runs once
 * in the constructor and fills the backing fields directly. After that the view edits the
 * properties, and each validation query from a binding goes through the indexer, which records the
 * result in m_listErrors. That error table decides whether SaveCommand can run and supplies
 * FirstValidationError. Save copies every field back to Settings.Default, persists it, applies a
 * changed UI language and closes the window passed as the command parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlbezaLogNET10;
using NorviVan.Localization;
using NorviVan.Properties;

namespace NorviVan.ViewModel
{
    /// <summary>
    /// Acts as the data context and the per-property validator for the options window. Every
    /// editable setting has a private backing field and a public property whose setter raises a
    /// change notification.
    /// </summary>
    internal class OptionsViewModel : ViewModelBase, IDataErrorInfo
    {
        private string m_strCtiServiceIpAddress;
        /// <summary>
        /// Validated by the indexer as a mandatory address, which may be either a dotted IPv4
        /// address or a host name.
        /// </summary>
        public string CtiServiceIpAddress
        {
            get { return m_strCtiServiceIpAddress; }
            set
            {
                m_strCtiServiceIpAddress = value;
                RaisePropertyChanged("CtiServiceIpAddress");
            }
        }

        private int m_nCtiServicePort;
        /// <summary>
        /// Validated only for being greater than zero; there is no upper bound check here.
        /// </summary>
        public int CtiServicePort
        {
            get { return m_nCtiServicePort; }
            set
            {
                m_nCtiServicePort = value;
                RaisePropertyChanged("CtiServicePort");
            }
        }

        private string m_strMelmeviaClientIpAddress;
        public string MelmeviaClientIpAddress
        {
            get { return m_strMelmeviaClientIpAddress; }
            set
            {
                m_strMelmeviaClientIpAddress = value;
                RaisePropertyChanged("MelmeviaClientIpAddress");
            }
        }

        private int m_nMelmeviaClientPort;
        public int MelmeviaClientPort
        {
            get { return m_nMelmeviaClientPort; }
            set
            {
                m_nMelmeviaClientPort = value;
                RaisePropertyChanged("MelmeviaClientPort");
            }
        }

        private bool m_bSynchronizePresence;
        public bool SynchronizePresence
        {
            get { return m_bSynchronizePresence; }
            set
            {
                m_bSynchronizePresence = value;
                RaisePropertyChanged("SynchronizePresence");
            }
        }

        private string m_strLyncSipAddress;
        /// <summary>
        /// Shown without any "sip:" prefix, because Load strips it on read and Save strips it again
        /// on write; validation accepts the address with or without the prefix.
        /// </summary>
        public string LyncSipAddress
        {
            get { return m_strLyncSipAddress; }
            set
            {
                m_strLyncSipAddress = value;
                RaisePropertyChanged("LyncSipAddress");
            }
        }

        private bool m_bLyncAutoSignIn;
        public bool LyncAutoSignIn
        {
            get { return m_bLyncAutoSignIn; }
            set
            {
                m_bLyncAutoSignIn = value;
                RaisePropertyChanged("LyncAutoSignIn");
            }
        }

        private bool m_bPresenceHandleBusy;
        /// <summary>
        /// Each of the six PresenceHandle flags switches its matching PauseReasonsPresence text
        /// between required and ignored.
        /// </summary>
        public bool PresenceHandleBusy
        {
            get { return m_bPresenceHandleBusy; }
            set
            {
                m_bPresenceHandleBusy = value;
                RaisePropertyChanged("PresenceHandleBusy");
                // Raising the dependent text property makes the binding re-read it and call the
                // indexer again. Without this, an error on that text would remain after its flag
                // is cleared.
                RaisePropertyChanged("PauseReasonsPresenceBusy");
            }
        }

        private bool m_bPresenceHandleMeeting;
        public bool PresenceHandleMeeting
        {
            get { return m_bPresenceHandleMeeting; }
            set
            {
                m_bPresenceHandleMeeting = value;
                RaisePropertyChanged("PresenceHandleMeeting");
                RaisePropertyChanged("PauseReasonsPresenceMeeting");
            }
        }

        private bool m_bPresenceHandleDoNotDisturb;
        public bool PresenceHandleDoNotDisturb
        {
            get { return m_bPresenceHandleDoNotDisturb; }
            set
            {
                m_bPresenceHandleDoNotDisturb = value;
                RaisePropertyChanged("PresenceHandleDoNotDisturb");
                RaisePropertyChanged("PauseReasonsPresenceDoNotDisturb");
            }
        }

        private bool m_bPresenceHandleBeRightBack;
        public bool PresenceHandleBeRightBack
        {
            get { return m_bPresenceHandleBeRightBack; }
            set
            {
                m_bPresenceHandleBeRightBack = value;
                RaisePropertyChanged("PresenceHandleBeRightBack");
                RaisePropertyChanged("PauseReasonsPresenceBeRightBack");
            }
        }

        private bool m_bPresenceHandleOffWork;
        public bool PresenceHandleOffWork
        {
            get { return m_bPresenceHandleOffWork; }
            set
            {
                m_bPresenceHandleOffWork = value;
                RaisePropertyChanged("PresenceHandleOffWork");
                RaisePropertyChanged("PauseReasonsPresenceOffWork");
            }
        }

        private bool m_bPresenceHandleAway;
        public bool PresenceHandleAway
        {
            get { return m_bPresenceHandleAway; }
            set
            {
                m_bPresenceHandleAway = value;
                RaisePropertyChanged("PresenceHandleAway");
                RaisePropertyChanged("PauseReasonsPresenceAway");
            }
        }

        private string m_strPauseReasonsPresenceBusy;
        /// <summary>
        /// Required only while PresenceHandleBusy is true. When the flag is off, the indexer
        /// reports no error for it and Save stores an empty string.
        /// </summary>
        public string PauseReasonsPresenceBusy
        {
            get { return m_strPauseReasonsPresenceBusy; }
            set
            {
                m_strPauseReasonsPresenceBusy = value;
                RaisePropertyChanged("PauseReasonsPresenceBusy");
            }
        }

        private string m_strPauseReasonsPresenceMeeting;
        public string PauseReasonsPresenceMeeting
        {
            get { return m_strPauseReasonsPresenceMeeting; }
            set
            {
                m_strPauseReasonsPresenceMeeting = value;
                RaisePropertyChanged("PauseReasonsPresenceMeeting");
            }
        }

        private string m_strPauseReasonsPresenceDoNotDisturb;
        public string PauseReasonsPresenceDoNotDisturb
        {
            get { return m_strPauseReasonsPresenceDoNotDisturb; }
            set
            {
                m_strPauseReasonsPresenceDoNotDisturb = value;
                RaisePropertyChanged("PauseReasonsPresenceDoNotDisturb");
            }
        }

        private string m_strPauseReasonsPresenceBeRightBack;
        public string PauseReasonsPresenceBeRightBack
        {
            get { return m_strPauseReasonsPresenceBeRightBack; }
            set
            {
                m_strPauseReasonsPresenceBeRightBack = value;
                RaisePropertyChanged("PauseReasonsPresenceBeRightBack");
            }
        }

        private string m_strPauseReasonsPresenceOffWork;
        public string PauseReasonsPresenceOffWork
        {
            get { return m_strPauseReasonsPresenceOffWork; }
            set
            {
                m_strPauseReasonsPresenceOffWork = value;
                RaisePropertyChanged("PauseReasonsPresenceOffWork");
            }
        }

        private string m_strPauseReasonsPresenceAway;
        public string PauseReasonsPresenceAway
        {
            get { return m_strPauseReasonsPresenceAway; }
            set
            {
                m_strPauseReasonsPresenceAway = value;
                RaisePropertyChanged("PauseReasonsPresenceAway");
            }
        }

        private bool m_bLyncIdleAsPause;
        public bool LyncIdleAsPause
        {
            get { return m_bLyncIdleAsPause; }
            set
            {
                m_bLyncIdleAsPause = value;
                RaisePropertyChanged("LyncIdleAsPause");
            }
        }

        private string m_strLyncDefaultPause;
        /// <summary>
        /// Always mandatory, unlike the per-presence pause reasons.
        /// </summary>
        public string LyncDefaultPause
        {
            get { return m_strLyncDefaultPause; }
            set
            {
                m_strLyncDefaultPause = value;
                RaisePropertyChanged("LyncDefaultPause");
            }
        }

        private ThreadSafeObservableCollection<string> m_listPresencePauseList;
        /// <summary>
        /// Holds the user-defined pause entries. The setter is private, so the view edits the list
        /// only through AddToPauseListCommand and RemoveFromPauseListCommand.
        /// </summary>
        public ThreadSafeObservableCollection<string> PresencePauseList
        {
            get { return m_listPresencePauseList; }
            private set
            {
                m_listPresencePauseList = value;
                RaisePropertyChanged("PresencePauseList");
            }
        }

        private bool m_bPresenceHandleEmail;
        /// <summary>
        /// The four PresenceHandle flags for email, fax, chat and wrap-up pair with their
        /// PresenceStatus texts in the same way the pause-reason flags do.
        /// </summary>
        public bool PresenceHandleEmail
        {
            get { return m_bPresenceHandleEmail; }
            set
            {
                m_bPresenceHandleEmail = value;
                RaisePropertyChanged("PresenceHandleEmail");
                RaisePropertyChanged("PresenceStatusEmail");
            }
        }

        private bool m_bPresenceHandleFax;
        public bool PresenceHandleFax
        {
            get { return m_bPresenceHandleFax; }
            set
            {
                m_bPresenceHandleFax = value;
                RaisePropertyChanged("PresenceHandleFax");
                RaisePropertyChanged("PresenceStatusFax");
            }
        }

        private bool m_bPresenceHandleChat;
        public bool PresenceHandleChat
        {
            get { return m_bPresenceHandleChat; }
            set
            {
                m_bPresenceHandleChat = value;
                RaisePropertyChanged("PresenceHandleChat");
                RaisePropertyChanged("PresenceStatusChat");
            }
        }

        private bool m_bPresenceHandleWrapUp;
        public bool PresenceHandleWrapUp
        {
            get { return m_bPresenceHandleWrapUp; }
            set
            {
                m_bPresenceHandleWrapUp = value;
                RaisePropertyChanged("PresenceHandleWrapUp");
                RaisePropertyChanged("PresenceStatusWrapUp");
            }
        }

        private string m_strPresenceStatusEmail;
        public string PresenceStatusEmail
        {
            get { return m_strPresenceStatusEmail; }
            set
            {
                m_strPresenceStatusEmail = value;
                RaisePropertyChanged("PresenceStatusEmail");
            }
        }

        private string m_strPresenceStatusFax;
        public string PresenceStatusFax
        {
            get { return m_strPresenceStatusFax; }
            set
            {
                m_strPresenceStatusFax = value;
                RaisePropertyChanged("PresenceStatusFax");
            }
        }

        private string m_strPresenceStatusChat;
        public string PresenceStatusChat
        {
            get { return m_strPresenceStatusChat; }
            set
            {
                m_strPresenceStatusChat = value;
                RaisePropertyChanged("PresenceStatusChat");
            }
        }

        private string m_strPresenceStatusWrapUp;
        public string PresenceStatusWrapUp
        {
            get { return m_strPresenceStatusWrapUp; }
            set
            {
                m_strPresenceStatusWrapUp = value;
                RaisePropertyChanged("PresenceStatusWrapUp");
            }
        }

        private bool m_bEnglishSelected;
        /// <summary>
        /// The four language flags work as a radio group. Load sets exactly one of them, and Save
        /// checks them in the order English, German, Dutch, French.
        /// </summary>
        public bool EnglishSelected
        {
            get { return m_bEnglishSelected; }
            set
            {
                m_bEnglishSelected = value;
                RaisePropertyChanged("EnglishSelected");
            }
        }

        private bool m_bGermanSelected;
        public bool GermanSelected
        {
            get { return m_bGermanSelected; }
            set
            {
                m_bGermanSelected = value;
                RaisePropertyChanged("GermanSelected");
            }
        }

        private bool m_bDutchSelected;
        public bool DutchSelected
        {
            get { return m_bDutchSelected; }
            set
            {
                m_bDutchSelected = value;
                RaisePropertyChanged("DutchSelected");
            }
        }

        private bool m_bFrenchSelected;
        public bool FrenchSelected
        {
            get { return m_bFrenchSelected; }
            set
            {
                m_bFrenchSelected = value;
                RaisePropertyChanged("FrenchSelected");
            }
        }

        /// <summary>
        /// Derived rather than stored: it is true whenever FirstValidationError holds any non-empty
        /// text.
        /// </summary>
        public bool HasValidationErrors
        {
            get
            {
                return !string.IsNullOrEmpty(FirstValidationError);
            }
        }

        private string m_strFirstError;
        /// <summary>
        /// Set only from UpdateErrorList. Its setter also raises HasValidationErrors because that
        /// property has no field of its own.
        /// </summary>
        public string FirstValidationError
        {
            get { return m_strFirstError; }
            set
            {
                m_strFirstError = value;
                RaisePropertyChanged("FirstValidationError");
                RaisePropertyChanged("HasValidationErrors");
            }
        }

        public ICommand SaveCommand { get; private set; }
        public ICommand AddToPauseListCommand { get; private set; }
        public ICommand RemoveFromPauseListCommand { get; private set; }

        /// <summary>
        /// Creates the error table before Load and before the commands, because the CanExecute
        /// lambdas and the indexer both read it.
        /// </summary>
        internal OptionsViewModel()
        {
            m_listErrors = new StringDictionary();
            m_listPresencePauseList = new ThreadSafeObservableCollection<string>();

            // Load writes the backing fields directly, so no change notifications are raised while
            // the object is being built.
            Load();

            // In the designer, a placeholder error is added under the key "none". This makes the
            // error display visible and SaveCommand unavailable at design time.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                m_listErrors.Add("none", "Test error appeared.");
            }

            // The save parameter is expected to be the owning Window. Saving is allowed only while
            // no field has a recorded validation error.
            SaveCommand = new RelayCommand((window) => Save(window), (window) => m_listErrors.Count == 0);
            // Adding is enabled only when the parameter is non-null and its text, read as a
            // TextBox, is not empty.
            AddToPauseListCommand = new RelayCommand((control) => AddToPauseList(control), (control) => { if (control != null) { TextBox text = control as TextBox; return !string.IsNullOrEmpty(text.Text); } return false; });
            // Removing needs a selected item; a null parameter disables the command.
            RemoveFromPauseListCommand = new RelayCommand((item) => RemoveFromPauseList(item), (item) => item != null);
        }

        /// <summary>
        /// Copies every persisted setting into its backing field. A pause reason or status text is
        /// loaded only when its handle flag is set; otherwise it starts empty, so disabled entries
        /// never show stale text.
        /// </summary>
        private void Load()
        {
            m_strCtiServiceIpAddress = Properties.Settings.Default.CTI_Service_IP_Address;
            m_nCtiServicePort = Properties.Settings.Default.CTI_Service_Port;
            m_strMelmeviaClientIpAddress = Properties.Settings.Default.Melmevia_Client_IP_Address;
            m_nMelmeviaClientPort = Properties.Settings.Default.Melmevia_Client_Port;
            m_bSynchronizePresence = Properties.Settings.Default.Synchronize_Presence;
            // Removes a leading "sip:" so the edit box shows only the user@domain form.
            m_strLyncSipAddress = StripSipAddressHeader(Properties.Settings.Default.Lync_Client_SIP);
            m_bLyncAutoSignIn = Properties.Settings.Default.Lync_Auto_SignIn;
            m_bPresenceHandleBusy = Properties.Settings.Default.Presence_Handle_Busy;
            m_bPresenceHandleMeeting = Properties.Settings.Default.Presence_Handle_Meeting;
            m_bPresenceHandleDoNotDisturb = Properties.Settings.Default.Presence_Handle_DoNotDisturb;
            m_bPresenceHandleBeRightBack = Properties.Settings.Default.Presence_Handle_BeRightBack;
            m_bPresenceHandleOffWork = Properties.Settings.Default.Presence_Handle_OffWork;
            m_bPresenceHandleAway = Properties.Settings.Default.Presence_Handle_Away;
            m_strPauseReasonsPresenceBusy = m_bPresenceHandleBusy ? Properties.Settings.Default.PauseReasons_Presence_Busy : string.Empty;
            m_strPauseReasonsPresenceMeeting = m_bPresenceHandleMeeting ? Properties.Settings.Default.PauseReasons_Presence_Meeting : string.Empty;
            m_strPauseReasonsPresenceDoNotDisturb = m_bPresenceHandleDoNotDisturb ? Properties.Settings.Default.PauseReasons_Presence_DoNotDisturb : string.Empty;
            m_strPauseReasonsPresenceBeRightBack = m_bPresenceHandleBeRightBack ? Properties.Settings.Default.PauseReasons_Presence_BeRightBack : string.Empty;
            m_strPauseReasonsPresenceOffWork = m_bPresenceHandleOffWork ? Properties.Settings.Default.PauseReasons_Presence_OffWork : string.Empty;
            m_strPauseReasonsPresenceAway = m_bPresenceHandleAway ? Properties.Settings.Default.PauseReasons_Presence_Away : string.Empty;
            m_bLyncIdleAsPause = Properties.Settings.Default.Lync_IdleAsPause;
            m_strLyncDefaultPause = Properties.Settings.Default.Lync_Default_Pause;
            // Rebuilds the custom pause list from settings and skips null or empty entries. For
            // example, the stored entries {"Lunch", "", "Training"} give the list [Lunch,
            // Training].
            m_listPresencePauseList = new ThreadSafeObservableCollection<string>();
            foreach (string strPauseList in Properties.Settings.Default.Custom_Presence_Pause_List)
            {
                if (!string.IsNullOrEmpty(strPauseList)) { m_listPresencePauseList.Add(strPauseList); }
            }
            m_bPresenceHandleEmail = Properties.Settings.Default.Presence_Handle_Email;
            m_bPresenceHandleFax = Properties.Settings.Default.Presence_Handle_Fax;
            m_bPresenceHandleChat = Properties.Settings.Default.Presence_Handle_Chat;
            m_bPresenceHandleWrapUp = Properties.Settings.Default.Presence_Handle_WrapUp;
            m_strPresenceStatusEmail = m_bPresenceHandleEmail ? Properties.Settings.Default.Presence_Status_Email : string.Empty;
            m_strPresenceStatusFax = m_bPresenceHandleFax ? Properties.Settings.Default.Presence_Status_Fax : string.Empty;
            m_strPresenceStatusChat = m_bPresenceHandleChat ? Properties.Settings.Default.Presence_Status_Chat : string.Empty;
            m_strPresenceStatusWrapUp = m_bPresenceHandleWrapUp ? Properties.Settings.Default.Presence_Status_WrapUp : string.Empty;

            // All four flags are cleared first so that the switch leaves exactly one of them set.
            m_bEnglishSelected = false;
            m_bGermanSelected = false;
            m_bDutchSelected = false;
            m_bFrenchSelected = false;
            switch (Properties.Settings.Default.Language)
            {
                case "en-US":
                    {
                        m_bEnglishSelected = true;
                        break;
                    }
                case "de-DE":
                    {
                        m_bGermanSelected = true;
                        break;
                    }
                case "nl-BE":
                    {
                        m_bDutchSelected = true;
                        break;
                    }
                case "fr-FR":
                    {
                        m_bFrenchSelected = true;
                        break;
                    }
                // Any language code not listed above, including null, falls back to English.
                default:
                    {
                        m_bEnglishSelected = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes every field back to Settings.Default, persists the settings, logs them, applies a
        /// language change and then closes the window. The language change is applied only after
        /// the settings are saved, so the culture switch reads the newly stored code.
        /// </summary>
        private void Save(object source)
        {
            // Store data in application settings
            Properties.Settings.Default.CTI_Service_IP_Address = m_strCtiServiceIpAddress;
            Properties.Settings.Default.CTI_Service_Port = m_nCtiServicePort;
            Properties.Settings.Default.Melmevia_Client_IP_Address = m_strMelmeviaClientIpAddress;
            Properties.Settings.Default.Melmevia_Client_Port = m_nMelmeviaClientPort;
            Properties.Settings.Default.Synchronize_Presence = m_bSynchronizePresence;
            Properties.Settings.Default.Lync_Client_SIP = StripSipAddressHeader(m_strLyncSipAddress);
            Properties.Settings.Default.Lync_Auto_SignIn = m_bLyncAutoSignIn;
            Properties.Settings.Default.Presence_Handle_Busy = m_bPresenceHandleBusy;
            Properties.Settings.Default.Presence_Handle_Meeting = m_bPresenceHandleMeeting;
            Properties.Settings.Default.Presence_Handle_DoNotDisturb = m_bPresenceHandleDoNotDisturb;
            Properties.Settings.Default.Presence_Handle_BeRightBack = m_bPresenceHandleBeRightBack;
            Properties.Settings.Default.Presence_Handle_OffWork = m_bPresenceHandleOffWork;
            Properties.Settings.Default.Presence_Handle_Away = m_bPresenceHandleAway;
            // A disabled entry is persisted as empty text, whatever is still typed in its box.
            // This matches what Load does on the next read.
            Properties.Settings.Default.PauseReasons_Presence_Busy = m_bPresenceHandleBusy ? m_strPauseReasonsPresenceBusy : string.Empty;
            Properties.Settings.Default.PauseReasons_Presence_Meeting = m_bPresenceHandleMeeting ? m_strPauseReasonsPresenceMeeting : string.Empty;
            Properties.Settings.Default.PauseReasons_Presence_DoNotDisturb = m_bPresenceHandleDoNotDisturb ? m_strPauseReasonsPresenceDoNotDisturb : string.Empty;
            Properties.Settings.Default.PauseReasons_Presence_BeRightBack = m_bPresenceHandleBeRightBack ? m_strPauseReasonsPresenceBeRightBack : string.Empty;
            Properties.Settings.Default.PauseReasons_Presence_OffWork = m_bPresenceHandleOffWork ? m_strPauseReasonsPresenceOffWork : string.Empty;
            Properties.Settings.Default.PauseReasons_Presence_Away = m_bPresenceHandleAway ? m_strPauseReasonsPresenceAway : string.Empty;
            Properties.Settings.Default.Lync_IdleAsPause = m_bLyncIdleAsPause;
            Properties.Settings.Default.Lync_Default_Pause = m_strLyncDefaultPause;
            // The stored collection is cleared and refilled instead of replaced, so it ends up
            // with exactly the current entries in their current order.
            Properties.Settings.Default.Custom_Presence_Pause_List.Clear();
            foreach (string strPauseList in m_listPresencePauseList) { Properties.Settings.Default.Custom_Presence_Pause_List.Add(strPauseList); }
            Properties.Settings.Default.Presence_Handle_Email = m_bPresenceHandleEmail;
            Properties.Settings.Default.Presence_Handle_Fax = m_bPresenceHandleFax;
            Properties.Settings.Default.Presence_Handle_Chat = m_bPresenceHandleChat;
            Properties.Settings.Default.Presence_Handle_WrapUp = m_bPresenceHandleWrapUp;
            Properties.Settings.Default.Presence_Status_Email = m_bPresenceHandleEmail ? m_strPresenceStatusEmail : string.Empty;
            Properties.Settings.Default.Presence_Status_Fax = m_bPresenceHandleFax ? m_strPresenceStatusFax : string.Empty;
            Properties.Settings.Default.Presence_Status_Chat = m_bPresenceHandleChat ? m_strPresenceStatusChat : string.Empty;
            Properties.Settings.Default.Presence_Status_WrapUp = m_bPresenceHandleWrapUp ? m_strPresenceStatusWrapUp : string.Empty;

            // Becomes true only when the selected code differs from the stored one. For example,
            // if German is selected while "de-DE" is already stored, nothing is reassigned and the
            // culture is not touched.
            bool bChanged = false;
            if (m_bEnglishSelected && Properties.Settings.Default.Language != "en-US") { Properties.Settings.Default.Language = "en-US"; bChanged = true; }
            else if (m_bGermanSelected && Properties.Settings.Default.Language != "de-DE") { Properties.Settings.Default.Language = "de-DE"; bChanged = true; }
            else if (m_bDutchSelected && Properties.Settings.Default.Language != "nl-BE") { Properties.Settings.Default.Language = "nl-BE"; bChanged = true; }
            else if (m_bFrenchSelected && Properties.Settings.Default.Language != "fr-FR") { Properties.Settings.Default.Language = "fr-FR"; bChanged = true; }

            // Save setting for next sessions
            Properties.Settings.Default.Save();

            // Log all application settings
            AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "OptionsViewModel.cs", 'i', "Application settings changed:");
            // Runs after Save so that the logged values are the ones just persisted.
            App.DumpApplicationSettings();

            // Set the custom language code if the language has been changed
            if (bChanged)
            {
                // Switches the UI culture to the new code, then asks the main view model to
                // refresh its localized content so the open windows pick up the new language.
                LocalizationManager.UICulture = new CultureInfo(Properties.Settings.Default.Language);
                AlbezaLogNET10.AlbezaLogNET10.Log("VLB", "OptionsViewModel.cs", 'i', string.Format(CultureInfo.CurrentCulture, "Application language changed to: {0}.", Properties.Settings.Default.Language));
                App.Current.ViewModel.RefreshLocalizableContent();
            }

            // Close window
            Window window = source as Window;
            window.Close();
        }

        /// <summary>
        /// Adds the TextBox text to the list unless an equal entry already exists. It then clears
        /// the box and returns focus to it so the next entry can be typed straight away; clearing
        /// the box also turns off the add command's CanExecute.
        /// </summary>
        private void AddToPauseList(object control)
        {
            TextBox text = control as TextBox;
            string value = text.Text;
            // The duplicate check is exact and case-sensitive. With [Lunch] already in the list,
            // "Lunch" is skipped but "lunch" is added.
            if (!m_listPresencePauseList.Contains(value)) { PresencePauseList.Add(value); }
            text.Text = string.Empty;
            text.Focus();
        }

        private void RemoveFromPauseList(object item)
        {
            // Removes the first entry equal to the selected string.
            PresencePauseList.Remove((string)item);
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Returning null means no object-level error is ever reported; all validation is done per
        /// property in the indexer.
        /// </summary>
        public string Error { get { return null; } }

        /// <summary>
        /// Called by WPF bindings that validate through IDataErrorInfo, once per bound property
        /// name. A property not listed in the switch, such as SynchronizePresence, leaves strError
        /// null. Every call ends in UpdateErrorList, so the error table always reflects the latest
        /// answer for each name that has been queried.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string strError = null;
                switch (columnName)
                {
                    case "CtiServiceIpAddress":
                        {
                            strError = ValidateIpAddress(Resources.Settings_CTI_Service_Address, CtiServiceIpAddress, true);
                            break;
                        }
                    case "CtiServicePort":
                        {
                            strError = ValidateTcpPort(Resources.Settings_CTI_Service_Port, CtiServicePort);
                            break;
                        }
                    case "MelmeviaClientIpAddress":
                        {
                            strError = ValidateIpAddress(Resources.Settings_MelmeviaClient_Address, MelmeviaClientIpAddress, true);
                            break;
                        }
                    case "MelmeviaClientPort":
                        {
                            strError = ValidateTcpPort(Resources.Settings_MelmeviaClient_Port, MelmeviaClientPort);
                            break;
                        }
                    case "LyncSipAddress":
                        {
                            strError = ValidateSipAddress(Resources.Settings_Lync_SIP, LyncSipAddress);
                            break;
                        }
                    case "PauseReasonsPresenceBusy":
                        {
                            // When the busy flag is off, strError stays null and UpdateErrorList
                            // drops any earlier error for this field. That is how clearing the
                            // flag unblocks Save.
                            if (m_bPresenceHandleBusy) { strError = ValidateMandatoryField(Resources.Settings_Presence_Busy, PauseReasonsPresenceBusy); }
                            break;
                        }
                    case "PauseReasonsPresenceMeeting":
                        {
                            if (m_bPresenceHandleMeeting) { strError = ValidateMandatoryField(Resources.Settings_Presence_Meeting, PauseReasonsPresenceMeeting); }
                            break;
                        }
                    case "PauseReasonsPresenceDoNotDisturb":
                        {
                            if (m_bPresenceHandleDoNotDisturb) { strError = ValidateMandatoryField(Resources.Settings_Presence_DoNotDisturb, PauseReasonsPresenceDoNotDisturb); }
                            break;
                        }
                    case "PauseReasonsPresenceBeRightBack":
                        {
                            if (m_bPresenceHandleBeRightBack) { strError = ValidateMandatoryField(Resources.Settings_Presence_BeRightBack, PauseReasonsPresenceBeRightBack); }
                            break;
                        }
                    case "PauseReasonsPresenceOffWork":
                        {
                            if (m_bPresenceHandleOffWork) { strError = ValidateMandatoryField(Resources.Settings_Presence_OffWork, PauseReasonsPresenceOffWork); }
                            break;
                        }
                    case "PauseReasonsPresenceAway":
                        {
                            if (m_bPresenceHandleAway) { strError = ValidateMandatoryField(Resources.Settings_Presence_Away, PauseReasonsPresenceAway); }
                            break;
                        }
                    case "LyncDefaultPause":
                        {
                            strError = ValidateMandatoryField(Resources.Settings_Lync_DefaultPause, LyncDefaultPause);
                            break;
                        }
                    case "PresenceStatusEmail":
                        {
                            if (m_bPresenceHandleEmail) { strError = ValidateMandatoryField(Resources.Settings_Presence_Status_Email, PresenceStatusEmail); }
                            break;
                        }
                    case "PresenceStatusFax":
                        {
                            if (m_bPresenceHandleFax) { strError = ValidateMandatoryField(Resources.Settings_Presence_Status_Fax, PresenceStatusFax); }
                            break;
                        }
                    case "PresenceStatusChat":
                        {
                            if (m_bPresenceHandleChat) { strError = ValidateMandatoryField(Resources.Settings_Presence_Status_Chat, PresenceStatusChat); }
                            break;
                        }
                    case "PresenceStatusWrapUp":
                        {
                            if (m_bPresenceHandleWrapUp) { strError = ValidateMandatoryField(Resources.Settings_Presence_Status_WrapUp, PresenceStatusWrapUp); }
                            break;
                        }
                }
                // The table has to be updated on every query, including successful ones, or an
                // error that has since been corrected would keep SaveCommand disabled.
                UpdateErrorList(columnName, strError);
                return strError;
            }
        }

        /// <summary>
        /// Returns an empty string on success and a localized message naming the field on failure.
        /// Text made only of whitespace counts as missing: "  " trims to "" and produces the
        /// mandatory-field message.
        /// </summary>
        private static string ValidateMandatoryField(string strFieldName, string strValue)
        {
            if (!string.IsNullOrEmpty(strValue) && strValue.Trim() != string.Empty)
            {
                return string.Empty;
            }

            return string.Format(CultureInfo.CurrentCulture, Resources.Validation_MandatoryField, strFieldName);
        }

        /// <summary>
        /// Rejects only zero and negative values; for example 8080 passes, while 0 and -1 fail.
        /// </summary>
        private static string ValidateTcpPort(string strFieldName, int nTcpPort)
        {
            if (nTcpPort <= 0)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Validation_InvalidTcpPort, strFieldName);
            }

            return string.Empty;
        }

        /// <summary>
        /// First checks for a missing value when the field is mandatory, then accepts the text if
        /// either pattern matches.
        /// </summary>
        private static string ValidateIpAddress(string strFieldName, string strIpAddress, bool bIsMandatory)
        {
            if (bIsMandatory && string.IsNullOrEmpty(strIpAddress))
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Validation_MandatoryField, strFieldName);
            }

            // The first pattern accepts four dot-separated decimal numbers from 0 to 255 without
            // leading zeros, for example 192.168.1.10.
            Regex regIpRawAddress = new Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // The second pattern accepts host names: dot-separated labels made of letters, digits
            // and inner hyphens, where a label may not start or end with a hyphen. For example,
            // cti-server.local matches, and so does a single label such as localhost.
            Regex regIpRfc1035Address = new Regex(@"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (!regIpRawAddress.IsMatch(strIpAddress) && !regIpRfc1035Address.IsMatch(strIpAddress))
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Validation_InvalidIpAddress, strFieldName);
            }

            return string.Empty;
        }

        private static string ValidateSipAddress(string strFieldName, string strSipAddress)
        {
            if (string.IsNullOrEmpty(strSipAddress))
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Validation_MandatoryField, strFieldName);
            }

            Regex regSipUri = new Regex(@"^((sip:)?)([A-Za-z0-9-_\.]+)@{1}([A-Za-z0-9-_\.]+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (!regSipUri.IsMatch(strSipAddress))
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Validation_InvalidSipAddress, strFieldName);
            }

            return string.Empty;
        }

        #endregion IDataErrorInfo Members

        /// <summary>
        /// Maps a property name to its current error message. StringDictionary keys are
        /// case-insensitive, and the table is empty when nothing is wrong.
        /// </summary>
        StringDictionary m_listErrors;

        /// <summary>
        /// Keeps m_listErrors in step with the latest validation result for a single field. It then
        /// republishes one message as FirstValidationError and asks WPF to re-query commands, so
        /// SaveCommand becomes available or unavailable at once.
        /// </summary>
        void UpdateErrorList(string strFieldName, string error)
        {
            // A null or empty message means the field is valid, so any stored entry for it is
            // removed.
            if (string.IsNullOrEmpty(error))
            {
                if (m_listErrors.ContainsKey(strFieldName)) { m_listErrors.Remove(strFieldName); }
            }
            else
            {
                if (m_listErrors.ContainsKey(strFieldName))
                {
                    // An existing entry is overwritten only when the message text has changed.
                    if (m_listErrors[strFieldName] != error) { m_listErrors[strFieldName] = error; }
                }
                else { m_listErrors.Add(strFieldName, error); }
            }

            if (m_listErrors.Count > 0)
            {
                // Takes just the first value the dictionary enumerates and stops; which field that
                // is follows the dictionary's own ordering.
                foreach (string fieldError in m_listErrors.Values)
                {
                    FirstValidationError = fieldError;
                    break;
                }
            }
            else { FirstValidationError = string.Empty; }

            // CommandManager re-evaluates CanExecute for the commands, so the save button reflects
            // the error count that was just updated.
            CommandManager.InvalidateRequerySuggested();
        }

        private static string StripSipAddressHeader(string strValue)
        {
            if (strValue.StartsWith("sip:", StringComparison.CurrentCultureIgnoreCase)) { strValue = strValue.Remove(0, 4); }
            return strValue;
        }

    }

}
