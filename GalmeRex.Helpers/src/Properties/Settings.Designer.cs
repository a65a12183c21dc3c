namespace GalmeRex.Helpers.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/api/Registration/Register")]
        public string RegisterURL {
            get {
                return ((string)(this["RegisterURL"]));
            }
            set {
                this["RegisterURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/api/Registration/Validate")]
        public string ValidateRegistrationURL {
            get {
                return ((string)(this["ValidateRegistrationURL"]));
            }
            set {
                this["ValidateRegistrationURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/api/Maintenance/Usage")]
        public string SubmitUsageURL {
            get {
                return ((string)(this["SubmitUsageURL"]));
            }
            set {
                this["SubmitUsageURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/api/Maintenance/Usage?pID={0}")]
        public string GetUsageURL {
            get {
                return ((string)(this["GetUsageURL"]));
            }
            set {
                this["GetUsageURL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/api/Messager/MessageWPF")]
        public string MessagesURL {
            get {
                return ((string)(this["MessagesURL"]));
            }
            set {
                this["MessagesURL"] = value;
            }
        }
    }
}
