/*
 * Shows a topmost, centred countdown before a mulligan runs. A one-second DispatcherTimer counts
 * _timeLeft down on a label and then swaps to an executing label. When the storyboard completes,
 * the window raises DelayedMulliganExecuted and closes, unless IsCancelled was set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalmeRex
{
    /// <summary>
    /// Interaction logic for MulliganNotificationWindow.xaml
    /// </summary>
    public partial class MulliganNotificationWindow : Window
    {
        public delegate void DelayedMulliganExecutedEvent();
        public event DelayedMulliganExecutedEvent DelayedMulliganExecuted;

        private int _timeLeft = 3;
        
        public MulliganNotificationWindow()
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Topmost = true;

            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += Timer_Tick;
            timer.Start();
            // Stops the timer when the window closes, so ticks do not keep updating a closed
            // window.
            this.Closed += (sender, e) => timer.Stop();
            
            InitializeComponent();

        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _timeLeft--;

            // Starting from 3, the first two ticks show 2 and then 1; the third tick reaches 0 and
            // swaps the labels.
            if (_timeLeft < 1)
            {
                _lblTimer.Visibility = Visibility.Hidden;
                _lblExecuting.Visibility = Visibility.Visible;

            }
            else
            {
                _lblTimer.Content = _timeLeft.ToString();
            }
        }

        public bool IsCancelled { get; set; }


        private void Storyboard_Completed(object sender, EventArgs e)
        {
            if (!IsCancelled)
            {
                DelayedMulliganExecuted();
                this.Close();
            }
        }
    }
}
