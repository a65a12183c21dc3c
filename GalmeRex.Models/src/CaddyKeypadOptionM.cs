/*
 * Keypad option holding either a command or a virtual key; Key is excluded from XML and is saved
 * through the integer KeyCode instead, whose getter recomputes from Key so the two stay in step.
 */
using EnumsNET;
using System.Xml.Serialization;
using WindowsInput.Native;

namespace GalmeRex.Models
{
  public class CaddyKeypadOptionM
  {
    #region Properties
    private int _keyCode;
    [XmlIgnore]
    public VirtualKeyCode Key { get; set; }
    public int KeyCode
    {
      get { _keyCode = (int)this.Key; return _keyCode; }
      set { _keyCode = value; this.Key = (VirtualKeyCode)value; }
    }
    public enums.GalmeRexCommand GalmeRexCommand { get; set; }

    [XmlIgnore]
    public string Display => Helpers.Display(this);
    [XmlIgnore]
    public string GalmeRexCommandDescription => GalmeRexCommand.AsString(EnumFormat.Description);

    #endregion Properties

  }
}
