/*
 * Wraps a GeneralSettingsM for binding, substituting the defaults when none is saved. AutoStartup
 * reads and writes through to that model and raises its change notice, and ConfigurationVM.Save
 * stores the model back.
 */
using GalmeRex.Models;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls.ViewModels
{
    public class GeneralSettingsMV : ViewModelBase
    {
        public GeneralSettingsM Model { get; set; }

        public GeneralSettingsMV(GeneralSettingsM pModel)
        {
            if (pModel != null)
            {
                this.Model = pModel;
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
