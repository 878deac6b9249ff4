using System;
using System.Windows.Forms;
using Velberex.Win32;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// The message-only window behind a <see cref="HotKey"/>: registers the key combination with
    /// the shell under an atom of the hotkey's <see cref="HotKey.AtomId"/> and raises
    /// <see cref="HotKey.HotKeyPressed"/> on each WM_HOTKEY while the hotkey is enabled. Windows only.
    /// </summary>
    class HotKeyNativeWindow : NativeWindow
    {
        private const int WM_HOTKEY = 0x0312;
        // HWND_MESSAGE: a window that only receives messages.
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        private readonly HotKey hotKey;

        public HotKeyNativeWindow(HotKey hotKey)
        {
            this.hotKey = hotKey;
            CreateHandle(new CreateParams { Parent = HWND_MESSAGE });

            hotKey.Id = Kernel32.UnsafeNativeMethods.GlobalAddAtom(hotKey.AtomId);
            hotKey.IsHooked = User32.UnsafeNativeMethods.RegisterHotKey(Handle, hotKey.Id, hotKey.Modifiers, (uint)(hotKey.Keys & Keys.KeyCode));
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY && m.WParam.ToInt32() == hotKey.Id && hotKey.Enabled)
                hotKey.OnHotKeyPressedChanged(new HotKeyPressedEventArgs(hotKey.Keys, hotKey.Modifiers, hotKey.AtomId, hotKey.Id));

            base.WndProc(ref m);
        }
    }
}
