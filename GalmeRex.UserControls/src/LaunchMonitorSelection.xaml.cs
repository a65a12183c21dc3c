/*
 * Lets the user pick a launch monitor from a list of LaunchTriggerMV items and reports the pick
 * through SelectionMade. Choosing the Uneekor entry first shows an UneekorConfig dialog, bound to
 * a new UneekorConfigVM over that trigger's model. It raises SelectionMade only after that dialog
 * closes, while any other entry raises it at once.
 */
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using GalmeRex.UserControls.LaunchTriggerConfig;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for LaunchMonitorSelection.xaml
    /// </summary>
    public partial class LaunchMonitorSelection : UserControl
    {
        #region Constructors
        public LaunchMonitorSelection()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Declarations
        public delegate void SelectionMadeEvent(object sender);
        public event SelectionMadeEvent SelectionMade;
        #endregion

        #region Event Handlers

        private async void RadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            //the saved choice, checked while the list loads, is no new selection
            if (!IsLoaded)
            {
                return;
            }
            LaunchTriggerMV launchTrigger = (LaunchTriggerMV)((RadioButton)sender).DataContext;

            if (launchTrigger.LaunchMonitor == LaunchTriggers.Uneekor)
            {
                UneekorConfigVM uneekorVM = new UneekorConfigVM();

                uneekorVM.UneekorTriggerM = (UneekorTriggerM)launchTrigger.Model;

                LaunchTriggerConfig.UneekorConfig uneekorConfig = new LaunchTriggerConfig.UneekorConfig();
                uneekorConfig.DataContext = uneekorVM;

                // The identifier must match the DialogHost declared in this control's XAML,
                // spelling included; awaiting Show holds back SelectionMade until the dialog is
                // closed.
                await DialogHost.Show(uneekorConfig, "DialogHostLaunchMontiorSelection");

                SelectionMade(sender);
            }
            else
            {
                SelectionMade(sender);
            }
        }

        /// <summary>
        /// Opens the same Uneekor settings dialog that selecting the entry does, but raises no
        /// SelectionMade, so settings can be edited without changing the selection; other monitors
        /// do nothing here.
        /// </summary>
        private async void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            LaunchTriggerMV launchTrigger = (LaunchTriggerMV)((Button)sender).DataContext;

            if (launchTrigger.LaunchMonitor == LaunchTriggers.Uneekor)
            {
                UneekorConfigVM uneekorVM = new UneekorConfigVM();

                uneekorVM.UneekorTriggerM = (UneekorTriggerM)launchTrigger.Model;

                LaunchTriggerConfig.UneekorConfig uneekorConfig = new LaunchTriggerConfig.UneekorConfig();
                uneekorConfig.DataContext = uneekorVM;

                await DialogHost.Show(uneekorConfig, "DialogHostLaunchMontiorSelection");
            }
        }

        #endregion
    }
}
