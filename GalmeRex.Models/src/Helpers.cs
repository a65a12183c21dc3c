/*
 * Builds display text for keypad options and keypad buttons.
 */
using GalmeRex.Models.enums;

namespace GalmeRex.Models
{
  public static class Helpers
  {
    public static string Display(CaddyKeypadOptionM pOption)
    {
      try
      {
        if (pOption == null)
        {
          return "";
        }

        // A command other than None wins, e.g. MulliganDelayed shows "Delayed Mulligan"; otherwise
        // the key name, like "LEFT", is shown.
        return pOption.GalmeRexCommand != GalmeRexCommand.None ? pOption.GalmeRexCommandDescription : pOption.Key.ToString();
      }
      catch (System.Exception)
      {
        return "";
      }
    }

    public static string Display(CaddyKeypadButtons pButton)
    {
      return pButton.ToString();
    }
  }

}
