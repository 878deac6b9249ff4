using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace Velberex.Win32;

/// <summary>
///     Gdi32 wrappers.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Implementing native to managed wrappers")]
public static class Gdi32
{
    public static class UnsafeNativeMethods
    {
        /// <summary>
        /// Creates a memory device context compatible with <paramref name="hdc"/>
        /// (<see cref="IntPtr.Zero"/>: the screen). Release it with <see cref="DeleteDC"/>.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Selects an object into a device context and returns the object it replaces, which
        /// should be selected back before the context is deleted.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteDC(IntPtr hdc);
    }
}
