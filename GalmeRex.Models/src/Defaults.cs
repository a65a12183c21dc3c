/*
 * Factory methods that build default settings, keypad mappings, selectable keypad options and
 * launch triggers; each call allocates new objects, so callers can change the result without
 * touching another caller's copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalmeRex.Models.enums;
using WindowsInput.Native;

namespace GalmeRex.Models
{
  public static class Defaults
  {
    public static GeneralSettingsM DefaultGeneralSettings()
    {
      GeneralSettingsM defaultGeneralSettings = new GeneralSettingsM();
      defaultGeneralSettings.AutoStartup = true;
      return defaultGeneralSettings;
    }

    public static CaddyKeypadM DefaultCaddyKeypadM()
    {
      CaddyKeypadM keypadM = new CaddyKeypadM();

      // Up, Down, Mulligan and Ball get commands and leave Key at its default, while Left and
      // Right get arrow keys and keep the None command, so Helpers.Display shows their key names.
      keypadM.Up = new CaddyKeypadOptionM()
      { GalmeRexCommand = enums.GalmeRexCommand.TeeUp };

      keypadM.Down = new CaddyKeypadOptionM()
      { GalmeRexCommand = enums.GalmeRexCommand.TeeDown };

      keypadM.Left = new CaddyKeypadOptionM()
      { Key = VirtualKeyCode.LEFT };

      keypadM.Right = new CaddyKeypadOptionM()
      { Key = VirtualKeyCode.RIGHT };

      keypadM.Mulligan = new CaddyKeypadOptionM() { GalmeRexCommand = enums.GalmeRexCommand.MulliganDelayed };

      keypadM.Ball = new CaddyKeypadOptionM() { GalmeRexCommand = enums.GalmeRexCommand.Ball };
      return keypadM;
    }

    public static List<CaddyKeypadOptionM> DefaultCaddyKeypadOptions()
    {
      // Eleven choices: the five non-None commands first, then six plain keys; callers receive
      // them in this order.
      List<CaddyKeypadOptionM> defaultCaddyKeypadOptions = new List<CaddyKeypadOptionM>()
      { 
        new CaddyKeypadOptionM(){ GalmeRexCommand = enums.GalmeRexCommand.MulliganInstant},
        new CaddyKeypadOptionM(){ GalmeRexCommand = enums.GalmeRexCommand.MulliganDelayed},
        new CaddyKeypadOptionM(){ GalmeRexCommand = enums.GalmeRexCommand.TeeUp},
        new CaddyKeypadOptionM(){ GalmeRexCommand = enums.GalmeRexCommand.TeeDown},
        new CaddyKeypadOptionM(){ GalmeRexCommand = enums.GalmeRexCommand.Ball},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.ESCAPE},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.RETURN},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.LEFT},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.RIGHT},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.UP},
        new CaddyKeypadOptionM(){ Key = VirtualKeyCode.DOWN}
      };


      return defaultCaddyKeypadOptions;
    }

    public static List<LaunchTriggerM> DefaultLaunchTriggers()
    {
      List<LaunchTriggerM> launchTriggers = new List<LaunchTriggerM>();
      // Walks LaunchTriggers in declaration order; only Uneekor, Microphone and DrivingRange have
      // cases, so the list holds those three in that order, and None plus any value without a case
      // is skipped.
      foreach (var trigger in Enum.GetValues(typeof(enums.LaunchTriggers))
        .Cast<enums.LaunchTriggers>())
      {
        switch (trigger)
        {
          case enums.LaunchTriggers.None:
            break;
          case enums.LaunchTriggers.Uneekor:
            // IsSelected and HasConfig stay false, and the Uneekor watcher paths stay null.
            var uneekor = new UneekorTriggerM();
            uneekor.LaunchTrigger = trigger;
            // Uneekor and Microphone take their enum name as Name; DrivingRange below uses a
            // spaced label instead.
            uneekor.Name = trigger.ToString();
            launchTriggers.Add(uneekor);

            break;
          case enums.LaunchTriggers.Microphone:
            launchTriggers.Add(new MicrophoneTriggerM()
            {
              LaunchTrigger = trigger,
              Name = trigger.ToString()
            }
            );
            break;
          case enums.LaunchTriggers.DrivingRange:
            launchTriggers.Add(new DrivingRangeTriggerM()
            {
              LaunchTrigger = trigger,
              Name = "Driving Range"
            }
            );
            break;
        }
      }
      return launchTriggers;
    }

  }


}
