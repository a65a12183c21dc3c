/*
 * Serial port settings that SerialPortMonitor.Open passes to SerialPort; the two timeouts are in
 * milliseconds, as SerialPort reads them.
 */
using System.IO.Ports;

namespace GalmeRex.Models
{
  public class SerialPortM
  {
    #region Properties
    public string PortName { get; set; }
    public int BaudRate { get; set; }
    public Parity Parity { get; set; }
    public int DataBits { get; set; }
    public StopBits StopBits { get; set; }
    public int ReadTimeout { get; set; }
    public int WriteTimeout { get; set; }

    #endregion Properties

  }
}
