/*
 * The Uneekor test writes a file beside the watched one and expects no launch within 500 ms. It
 * then writes the watched file and expects a launch within 3 s, and after Stop expects none. The
 * microphone test feeds the monitor synthetic 16-bit buffers through TestWaveIn. Play raises
 * DataAvailable on the calling thread, so launch counts can be asserted straight after each
 * buffer.
 */
using System;
using System.IO;
using System.Threading;
using GalmeRex.Models;
using GalmeRex.Monitors;
using NAudio.Wave;
using Xunit;

namespace GalmeRex.Tests
{
    public class LaunchMonitorTests
    {
        [Fact]
        public void UneekorWriteOfWatchedFileIsALaunchUntilStopped()
        {
            // The trailing separator lets the test build file paths by plain concatenation.
            string vFolder = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
            // The watched file exists before Begin, so only later writes should count.
            File.WriteAllText(vFolder + "image.txt", "0");
            UneekorMonitor vMonitor = new UneekorMonitor(new UneekorTriggerM { RefineWatcherFolder = vFolder, RefineWatcherFile = "image.txt" });
            ManualResetEventSlim vLaunched = new ManualResetEventSlim();
            vMonitor.LaunchDetected += (pSender, pEventArgs) => vLaunched.Set();
            vMonitor.Begin();

            File.WriteAllText(vFolder + "other.txt", "1");
            Assert.False(vLaunched.Wait(500));
            File.WriteAllText(vFolder + "image.txt", "1");
            Assert.True(vLaunched.Wait(3000));

            vMonitor.Stop();
            vLaunched.Reset();
            File.WriteAllText(vFolder + "image.txt", "2");
            Assert.False(vLaunched.Wait(500));
            Directory.Delete(vFolder, true);
        }

        [Fact]
        public void MicrophoneLoudBufferIsALaunchQuietIsNot()
        {
            TestWaveIn vWaveIn = new TestWaveIn();
            MicrophoneMonitor vMonitor = new MicrophoneMonitor(new MicrophoneTriggerM(), vWaveIn);
            int vLaunches = 0;
            vMonitor.LaunchDetected += (pSender, pEventArgs) => vLaunches++;
            vMonitor.Begin();
            Assert.True(vWaveIn.IsRecording);

            // A buffer peaking at 3000 is not a launch at the default Sensitivity, while a peak of
            // -30000 is, so a negative peak counts as well.
            vWaveIn.Play(3000);
            Assert.Equal(0, vLaunches);
            vWaveIn.Play(-30000);
            Assert.Equal(1, vLaunches);

            // The second monitor gets no Begin call. Its assertion therefore expects a buffer to
            // be judged whenever DataAvailable fires, and Sensitivity 9 makes the same 3000 peak a
            // launch (the count goes from 1 to 2).
            vMonitor = new MicrophoneMonitor(new MicrophoneTriggerM { Sensitivity = 9 }, vWaveIn = new TestWaveIn());
            vMonitor.LaunchDetected += (pSender, pEventArgs) => vLaunches++;
            vWaveIn.Play(3000);
            Assert.Equal(2, vLaunches);

            vMonitor.Stop();
            Assert.False(vWaveIn.IsRecording);
        }

        // Stands in for the microphone, which no machine here has.
        sealed class TestWaveIn : IWaveIn
        {
            public bool IsRecording;
            /// <summary>
            /// 8000 Hz, 16-bit mono. RecordingStopped is never raised, and Dispose does nothing.
            /// </summary>
            public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1);
            public event EventHandler<WaveInEventArgs> DataAvailable;
            public event EventHandler<StoppedEventArgs> RecordingStopped;
            public void StartRecording() => IsRecording = true;
            public void StopRecording() => IsRecording = false;
            public void Dispose() { }

            public void Play(short pPeak)
            {
                byte[] vBuffer = new byte[200];
                // The buffer is all zeros except one 16-bit sample at byte offset 100, which is
                // sample 50. That sample is written in the machine's byte order.
                BitConverter.GetBytes(pPeak).CopyTo(vBuffer, 100);
                DataAvailable?.Invoke(this, new WaveInEventArgs(vBuffer, vBuffer.Length));
            }
        }
    }
}
