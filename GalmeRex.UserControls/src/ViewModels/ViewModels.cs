/*
 * Binding view models built on ViewModelBase, which raises PropertyChanged by property name.
 * UneekorConfigVM wraps a caller-supplied trigger model and derives display labels and full
 * watcher paths from its folder fields. Its auto-properties notify nothing, so the view updates
 * only when RefreshScreen is called. ViewModel holds two string collections and a fill brush, and
 * its setters notify on each assignment.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace GalmeRex.UserControls.ViewModels
{
    public class UneekorConfigVM : ViewModelBase
    {
        public UneekorConfigVM()
        {
            // The control starts in its loading state; UneekorConfig reverses both flags once its
            // folder search finishes.
            IsLoadingVisible = Visibility.Visible;
            IsDirGridVisible = Visibility.Hidden;
        }

        //CALLER PROVIDES
        public Models.UneekorTriggerM UneekorTriggerM { get; set; }
        public Visibility IsLoadingVisible { get; set; }
        public Visibility IsDirGridVisible { get; set; }
        /// <summary>
        /// All six names are raised together, including the computed ones, because they derive from
        /// UneekorTriggerM fields that change without any notification here.
        /// </summary>
        public void RefreshScreen()
        {
            NotifyPropertyChanged("IsLoadingVisible");
            NotifyPropertyChanged("IsDirGridVisible");
            NotifyPropertyChanged("IgniteLabel");
            NotifyPropertyChanged("IgnitePath");
            NotifyPropertyChanged("RefineLabel");
            NotifyPropertyChanged("RefinePath");
        }

        //VM RETAINS
        public string IgniteLabel
        {
            get
            {
                // The label is chosen by substring, checking "ignite" before "view". For example,
                // "c:\view\scamimg\current\" gives "view dir:", while a null, empty or unmatched
                // folder falls through to the combined label.
                if (UneekorTriggerM != null && UneekorTriggerM.IgniteWatcherFolder != null && UneekorTriggerM.IgniteWatcherFolder.Equals("") == false)
                {
                    if (UneekorTriggerM.IgniteWatcherFolder.IndexOf("ignite", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return "ignite dir:";
                    }

                    else if (UneekorTriggerM.IgniteWatcherFolder.IndexOf("view", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return "view dir:";
                    }
                }

                return "view/ignite dir:";
            }
        }

        public string IgnitePath
        {
            get
            {
                if (UneekorTriggerM != null && UneekorTriggerM.IgniteWatcherFolder != null && UneekorTriggerM.IgniteWatcherFolder.Equals("") == false)
                {
                    // This is plain concatenation, so it relies on the folder ending in a
                    // separator, as the control stores it.
                    return (UneekorTriggerM.IgniteWatcherFolder + UneekorTriggerM.IgniteWatcherFile);
                }
                return "";
            }
        }

        public string RefineLabel
        {
            get
            {
                // "refine" is tested first, so a path containing both words reads "refine dir:".
                if (UneekorTriggerM != null && UneekorTriggerM.RefineWatcherFolder != null && UneekorTriggerM.RefineWatcherFolder.Equals("") == false)
                {
                    if (UneekorTriggerM.RefineWatcherFolder.IndexOf("refine", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return ("refine dir:");
                    }

                    else if (UneekorTriggerM.RefineWatcherFolder.IndexOf("succeed", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return ("succeed dir:");

                    }
                }

                return ("refine/succeed dir:");
            }
        }
        public string RefinePath
        {
            get
            {
                if (UneekorTriggerM != null && UneekorTriggerM.RefineWatcherFolder != null && UneekorTriggerM.RefineWatcherFolder.Equals("") == false)
                {

                    // Same concatenation as IgnitePath, relying on the stored trailing separator.
                    return (UneekorTriggerM.RefineWatcherFolder + UneekorTriggerM.RefineWatcherFile);
                }
                return "";
            }
        }
    }

    public class ViewModel : ViewModelBase
    {
        private ObservableCollection<string> _items;
        private ObservableCollection<string> _selectedItems;

        public SolidColorBrush Fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
                NotifyPropertyChanged("Fill");
            }
        }
        public ObservableCollection<string> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                NotifyPropertyChanged("Items");
            }
        }

        public ObservableCollection<string> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            set
            {
                _selectedItems = value;
                NotifyPropertyChanged("SelectedItems");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor, so Fill starts as a white brush.
        /// </summary>
        private SolidColorBrush _fill = new SolidColorBrush { Color = Colors.White };

        public ViewModel()
        {
            // Both properties get the same instance, so an item added to Items also appears in
            // SelectedItems until either setter replaces the collection.
            var temp = new ObservableCollection<string>();
            Items = temp;
            SelectedItems = temp;
        }

        private void Submit()
        {
            // Shows one message box per selected entry. With the shared initial collection, that
            // is every item.
            foreach (var item in SelectedItems)
            {
                MessageBox.Show(item.ToString());
            }
        }
    }
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            // The null check skips raising when nothing has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public Action<PropertyChangedEventArgs> RaisePropertyChanged()
        {
            // The returned delegate reads the current handlers on each call, letting other code
            // raise notifications for this object. It does nothing while there are no subscribers.
            return args => PropertyChanged?.Invoke(this, args);
        }
    }
}
