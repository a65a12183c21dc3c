/*
 * Edits the serial port choice. The constructor keeps the saved port only if it is still valid;
 * otherwise it starts from an empty model with an error message. It then loads the list of
 * available ports. Save copies the selection and fixed line settings into the model for
 * ConfigurationVM to store.
 */
using System.Collections.Generic;
using System.IO.Ports;
using GalmeRex.UserControls.ViewModels;
using GalmeRex.Models;
using GalmeRex.Helpers;

namespace GalmeRex.UserControls.ViewModels
{
    public class SerialPortMV : ViewModelBase
    {
        public SerialPortM Model { get; set; }
        public SerialPortMV(SerialPortM pModel = null)
        {
            if (pModel == null)
            {
                this.Model = new SerialPortM();
                
            } else
            {
                // When kept, Model is the saved object itself, so Save later updates it in place;
                // setting Selected here also clears ErrorMessage.
                if (Helpers.SerialPort.IsValidPort(pModel.PortName))
                {
                    Model = pModel;
                    Selected = pModel.PortName;
                } else
                {
                    Model = new SerialPortM();
                    ErrorMessage = $"Saved Port ({pModel.PortName}) is no longer available.";
                }
            }
            Ports = Helpers.SerialPort.GetSerialPorts();
        }
        public void Save()
        {
            Model.PortName = Selected; 
            Model.BaudRate = BAUD_RATE;
            Model.Parity = PARITY;
            Model.DataBits = DATA_BITS;
            Model.StopBits = STOP_BITS;
            Model.ReadTimeout = READ_TIMEOUT;
            Model.WriteTimeout = WRITE_TIMEOUT;
        }

        /// <summary>
        /// These fixed line settings are written on every Save: 2400 baud, 8 data bits, no parity
        /// and one stop bit.
        /// </summary>
        public const int BAUD_RATE = 2400;
        public const Parity PARITY = System.IO.Ports.Parity.None;
        public const int DATA_BITS = 8;
        public const StopBits STOP_BITS = System.IO.Ports.StopBits.One;
        public const int READ_TIMEOUT = 500;
        public const int WRITE_TIMEOUT = 500;

        List<string> _ports;
        public List<string> Ports
        {
            get { return _ports; }
            set { this.MutateVerbose(ref _ports, value, RaisePropertyChanged(), "Ports"); }
        }

        string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { this.MutateVerbose(ref _errorMessage, value, RaisePropertyChanged(), "ErrorMessage"); }
        }
        string _selected;
        public string Selected
        {
            get { return _selected; }
            // ErrorMessage is cleared on every assignment, even when the value is unchanged and no
            // Selected notice is raised.
            set { ErrorMessage = "";  this.MutateVerbose(ref _selected, value, RaisePropertyChanged(), "Selected"); }
        }
 
        
    }
}
