/*
 * Presents launch trigger models for selection. Each LaunchTriggerMV exposes one model's kind,
 * selection and config visibility. LaunchTriggersListMV holds the list that a selection control
 * binds to and that ConfigurationVM.Save scans for the selected entry.
 */
using System.Collections.Generic;
using System.Windows;
using GalmeRex.Models;
using GalmeRex.Models.enums;

namespace GalmeRex.UserControls.ViewModels
{
    public class LaunchTriggerMV :ViewModelBase
    {
        public LaunchTriggerM Model { get; set; }


        /// <summary>
        /// Writes pHasConfig onto the passed model itself, so the flag overrides any value the
        /// model already carried.
        /// </summary>
        public LaunchTriggerMV(LaunchTriggerM pModel, bool pHasConfig = false)
        {
            this.Model = pModel;
            this.Model.HasConfig = pHasConfig;
        }


        public LaunchTriggers LaunchMonitor
        {
            get { return Model.LaunchTrigger; }
        }

        public bool IsSelected {
            get { return Model.IsSelected; }
            set { Model.IsSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Depends only on HasConfig, which is set in the constructor, so no change notice is
        /// raised for it.
        /// </summary>
        public Visibility ShowConfig {
            get {
                if (!Model.HasConfig)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

    }



    public class LaunchTriggersListMV : ViewModelBase
    {
        public LaunchTriggersListMV(List<LaunchTriggerMV> pTriggers)
        {
            Triggers = pTriggers;
        }

        List<LaunchTriggerMV> _triggers;
        public List<LaunchTriggerMV> Triggers
        {
            get { return _triggers; }
            set { _triggers = value; NotifyPropertyChanged("Triggers"); }
        }

        /// <summary>
        /// Sets IsSelected on every entry, true for the DrivingRange kind and false for all others,
        /// raising a notice for each; the list itself is not replaced.
        /// </summary>
        public void SetToDrivingRangeMode()
        {
            foreach (var trig in _triggers)
            {
                if (trig.LaunchMonitor == GalmeRex.Models.enums.LaunchTriggers.DrivingRange)
                {
                    trig.IsSelected = true;
                } else
                {
                    trig.IsSelected = false;
                }
            }
        }

    }



}
