// Stand-in for Hardcodet.NotifyIcon.Wpf, which NuGet does not serve here: its TaskbarIcon handed on to
// H.NotifyIcon.Wpf's, which creates the tray icon itself once the icon declared in resources is initialized.
using System;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        protected override void OnInitialized(EventArgs pEventArgs)
        {
            base.OnInitialized(pEventArgs);
            ForceCreate(false);
        }
    }
}
