/*
 * Couples the caddy keypad serial link with a launch monitor. When a launch is detected, the
 * serial port tees up the next ball and BallLaunched is raised; keypad presses are forwarded as
 * ButtonPressNotify. Start reopens the SerialPortMonitor, wires its events and replaces the launch
 * monitor chosen by GetMonitor from the trigger type; Stop halts both. Monitor events are
 * marshalled onto the WPF dispatcher before windows are touched or subscribers run. The
 * delayed-mulligan flow shows a MulliganNotificationWindow, which either executes the mulligan on
 * the port or is cancelled.
 */
using System;
using System.Windows;
using GalmeRex.Models;
using GalmeRex.Models.API;
using GalmeRex.Models.enums;
using GalmeRex.Monitors;

namespace GalmeRex {
    public class GalmeRexController {
        public delegate void BallLaunchedEvent();
        public event BallLaunchedEvent BallLaunched;
        public delegate void ButtonPressNotifyEvent(CaddyKeypadButtons button,string pDisplay);
        public event ButtonPressNotifyEvent ButtonPressNotify;

        private SerialPortM _serialPort;
        private LaunchTriggerM _trigger;
        private CaddyKeypadM _keypad;
        private SerialPortMonitor _portMonitor;
        private LaunchMonitor _launchMonitor;
        private MulliganNotificationWindow _window;

        public GalmeRexController(SerialPortM pSerialPort, CaddyKeypadM pKeypad,LaunchTriggerM pTrigger) {
            this._serialPort = pSerialPort;
            this._trigger = pTrigger;
            this._keypad = pKeypad;
            // Start discards this instance and builds a new one whenever it is not open or closes
            // successfully.
            _portMonitor = new SerialPortMonitor(pSerialPort, pKeypad);
        }

        /// <summary>
        /// Builds the launch monitor that matches the configured trigger, casting the trigger to
        /// its concrete model. For any other trigger type it returns false, and Start then begins
        /// no launch monitor.
        /// </summary>
        bool GetMonitor() {
            bool result = false;
            switch (_trigger.LaunchTrigger) {
                case LaunchTriggers.Uneekor:

                    _launchMonitor = new UneekorMonitor((UneekorTriggerM)_trigger);
                    result = true;

                    break;
                case LaunchTriggers.Microphone:
                    _launchMonitor = new MicrophoneMonitor((MicrophoneTriggerM)_trigger);
                    result = true;
                    break;

                default:
                    break;
            }

            return result;
        }

        public void Start() {
            // Proceeds only when there is no open port monitor or the open one closes. Because of
            // short-circuiting, Close runs only when IsOpen is true. If Close returns false, Start
            // does nothing.
            if (_portMonitor == null || !_portMonitor.IsOpen || _portMonitor.Close()) {
                _portMonitor = new SerialPortMonitor(this._serialPort, _keypad);
                _portMonitor.Open();
                // Handlers and the launch monitor are set up only after the port has actually
                // opened, so a failed open leaves the controller idle.
                if (_portMonitor.IsOpen) {
                    _portMonitor.DelayedMulligan += _portMonitor_DelayedMulligan;
                    _portMonitor.DelayedMulliganCancelled += _portMonitor_DelayedMulliganCancelled;
                    _portMonitor.ButtonPressNotify += _portMonitor_ButtonPressNotify;
                    _portMonitor.StartMonitoring();

                    if (_launchMonitor != null) {
                        // The previous launch monitor is stopped before GetMonitor overwrites the
                        // field, so a restart does not leave it running.
                        _launchMonitor.Stop();
                    }

                    if (GetMonitor()) {
                        try {
                            _launchMonitor.LaunchDetected += _launchMonitor_LaunchDetected;
                            _launchMonitor.Begin();
                        }
                        catch (Exception ex) {
                            Global.InternalMessages.Add(new Message { Modified = DateTime.Now,MessageHeader = "Error",MessageBody = "Could not start the launch monitor. " + ex.Message });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serial events may arrive off the UI thread. If already on the UI thread, the event is
        /// raised directly; otherwise it is queued through OnSerialButtonPressed, which raises the
        /// same event. There is no null check, so a subscriber must be attached, as
        /// Global.InitController does before Start.
        /// </summary>
        void _portMonitor_ButtonPressNotify(CaddyKeypadButtons button,string pDisplay) {
            System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess()) {
                ButtonPressNotify(button,pDisplay);
            }
            else {
                dispatcher.BeginInvoke(new Action<CaddyKeypadButtons, string>(OnSerialButtonPressed), button, pDisplay);
            }
        }

        void _portMonitor_DelayedMulligan() {
            System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess()) {
                OnDelayedMulliganExecuted();
            }
            else {
                dispatcher.BeginInvoke(new Action(OnDelayedMulliganExecuted));
            }
        } 
        /// <summary>
        /// Closes any countdown window still open so only one is visible. The new window's
        /// DelayedMulliganExecuted sends the mulligan to the port.
        /// </summary>
        void OnDelayedMulliganExecuted() {
            if (_window != null) {
                _window.Close();
            }
            _window = new MulliganNotificationWindow();
            _window.Show();
            _window.DelayedMulliganExecuted += _window_DelayedMulliganExecuted;
        } 
        void _portMonitor_DelayedMulliganCancelled() {
            System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
            if (dispatcher.CheckAccess()) {
                OnDelayedMulliganCancelledExecuted();
            }
            else {
                dispatcher.BeginInvoke(new Action(OnDelayedMulliganCancelledExecuted));
            }
        }
        /// <summary>
        /// Does nothing when no countdown window is showing. Clearing the field means the next
        /// delayed mulligan opens a fresh window.
        /// </summary>
        void OnDelayedMulliganCancelledExecuted() {
            
            if (_window != null) {
                _window.IsCancelled = true;
                _window.Close();
                _window = null;
            }
        }

        void _window_DelayedMulliganExecuted() {
            // Sends the mulligan only while the port monitor is still open.
            if (_portMonitor != null && _portMonitor.IsOpen) {
                _portMonitor.ExecuteMulligan();
            }
        }

        /// <summary>
        /// Stops both monitors but keeps the objects and their handlers; Start builds fresh ones.
        /// </summary>
        public void Stop() {

            if (_launchMonitor != null) {
                _launchMonitor.Stop();
            }
            if (_portMonitor != null) {
                _portMonitor.StopMonitoring();
                _portMonitor.Close();
            }

        }
        /// <summary>
        /// Launches are ignored while the port is closed. The ball is teed up first, then
        /// BallLaunched is raised on the UI thread, where Global debounces and counts it.
        /// </summary>
        void _launchMonitor_LaunchDetected(object sender,EventArgs e) {

            if (_portMonitor.IsOpen) {
                _portMonitor.TeeUpBall();
                System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
                if (dispatcher.CheckAccess()) {
                    OnBallLaunched();
                }
                else {
                    dispatcher.BeginInvoke(new Action(OnBallLaunched));
                }
            }



        }
        void OnBallLaunched() {
            BallLaunched();
        }
        void OnSerialButtonPressed(CaddyKeypadButtons button,string pDisplay) {
            ButtonPressNotify(button,pDisplay);
        }

        /// <summary>
        /// Triggers the mulligan path without a physical key press. It relies on _portMonitor,
        /// which the constructor always sets.
        /// </summary>
        public void SimulateMulliganButton() {
            _portMonitor.SimulateMulliganPress();
        }


    }
}
