/*
 * Maps each of the six keypad buttons to its own option, which holds either a command or a key.
 */
namespace GalmeRex.Models
{
  public class CaddyKeypadM
  {
    public CaddyKeypadOptionM Up { get; set; }
    public CaddyKeypadOptionM Down { get; set; }
    public CaddyKeypadOptionM Left { get; set; }
    public CaddyKeypadOptionM Right { get; set; }
    public CaddyKeypadOptionM Mulligan { get; set; }
    public CaddyKeypadOptionM Ball { get; set; }
  }
}
