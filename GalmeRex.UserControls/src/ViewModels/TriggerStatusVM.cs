/*
 * Holds the connection state and trigger kind for a status display, turning the single IsConnected
 * flag into two complementary visibilities.
 */
using System.Windows;
using GalmeRex.Models;
using GalmeRex.Models.enums;

namespace GalmeRex.UserControls.ViewModels
{
    public class TriggerStatusVM : ViewModelBase
    {
        bool _isConnected;
        public bool IsConnected {
            get { return _isConnected; }
            // Raises notices for Connected and Disconnected, the derived values a view binds to,
            // rather than for IsConnected itself.
            set { _isConnected = value; NotifyPropertyChanged("Connected"); NotifyPropertyChanged("Disconnected"); }
        }

        /// <summary>
        /// Visible when connected. Disconnected is the exact opposite, and both use Collapsed so
        /// the hidden element takes no space.
        /// </summary>
        public Visibility Connected
        {
            get {
                if (!_isConnected)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        public Visibility Disconnected
        {
            get {
                if (_isConnected)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        LaunchTriggers _launchTrigger;
        public LaunchTriggers LaunchTrigger
        {
            get { return _launchTrigger; }
            set { _launchTrigger = value; NotifyPropertyChanged("LaunchTrigger");  }
        }
    }
}
