namespace M4.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class QuoteMediaSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static QuoteMediaSettings defaultInstance = ((QuoteMediaSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new QuoteMediaSettings())));
        
        public static QuoteMediaSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebMasterId {
            get {
                return ((string)(this["WebMasterId"]));
            }
            set {
                this["WebMasterId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebservicePassword {
            get {
                return ((string)(this["WebservicePassword"]));
            }
            set {
                this["WebservicePassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EnterpriseToken {
            get {
                return ((string)(this["EnterpriseToken"]));
            }
            set {
                this["EnterpriseToken"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PrimaryLocation {
            get {
                return ((int)(this["PrimaryLocation"]));
            }
            set {
                this["PrimaryLocation"] = value;
            }
        }
        
        /// <summary>Base address of the web services for the US East location.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8095/qm/")]
        public string EastUrl {
            get {
                return ((string)(this["EastUrl"]));
            }
            set {
                this["EastUrl"] = value;
            }
        }
        
        /// <summary>Base address of the web services for the US West location.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8095/qm/")]
        public string WestUrl {
            get {
                return ((string)(this["WestUrl"]));
            }
            set {
                this["WestUrl"] = value;
            }
        }
        
        /// <summary>Address of the streaming service.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8095/qm/cache/stream/v1")]
        public string StreamUrl {
            get {
                return ((string)(this["StreamUrl"]));
            }
            set {
                this["StreamUrl"] = value;
            }
        }
        
        /// <summary>Host of the streaming service's authentication.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string AuthHost {
            get {
                return ((string)(this["AuthHost"]));
            }
            set {
                this["AuthHost"] = value;
            }
        }
    }
}
