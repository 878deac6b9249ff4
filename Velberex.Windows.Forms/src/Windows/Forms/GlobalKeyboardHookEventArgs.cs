/*
 * Carries one low-level keyboard input event and the keyboard state that came with it to handlers;
 * because it derives from HandledEventArgs, a handler can set Handled to mark the event as
 * consumed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    class GlobalKeyboardHookEventArgs : HandledEventArgs
    {
        public GlobalKeyboardHook.KeyboardState KeyboardState { get; private set; }
        public GlobalKeyboardHook.LowLevelKeyboardInputEvent KeyboardData { get; private set; }

        public GlobalKeyboardHookEventArgs(
            GlobalKeyboardHook.LowLevelKeyboardInputEvent keyboardData,
            GlobalKeyboardHook.KeyboardState keyboardState)
        {
            KeyboardData = keyboardData;
            KeyboardState = keyboardState;
        }
    }
}
