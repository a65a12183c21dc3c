/*
 * Groups the trigger status and caddy keypad view models so one status view can bind both;
 * replacing either raises its change notice.
 */
using System.Windows;

namespace GalmeRex.UserControls.ViewModels
{
    public class StatusVM : ViewModelBase
    {
        TriggerStatusVM _triggerStatusVM;
        public TriggerStatusVM TriggerStatusVM
        {
            get { return _triggerStatusVM; }
            set { _triggerStatusVM = value; NotifyPropertyChanged("TriggerStatusVM"); }
        }

        CaddyKeypadMV _caddyKeypadMV;
        public CaddyKeypadMV CaddyKeypadMV
        {
            get { return _caddyKeypadMV; }
            set { _caddyKeypadMV = value; NotifyPropertyChanged("CaddyKeypadMV"); }
        }


    }
}
