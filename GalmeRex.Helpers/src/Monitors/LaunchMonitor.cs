/*
 * Base class for shot detectors: subclasses start and stop watching in Begin and Stop, and call
 * OnLaunchDetected to raise LaunchDetected.
 */
using System;

namespace GalmeRex.Monitors
{
    public abstract class LaunchMonitor
    {
        public event EventHandler LaunchDetected;

        public abstract void Begin();

        public abstract void Stop();

        protected void OnLaunchDetected()
        {
            LaunchDetected?.Invoke(this, EventArgs.Empty);
        }
    }
}
