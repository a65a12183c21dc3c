/*
 * View model over the keypad model. Each button property reads and writes the matching option on
 * Model and raises PropertyChanged, so bound views, and any code holding the same CaddyKeypadM,
 * see the change.
 */
using System.Collections.Generic;
using GalmeRex.Models;

namespace GalmeRex.UserControls.ViewModels
{
    public class CaddyKeypadMV : ViewModelBase
    {
        public CaddyKeypadM Model { get; set; }

        public CaddyKeypadMV(CaddyKeypadM pModel)
        {
            // A null model is replaced with the defaults, so the button properties can rely on
            // Model being set.
            Model = pModel ?? Defaults.DefaultCaddyKeypadM();
        }

        bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; NotifyPropertyChanged("IsConnected"); }
        }

        /// <summary>
        /// Has no change notification, so assigning a new list after binding does not refresh the
        /// view.
        /// </summary>
        public List<CaddyKeypadOptionM> Keys { get; set; }

        public CaddyKeypadOptionM Up
        {
            get { return Model.Up; }
            set { Model.Up = value; NotifyPropertyChanged("Up"); }
        }

        public CaddyKeypadOptionM Down
        {
            get { return Model.Down; }
            set { Model.Down = value; NotifyPropertyChanged("Down"); }
        }

        public CaddyKeypadOptionM Left
        {
            get { return Model.Left; }
            set { Model.Left = value; NotifyPropertyChanged("Left"); }
        }

        public CaddyKeypadOptionM Right
        {
            get { return Model.Right; }
            set { Model.Right = value; NotifyPropertyChanged("Right"); }
        }

        public CaddyKeypadOptionM Mulligan
        {
            get { return Model.Mulligan; }
            set { Model.Mulligan = value; NotifyPropertyChanged("Mulligan"); }
        }

        public CaddyKeypadOptionM Ball
        {
            get { return Model.Ball; }
            set { Model.Ball = value; NotifyPropertyChanged("Ball"); }
        }
    }
}
