// Stand-in for the IWshRuntimeLibrary COM interop library: the shell's CreateShortcut and the shortcut's members,
// through Windows' "WScript.Shell" COM class.
using System;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Declares only Description, WorkingDirectory, TargetPath, IconLocation and Save, unlike the
    /// interop library's IWshShortcut, which also has Arguments, Hotkey and WindowStyle.
    /// </summary>
    public interface IWshShortcut
    {
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        string TargetPath { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        private readonly dynamic _shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));

        public object CreateShortcut(string pPathLink)
        {
            return new WshShortcut(_shell.CreateShortcut(pPathLink));
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly dynamic _shortcut;

            public WshShortcut(object pShortcut)
            {
                _shortcut = pShortcut;
            }

            public string Description { get { return _shortcut.Description; } set { _shortcut.Description = value; } }
            public string WorkingDirectory { get { return _shortcut.WorkingDirectory; } set { _shortcut.WorkingDirectory = value; } }
            public string TargetPath { get { return _shortcut.TargetPath; } set { _shortcut.TargetPath = value; } }
            public string IconLocation { get { return _shortcut.IconLocation; } set { _shortcut.IconLocation = value; } }

            public void Save()
            {
                _shortcut.Save();
            }
        }
    }
}
