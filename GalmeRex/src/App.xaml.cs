/*
 * Starts the tray application, loads the saved tee-up count and starts the controller. When a
 * license and a configuration both exist, it first validates the license online and only then
 * starts the controller. Otherwise it opens the settings window, and the controller starts when
 * the settings are saved. ValidateLicense must finish before GetTeeUpCount, because the cloud
 * usage lookup needs the RegistrationID it stores. The tee count lives in Global.TeeCountMV and
 * starts as the larger of the file value and the cloud value. On exit it is written back to the
 * maintenance file and submitted as usage.
 */
using Hardcodet.Wpf.TaskbarNotification;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using GalmeRex.Helpers;
using GalmeRex.Models.API;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex {
    public partial class App : Application {
        private TaskbarIcon notifyIcon;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Set when the App is constructed. OnExit subtracts it from the exit time to report the
        /// session length with the usage data.
        /// </summary>
        private DateTime _startTime = DateTime.Now;

        protected override async void OnStartup(StartupEventArgs e) {
            base.OnStartup(e);
            this.notifyIcon = (TaskbarIcon)FindResource("galmerex");
            Global.ConfigVM = new ConfigurationVM();
            Global.TeeCountMV = new TeeCountMV();

            // Without a valid license or a configuration, the count is loaded from the file only
            // and no API call is made. The settings window is shown, and the controller starts
            // later through SettingsSaved.
            if (Global.ConfigVM.IsLicenseValid == false || Global.ConfigVM.IsConfigured == false) {
                GetTeeUpCount();
                var main = new MainWindow();
                main.SettingsSaved += _main_SettingsSaved;
                Application.Current.MainWindow = main;
                Application.Current.MainWindow.Show();
            }
            else {



                // The await matters here: the cloud usage lookup runs only when validation
                // succeeded, and it uses the RegistrationID that ValidateLicense stores.
                GetTeeUpCount(await ValidateLicense(Global.ConfigVM.SerialNumber));

                RunProgram();
            }
        }

        /// <summary>
        /// This is async void and is not awaited, so callers do not wait for TeeCount to be set.
        /// Failures are reported through Global.InternalMessages rather than thrown.
        /// </summary>
        private async void GetTeeUpCount(bool pAttemptAPI = false) {
            int fromAPI = 0;
            try {
                string data;
                if (pAttemptAPI) {
                    try {
                        fromAPI = (await API.GetUsage(Global.RegistrationID)).ShotCount;

                    }
                    catch (Exception ex) {
                        Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",MessageBody = "Could not sync with Tee Lynx cloud. " + ex.Message });
                    }
                }
                // Creating the folder first means a missing file raises FileNotFoundException. The
                // handler below catches that and creates the file with the cloud count.
                Directory.CreateDirectory(Path.GetDirectoryName(Global.MaintenanceFilePath));
                data = File.ReadAllText(Global.MaintenanceFilePath);

                if (data.Length > 0) {
                    var strings = data.Split(new char[] { '|' });
                    if (strings.Length > 0) {
                        string cStr = strings[0];
                        int local = 0;
                        // If the parse fails, local is 0, so the cloud value wins. For example, a
                        // file of "abc" with a cloud count of 150 gives 150, and with no cloud
                        // call it gives 0.
                        if (int.TryParse(cStr,out local) == false) {
                            Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",MessageBody = "Could not load the tee up count. Your maintenance schedule may be disrupted." });
                        }
                        // The larger count wins. File "120" with cloud 150 gives 150; file "200"
                        // with cloud 150 gives 200. An empty file leaves TeeCount untouched.
                        Global.TeeCountMV.TeeCount = fromAPI > local ? fromAPI : local;

                    }
                }
            }
            catch (FileNotFoundException) {
                try {
                    File.WriteAllText(Global.MaintenanceFilePath,fromAPI.ToString());
                    Global.TeeCountMV.TeeCount = fromAPI;
                }
                catch (Exception e2) {
                    Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",MessageBody = "Could not load the tee up count. Your maintenance schedule may be disrupted. " + e2.Message });
                }
            }
            catch (Exception e1) {
                Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",MessageBody = "Could not load the tee up count. Your maintenance schedule may be disrupted. " + e1.Message });
            }
        }

        /// <summary>
        /// Returns true only when the API reports LicenseStatus 1. Any other status, or an
        /// exception, clears IsAPIValidated and resets RegistrationID to -1, and OnExit treats -1
        /// as "skip usage submission".
        /// </summary>
        private async Task<bool> ValidateLicense(string pSerialNumber) {
            try {
                var lic = await API.ValidateRegistration(Global.ConfigVM.SerialNumber);
                if (lic.LicenseStatus == 1) {
                    Global.IsAPIValidated = true;
                    Global.RegistrationID = lic.ID;
                    return true;
                }
                else {
                    Global.IsAPIValidated = false;
                    Global.RegistrationID = -1;
                }

            }
            catch (Exception e) {
                Global.IsAPIValidated = false;
                Global.RegistrationID = -1;
                Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",Body1 = "Could not valide your copy of GalmeRex. " + e.Message });
            }
            if (Global.IsAPIValidated == false) {
                Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",Body1 = "Could not valide your copy of GalmeRex. Please ensure that you have an internet connection in order for GalmeRex to continue operating." });
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the controller from the saved configuration, but only when a launch trigger has
        /// been chosen.
        /// </summary>
        void _main_SettingsSaved(ConfigurationVM pConfigurationVM) {
            if (Global.ConfigVM.GetConfiguredLaunchTrigger() != null) {
                Global.InitController();

            }
        }

        /// <summary>
        /// The count is written to the file before the upload, so it is kept even if the upload
        /// fails. The upload waits at most 5 seconds. All errors are swallowed so the tray icon is
        /// still disposed.
        /// </summary>
        protected override void OnExit(ExitEventArgs e) {
            try {
                File.WriteAllText(Global.MaintenanceFilePath,Global.TeeCountMV.TeeCount.ToString());
                if (Global.RegistrationID != -1) {
                    var diff = DateTime.Now - _startTime;
                    try {
                        Task.Run(() => API.SubmitUsage(Global.RegistrationID,Global.TeeCountMV.TeeCount,Global.ConfigVM.GetConfiguredLaunchTrigger()?.Name,diff)).Wait(TimeSpan.FromSeconds(5));
                    }
                    catch (Exception) {
                    }
                }

            }
            catch (Exception) {
            }
            this.notifyIcon.Dispose();
            base.OnExit(e);
        }

        private void RunProgram() {
            if (Global.ConfigVM.GetConfiguredLaunchTrigger() != null) {
                Global.InitController();
            }
        }
        private void StopProgram() {
            if (Global.Controller != null) {
                Global.Controller.Stop();
                Global.Controller = null;
            }
        }
    }
}
