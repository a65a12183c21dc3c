/*
 * Configures the folders watched for the ignite and refine triggers. On load it reads the
 * UneekorConfigVM from DataContext and keeps any configured folder that already exists. For each
 * missing one, it searches fixed layouts under C:\ on a worker thread for a scamimg\current folder
 * holding image.txt and writes any hit into the trigger model. It then swaps the loading view for
 * the directory grid and calls RefreshScreen so the computed labels rebind. The two buttons let
 * the user pick either folder by hand, and they rely on Loaded having already set the view model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.IO;
using Ookii.Dialogs.Wpf;
using Microsoft.Win32;
using IWshRuntimeLibrary;
using System.Security.Principal;
using System.Windows.Threading;


namespace GalmeRex.UserControls.LaunchTriggerConfig
{
    /// <summary>
    /// Interaction logic for UneekorConfig.xaml
    /// </summary>
    public partial class UneekorConfig : UserControl
    {
        /// <summary>
        /// Set only in UserControl_Loaded; the click handlers read it, so they depend on Loaded
        /// having run first.
        /// </summary>
        ViewModels.UneekorConfigVM _triggerModel;
        public UneekorConfig()
        {
            InitializeComponent();
        }
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // DataContext must already be a UneekorConfigVM whose UneekorTriggerM is set; another
            // type makes this cast throw.
            _triggerModel = (ViewModels.UneekorConfigVM)this.DataContext;

            bool ignoreIgnite = false;
            bool ignoreRefine = false;

            // Directory.Exists returns false for null or empty paths, so an unset folder counts as
            // missing and gets searched for.
            if (Directory.Exists(_triggerModel.UneekorTriggerM.IgniteWatcherFolder))
            {
                ignoreIgnite = true;
            }
            if (Directory.Exists(_triggerModel.UneekorTriggerM.RefineWatcherFolder))
            {
                ignoreRefine = true;
            }

            // The search is skipped only when both folders exist. For example, if ignite exists
            // and refine is missing, it runs with pIgnoreIgnite true, so only the refine branch
            // executes.
            if ((ignoreIgnite && ignoreRefine) == false)
            {
                await SearchForUneekorFolders(ignoreIgnite, ignoreRefine);
            }

            // This runs after the await, back on the UI thread. These auto-properties raise
            // nothing themselves, so RefreshScreen is what makes the view update.
            _triggerModel.IsLoadingVisible = Visibility.Hidden;
            _triggerModel.IsDirGridVisible = Visibility.Visible;
            _triggerModel.RefreshScreen();
        }
        private async Task SearchForUneekorFolders(bool pIgnoreIgnite, bool pIgnoreRefine)
        {
            // The lambda runs on a pool thread. It writes to the model without notifications, and
            // the caller refreshes afterwards. Exceptions from the Directory calls surface at the
            // await in UserControl_Loaded.
            await Task.Factory.StartNew(() =>
            {
                //outer directories on conotroller
                string[] outerDirectories = Directory.GetDirectories(@"c:\");

                // This is a coarse pre-filter: it matches substrings of the full path, so for
                // example "C:\Preview" passes through "view". Exact folder-name checks follow.
                if (outerDirectories.Where(s => s.IndexOf("qed_ignite", StringComparison.OrdinalIgnoreCase) != -1 ||
                                           s.IndexOf("view", StringComparison.OrdinalIgnoreCase) != -1 ||
                                           s.IndexOf("qed_refine", StringComparison.OrdinalIgnoreCase) != -1 ||
                                           s.IndexOf("refine", StringComparison.OrdinalIgnoreCase) != -1 ||
                                           s.IndexOf("qed_succeed", StringComparison.OrdinalIgnoreCase) != -1).Count() > 0)
                {
                    //IDENTIFIED FOLDERS NOW GO DIG INTO THEM
                    //ignite
                    if (pIgnoreIgnite == false)
                    {
                        // qed_ignite takes precedence. The view layout is tried only when no
                        // qed_ignite folder exists at all, even if qed_ignite lacks image.txt.
                        if (outerDirectories.Where(s => "qed_ignite".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                        {
                            //chec for scamming image folder
                            if (Directory.GetDirectories(@"c:\qed_ignite\").Where(s => "scamimg".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                            {
                                //check for current image folder
                                if (Directory.GetDirectories(@"c:\qed_ignite\scamimg").Where(s => "current".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                                {
                                    //current directory
                                    if (Directory.GetFiles(@"c:\qed_ignite\scamimg\current\").Select(f => Path.GetFileName(f)).ToArray().Contains("image.txt", StringComparer.OrdinalIgnoreCase))
                                    {
                                        // The trailing backslash lets IgnitePath append the file
                                        // name directly. The path contains "ignite", so
                                        // IgniteLabel shows "ignite dir:".
                                        _triggerModel.UneekorTriggerM.IgniteWatcherFolder = @"C:\qed_ignite\scamimg\current\";
                                        _triggerModel.UneekorTriggerM.IgniteWatcherFile = "image.txt";
                                    }
                                }
                            }
                        }
                        else if (outerDirectories.Where(s => "view".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                        {
                            //chec for scamming image folder
                            if (Directory.GetDirectories(@"c:\view\").Where(s => "scamimg".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                            {
                                // Listed once and reused by the "current" check below.
                                string[] scamImgDirectories = Directory.GetDirectories(@"c:\view\scamimg");
                                //check for current image folder
                                if (scamImgDirectories.Where(s => "current".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                                {
                                    //current directory
                                    var filesFromDirectory = Directory.GetFiles(@"c:\view\scamimg\current\").Select(f => Path.GetFileName(f)).ToArray();
                                    // Compared by file name only and ignoring case, so for example
                                    // "IMAGE.TXT" also matches.
                                    if (filesFromDirectory.Contains("image.txt", StringComparer.OrdinalIgnoreCase))
                                    {
                                        _triggerModel.UneekorTriggerM.IgniteWatcherFolder = @"c:\view\scamimg\current\";
                                        _triggerModel.UneekorTriggerM.IgniteWatcherFile = "image.txt";
                                    }
                                }
                            }

                        }
                    }
                    //refine
                    if (pIgnoreRefine == false)
                    {
                        // Refine layouts are tried in the order qed_refine, refine, then
                        // qed_succeed. The first top-level folder present is the only one
                        // examined, whether or not its image.txt exists.
                        if (outerDirectories.Where(s => "qed_refine".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                        {
                            //chec for scamming image folder
                            if (Directory.GetDirectories(@"c:\qed_refine\").Where(s => "scamimg".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                            {
                                //check for current image folder
                                if (Directory.GetDirectories(@"c:\qed_refine\scamimg").Where(s => "current".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                                {
                                    //current directory
                                    if (Directory.GetFiles(@"c:\qed_refine\scamimg\current\").Select(f => Path.GetFileName(f)).ToArray().Contains("image.txt", StringComparer.OrdinalIgnoreCase))
                                    {
                                        // The path contains "refine", so RefineLabel reads "refine
                                        // dir:".
                                        _triggerModel.UneekorTriggerM.RefineWatcherFolder = @"c:\qed_refine\scamimg\current\";
                                        _triggerModel.UneekorTriggerM.RefineWatcherFile = "image.txt";
                                    }
                                }
                            }

                        }
                        else if (outerDirectories.Where(s => "refine".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                        {
                            //chec for scamming image folder
                            if (Directory.GetDirectories(@"c:\refine\").Where(s => "scamimg".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                            {
                                //check for current image folder
                                if (Directory.GetDirectories(@"c:\refine\scamimg").Where(s => "current".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                                {
                                    //current directory
                                    var filesFromDirectory = Directory.GetFiles(@"c:\refine\scamimg\current\").Select(f => Path.GetFileName(f)).ToArray();
                                    if (filesFromDirectory.Contains("image.txt", StringComparer.OrdinalIgnoreCase))
                                    {
                                        _triggerModel.UneekorTriggerM.RefineWatcherFolder = @"c:\refine\scamimg\current\";
                                        _triggerModel.UneekorTriggerM.RefineWatcherFile = "image.txt";

                                    }
                                }
                            }
                        }
                        else if (outerDirectories.Where(s => "qed_succeed".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                        {
                            // Lists the subfolders of qed_succeed once so the "scamimg" check can
                            // run on the stored array.
                            string[] succeedDirs = Directory.GetDirectories(@"c:\qed_succeed\");
                            //chec for scamming image folder
                            if (succeedDirs.Where(s => "scamimg".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                            {
                                string[] scamImageDirs = Directory.GetDirectories(@"c:\qed_succeed\scamimg");
                                //check for current image folder
                                if (scamImageDirs.Where(s => "current".Equals(Path.GetFileName(s), StringComparison.OrdinalIgnoreCase)).Count() > 0)
                                {
                                    //current directory
                                    if (Directory.GetFiles(@"c:\qed_succeed\scamimg\current\").Select(f => Path.GetFileName(f)).ToArray().Contains("image.txt", StringComparer.OrdinalIgnoreCase))
                                    {
                                        // The qed_succeed layout fills the refine fields. Because
                                        // this path contains "succeed" but not "refine",
                                        // RefineLabel shows "succeed dir:".
                                        _triggerModel.UneekorTriggerM.RefineWatcherFolder = @"c:\qed_succeed\scamimg\current\";
                                        _triggerModel.UneekorTriggerM.RefineWatcherFile = "image.txt";

                                    }
                                }
                            }

                        }
                    }

                }

                // Runs after every search, so the loading view stays up at least one second. It
                // blocks the pool thread, not the UI.
                System.Threading.Thread.Sleep(1000);
            });
        }
        #region BUTTON_CLICKS
        private void IgniteButton_Click(object sender, RoutedEventArgs e)
        {
            // A manual choice overrides whatever the search found. Cancelling the dialog leaves
            // the model unchanged.
            VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == true)
            {
                string path = folderBrowserDialog.SelectedPath;

                // SelectedPath carries no trailing separator, so one is appended. For example,
                // "D:\x" becomes "D:\x\", and IgnitePath then gives "D:\x\image.txt".
                _triggerModel.UneekorTriggerM.IgniteWatcherFolder = path + @"\";
                // The file name is fixed and is not checked for existence in the chosen folder.
                _triggerModel.UneekorTriggerM.IgniteWatcherFile = @"image.txt";

                // RefreshScreen re-raises IgniteLabel and IgnitePath so the derived strings
                // rebind.
                _triggerModel.RefreshScreen();
            }
        }

        private void RefineButton_Click(object sender, RoutedEventArgs e)
        {
            VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == true)
            {
                string path = folderBrowserDialog.SelectedPath;

                // As with ignite, a separator is appended so RefinePath can concatenate the file
                // name.
                _triggerModel.UneekorTriggerM.RefineWatcherFolder = path + @"\";
                _triggerModel.UneekorTriggerM.RefineWatcherFile = @"image.txt";

                // Re-raises RefineLabel and RefinePath so the refine row shows the new choice.
                _triggerModel.RefreshScreen();
            }
        }
        #endregion
    }
}
