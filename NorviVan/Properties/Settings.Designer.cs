namespace NorviVan.Properties {
    
    
    /// <summary>
    ///   The program's user settings. All are user-scoped, so the remote configuration can import
    ///   and export them; the defaults are repeated in App.config.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string CTI_Service_IP_Address {
            get {
                return ((string)(this["CTI_Service_IP_Address"]));
            }
            set {
                this["CTI_Service_IP_Address"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7010")]
        public int CTI_Service_Port {
            get {
                return ((int)(this["CTI_Service_Port"]));
            }
            set {
                this["CTI_Service_Port"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int CTI_Service_Alive_Interval {
            get {
                return ((int)(this["CTI_Service_Alive_Interval"]));
            }
            set {
                this["CTI_Service_Alive_Interval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string Melmevia_Client_IP_Address {
            get {
                return ((string)(this["Melmevia_Client_IP_Address"]));
            }
            set {
                this["Melmevia_Client_IP_Address"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7020")]
        public int Melmevia_Client_Port {
            get {
                return ((int)(this["Melmevia_Client_Port"]));
            }
            set {
                this["Melmevia_Client_Port"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Synchronize_Presence {
            get {
                return ((bool)(this["Synchronize_Presence"]));
            }
            set {
                this["Synchronize_Presence"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Lync_Client_SIP {
            get {
                return ((string)(this["Lync_Client_SIP"]));
            }
            set {
                this["Lync_Client_SIP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Lync_Auto_SignIn {
            get {
                return ((bool)(this["Lync_Auto_SignIn"]));
            }
            set {
                this["Lync_Auto_SignIn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int Lync_OnHold_Timeout {
            get {
                return ((int)(this["Lync_OnHold_Timeout"]));
            }
            set {
                this["Lync_OnHold_Timeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int Lync_Process_Check_Interval {
            get {
                return ((int)(this["Lync_Process_Check_Interval"]));
            }
            set {
                this["Lync_Process_Check_Interval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Busy {
            get {
                return ((bool)(this["Presence_Handle_Busy"]));
            }
            set {
                this["Presence_Handle_Busy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_Busy {
            get {
                return ((string)(this["PauseReasons_Presence_Busy"]));
            }
            set {
                this["PauseReasons_Presence_Busy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Meeting {
            get {
                return ((bool)(this["Presence_Handle_Meeting"]));
            }
            set {
                this["Presence_Handle_Meeting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_Meeting {
            get {
                return ((string)(this["PauseReasons_Presence_Meeting"]));
            }
            set {
                this["PauseReasons_Presence_Meeting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_DoNotDisturb {
            get {
                return ((bool)(this["Presence_Handle_DoNotDisturb"]));
            }
            set {
                this["Presence_Handle_DoNotDisturb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_DoNotDisturb {
            get {
                return ((string)(this["PauseReasons_Presence_DoNotDisturb"]));
            }
            set {
                this["PauseReasons_Presence_DoNotDisturb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_BeRightBack {
            get {
                return ((bool)(this["Presence_Handle_BeRightBack"]));
            }
            set {
                this["Presence_Handle_BeRightBack"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_BeRightBack {
            get {
                return ((string)(this["PauseReasons_Presence_BeRightBack"]));
            }
            set {
                this["PauseReasons_Presence_BeRightBack"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_OffWork {
            get {
                return ((bool)(this["Presence_Handle_OffWork"]));
            }
            set {
                this["Presence_Handle_OffWork"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_OffWork {
            get {
                return ((string)(this["PauseReasons_Presence_OffWork"]));
            }
            set {
                this["PauseReasons_Presence_OffWork"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Away {
            get {
                return ((bool)(this["Presence_Handle_Away"]));
            }
            set {
                this["Presence_Handle_Away"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PauseReasons_Presence_Away {
            get {
                return ((string)(this["PauseReasons_Presence_Away"]));
            }
            set {
                this["PauseReasons_Presence_Away"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Lync_IdleAsPause {
            get {
                return ((bool)(this["Lync_IdleAsPause"]));
            }
            set {
                this["Lync_IdleAsPause"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Busy")]
        public string Lync_Default_Pause {
            get {
                return ((string)(this["Lync_Default_Pause"]));
            }
            set {
                this["Lync_Default_Pause"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection Custom_Presence_Pause_List {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Custom_Presence_Pause_List"]));
            }
            set {
                this["Custom_Presence_Pause_List"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Email {
            get {
                return ((bool)(this["Presence_Handle_Email"]));
            }
            set {
                this["Presence_Handle_Email"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Presence_Status_Email {
            get {
                return ((string)(this["Presence_Status_Email"]));
            }
            set {
                this["Presence_Status_Email"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Fax {
            get {
                return ((bool)(this["Presence_Handle_Fax"]));
            }
            set {
                this["Presence_Handle_Fax"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Presence_Status_Fax {
            get {
                return ((string)(this["Presence_Status_Fax"]));
            }
            set {
                this["Presence_Status_Fax"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_Chat {
            get {
                return ((bool)(this["Presence_Handle_Chat"]));
            }
            set {
                this["Presence_Handle_Chat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Presence_Status_Chat {
            get {
                return ((string)(this["Presence_Status_Chat"]));
            }
            set {
                this["Presence_Status_Chat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Presence_Handle_WrapUp {
            get {
                return ((bool)(this["Presence_Handle_WrapUp"]));
            }
            set {
                this["Presence_Handle_WrapUp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Presence_Status_WrapUp {
            get {
                return ((string)(this["Presence_Status_WrapUp"]));
            }
            set {
                this["Presence_Status_WrapUp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateRequired {
            get {
                return ((bool)(this["UpdateRequired"]));
            }
            set {
                this["UpdateRequired"] = value;
            }
        }
    }
}
