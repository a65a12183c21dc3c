/*
 * Starts socat to link two ptys under a fresh temp folder and waits for both links. It opens the
 * device end at 2400 baud 8N1, while PortM describes the other end with the same line settings.
 * Press writes one byte to the program, and Received reads one byte back. Needs socat on PATH, and
 * Process.Start throws if socat cannot be found.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using GalmeRex.Models;

namespace GalmeRex.Tests
{
    // Plays the device: socat joins two ptys; the program opens one end, the test the other.
    public sealed class DevicePty : IDisposable
    {
        readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        readonly Process _socat;
        readonly SerialPort _device;

        public DevicePty()
        {
            _socat = Process.Start("socat", $"pty,raw,echo=0,link={_folder}/app pty,raw,echo=0,link={_folder}/device");
            // Polls at most 50 times at 100 ms, about five seconds. If the links never appear, the
            // loop just ends and the Open below throws.
            for (int i = 0; i < 50 && !(File.Exists(_folder + "/app") && File.Exists(_folder + "/device")); i++)
            {
                Thread.Sleep(100);
            }
            _device = new SerialPort(_folder + "/device", 2400, Parity.None, 8, StopBits.One) { ReadTimeout = 2000 };
            _device.Open();
        }

        /// <summary>
        /// Each access returns a new SerialPortM with 500 ms read and write timeouts.
        /// </summary>
        public SerialPortM PortM => new SerialPortM { PortName = _folder + "/app", BaudRate = 2400, Parity = Parity.None, DataBits = 8, StopBits = StopBits.One, ReadTimeout = 500, WriteTimeout = 500 };

        public void Press(byte pButton) => _device.Write(new[] { pButton }, 0, 1);

        // The next byte the program sent the device, or -1 when none came.
        public int Received(int pTimeout = 2000)
        {
            // The timeout is set again on every call, so a short probe such as 300 ms does not
            // carry over to the next read.
            _device.ReadTimeout = pTimeout;
            try { return _device.ReadByte(); }
            catch (TimeoutException) { return -1; }
        }

        public void Dispose()
        {
            // Closes the port before killing socat, then deletes the folder recursively, which
            // also removes both links.
            _device.Close();
            _socat.Kill();
            Directory.Delete(_folder, true);
        }
    }
}
