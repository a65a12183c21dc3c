/*
 * The six keypad buttons, matching the slots of CaddyKeypadM.
 */
namespace GalmeRex.Models.enums
{
  public enum CaddyKeypadButtons
  {
    Up,
    Down,
    Left,
    Right,
    Mulligan,
    Ball
  }



}
