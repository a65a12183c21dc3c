/*
 * Holds general settings, consisting of the auto startup flag alone.
 */
namespace GalmeRex.Models
{
  public class GeneralSettingsM
  {
    #region Properties
    public bool AutoStartup { get; set; }

    #endregion Properties

  }
}
