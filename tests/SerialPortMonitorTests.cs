/*
 * xUnit makes a new instance for each test, so each test gets its own pty, default keypad, event
 * queue and monitor. Start opens the monitor on the pty's program end and subscribes to its events
 * before StartMonitoring, so no press is missed. Button bytes go in through the pty, and the tests
 * read either command bytes sent back or events recorded as "Button:Display" strings. Dispose
 * closes the monitor before tearing down the pty.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using GalmeRex.Monitors;
using Xunit;

namespace GalmeRex.Tests
{
    public class SerialPortMonitorTests : System.IDisposable
    {
        readonly DevicePty _pty = new DevicePty();
        readonly CaddyKeypadM _keypad = Defaults.DefaultCaddyKeypadM();
        readonly BlockingCollection<string> _events = new BlockingCollection<string>();
        SerialPortMonitor _monitor;

        SerialPortMonitor Start()
        {
            _monitor = new SerialPortMonitor(_pty.PortM, _keypad);
            _monitor.Open();
            Assert.True(_monitor.IsOpen);
            _monitor.ButtonPressNotify += (pButton, pDisplay) => _events.Add(pButton + ":" + pDisplay);
            _monitor.DelayedMulligan += () => _events.Add("DelayedMulligan");
            _monitor.DelayedMulliganCancelled += () => _events.Add("DelayedMulliganCancelled");
            _monitor.StartMonitoring();
            return _monitor;
        }

        string NextEvent()
        {
            // Waits up to 3 s and gives null when no event came.
            return _events.TryTake(out string vEvent, 3000) ? vEvent : null;
        }

        public void Dispose()
        {
            _monitor?.Close();
            _pty.Dispose();
        }

        [Fact]
        public void CommandButtonSendsItsCommandAndNotifies()
        {
            Start();
            _pty.Press(SerialPortMonitor.BUTTON_UP);

            Assert.Equal(SerialPortMonitor.COMMAND_TEE_UP, _pty.Received());
            Assert.Equal("Up:Tee Up", NextEvent());
        }

        [Fact]
        public void KeyButtonPressesItsKey()
        {
            using StringWriterListener vListener = new StringWriterListener();
            // The listener is created before Start, so the Trace line from the key press is
            // captured. On Windows the stub sends a real key instead of tracing, so this test
            // expects another platform.
            Start();
            _pty.Press(SerialPortMonitor.BUTTON_LEFT);

            Assert.Equal("Left:LEFT", NextEvent());
            Assert.Contains("KeyPress LEFT", vListener.Text);
            // A key option sends no command byte back to the device.
            Assert.Equal(-1, _pty.Received(300));
        }

        [Fact]
        public void DelayedMulliganNotifiesAndSecondPressCancels()
        {
            Start();
            _pty.Press(SerialPortMonitor.BUTTON_MULLIGAN);
            // DelayedMulligan is raised before the button notification.
            Assert.Equal("DelayedMulligan", NextEvent());
            Assert.Equal("Mulligan:Delayed Mulligan", NextEvent());

            _pty.Press(SerialPortMonitor.BUTTON_MULLIGAN);
            Assert.Equal("DelayedMulliganCancelled", NextEvent());
            Assert.Equal("Mulligan:Delayed Mulligan", NextEvent());
            // Cancelling the delay sends nothing to the device.
            Assert.Equal(-1, _pty.Received(300));

            // After the cancel a new mulligan press starts a new delay.
            _monitor.SimulateMulliganPress();
            Assert.Equal("DelayedMulligan", NextEvent());
        }

        [Fact]
        public void InstantMulliganTeeUpBallAndExecuteMulliganSendTheirCommands()
        {
            // The keypad is changed before Start because the monitor receives it when it is
            // constructed.
            _keypad.Mulligan = new CaddyKeypadOptionM { GalmeRexCommand = GalmeRexCommand.MulliganInstant };
            Start();
            _pty.Press(SerialPortMonitor.BUTTON_MULLIGAN);
            Assert.Equal(SerialPortMonitor.COMMAND_MULLIGAN, _pty.Received());

            _monitor.TeeUpBall();
            Assert.Equal(SerialPortMonitor.COMMAND_BALL, _pty.Received());
            _monitor.ExecuteMulligan();
            Assert.Equal(SerialPortMonitor.COMMAND_MULLIGAN, _pty.Received());
        }

        [Fact]
        public void PressesDoNothingAfterStopMonitoringOrClose()
        {
            Start().StopMonitoring();
            _pty.Press(SerialPortMonitor.BUTTON_UP);
            // After StopMonitoring nothing comes back within 500 ms and no event arrives within 3
            // s.
            Assert.Equal(-1, _pty.Received(500));
            Assert.Null(NextEvent());

            Assert.True(_monitor.Close());
            Assert.False(_monitor.IsOpen);
        }
    }

    // Catches what the InputSimulator stand-in reports through Trace.
    sealed class StringWriterListener : TextWriterTraceListener
    {
        /// <summary>
        /// Trace.Listeners is process-wide, so text traced by other tests at the same time can land
        /// here too, which is why the test checks only Contains. Dispose removes the listener
        /// again.
        /// </summary>
        public StringWriterListener() : base(new System.IO.StringWriter()) { Trace.Listeners.Add(this); }
        public string Text => Writer.ToString();
        protected override void Dispose(bool pDisposing) { Trace.Listeners.Remove(this); base.Dispose(pDisposing); }
    }
}
