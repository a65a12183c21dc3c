/*
 * Treats a change to a watched file as a shot. Begin starts one FileSystemWatcher for each of the
 * trigger's two folder and file-pattern pairs, and each Changed or Created event raises
 * LaunchDetected. A pair with an empty folder or file is skipped. Stop disposes all the watchers.
 */
using System.Collections.Generic;
using System.IO;
using GalmeRex.Models;

namespace GalmeRex.Monitors
{
    /// <summary>
    /// Each write of the image file in the Ignite (view) or Refine (succeed) folder is a shot.
    /// </summary>
    public class UneekorMonitor : LaunchMonitor
    {
        private readonly UneekorTriggerM _trigger;
        private readonly List<FileSystemWatcher> _watchers = new List<FileSystemWatcher>();

        public UneekorMonitor(UneekorTriggerM pTrigger)
        {
            _trigger = pTrigger;
        }

        public override void Begin()
        {
            Watch(_trigger.IgniteWatcherFolder, _trigger.IgniteWatcherFile);
            Watch(_trigger.RefineWatcherFolder, _trigger.RefineWatcherFile);
        }

        public override void Stop()
        {
            foreach (FileSystemWatcher vWatcher in _watchers)
            {
                vWatcher.Dispose();
            }
            _watchers.Clear();
        }

        private void Watch(string pFolder, string pFile)
        {
            if (string.IsNullOrEmpty(pFolder) || string.IsNullOrEmpty(pFile))
            {
                return;
            }

            // This constructor throws if the folder does not exist.
            FileSystemWatcher vWatcher = new FileSystemWatcher(pFolder, pFile);
            // LastWrite, Size and FileName changes all count, so a single save can raise several
            // events and therefore several detections.
            vWatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
            // These handlers run on thread-pool threads, so LaunchDetected subscribers must
            // marshal to the UI themselves.
            vWatcher.Changed += (pSender, pEventArgs) => OnLaunchDetected();
            vWatcher.Created += (pSender, pEventArgs) => OnLaunchDetected();
            vWatcher.EnableRaisingEvents = true;
            _watchers.Add(vWatcher);
        }
    }
}
