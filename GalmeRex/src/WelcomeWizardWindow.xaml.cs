/*
 * A setup wizard window that hosts the wizard control and can start at a given step. It reports
 * the finished configuration through WizardComplete and then closes itself.
 */
using System.Windows;
using System.Windows.Input;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex {
    public partial class WelcomeWizardWindow : Window {
        public delegate void WizardCompleteEvent(ConfigurationVM pConfigurationVM);
        public event WizardCompleteEvent WizardComplete;
        public WelcomeWizardWindow(int pIndex = 0) {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Only positive indices are passed to the wizard; 0 or a negative index keeps its
            // initial step.
            if (pIndex > 0) {
                _wizard.SetIndex(pIndex);
            }


        }

        private void _btnMinimize_Click(object sender,RoutedEventArgs e) {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left mouse button on the grid.
        /// </summary>
        private void Grid_MouseDown(object sender,MouseButtonEventArgs e) {
            if (e.ChangedButton == MouseButton.Left) {
                DragMove();
            }
        }

        void _wizard_RegistrationComplete(ConfigurationVM pConfigurationVM) {
            // Subscribers receive the configuration before the window closes. The event has no
            // null check, so a subscriber must be attached.
            WizardComplete(pConfigurationVM);
            Close();
        }
    }
}
