/*
 * Identifiers for the configuration pages: general, serial port, launch trigger and keypad.
 */
namespace GalmeRex.Models.enums
{
  public enum ConfigurationPages
  {
    General,
    SerialPort,
    LaunchTrigger,
    Keypad
  }
}
