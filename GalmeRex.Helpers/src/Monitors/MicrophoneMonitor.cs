using System;
using GalmeRex.Models;
using NAudio.Wave;

namespace GalmeRex.Monitors
{
    /// <summary>
    /// A sound from the default recording device whose peak passes the level that Sensitivity sets is a shot.
    /// </summary>
    public class MicrophoneMonitor : LaunchMonitor
    {
        // The level (of full scale) that triggers at Sensitivity 0; each step of Sensitivity lowers it.
        public const double LEVEL_AT_NO_SENSITIVITY = 0.5;

        private readonly MicrophoneTriggerM _trigger;
        private readonly IWaveIn _waveIn;

        public MicrophoneMonitor(MicrophoneTriggerM pTrigger)
            : this(pTrigger, new WaveInEvent { WaveFormat = new WaveFormat(8000, 16, 1) })
        {
        }

        public MicrophoneMonitor(MicrophoneTriggerM pTrigger, IWaveIn pWaveIn)
        {
            _trigger = pTrigger;
            _waveIn = pWaveIn;
            _waveIn.DataAvailable += WaveIn_DataAvailable;
        }

        public override void Begin()
        {
            _waveIn.StartRecording();
        }

        public override void Stop()
        {
            _waveIn.StopRecording();
        }

        private void WaveIn_DataAvailable(object pSender, WaveInEventArgs pEventArgs)
        {
            int vPeak = 0;
            for (int i = 0; i + 1 < pEventArgs.BytesRecorded; i += 2)
            {
                vPeak = Math.Max(vPeak, Math.Abs((int)BitConverter.ToInt16(pEventArgs.Buffer, i)));
            }

            if (vPeak / 32768.0 >= LEVEL_AT_NO_SENSITIVITY / (1 + _trigger.Sensitivity))
            {
                OnLaunchDetected();
            }
        }
    }
}
