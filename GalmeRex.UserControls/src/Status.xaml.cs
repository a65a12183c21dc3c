/*
 * Code-behind for the status panel. Each *_Button_Fire method passes a keypad press on to the
 * inner keypad status control, which shows that button firing. Two paths ask for a settings page
 * through OpenSettings: the keypad status control's own request opens the Keypad page, and the
 * launch monitor settings button opens the LaunchTrigger page.
 */
using System.Windows;
using System.Windows.Controls;
using GalmeRex.Models.enums;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for Status.xaml: the keypad's and the launch monitor's status.
    /// </summary>
    public partial class Status : UserControl
    {
        #region Constructors

        public Status()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Declarations

        /// <summary>
        /// Subscribers receive the configuration page to show; with no subscriber, the request is
        /// dropped.
        /// </summary>
        public delegate void OpenSettingsEvent(ConfigurationPages pPage);
        public event OpenSettingsEvent OpenSettings;

        #endregion

        #region Button Fire Animations

        public void Up_Button_Fire()
        {
            _keypadStatus.Up_Button_Fire();
        }

        public void Down_Button_Fire()
        {
            _keypadStatus.Down_Button_Fire();
        }

        public void Left_Button_Fire()
        {
            _keypadStatus.Left_Button_Fire();
        }

        public void Right_Button_Fire()
        {
            _keypadStatus.Right_Button_Fire();
        }

        public void Mulligan_Button_Fire()
        {
            _keypadStatus.Mulligan_Button_Fire();
        }

        public void Ball_Button_Fire()
        {
            _keypadStatus.Ball_Button_Fire();
        }

        #endregion

        #region Event Handlers

        private void _keypadStatus_OpenSettings()
        {
            OpenSettings?.Invoke(ConfigurationPages.Keypad);
        }

        private void _btnLaunchMonitorSettings_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings?.Invoke(ConfigurationPages.LaunchTrigger);
        }

        #endregion
    }
}
