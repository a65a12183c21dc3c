/*
 * Launch trigger base model with a name, trigger kind and selection and config flags, plus one
 * subclass per trigger; only the Microphone and Uneekor subclasses add fields, a sensitivity value
 * and two folder-and-file pairs respectively.
 */
using GalmeRex.Models.enums;

namespace GalmeRex.Models
{
  public class LaunchTriggerM
  {
    #region Properties
    public string Name { get; set; }
    /// <summary>
    /// Kind of trigger, which Defaults sets to match the subclass it creates.
    /// </summary>
    public LaunchTriggers LaunchTrigger { get; set; }
    public bool IsSelected { get; set; }
    public bool HasConfig { get; set; }

    #endregion Properties
    
  }

  public class DrivingRangeTriggerM : LaunchTriggerM
  {
    
  }
  
  public class SkytrakTriggerM : LaunchTriggerM
  {

  }
  
  public class ForesightTriggerM : LaunchTriggerM
  {

  }
  
  public class E6_TriggerM : LaunchTriggerM
  {

  }

  public class MicrophoneTriggerM : LaunchTriggerM
  {
    public double Sensitivity
    {
      get;
      set;
    }
  }
  
  public class UneekorTriggerM : LaunchTriggerM
  {
    public string IgniteWatcherFolder { get;set;}
    public string IgniteWatcherFile { get; set; }
    public string RefineWatcherFolder { get; set; }
    public string RefineWatcherFile { get; set; }
  }
}
