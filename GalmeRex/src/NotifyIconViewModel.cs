/*
 * Supplies the tray icon's show, hide and exit commands. Each getter returns a new
 * DelegateCommand, and the show and hide commands are enabled according to whether
 * Application.MainWindow is set.
 */
using Hardcodet.Wpf.TaskbarNotification;
using System.Windows;
using System.Windows.Input;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex {
    public class NotifyIconViewModel {
        public ICommand ShowWindowCommand {
            get {
                return new DelegateCommand() {
                    CanExecuteFunc = () => Application.Current.MainWindow == null,
                    CommandAction = () => {

                        // A new settings window is created each time. Saving in it restarts the
                        // controller the same way App does at first launch.
                        var main = new MainWindow();
                        main.SettingsSaved += _main_SettingsSaved;
                        Application.Current.MainWindow = main;
                        Application.Current.MainWindow.Show();


                    }
                };
            }
        }


        /// <summary>
        /// Restarts the controller only if the saved configuration has a launch trigger.
        /// </summary>
        void _main_SettingsSaved(ConfigurationVM pConfigurationVM) {
            if (Global.ConfigVM.GetConfiguredLaunchTrigger() != null) {
                Global.InitController();

            }
        }

        void _controller_ButtonPressNotify(Models.enums.CaddyKeypadButtons button) {
        }

        void _controller_BallLaunched() {
        }

        public ICommand HideWindowCommand {
            get {
                return new DelegateCommand {
                    CommandAction = () => Application.Current.MainWindow.Close(),
                    CanExecuteFunc = () => Application.Current.MainWindow != null
                };
            }
        }
        public ICommand ExitApplicationCommand {
            get {
                return new DelegateCommand {
                    CommandAction = () => Application.Current.Shutdown()
                };
            }
        }
    }
}
