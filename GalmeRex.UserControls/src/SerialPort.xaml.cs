/*
 * Code-behind for the serial port settings view. Any selection change in the combo box wired to
 * the handler raises SerialPortEstablished.
 */
using System.Windows.Controls;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for SerialPort.xaml
    /// </summary>
    public partial class SerialPort : UserControl
    {
        #region Constructors
        public SerialPort()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Declarations
        public delegate void SerialPortEstablishedEvent();
        public event SerialPortEstablishedEvent SerialPortEstablished;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Nothing here opens or tests the port; each change is only announced to subscribers.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SerialPortEstablished?.Invoke();
        }
        #endregion
    }
}
