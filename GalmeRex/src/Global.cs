/*
 * Holds application-wide state shared by App, the controller and the view models: configuration,
 * the active controller, license results, the tee count and queued user messages. InitController
 * swaps in a new controller built from the configuration. Its launch events feed a debounced tee
 * count, and its keypad events feed a toast window.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using GalmeRex.Models;
using GalmeRex.Monitors;
using System.Media;
using System.IO;
using GalmeRex.UserControls;
using System.IO.Pipes;
using System.Windows;
using GalmeRex.UserControls.ViewModels;
using GalmeRex.Models.API;
using System.Windows.Threading;
using Hardcodet.Wpf.TaskbarNotification;
using GalmeRex.Models.enums;

namespace GalmeRex
{
    public static class Global
    {
        public static ConfigurationVM ConfigVM { get; set; }
        public static GalmeRexController Controller { get; set; }
        /// <summary>
        /// -1 means there is no validated registration; OnExit skips usage submission in that case.
        /// </summary>
        public static int RegistrationID { get; set; } = -1;
        public static bool IsAPIValidated { get; set; }

        public static TeeCountMV TeeCountMV { get; set; }

        /// <summary>
        /// Errors from startup, licensing and the controller are appended here for display instead
        /// of being thrown.
        /// </summary>
        public static List<Message> InternalMessages = new List<Message>();

        /// <summary>
        /// Set when Global is first used, so a launch within 5 seconds of that moment is not
        /// counted.
        /// </summary>
        private static DateTime _lastLaunchTime = DateTime.Now;

        /// <summary>
        /// Shows a toast for each key press. When Application.MainWindow is a MainWindow, the
        /// button is forwarded to it as well.
        /// </summary>
        public static void ButtonPressNotify(CaddyKeypadButtons button,string pDisplay)
        {
            KeypadButtonNotificationWindow window = new KeypadButtonNotificationWindow();
            window.DataContext = new KeypadNotifyMV { Button = button,Display = pDisplay };
            window.Show();
            (Application.Current.MainWindow as MainWindow)?.ButtonFire(button);
        }

        /// <summary>
        /// Lives under the machine-wide CommonApplicationData folder, so the count is shared by all
        /// users of the PC.
        /// </summary>
        public static string MaintenanceFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\FenveLin\\GalmeRex\\", "GalmeRex.dat");

        /// <summary>
        /// Gets the app version, in the format "v0.0.00" where "00" is 2-digit, zero-padded build number.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                // For version 1.4.7 this gives "v1.4.07"; builds of 10 and above are not padded,
                // for example "v1.4.123".
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("v{0}.{1}.{2}",
                    version.Major,
                    version.Minor,
                    version.Build.ToString().PadLeft(2, '0'));
            }
        }

        public static void InitController()
        {
            // The old controller is stopped first, so its serial port is closed before the new
            // controller opens one.
            if (Controller != null)
            {
                Controller.Stop();
            }
            Controller = new GalmeRexController(ConfigVM.GetSerialPortM(), ConfigVM.GetKeypadM(), ConfigVM.GetConfiguredLaunchTrigger());
            Controller.BallLaunched += Controller_BallLaunched;
            Controller.ButtonPressNotify += Controller_ButtonPressNotify;
            Controller.Start();
        }

        private static void Controller_ButtonPressNotify(CaddyKeypadButtons button, string pDisplay)
        {
            Global.ButtonPressNotify(button,pDisplay);
        }

        

        /// <summary>
        /// Counts a launch only if more than 5 seconds have passed since the last counted one, and
        /// only counted launches reset the timer. With a count at t=10 s, a launch at t=13 s is
        /// dropped and one at t=16 s is counted.
        /// </summary>
        private static void Controller_BallLaunched()
        {
            
            var diff = DateTime.Now - _lastLaunchTime;
            if (diff > System.TimeSpan.FromSeconds(5) && TeeCountMV != null)
            {
                TeeCountMV.AddTeeCount(1);
                
                _lastLaunchTime = DateTime.Now;
            }
        }


    }
}
