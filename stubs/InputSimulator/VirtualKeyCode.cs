// Stand-in for InputSimulator's WindowsInput.Native.VirtualKeyCode: the keys this program offers, with Windows'
// virtual-key values, which the settings store as numbers.
namespace WindowsInput.Native
{
  public enum VirtualKeyCode
  {
    RETURN = 0x0D,
    ESCAPE = 0x1B,
    LEFT = 0x25,
    UP = 0x26,
    RIGHT = 0x27,
    DOWN = 0x28
  }
}
