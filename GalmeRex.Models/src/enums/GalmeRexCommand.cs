/*
 * Commands a keypad option can issue; each Description gives the text Helpers.Display shows, and
 * None means the option shows its key instead.
 */
using System.ComponentModel;

namespace GalmeRex.Models.enums
{
  public enum GalmeRexCommand
  {
    [Description("None")]
    None,
    [Description("Mulligan")]
    MulliganInstant,
    [Description("Delayed Mulligan")]
    MulliganDelayed,
    [Description("Tee Up")]
    TeeUp,
    [Description("Tee Down")]
    TeeDown,
    [Description("Serve Ball")]
    Ball
  }
}
