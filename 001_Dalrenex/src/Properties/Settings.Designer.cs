namespace Dalrenex.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        #region Constructors
        public Settings() { }
        #endregion

        #region Methods
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) { }
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) { }
        #endregion

        #region Properties
        public static Settings Default => defaultInstance;
        #endregion

        // Properties
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AAAAABCCDDDDC4F5412DCAAA")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string SerialNumber
        {
            get {
                return ((string)(this["SerialNumber"]));
            }
            set {
                this["SerialNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1150000")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public uint controlBaudrate {
            get {
                return ((uint)(this["controlBaudrate"]));
            }
            set {
                this["controlBaudrate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4500000")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public uint audioBaudrate {
            get {
                return ((uint)(this["audioBaudrate"]));
            }
            set {
                this["audioBaudrate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendDefaultPhoneVolume {
            get {
                return ((string)(this["backendDefaultPhoneVolume"]));
            }
            set {
                this["backendDefaultPhoneVolume"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("31")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendDefaultAuxVolume {
            get {
                return ((string)(this["backendDefaultAuxVolume"]));
            }
            set {
                this["backendDefaultAuxVolume"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendBypasOnSelfListening {
            get {
                return ((string)(this["backendBypasOnSelfListening"]));
            }
            set {
                this["backendBypasOnSelfListening"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendPowerDownRegisterActive {
            get {
                return ((string)(this["backendPowerDownRegisterActive"]));
            }
            set {
                this["backendPowerDownRegisterActive"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendPowerDownRegisterUnActive {
            get {
                return ((string)(this["backendPowerDownRegisterUnActive"]));
            }
            set {
                this["backendPowerDownRegisterUnActive"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string backendDigitalGain {
            get {
                return ((string)(this["backendDigitalGain"]));
            }
            set {
                this["backendDigitalGain"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool fileLogEnabled {
            get {
                return ((bool)(this["fileLogEnabled"]));
            }
            set {
                this["fileLogEnabled"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool loggerEnabled {
            get {
                return ((bool)(this["loggerEnabled"]));
            }
            set {
                this["loggerEnabled"] = value;
            }
        }
    

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8765/stats")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string statisticsAddress {
            get {
                return ((string)(this["statisticsAddress"]));
            }
        }
    }
}
