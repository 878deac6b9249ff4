using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace Velberex.Win32;

/// <summary>
///     User32 wrappers.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Implementing native to managed wrappers")]
[SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "Transitional change to minimize code churn")]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched user32.dll EntryPoints.")]
public static class User32
{
    /// <summary>
    /// GetWindowLong index of the extended window styles.
    /// </summary>
    private const int GWL_EXSTYLE = -20;

    /// <summary>
    /// Window messages sent through SendMessage.
    /// </summary>
    public enum WindowsMessages
    {
        /// <summary>wParam 0 stops a window from redrawing, 1 lets it redraw again.</summary>
        WM_SETREDRAW = 0x000B
    }

    /// <summary>
    /// The SHTDN_REASON_* codes ExitWindowsEx records as the reason.
    /// </summary>
    public enum ShutdownReasons : uint
    {
        MajorApplication = 0x00040000
    }

    /// <summary>
    /// Indicates whether the window stays above all windows that are not topmost.
    /// </summary>
    public static bool IsWindowAlwaysOnTop(IntPtr hWnd) =>
        (SafeNativeMethods.GetWindowLong(hWnd, GWL_EXSTYLE) & ExtendedWindowStyles.WS_EX_TOPMOST) != 0;

    /// <summary>
    /// Restores the window if it is minimised and makes it the foreground window, even when
    /// another process holds the foreground.
    /// </summary>
    /// <returns><see langword="true"/> if the window became the foreground window.</returns>
    public static bool ForceSetForegroundWindow(IntPtr hWnd)
    {
        if (SafeNativeMethods.IsIconic(hWnd))
            UnsafeNativeMethods.ShowWindow(hWnd, Constants.ShowWindow.SW_RESTORE);

        if (SafeNativeMethods.SetForegroundWindow(hWnd))
            return true;

        // Windows refuses the foreground to a thread that does not own it. Sharing the input
        // state of the foreground window's thread lifts the refusal while the thread is attached.
        var foregroundThread = SafeNativeMethods.GetWindowThreadProcessId(SafeNativeMethods.GetForegroundWindow(), IntPtr.Zero);
        var windowThread = SafeNativeMethods.GetWindowThreadProcessId(hWnd, IntPtr.Zero);
        if (foregroundThread == 0 || foregroundThread == windowThread)
            return false;

        UnsafeNativeMethods.AttachThreadInput(foregroundThread, windowThread, true);
        try
        {
            UnsafeNativeMethods.BringWindowToTop(hWnd);
            return SafeNativeMethods.SetForegroundWindow(hWnd);
        }
        finally
        {
            UnsafeNativeMethods.AttachThreadInput(foregroundThread, windowThread, false);
        }
    }

    /// <summary>
    /// Maximises the window.
    /// </summary>
    /// <returns><see langword="true"/> if the window is maximised afterwards.</returns>
    public static bool MaximiseWindow(IntPtr hWnd)
    {
        UnsafeNativeMethods.ShowWindow(hWnd, Constants.ShowWindow.SW_MAXIMIZE);
        return SafeNativeMethods.IsZoomed(hWnd);
    }

    /// <summary>
    /// Minimises the window.
    /// </summary>
    /// <returns><see langword="true"/> if the window is minimised afterwards.</returns>
    public static bool MinimiseWindow(IntPtr hWnd)
    {
        UnsafeNativeMethods.ShowWindow(hWnd, Constants.ShowWindow.SW_MINIMIZE);
        return SafeNativeMethods.IsIconic(hWnd);
    }

    /// <summary>
    ///     Functions that only read state, plus SetForegroundWindow.
    /// </summary>
    public static class SafeNativeMethods
    {
        /// <summary>
        /// Brings the thread that created the window to the foreground and activates the window.
        /// Fails when the calling process may not set the foreground window.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// The state of a key (a virtual-key code) at the time of the call: the high bit is set while it is held down.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// Returns the id of the thread that created the window; lpdwProcessId, if not
        /// <see cref="IntPtr.Zero"/>, receives the process id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

