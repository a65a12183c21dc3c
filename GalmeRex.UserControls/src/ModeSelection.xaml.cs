/*
 * Asks whether to run in simulator or driving range mode and reports the answer through
 * ModeSelectionComplete when Next is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for ModeSelection.xaml
    /// </summary>
    public partial class ModeSelection : UserControl
    {
        #region Constructors
        public ModeSelection()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Declarations
        public delegate void ModeSelectionCompleteEvent(bool pIsSimulator);
        public event ModeSelectionCompleteEvent ModeSelectionComplete;
        #endregion

        #region Event Handlers

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Comparing the nullable IsChecked with true treats unchecked and indeterminate alike,
            // so anything but a checked simulator option reports false.
            if (_btnSim.IsChecked == true)
            {
                ModeSelectionComplete(true);
            }
            else
            {
                ModeSelectionComplete(false);
            }
        }
      
        private void Simulator_Checked(object sender, RoutedEventArgs e)
        {
            // Next becomes usable once either mode is checked and is not disabled again here.
            _btnNext.IsEnabled = true;
        }

        private void DrivingRange_Checked(object sender, RoutedEventArgs e)
        {
            _btnNext.IsEnabled = true;
        }
        #endregion
    }
}
