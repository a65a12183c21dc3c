/*
 * One entry in the configuration pages: a fixed name and content object, plus an alert visibility
 * that raises PropertyChanged when it is set.
 */
using System.Windows;

namespace GalmeRex.UserControls.ViewModels
{
    public class ConfigurationItem : ViewModelBase
    {
        private Visibility _showAlert;

        public ConfigurationItem(string pName, object pContent, Visibility pShowAlert)
        {
            Name = pName;
            Content = pContent;
            // Sets the field directly, so no notification fires for the starting value.
            _showAlert = pShowAlert;
        }

        public string Name { get; }

        public object Content { get; }

        public Visibility ShowAlert
        {
            get { return _showAlert; }
            set { _showAlert = value; NotifyPropertyChanged("ShowAlert"); }
        }
    }
}