        /// <summary>
        /// The 32-bit window value at nIndex (e.g. GWL_EXSTYLE); 0 if it fails.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>Indicates whether the window is minimised.</summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsIconic(IntPtr hWnd);

        /// <summary>Indicates whether the window is maximised.</summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsZoomed(IntPtr hWnd);
    }

    /// <summary>
    ///     A hook procedure for <see cref="UnsafeNativeMethods.SetWindowsHookEx"/>.
    /// </summary>
    public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

    /// <summary>
    ///     Holds the <c>ref</c> form of GetWindowRect. One class cannot declare it beside the
    ///     <c>out</c> form, and callers use both, so <see cref="UnsafeNativeMethods"/> inherits it.
    /// </summary>
    public abstract class RefNativeMethods
    {
        /// <inheritdoc cref="UnsafeNativeMethods.GetWindowRect(IntPtr, out Structures.RECT)"/>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Structures.RECT lpRect);
    }

    /// <summary>
    ///     Functions that change windows, input or the session.
    /// </summary>
    public sealed class UnsafeNativeMethods : RefNativeMethods
    {
        private UnsafeNativeMethods()
        {
        }

        /// <summary>
        /// Finds a top-level window by its class name and title; a <see langword="null"/> class
        /// name matches any class. Returns <see cref="IntPtr.Zero"/> if none matches.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindow(string? lpClassName, string lpWindowName);

        /// <summary>
        /// Reads the window's bounds, frame included, in screen coordinates.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out Structures.RECT lpRect);

        /// <summary>
        /// Moves, sizes and restacks a window; cx and cy include the frame. hWndInsertAfter is a
        /// window or one of the HWND_* values of <see cref="Constants"/>.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy,
            Constants.SetWindowPosFlags uFlags);

        /// <summary>
        /// Shows, hides, minimises, maximises or restores a window. Returns whether the window was
        /// visible before, not whether the command succeeded.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, Constants.ShowWindow nCmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// Joins (or, with fAttach false, parts) the input state of two threads.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo,
            [MarshalAs(UnmanagedType.Bool)] bool fAttach);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref Structures.PARAFORMAT2 lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// The window's dots per inch (96 at 100 % scaling). Windows 10 1607 and later.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetDpiForWindow(IntPtr hWnd);

        /// <summary>
        /// Reads the tick count of the last input; plii.cbSize must be set first.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetLastInputInfo(ref Structures.LastInputInfo plii);

        /// <summary>
        /// nBar: 0 horizontal, 1 vertical.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);

        /// <summary>
        /// Returns the previous position.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos,
            [MarshalAs(UnmanagedType.Bool)] bool bRedraw);

        /// <summary>
        /// The device context of the window's client area (<see cref="IntPtr.Zero"/>: the
        /// screen). Release it with <see cref="ReleaseDC"/>.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Updates a WS_EX_LAYERED window from the bitmap selected into hdcSrc.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Structures.Point pptDst,
            ref Structures.Size psize, IntPtr hdcSrc, ref Structures.Point pptSrc, int crKey,
            ref Structures.BlendFunction pblend, ULWHandler dwFlags);

        /// <summary>
        /// Asks for WM_HOTKEY messages with the given id whenever the key combination is pressed,
        /// whichever program has the focus. fsModifiers is a <see cref="Constants.KeyModifiers"/>.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, Constants.KeyModifiers fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Installs a hook procedure (idHook 13, WH_KEYBOARD_LL: every key event of the session).
        /// The delegate must be kept alive until <see cref="UnhookWindowsHookEx"/>.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        /// <summary>
        /// Hands a hook event on to the next hook procedure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Logs off, shuts down or restarts the system; the work goes on after the call returns.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ExitWindowsEx(Constants.ExitWindowsFlags uFlags, ShutdownReasons dwReason);
    }
}
