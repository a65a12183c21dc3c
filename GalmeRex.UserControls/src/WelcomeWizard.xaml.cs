/*
 * Runs first-start setup in three steps, shown one at a time by SetIndex: registration, mode
 * selection, then configuration. A successful licence activation moves to step 1. Choosing a mode
 * builds a ConfigurationVM, switched to driving range mode unless the simulator was chosen, and
 * hosts a Configuration opened on its serial port page before moving to step 2. Saving those
 * settings raises RegistrationComplete with the view model.
 */
using System.Windows;
using System.Windows.Controls;
using GalmeRex.Models.enums;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for WelcomeWizard.xaml: registration (index 0), mode (index 1), then the configuration.
    /// </summary>
    public partial class WelcomeWizard : UserControl
    {
        #region Member Vars
        RegistrationMV _registrationMV = new RegistrationMV();
        #endregion

        #region Constructors
        public WelcomeWizard()
        {
            InitializeComponent();
            _registration.DataContext = _registrationMV;
        }
        #endregion

        #region Event Declarations
        public delegate void RegistrationCompleteEvent(ConfigurationVM pConfigurationVM);
        public event RegistrationCompleteEvent RegistrationComplete;
        #endregion

        #region Methods
        /// <summary>
        /// Any index other than 0 to 2 collapses all three views.
        /// </summary>
        public void SetIndex(int pIndex)
        {
            _registration.Visibility = pIndex == 0 ? Visibility.Visible : Visibility.Collapsed;
            _modeSelection.Visibility = pIndex == 1 ? Visibility.Visible : Visibility.Collapsed;
            _configuration.Visibility = pIndex == 2 ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion

        #region Event Handlers
        private async void _btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // A false result leaves the registration step on screen.
            if (await _registrationMV.ActivateLicense())
            {
                SetIndex(1);
            }
        }

        private void _modeSelection_ModeSelectionComplete(bool pIsSimulator)
        {
            ConfigurationVM configurationVM = new ConfigurationVM();
            configurationVM.InitializeViews();
            if (!pIsSimulator)
            {
                configurationVM.SetToDrivingRangeMode();
            }

            Configuration configuration = new Configuration(configurationVM, ConfigurationPages.SerialPort);
            // RegistrationComplete is invoked without a null check, so it needs a subscriber
            // before the settings are saved.
            configuration.SettingsSaved += (pConfigurationVM) => RegistrationComplete(pConfigurationVM);
            _configuration.Content = configuration;
            SetIndex(2);
        }
        #endregion
    }
}
