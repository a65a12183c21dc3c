/*
 * Code-behind for the tee-up counter. Its play, pause and reset buttons call StartTimer, PauseTime
 * and ResetTime on the TeeCountMV that must be its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for TeeUpCounter.xaml
    /// </summary>
    public partial class TeeUpCounter : UserControl
    {
        public TeeUpCounter()
        {
            InitializeComponent();
        }

        #region Events Button Click

        /// <summary>
        /// A DataContext of any other type makes this cast throw.
        /// </summary>
        private void _btnPlay_Click(object sender, RoutedEventArgs e)
        {
            ((TeeCountMV)DataContext).StartTimer();
        }

        private void _btnPause_Click(object sender, RoutedEventArgs e)
        {
            ((TeeCountMV)DataContext).PauseTime();
        }

        private void _btnReset_Click(object sender, RoutedEventArgs e)
        {
            ((TeeCountMV)DataContext).ResetTime();
        }

        #endregion
    }
}
