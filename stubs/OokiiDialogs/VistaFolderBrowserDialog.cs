// Stand-in for Ookii.Dialogs.Wpf's VistaFolderBrowserDialog: it shows the Windows Forms folder dialog.
namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            using (System.Windows.Forms.FolderBrowserDialog vDialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = SelectedPath })
            {
                if (vDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                SelectedPath = vDialog.SelectedPath;
                return true;
            }
        }
    }
}
