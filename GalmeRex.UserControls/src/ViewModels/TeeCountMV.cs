/*
 * Tracks tee counts and a pausable session clock for display. StartTimer and PauseTime keep
 * elapsed time as the sum of earlier running stretches plus the current one, while a one-second
 * timer refreshes ElapsedTime. AddTeeCount starts the clock on the very first tee. ResetTime
 * zeroes the clock and the session count but keeps the running total TeeCount.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace GalmeRex.UserControls.ViewModels
{
    public class TeeCountMV : ViewModelBase
    {
        public TeeCountMV()
        {
            ElapsedTime = "00:00:00";
            PlayVisible = Visibility.Visible;
            PauseVisible = Visibility.Collapsed;
        }



        System.Timers.Timer _timer;
        /// <summary>
        /// _startTime marks the start of the current running stretch; _elapsedBeforePause
        /// accumulates every finished stretch.
        /// </summary>
        DateTime _startTime = DateTime.Now;
        TimeSpan _elapsedBeforePause;

        public void StartTimer()
        {
            // Restarting from now means time spent paused is never counted; the timer is created
            // once and reused.
            _startTime = DateTime.Now;
            if (_timer == null)
            {
                _timer = new System.Timers.Timer(1000);
                _timer.Elapsed += _timer_Elapsed;
            }
            _timer.Start();
            PlayVisible = Visibility.Collapsed;
            PauseVisible = Visibility.Visible;
            NotifyPropertyChanged("PlayVisible");
            NotifyPropertyChanged("PauseVisible");
        }


        public void PauseTime()
        {
            _timer.Stop();
            _elapsedBeforePause += DateTime.Now - _startTime;
            PlayVisible = Visibility.Visible;
            PauseVisible = Visibility.Collapsed;
            NotifyPropertyChanged("PlayVisible");
            NotifyPropertyChanged("PauseVisible");
        }

        public void ResetTime()
        {
            // Does not stop the timer: if it is running, the next tick counts from now.
            _startTime = DateTime.Now;
            _elapsedBeforePause = TimeSpan.Zero;
            ElapsedTime = "00:00:00";
            NotifyPropertyChanged("ElapsedTime");
            _sessionTeeCount = 0;
            NotifyPropertyChanged("SessionTeeCountFormatted");

        }

        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread each second and uses the tick's SignalTime. Example:
            // started at 10:00:00 and paused at 10:01:30 adds 90 seconds; resumed at 10:05:00, the
            // tick at 10:05:30 shows 00:02:00.
            ElapsedTime = (_elapsedBeforePause + (e.SignalTime - _startTime)).ToString(@"hh\:mm\:ss");
            NotifyPropertyChanged("ElapsedTime");
        }

        public string ElapsedTime { get; set; }

        public Visibility PlayVisible { get; set; }
        public Visibility PauseVisible { get; set; }

        int _teeCount;
        public int TeeCount {
            get { return _teeCount; }
            set { _teeCount = value; NotifyPropertyChanged("TeeCount"); NotifyPropertyChanged("TeeCountFormatted"); }
        }

        public string TeeCountFormatted {
            // n0 groups thousands with no decimals under the current culture, e.g. 1234 becomes
            // 1,234 where a comma separates groups.
            get { return string.Format("{0:n0}", TeeCount); }
        }
        int _sessionTeeCount;
        public int SessionTeeCount {
            get { return _sessionTeeCount; }
            set { _sessionTeeCount = value; NotifyPropertyChanged("SessionTeeCount"); NotifyPropertyChanged("SessionTeeCountFormatted"); }
        }

        public string SessionTeeCountFormatted {
            get { return string.Format("{0:n0}", _sessionTeeCount); }
        }
        public void AddTeeCount(int pIncrease = 1)
        {
            // Only the first call ever starts the clock; after a pause, adding tees does not
            // resume it.
            if (_timer == null)
            {
                StartTimer();
            }
            TeeCount += pIncrease;
            SessionTeeCount += pIncrease;
        }

    }
}
