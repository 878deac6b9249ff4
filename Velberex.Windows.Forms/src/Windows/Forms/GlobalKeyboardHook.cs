using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Velberex.Win32;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// A low-level keyboard hook (WH_KEYBOARD_LL): raises <see cref="KeyboardPressed"/> for the key
    /// events of the whole session, whichever window has the focus, until disposed. Windows only.
    /// </summary>
    class GlobalKeyboardHook : IDisposable
    {
        private const int WH_KEYBOARD_LL = 13;

        /// <summary>
        /// The window messages a low-level keyboard hook receives.
        /// </summary>
        public enum KeyboardState
        {
            KeyDown = 0x0100,
            KeyUp = 0x0101,
            SysKeyDown = 0x0104,
            SysKeyUp = 0x0105
        }

        /// <summary>
        /// The KBDLLHOOKSTRUCT a low-level keyboard hook receives.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LowLevelKeyboardInputEvent
        {
            public int VirtualCode;
            public int HardwareScanCode;
            public int Flags;
            public int TimeStamp;
            public IntPtr AdditionalInformation;

            /// <summary>
            /// The key of the event.
            /// </summary>
            public Keys Key => (Keys)VirtualCode;
        }

        /// <summary>
        /// Raised for every key event (or, when keys were given, for those keys only). A handler
        /// that sets Handled keeps the key from the other hooks and the focused window.
        /// </summary>
        public event EventHandler<GlobalKeyboardHookEventArgs> KeyboardPressed;

        private readonly Keys[] registeredKeys;
        // Held in a field so the collector keeps the delegate while Windows calls it.
        private readonly User32.HookProc hookProc;
        private IntPtr hookHandle;

        /// <param name="registeredKeys">The keys to report, or null for all keys.</param>
        public GlobalKeyboardHook(Keys[] registeredKeys)
        {
            this.registeredKeys = registeredKeys;
            hookProc = LowLevelKeyboardProc;
            hookHandle = User32.UnsafeNativeMethods.SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, Marshal.GetHINSTANCE(typeof(GlobalKeyboardHook).Module), 0);
            if (hookHandle == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "The global keyboard hook could not be installed.");
        }

        private IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int message = wParam.ToInt32();
            if (nCode >= 0 && Enum.IsDefined(typeof(KeyboardState), message))
            {
                var data = (LowLevelKeyboardInputEvent)Marshal.PtrToStructure(lParam, typeof(LowLevelKeyboardInputEvent));
                if (registeredKeys == null || registeredKeys.Contains(data.Key))
                {
                    var args = new GlobalKeyboardHookEventArgs(data, (KeyboardState)message);
                    KeyboardPressed?.Invoke(this, args);
                    if (args.Handled)
                        return (IntPtr)1;
                }
            }

            return User32.UnsafeNativeMethods.CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
        }

        public void Dispose()
        {
            if (hookHandle != IntPtr.Zero)
            {
                User32.UnsafeNativeMethods.UnhookWindowsHookEx(hookHandle);
                hookHandle = IntPtr.Zero;
            }
        }
    }
}
