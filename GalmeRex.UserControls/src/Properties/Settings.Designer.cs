namespace GalmeRex.UserControls.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.SerialPortM SerialPort {
            get {
                return ((global::GalmeRex.Models.SerialPortM)(this["SerialPort"]));
            }
            set {
                this["SerialPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::GalmeRex.Models.enums.LaunchTriggers SelectedLaunchTrigger {
            get {
                return ((global::GalmeRex.Models.enums.LaunchTriggers)(this["SelectedLaunchTrigger"]));
            }
            set {
                this["SelectedLaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.UneekorTriggerM UneekorLaunchTrigger {
            get {
                return ((global::GalmeRex.Models.UneekorTriggerM)(this["UneekorLaunchTrigger"]));
            }
            set {
                this["UneekorLaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.E6_TriggerM E6_LaunchTrigger {
            get {
                return ((global::GalmeRex.Models.E6_TriggerM)(this["E6_LaunchTrigger"]));
            }
            set {
                this["E6_LaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.SkytrakTriggerM SkytrakLaunchTrigger {
            get {
                return ((global::GalmeRex.Models.SkytrakTriggerM)(this["SkytrakLaunchTrigger"]));
            }
            set {
                this["SkytrakLaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.ForesightTriggerM ForesightLaunchTrigger {
            get {
                return ((global::GalmeRex.Models.ForesightTriggerM)(this["ForesightLaunchTrigger"]));
            }
            set {
                this["ForesightLaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.MicrophoneTriggerM MicrophoneLaunchTrigger {
            get {
                return ((global::GalmeRex.Models.MicrophoneTriggerM)(this["MicrophoneLaunchTrigger"]));
            }
            set {
                this["MicrophoneLaunchTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.DrivingRangeTriggerM DrivingRangeTrigger {
            get {
                return ((global::GalmeRex.Models.DrivingRangeTriggerM)(this["DrivingRangeTrigger"]));
            }
            set {
                this["DrivingRangeTrigger"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.CaddyKeypadM CaddyKeypad {
            get {
                return ((global::GalmeRex.Models.CaddyKeypadM)(this["CaddyKeypad"]));
            }
            set {
                this["CaddyKeypad"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GalmeRex.Models.GeneralSettingsM GeneralSettings {
            get {
                return ((global::GalmeRex.Models.GeneralSettingsM)(this["GeneralSettings"]));
            }
            set {
                this["GeneralSettings"] = value;
            }
        }
    }
}
