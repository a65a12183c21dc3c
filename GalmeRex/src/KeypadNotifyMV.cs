/*
 * A bindable view model for the keypad toast, holding the pressed button and the text to display.
 */
using GalmeRex.Models.enums;
using System.ComponentModel;

namespace GalmeRex {
    public class KeypadNotifyMV : INotifyPropertyChanged {
        #region members
        private CaddyKeypadButtons _button;
        private string _display;
        #endregion
        #region event
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region properties
        public CaddyKeypadButtons Button {
            get { return _button; }
            // PropertyChanged is raised on every assignment, even when the value is unchanged.
            // Global sets both properties in an object initializer before the window is shown.
            set {
                _button = value;
                NotifyPropertyChanged("Button");
            }
        }
        public string Display {
            get { return _display; }
            set {
                _display = value;
                NotifyPropertyChanged("Display");
            }
        }
        #endregion
    }
}
