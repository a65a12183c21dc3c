/*
 * Turns a keypad device on a serial port into actions. Each byte received names a button, and that
 * button's option in the keypad model decides what happens: a key press through InputSimulator, a
 * one-byte command sent back to the device, or a toggle of a pending delayed mulligan. After the
 * option runs, ButtonPressNotify reports the press. Open must run before StartMonitoring or any
 * command, because the port is created there; Close unhooks the handler and closes the port. A
 * delayed mulligan only raises events; the mulligan byte goes out when ExecuteMulligan is called.
 */
using System;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using WindowsInput;

namespace GalmeRex.Monitors
{
    public class SerialPortMonitor
    {
        #region Device Bytes

        // What the device sends when a keypad button is pressed.
        public const byte BUTTON_UP = (byte)'U';
        public const byte BUTTON_DOWN = (byte)'D';
        public const byte BUTTON_LEFT = (byte)'L';
        public const byte BUTTON_RIGHT = (byte)'R';
        public const byte BUTTON_MULLIGAN = (byte)'M';
        public const byte BUTTON_BALL = (byte)'B';

        // What the device is sent to carry out a command.
        public const byte COMMAND_TEE_UP = (byte)'u';
        public const byte COMMAND_TEE_DOWN = (byte)'d';
        public const byte COMMAND_BALL = (byte)'b';
        public const byte COMMAND_MULLIGAN = (byte)'m';

        #endregion

        #region Member Vars

        private readonly SerialPortM _serialPortM;
        private readonly CaddyKeypadM _keypad;
        private readonly InputSimulator _inputSimulator = new InputSimulator();
        /// <summary>
        /// Null until Open runs; IsOpen, Close and StopMonitoring check for that.
        /// </summary>
        private System.IO.Ports.SerialPort _port;
        /// <summary>
        /// Set by a first delayed-mulligan press. Cleared by the next such press, which cancels, or
        /// by ExecuteMulligan.
        /// </summary>
        private bool _isMulliganPending;

        #endregion

        #region Event Declarations

        public delegate void DelayedMulliganEvent();
        public event DelayedMulliganEvent DelayedMulligan;
        public event DelayedMulliganEvent DelayedMulliganCancelled;

        /// <summary>
        /// Raised after every press, even when the button has no option, with the display text
        /// Models.Helpers.Display gives for that option.
        /// </summary>
        public delegate void ButtonPressNotifyEvent(CaddyKeypadButtons pButton, string pDisplay);
        public event ButtonPressNotifyEvent ButtonPressNotify;

        #endregion

        #region Constructors

        public SerialPortMonitor(SerialPortM pSerialPort, CaddyKeypadM pKeypad)
        {
            _serialPortM = pSerialPort;
            _keypad = pKeypad;
        }

        #endregion

        #region Port Methods

        public bool IsOpen
        {
            get { return _port != null && _port.IsOpen; }
        }

