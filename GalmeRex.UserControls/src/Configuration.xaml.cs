/*
 * Hosts the settings pages, bound to a ConfigurationVM given by the caller and opened on a chosen
 * page. Saving calls the view model's Save, raises SettingsSaved with the DataContext and shows a
 * snackbar message. Closing raises Close, which the constructor wires to close the enclosing
 * MaterialDesign dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using GalmeRex.Models.enums;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for Configuration.xaml
    /// </summary>
    public partial class Configuration
    {
        ConfigurationVM configurationVM;

        public Configuration(ConfigurationVM configurationVM, ConfigurationPages pSelectedPage = ConfigurationPages.General)
        {
            InitializeComponent();

            this.configurationVM = configurationVM;
            this.DataContext = configurationVM;
            
            // The enum's numeric value is used as the list index, so the order of
            // ConfigurationPages must match the order of the page list items.
            ConfigurationItemsListBox.SelectedIndex = (int)pSelectedPage;      
            // Subscribing here means Close always has at least this handler, so raising it from
            // the close button closes the DialogHost showing this control.
            Close += () => DialogHost.CloseDialogCommand.Execute(null, this);
        }

        #region Event Declarations

        public delegate void SettingsSavedEvent(ConfigurationVM pConfigurationVM);
        public event SettingsSavedEvent SettingsSaved;

        public class SettingsSavedEventArgs : EventArgs
        {
            public SettingsSavedEventArgs()
            {
            }
        }

        public delegate void SettingsCloseEvent();
        public event SettingsCloseEvent Close;

        #endregion

        #region Events Button Mouse Clicked

        private void _btnCloseSettings_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        
        private void _btnSaveSettings_Click(object sender, RoutedEventArgs e)
        {
            configurationVM.Save();
            SettingsSaved((ConfigurationVM)DataContext);
            DisplaySaveChangesMessage();
        }

        private void DisplaySaveChangesMessage()
        {
            // The true argument to Enqueue marks the message as never a duplicate, so each save
            // shows it again even if the previous one is still queued or showing.
            var messageQueue = SnackbarSettings.MessageQueue;
            var message = "Settings Saved";
            
            //the message queue can be called from any thread
            Task.Factory.StartNew(() => messageQueue.Enqueue(message, true));
        }


        private void UIElement_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Walks from the element holding mouse capture up through its visual parents and stops
            // at the first ScrollBar, or at the root when there is none.
            for (var parentDependencyObject = Mouse.Captured as DependencyObject; parentDependencyObject != null; parentDependencyObject = VisualTreeHelper.GetParent(parentDependencyObject))
            {
                if (parentDependencyObject is ScrollBar)
                {
                    return;
                }
            }
        }

        #endregion
    }
}
