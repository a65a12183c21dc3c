/*
 * Launch trigger kinds; Defaults creates models only for Uneekor, Microphone and DrivingRange.
 */
namespace GalmeRex.Models.enums
{
  public enum LaunchTriggers
  {
    None,
    Uneekor,
    E6,
    SkyTrak,
    Foresight,
    Microphone,
    DrivingRange
  }
}