        /// <summary>
        /// Builds a port from the saved settings and opens it. A failure, such as a busy or missing
        /// port, is only written to the console and _port stays assigned, so IsOpen is the only
        /// sign of success.
        /// </summary>
        public void Open()
        {
            try
            {
                _port = new System.IO.Ports.SerialPort(_serialPortM.PortName, _serialPortM.BaudRate, _serialPortM.Parity, _serialPortM.DataBits, _serialPortM.StopBits)
                {
                    ReadTimeout = _serialPortM.ReadTimeout,
                    WriteTimeout = _serialPortM.WriteTimeout
                };
                _port.Open();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Unhooks the handler before closing, so no bytes are handled while the port shuts.
        /// Returns true when the port ends up closed, including when Open never ran.
        /// </summary>
        public bool Close()
        {
            StopMonitoring();
            if (_port != null)
            {
                _port.Close();
            }
            return !IsOpen;
        }

        /// <summary>
        /// _port is null until Open has run. DataReceived is raised on a SerialPort worker thread,
        /// not the UI thread, so handlers of this class's events run there too.
        /// </summary>
        public void StartMonitoring()
        {
            _port.DataReceived += Port_DataReceived;
        }

        public void StopMonitoring()
        {
            if (_port != null)
            {
                _port.DataReceived -= Port_DataReceived;
            }
        }

        #endregion

        #region Device Commands

        /// <summary>
        /// Clearing the flag first means the next delayed press arms a new mulligan rather than
        /// cancelling one.
        /// </summary>
        public void ExecuteMulligan()
        {
            _isMulliganPending = false;
            Send(COMMAND_MULLIGAN);
        }

        public void TeeUpBall()
        {
            Send(COMMAND_BALL);
        }

        /// <summary>
        /// Runs the Mulligan button's option as if the device had sent 'M', so it follows the same
        /// toggle rules.
        /// </summary>
        public void SimulateMulliganPress()
        {
            ButtonPressed(CaddyKeypadButtons.Mulligan);
        }

        /// <summary>
        /// The write throws when the port is closed. Only calls made from Port_DataReceived are
        /// caught, by its handler.
        /// </summary>
        private void Send(byte pCommand)
        {
            _port.Write(new byte[] { pCommand }, 0, 1);
        }

        #endregion

        #region Keypad

        /// <summary>
        /// One event can cover several presses, so the loop drains every buffered byte, and bytes
        /// matching no button are dropped. An exception ends the loop, and the remaining bytes wait
        /// for the next event.
        /// </summary>
        private void Port_DataReceived(object pSender, System.IO.Ports.SerialDataReceivedEventArgs pEventArgs)
        {
            try
            {
                while (_port.IsOpen && _port.BytesToRead > 0)
                {
                    switch (_port.ReadByte())
                    {
                        case BUTTON_UP:
                            ButtonPressed(CaddyKeypadButtons.Up);
                            break;
                        case BUTTON_DOWN:
                            ButtonPressed(CaddyKeypadButtons.Down);
                            break;
                        case BUTTON_LEFT:
                            ButtonPressed(CaddyKeypadButtons.Left);
                            break;
                        case BUTTON_RIGHT:
                            ButtonPressed(CaddyKeypadButtons.Right);
                            break;
                        case BUTTON_MULLIGAN:
                            ButtonPressed(CaddyKeypadButtons.Mulligan);
                            break;
                        case BUTTON_BALL:
                            ButtonPressed(CaddyKeypadButtons.Ball);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void ButtonPressed(CaddyKeypadButtons pButton)
        {
            CaddyKeypadOptionM vOption = GetOption(pButton);

            // A button with no option assigned does nothing but is still reported below.
            if (vOption != null)
            {
                switch (vOption.GalmeRexCommand)
                {
                    case GalmeRexCommand.None:
                        // Command None means the option is a keyboard key, pressed into whichever
                        // window has focus.
                        _inputSimulator.Keyboard.KeyPress(vOption.Key);
                        break;
                    case GalmeRexCommand.MulliganInstant:
                        ExecuteMulligan();
                        break;
                    case GalmeRexCommand.MulliganDelayed:
                        // Each delayed-mulligan press flips the flag. The first press arms it and
                        // raises DelayedMulligan; the second cancels it and raises
                        // DelayedMulliganCancelled.
                        _isMulliganPending = !_isMulliganPending;
                        if (_isMulliganPending)
                        {
                            DelayedMulligan?.Invoke();
                        }
                        else
                        {
                            DelayedMulliganCancelled?.Invoke();
                        }
                        break;
                    case GalmeRexCommand.TeeUp:
                        Send(COMMAND_TEE_UP);
                        break;
                    case GalmeRexCommand.TeeDown:
                        Send(COMMAND_TEE_DOWN);
                        break;
                    case GalmeRexCommand.Ball:
                        Send(COMMAND_BALL);
                        break;
                }
            }

            ButtonPressNotify?.Invoke(pButton, Models.Helpers.Display(vOption));
        }

        private CaddyKeypadOptionM GetOption(CaddyKeypadButtons pButton)
        {
            switch (pButton)
            {
                case CaddyKeypadButtons.Up:
                    return _keypad.Up;
                case CaddyKeypadButtons.Down:
                    return _keypad.Down;
                case CaddyKeypadButtons.Left:
                    return _keypad.Left;
                case CaddyKeypadButtons.Right:
                    return _keypad.Right;
                case CaddyKeypadButtons.Mulligan:
                    return _keypad.Mulligan;
                // Any value outside the five named buttons falls through to here and returns the
                // Ball option.
                default:
                    return _keypad.Ball;
            }
        }

        #endregion
    }
}
