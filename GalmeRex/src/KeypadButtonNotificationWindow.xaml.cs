/*
 * A toast window for a keypad press that places itself in the top-right corner of the work area
 * and closes when its storyboard completes.
 */
using System.Windows;

namespace GalmeRex {
    /// <summary>
    /// Interaction logic for KeypadButtonNotificationWindow.xaml
    /// </summary>
    public partial class KeypadButtonNotificationWindow : Window {
        public KeypadButtonNotificationWindow() {
            InitializeComponent();
            var desktopWorkingArea = SystemParameters.WorkArea;
            // Uses the work area, which excludes the taskbar, with a 5-pixel margin from the right
            // and top edges.
            Left = desktopWorkingArea.Right - (Width + 5);
            Top = desktopWorkingArea.Top + 5;
            Topmost = true;
        }

        void Storyboard_Completed(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}
