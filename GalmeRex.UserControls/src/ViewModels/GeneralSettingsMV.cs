using GalmeRex.Models;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls.ViewModels
{
    public class GeneralSettingsMV : ViewModelBase
    {
        public GeneralSettingsM Model { get; set; }

        public GeneralSettingsMV(GeneralSettingsM _model)
        {
            if (_model != null)
            {
                this.Model = _model;
            } else
            {
                this.Model = Defaults.DefaultGeneralSettings();
            }
        }

        public bool AutoStartup
        {
            get { return Model.AutoStartup; }
            set { Model.AutoStartup = value; NotifyPropertyChanged("AutoStartup"); }
        }
    }
}
