/*
 * Hosts the main window. On load it either runs the welcome wizard or builds the status view from
 * Global.ConfigVM, loads the message list inside a small dialog, and opens the Configuration
 * dialog from the settings button or the status control. Global.ConfigVM is the shared state: each
 * settings opening replaces it, and every save or wizard completion rebuilds _statusVM and rebinds
 * _status. Keypad presses arrive through ButtonFire or the test buttons and are routed to the
 * matching animation on _status. The tee counter is bound to Global.TeeCountMV.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using System.Threading.Tasks;

using System.Runtime.CompilerServices;
using GalmeRex.UserControls;
using GalmeRex.UserControls.ViewModels;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using GalmeRex.Models.API;
using GalmeRex.Helpers;

namespace GalmeRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Raised after the Configuration dialog saves, before the status view is rebuilt from the
        /// new settings.
        /// </summary>
        public delegate void SettingsSavedEvent(ConfigurationVM pConfigurationVM);
        public event SettingsSavedEvent SettingsSaved;

        /// <summary>
        /// Created once, and bound to _messagesUC only after the loading dialog closes.
        /// </summary>
        MessagesMV _messagesMV = new MessagesMV();
        /// <summary>
        /// Replaced rather than updated each time configuration changes, with _status.DataContext
        /// reassigned to the new instance.
        /// </summary>
        StatusVM _statusVM;

        public MainWindow(Exception pStartupError = null)
        {
            InitializeComponent();

            //Position on the top right corner of the window
            var desktopWorkingArea = System.Windows.SystemParameters.WorkArea;
            // Keeps a 10-unit margin from the top-right of the work area; with a work area right
            // edge of 1920 and a Width of 400, Left becomes 1510.
            this.Left = desktopWorkingArea.Right - (this.Width + 10);
            this.Top = desktopWorkingArea.Top + 10;
            _teeUpCounter.DataContext = Global.TeeCountMV;

            _lblVersion.Content = Global.AppVersion;
        }
        /// <summary>
        /// Chooses the startup path: an invalid license opens the wizard at step 0, a valid but
        /// unconfigured setup opens it at step 1, and otherwise the status view is built directly.
        /// ShowDialog blocks here, and RunStartup(true) runs from WizardComplete instead.
        /// </summary>
        private void DialogHostMain_Loaded(object sender, RoutedEventArgs e)
        {
            if (!Global.ConfigVM.IsLicenseValid)
            {
                WelcomeWizardWindow window = new WelcomeWizardWindow(0);
                window.WizardComplete += _window_RegistrationComplete;
                window.ShowDialog();

            }
            else if(!Global.ConfigVM.IsConfigured)
            {
                WelcomeWizardWindow window = new WelcomeWizardWindow(1);
                window.WizardComplete += _window_RegistrationComplete;
                window.ShowDialog();
            }
            else
            {
                RunStartup();
            }
        }
        private async void DialogHost_Loaded(object o, RoutedEventArgs e)
        {
            // The await resumes only when ProcessBackgroundLoadMessages closes the session, so the
            // messages control gets its DataContext after the list has been filled.
            await DialogHost.Show(new SimpleLoadingSmall(), "DialogHostMessages", (sender, x) => ProcessBackgroundLoadMessages(sender, x));

            _messagesUC.DataContext = _messagesMV;
        }
        private async Task ProcessBackgroundLoadMessages(object sender, DialogOpenedEventArgs eventArgs)
        {
            try
            {
                MessagesResponse responseObj = await GalmeRex.Helpers.API.GetMessages();
                // Internal messages are appended after the fetched ones, so they appear last.
                responseObj.Messages.AddRange(Global.InternalMessages);
                _messagesMV.Messages = responseObj.Messages;
            }
            catch (Exception)
            {
                // Any failure, including a null response, replaces the list with a single error
                // entry instead of leaving it empty.
                List<Message> lst = new List<Message>();
                lst.Add(new GalmeRex.Models.API.Message() { MessageHeader = "Error", Body1 = "Could not load messages" });

                _messagesMV.Messages = lst;

            }

            // Closing the session here is what lets DialogHost_Loaded continue past its await.
            eventArgs.Session.Close(false);
        }
        /// <summary>
        /// When not configured, shows a disconnected status and opens Configuration on the serial
        /// port page. Otherwise it shows a connected status from the saved keypad and launch
        /// trigger. pRunInit is true only from the wizard, and the controller is started only when
        /// a launch trigger is configured.
        /// </summary>
        private async void RunStartup(bool pRunInit = false)
        {
            if (!Global.ConfigVM.IsConfigured)
            {
                _statusVM = new StatusVM();
                _statusVM.CaddyKeypadMV = new CaddyKeypadMV(new CaddyKeypadM()) { IsConnected = false };
                _statusVM.TriggerStatusVM = new TriggerStatusVM() { IsConnected = false, LaunchTrigger = LaunchTriggers.None };
                _status.DataContext = _statusVM;

                Global.ConfigVM.InitializeViews();
                Configuration config = new Configuration(Global.ConfigVM, ConfigurationPages.SerialPort);
                config.SettingsSaved += _config_SettingsSaved;

                await DialogHost.Show(config, "DialogHostMain");
            }
            else
            {
                _statusVM = new StatusVM();
                _statusVM.CaddyKeypadMV = new CaddyKeypadMV(Global.ConfigVM.GetKeypadM()) { IsConnected = true };
                // A missing configured trigger falls back to LaunchTriggers.None.
                _statusVM.TriggerStatusVM = new TriggerStatusVM() { IsConnected = true, LaunchTrigger = Global.ConfigVM.GetConfiguredLaunchTrigger()?.LaunchTrigger ?? LaunchTriggers.None };
                _status.DataContext = _statusVM;

                if(pRunInit && Global.ConfigVM.GetConfiguredLaunchTrigger() != null)
                {
                    Global.InitController();
                }
                

            }

            // Shows exactly one of the connected and disconnected indicators.
            if (Global.IsAPIValidated)
            {
                _connected.Visibility = Visibility.Visible;
                _disconnected.Visibility = Visibility.Collapsed;
            }
            else
            {
                _connected.Visibility = Visibility.Collapsed;
                _disconnected.Visibility = Visibility.Visible;
            }
        }

        private void _window_RegistrationComplete(ConfigurationVM pConfigurationVM)
        {
            // The wizard's view model becomes the shared configuration before startup reads it.
            Global.ConfigVM = pConfigurationVM;
            RunStartup(true);
        }

        private async void _btnSettings_Click(object sender, RoutedEventArgs e)
        {
            // A fresh ConfigurationVM replaces the shared one before the dialog opens, so the
            // dialog does not edit the previous instance.
            Global.ConfigVM = new ConfigurationVM();
            Global.ConfigVM.InitializeViews();
            Configuration config = new Configuration(Global.ConfigVM, ConfigurationPages.SerialPort);
            config.SettingsSaved += _config_SettingsSaved;

            await DialogHost.Show(config, "DialogHostMain");
        }
        private void _config_SettingsSaved(ConfigurationVM pConfigurationVM)
        {
            // Listeners run first. The status view is then rebuilt from Global.ConfigVM rather
            // than from pConfigurationVM, and it is always shown as connected.
            SettingsSaved(pConfigurationVM);

            _statusVM = new StatusVM();
            _statusVM.CaddyKeypadMV = new CaddyKeypadMV(Global.ConfigVM.GetKeypadM()) { IsConnected = true };
            _statusVM.TriggerStatusVM = new TriggerStatusVM() { IsConnected = true, LaunchTrigger = Global.ConfigVM.GetConfiguredLaunchTrigger()?.LaunchTrigger ?? LaunchTriggers.None };
            _status.DataContext = _statusVM;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        { 
            // Test trigger for the mulligan countdown window; its completion event is ignored
            // here.
            var x = new MulliganNotificationWindow();
            x.Show();
            x.DelayedMulliganExecuted += _window_DelayedMulliganExecuted;
        }

        private void _window_DelayedMulliganExecuted()
        {
          //Do nothing
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Test buttons 1 to 4 and 6 each show a keypad notification for one button and play
            // the matching animation on _status; only the button value differs between them.
            KeypadButtonNotificationWindow x = new KeypadButtonNotificationWindow();

            KeypadNotifyMV keypadNotifyMV = new KeypadNotifyMV();
            keypadNotifyMV.Button = CaddyKeypadButtons.Up;
            x.DataContext = keypadNotifyMV;

            x.Show();
            _status.Up_Button_Fire();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            KeypadButtonNotificationWindow x = new KeypadButtonNotificationWindow();

            KeypadNotifyMV keypadNotifyMV = new KeypadNotifyMV();
            keypadNotifyMV.Button = CaddyKeypadButtons.Down;
            x.DataContext = keypadNotifyMV;

            x.Show();
            _status.Down_Button_Fire();
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            KeypadButtonNotificationWindow x = new KeypadButtonNotificationWindow();

            KeypadNotifyMV keypadNotifyMV = new KeypadNotifyMV();
            keypadNotifyMV.Button = CaddyKeypadButtons.Left;

            x.DataContext = keypadNotifyMV;
            
            x.Show();
            _status.Left_Button_Fire();
        }

        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            KeypadButtonNotificationWindow x = new KeypadButtonNotificationWindow();

            KeypadNotifyMV keypadNotifyMV = new KeypadNotifyMV();
            keypadNotifyMV.Button = CaddyKeypadButtons.Right;

            x.DataContext = keypadNotifyMV;

            x.Show();
            _status.Right_Button_Fire();
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            // Unlike the other test buttons, this one goes through Global.Controller rather than
            // calling _status directly.
            Global.Controller.SimulateMulliganButton();
        }

        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            KeypadButtonNotificationWindow x = new KeypadButtonNotificationWindow();

            KeypadNotifyMV keypadNotifyMV = new KeypadNotifyMV();
            keypadNotifyMV.Button = CaddyKeypadButtons.Ball;

            x.DataContext = keypadNotifyMV;

            x.Show();
            _status.Ball_Button_Fire();
        }

        private void _btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void _btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
        }

        private void _btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is held, hence the check; it moves
            // Application.Current.MainWindow.
            if (e.ChangedButton == MouseButton.Left)
                Application.Current.MainWindow.DragMove();
        }
        /// <summary>
        /// Same as the settings button, but opens Configuration at the page the status control
        /// requests.
        /// </summary>
        private async void _status_OpenSettings(ConfigurationPages pSettingItem)
        {
            Global.ConfigVM = new ConfigurationVM();
            Global.ConfigVM.InitializeViews();
            Configuration config = new Configuration(Global.ConfigVM, pSettingItem);
            config.SettingsSaved += _config_SettingsSaved;

            await DialogHost.Show(config, "DialogHostMain");
        }

        /// <summary>
        /// Public entry point for keypad presses; values without a case are ignored.
        /// </summary>
        public void ButtonFire(CaddyKeypadButtons pButton)
        {
            switch (pButton)
            {
                case CaddyKeypadButtons.Up:
                    _status.Up_Button_Fire();
                    break;
                case CaddyKeypadButtons.Down:
                    _status.Down_Button_Fire();
                    break;
                case CaddyKeypadButtons.Left:
                    _status.Left_Button_Fire();
                    break;
                case CaddyKeypadButtons.Right:
                    _status.Right_Button_Fire();
                    break;
                case CaddyKeypadButtons.Mulligan:
                    _status.Mulligan_Button_Fire();
                    break;
                case CaddyKeypadButtons.Ball:
                    _status.Ball_Button_Fire();
                    break;
            }
        }

        private void _btnAddTeeCount_Click(object sender, RoutedEventArgs e)
        {
            Global.TeeCountMV.AddTeeCount(1);
        }
    }
}
