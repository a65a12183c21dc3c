/*
 * Loads and saves the application's configuration through Properties.Settings.Default. This covers
 * the serial port, the chosen launch trigger and its stored model, the caddy keypad and the
 * general settings. The constructor migrates saved settings once. InitializeViews then builds a
 * view model and a control for each section, binds them through DataContext and wraps each in a
 * ConfigurationItem collected in ConfigurationItems. Save reads back from those same view models,
 * writes each section into the settings and persists them, so InitializeViews must run before Save
 * or SetToDrivingRangeMode, which use the fields it fills. The query methods read the settings
 * directly and need no initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalmeRex.Helpers;
using GalmeRex.Lic;
using GalmeRex.Models;
using GalmeRex.Models.enums;

namespace GalmeRex.UserControls.ViewModels
{
    public class ConfigurationVM : ViewModelBase
    {

        /// <summary>
        /// Holds four sections in display order: general settings, serial port, mode and keypad. It
        /// stays null until InitializeViews runs.
        /// </summary>
        public ConfigurationItem[] ConfigurationItems { get; set; }
        public GeneralSettingsMV _generalSettingsMV { get; set; }
        public SerialPortMV _serialPortMV { get; set; }
        public LaunchTriggersListMV _launchMonitorListMV { get; set; }
        public CaddyKeypadMV _caddyKeypadMV { get; set; }

        /// <summary>
        /// These controls and their wrapping items are created by InitializeViews and reused by
        /// Save, which clears the alert on the serial port and mode items.
        /// </summary>
        public GeneralSettings _generalSettings;
        public SerialPort _serialPort;
        public LaunchMonitorSelection _launchMonitor;
        public CaddyKeypadConfiguration _caddy;
        public ConfigurationItem _generalSettingsItem;
        public ConfigurationItem _serialPortItem;
        public ConfigurationItem _launchMonitorSelectionItem;
        public ConfigurationItem _caddyItem;

        public ConfigurationVM()
        {
            //set flag to upgrade settings if necessary. 
            try {
                // When the flag is set, Upgrade pulls in values kept by a previous installation of
                // the application. The flag is then cleared and saved so later launches skip the
                // migration.
                if (Properties.Settings.Default.UpgradeRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                }
            } catch (System.Configuration.ConfigurationException)
            {
                //This is caused by a bad config file-- probably because it is corrupted. 
            }  

        }

        /// <summary>
        /// True only when a serial port is stored and a launch trigger other than None is selected;
        /// the keypad and general settings are not required.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                return SerialPortConfigured() && LaunchTriggerConfigured();
            }
        }

       public string SerialNumber { get; set; }
        /// <summary>
        /// Builds a new ValidateLicense on every read. Only a Valid status copies its serial number
        /// into SerialNumber; any other status returns false and leaves SerialNumber at whatever it
        /// held before.
        /// </summary>
        public bool IsLicenseValid
        {
            get {
                ValidateLicense Validate = new ValidateLicense();
                if (Validate.LicenseStatus == LicenseStatus.Valid)
                {
                    SerialNumber = Validate.SerialNumber;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Configured means only that a SerialPortM is stored; the port itself is not checked for
        /// availability here, unlike in the SerialPortMV constructor.
        /// </summary>
        public bool SerialPortConfigured()
        {
            bool Configured = false;
            if (Properties.Settings.Default.SerialPort != null)
            {
                Configured = true;
            }
            return Configured;
        }

        public bool LaunchTriggerConfigured()
        {
            bool Configured = false;
            if (Properties.Settings.Default.SelectedLaunchTrigger != LaunchTriggers.None)
            {
                Configured = true;
            }
            return Configured;
        }


        /// <summary>
        /// Returns the stored model for the selected trigger kind. A kind whose stored model is
        /// null gives null, except DrivingRange, which falls back to a fresh selected model; None
        /// or any other value also gives null. Example: SelectedLaunchTrigger is SkyTrak but
        /// SkytrakLaunchTrigger was never saved, so the break reaches the final return null.
        /// </summary>
        public LaunchTriggerM GetConfiguredLaunchTrigger()
        {
            switch (Properties.Settings.Default.SelectedLaunchTrigger)
            {
                case LaunchTriggers.Uneekor:
                    if (Properties.Settings.Default.UneekorLaunchTrigger != null)
                    {
                        return Properties.Settings.Default.UneekorLaunchTrigger;
                    }
                    break;
                case LaunchTriggers.E6:
                    if (Properties.Settings.Default.E6_LaunchTrigger != null)
                    {
                        return Properties.Settings.Default.E6_LaunchTrigger;
                    }
                    break;
                case LaunchTriggers.SkyTrak:
                    if (Properties.Settings.Default.SkytrakLaunchTrigger != null)
                    {
                        return Properties.Settings.Default.SkytrakLaunchTrigger;
                    }
                    break;
                case LaunchTriggers.Foresight:
                    if (Properties.Settings.Default.ForesightLaunchTrigger != null)
                    {
                        return Properties.Settings.Default.ForesightLaunchTrigger;
                    }
                    break;
                case LaunchTriggers.Microphone:
                    if (Properties.Settings.Default.MicrophoneLaunchTrigger != null)
                    {
                        return Properties.Settings.Default.MicrophoneLaunchTrigger;
                    }
                    break;
                case LaunchTriggers.DrivingRange:
                    if (Properties.Settings.Default.DrivingRangeTrigger != null)
                    {
                        return Properties.Settings.Default.DrivingRangeTrigger;
                    }   
                    return new LaunchTriggerM()
                    {
                        LaunchTrigger = LaunchTriggers.DrivingRange,
                        IsSelected = true
                    };
                default:
                    return null;
            }
            return null;
        }
        /// <summary>
        /// Returns the stored port as is, or null when none is saved.
        /// </summary>
        public SerialPortM GetSerialPortM()
        {
            if (Properties.Settings.Default.SerialPort != null)
            {
                return Properties.Settings.Default.SerialPort;
            }
            return null;
        }

        /// <summary>
        /// Unlike GetSerialPortM, a missing keypad falls back to Defaults.DefaultCaddyKeypadM(),
        /// and that fallback is not written to the settings.
        /// </summary>
        public CaddyKeypadM GetKeypadM()
        {
            if (Properties.Settings.Default.CaddyKeypad != null)
            {
                return Properties.Settings.Default.CaddyKeypad;
            }
            return Defaults.DefaultCaddyKeypadM();
        }

        /// <summary>
        /// These are the titles of the configurable sections; the general settings item uses a
        /// literal title instead.
        /// </summary>
        public const string SERIAL_PORT_TITLE = "Serial Port";
        public const string LAUNCH_MONITOR_SELECTION_TITLE = "Mode";
        public const string CADDY_KEYPAD_TITLE = "Keypad";

        /// <summary>
        /// Builds every section from the current settings and gives each control its view model as
        /// DataContext. The third ConfigurationItem argument is Visible only for the serial port
        /// and mode sections while they are unconfigured, and Hidden otherwise. Calling this again
        /// replaces all views and view models, discarding unsaved edits.
        /// </summary>
        public void InitializeViews()
        {          
            _generalSettingsMV = new GeneralSettingsMV(Properties.Settings.Default.GeneralSettings);
            _generalSettings = new GeneralSettings();
            _generalSettings.DataContext = _generalSettingsMV;
            _generalSettingsItem = new ConfigurationItem("General Settings", _generalSettings, Visibility.Hidden);

            _serialPortMV = new SerialPortMV(Properties.Settings.Default.SerialPort);
            _serialPort = new SerialPort();
            _serialPort.SerialPortEstablished += _serialPort_SerialPortEstablished;
            _serialPort.DataContext = _serialPortMV;
            _serialPortItem = new ConfigurationItem(SERIAL_PORT_TITLE, _serialPort, SerialPortConfigured() ? Visibility.Hidden : Visibility.Visible);

            //LaunchTrigger

            var TriggerList = new List<LaunchTriggerMV>();

            // Merges the default trigger list with saved models. For each default entry, in its
            // default order, the saved model of that kind replaces it when present and the default
            // entry is used otherwise, so the list holds exactly one entry per default. Example:
            // with only a Foresight model saved, the Foresight entry is the saved one and every
            // other entry is its default.
            var LaunchTrigs = Defaults.DefaultLaunchTriggers();

            foreach (var LT in LaunchTrigs)
            {
                var HasAdded = false;
                switch (LT.LaunchTrigger)
                {
                    case LaunchTriggers.Uneekor:
                        if (Properties.Settings.Default.UneekorLaunchTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.UneekorLaunchTrigger, true));
                            HasAdded = true;
                        }

                        break;
                    case LaunchTriggers.E6:
                        if (Properties.Settings.Default.E6_LaunchTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.E6_LaunchTrigger, false));
                            HasAdded = true;
                        }
                        break;
                    case LaunchTriggers.SkyTrak:
                        if (Properties.Settings.Default.SkytrakLaunchTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.SkytrakLaunchTrigger, false));
                            HasAdded = true;
                        }
                        break;
                    case LaunchTriggers.Foresight:
                        if (Properties.Settings.Default.ForesightLaunchTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.ForesightLaunchTrigger, false));
                            HasAdded = true;
                        }
                        break;
                    case LaunchTriggers.Microphone:
                        if (Properties.Settings.Default.MicrophoneLaunchTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.MicrophoneLaunchTrigger, false));
                            HasAdded = true;
                        }
                        break;
                    case LaunchTriggers.DrivingRange:
                        if (Properties.Settings.Default.DrivingRangeTrigger != null)
                        {
                            TriggerList.Add(new LaunchTriggerMV(Properties.Settings.Default.DrivingRangeTrigger, false));
                            HasAdded = true;
                        }
                        break;
                }
                if (!HasAdded)
                {
                    TriggerList.Add(new LaunchTriggerMV(LT, false));
                }

            }
           
            // The list view model is shared with Save, which reads each entry's IsSelected to
            // decide which trigger to store.
            _launchMonitor = new LaunchMonitorSelection();
            _launchMonitorListMV = new LaunchTriggersListMV(TriggerList);


            _launchMonitor.DataContext = _launchMonitorListMV;
            _launchMonitor.SelectionMade += _launchMonitor_SelectionMade;

            _launchMonitorSelectionItem = new ConfigurationItem(LAUNCH_MONITOR_SELECTION_TITLE, _launchMonitor, LaunchTriggerConfigured() ? Visibility.Hidden : Visibility.Visible);

            _caddy = new CaddyKeypadConfiguration();
            _caddyKeypadMV = new CaddyKeypadMV(Properties.Settings.Default.CaddyKeypad);
            // Keys is set to the default keypad options right after construction, whatever model
            // was passed in.
            _caddyKeypadMV.Keys = Defaults.DefaultCaddyKeypadOptions();
            _caddy.DataContext = _caddyKeypadMV;
            _caddyItem = new ConfigurationItem(CADDY_KEYPAD_TITLE, _caddy, Visibility.Hidden);

            ConfigurationItems = new ConfigurationItem[] { _generalSettingsItem, _serialPortItem, _launchMonitorSelectionItem, _caddyItem };
        }



        /// <summary>
        /// These are the shortcut paths in the current user's Startup folder and in the all-users
        /// Startup folder; Save creates only the first but deletes both.
        /// </summary>
        public string GALMEREX_STARTUP_SHORTCUT = $"{System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup)}\\GalmeRex.lnk";
        public string GALMEREX_STARTUP_SHORTCUT_ALL_USERS = $"{System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonStartup)}\\GalmeRex.lnk";
        private void _launchMonitor_SelectionMade(object sender)
        {
        }

        private void _serialPort_SerialPortEstablished()
        {
        }

        /// <summary>
        /// Writes every section back to the settings and persists them with a single Save at the
        /// end; until then the assignments live only in memory. The shortcut step runs inside its
        /// own try block. A failure there shows a message box and skips storing the general
        /// settings for this call, but the remaining sections still save.
        /// </summary>
        public void Save()
        {
            //save general settings. 
            try
            {
                //manage the startup shortcut
                if (_generalSettingsMV.AutoStartup)
                {
                    // An existing shortcut is left untouched. Only a missing one is created,
                    // through the Windows Script Host COM object, pointing at galmerex.exe in the
                    // application's base folder.
                    if (!System.IO.File.Exists(GALMEREX_STARTUP_SHORTCUT))
                    {
                        IWshRuntimeLibrary.WshShell WSHShell = new IWshRuntimeLibrary.WshShell();
                        IWshRuntimeLibrary.IWshShortcut Shortcut = (IWshRuntimeLibrary.IWshShortcut)WSHShell.CreateShortcut(GALMEREX_STARTUP_SHORTCUT);
                        Shortcut.Description = "GalmeRex";
                        Shortcut.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        Shortcut.TargetPath = AppDomain.CurrentDomain.BaseDirectory + "galmerex.exe";
                        Shortcut.IconLocation = AppDomain.CurrentDomain.BaseDirectory + "galmerex.ico";
                        Shortcut.Save();
                    }
                }
                else
                {
                    //auto startup is false.  Remove both potential shortcuts.  
                    if (System.IO.File.Exists(GALMEREX_STARTUP_SHORTCUT_ALL_USERS))
                    {
                        System.IO.File.Delete(GALMEREX_STARTUP_SHORTCUT_ALL_USERS);
                    }
                    if (System.IO.File.Exists(GALMEREX_STARTUP_SHORTCUT))
                    {
                        System.IO.File.Delete(GALMEREX_STARTUP_SHORTCUT);
                    }

                }
                // This is reached only after the shortcut step succeeds; the stored model is the
                // same object the view model edited.
                Properties.Settings.Default.GeneralSettings = _generalSettingsMV.Model;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not update the start-up shortcut. " + ex.Message);
            }


            //save serial port
            _serialPortItem.ShowAlert = Visibility.Hidden;
            // Copies the selected port name and the fixed line settings into the model before it
            // is stored.
            _serialPortMV.Save();
            Properties.Settings.Default.SerialPort = _serialPortMV.Model;

            
            //save launch trigger
            var Selected = _launchMonitorListMV.Triggers.Where(t => t.IsSelected).ToList();
            // Exactly one selected entry is required. With none or several, every stored trigger
            // and SelectedLaunchTrigger stay as they were, though the mode alert is still hidden
            // below. Each case stores the entry's model under its kind and records that kind as
            // selected.
            if (Selected.Count == 1)
            {
                var launchMonitor = Selected[0];
                switch (launchMonitor.LaunchMonitor)
                {
                    case LaunchTriggers.Uneekor:
                        Properties.Settings.Default.UneekorLaunchTrigger = (UneekorTriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.Uneekor;
                        break;
                    case LaunchTriggers.E6:
                        Properties.Settings.Default.E6_LaunchTrigger = (E6_TriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.E6;
                        break;
                    case LaunchTriggers.SkyTrak:
                        Properties.Settings.Default.SkytrakLaunchTrigger = (SkytrakTriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.SkyTrak;
                        break;
                    case LaunchTriggers.Foresight:
                        Properties.Settings.Default.ForesightLaunchTrigger = (ForesightTriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.Foresight;
                        break;
                    case LaunchTriggers.Microphone:
                        Properties.Settings.Default.MicrophoneLaunchTrigger = (MicrophoneTriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.Microphone;
                        break;
                    case LaunchTriggers.DrivingRange:
                        Properties.Settings.Default.DrivingRangeTrigger = (DrivingRangeTriggerM)launchMonitor.Model;
                        Properties.Settings.Default.SelectedLaunchTrigger = LaunchTriggers.DrivingRange;
                        break;
                    default:
                        //Nothing selected....  error. 

                        break;
                }
            }

            _launchMonitorSelectionItem.ShowAlert = Visibility.Hidden;

            //save keypad
            Properties.Settings.Default.CaddyKeypad = _caddyKeypadMV.Model;

            // Persists every assignment above to the settings store in one write.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Marks only the driving range entry as selected in the list; nothing is stored until Save
        /// runs, and InitializeViews must have run first.
        /// </summary>
        public void SetToDrivingRangeMode()
        {
            _launchMonitorListMV.SetToDrivingRangeMode();
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Assigns newValue to the backing field and raises one change notice, but only when the
        /// value differs under the type's default equality; an equal value leaves the field and
        /// listeners untouched. If raise is null, the field is still updated. When propertyName is
        /// omitted, the compiler supplies the calling member's name, so a call from a Selected
        /// setter would get "Selected".
        /// </summary>
        public static void MutateVerbose<TField>(
            this System.ComponentModel.INotifyPropertyChanged instance,
            ref TField field,
            TField newValue,
            Action<System.ComponentModel.PropertyChangedEventArgs> raise,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TField>.Default.Equals(field, newValue))
            {
                return;
            }

            field = newValue;
            if (raise != null)
            {
                raise(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
