// Stand-in for the InputSimulator package, which NuGet does not serve here: only the keyboard's KeyPress that the
// keypad uses. On Windows it sends the key with user32 SendInput; elsewhere there is no keyboard to send it to, so
// it reports the key through System.Diagnostics.Trace.
using System.Diagnostics;
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput
{
    public class InputSimulator
    {
        public KeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
    }

    public class KeyboardSimulator
    {
        #region Native

        private const uint INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_KEYUP = 0x0002;

        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public ushort Vk;
            public ushort Scan;
            public uint Flags;
            public uint Time;
            public System.IntPtr ExtraInfo;
        }

        // INPUT's union is as large as MOUSEINPUT, 8 bytes more than KEYBDINPUT.
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public uint Type;
            public KEYBDINPUT Keyboard;
            public uint Padding1;
            public uint Padding2;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint pCount, INPUT[] pInputs, int pSize);

        #endregion

        public KeyboardSimulator KeyPress(VirtualKeyCode pKeyCode)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Trace.WriteLine("KeyPress " + pKeyCode);
                return this;
            }

            INPUT[] vInputs =
            {
                new INPUT { Type = INPUT_KEYBOARD, Keyboard = new KEYBDINPUT { Vk = (ushort)pKeyCode } },
                new INPUT { Type = INPUT_KEYBOARD, Keyboard = new KEYBDINPUT { Vk = (ushort)pKeyCode, Flags = KEYEVENTF_KEYUP } }
            };
            SendInput((uint)vInputs.Length, vInputs, Marshal.SizeOf(typeof(INPUT)));
            return this;
        }
    }
}
