using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using Velberex.Win32;

#nullable enable
namespace Velberex.Win32;

/// <summary>
/// Provides access to the Shell32 library.
/// </summary>
public static class Shell32
{
    /// <summary>
    /// Gets the icon of an executable file.
    /// </summary>
    /// <param name="fileName">Location of the executable file.</param>
    /// <param name="small">Whether or not to use the small icon of the executable.</param>
    public static Icon? GetIconFromExecutable(string fileName, bool small = true)
    {
        var info = new Structures.SHFILEINFO(true);
        var cbFileInfo = Marshal.SizeOf(info);

        // Without SmallIcon, the shell returns the large icon; both variants read the file itself.
        var flags = small
            ? Constants.ShellGetFileInfo.Icon | 
              Constants.ShellGetFileInfo.SmallIcon
            : Constants.ShellGetFileInfo.Icon;
            
        try
        {
            // The value 256 is passed as the file attributes; without UseFileAttributes it is ignored,
            // and the icon is read from the file on disk.
            UnsafeNativeMethods.SHGetFileInfo(fileName, 256, ref info, (uint) cbFileInfo, (uint) flags);
            // if failed
            if (info.hIcon.Equals(IntPtr.Zero)) return null;
            // Icon.FromHandle does not take ownership of hIcon, so the native icon handle is not
            // released when the Icon is disposed.
            var icon = (Icon) Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
        catch (Exception)
        {
            // ignored
        }
            
        return null;
    }

    /// <summary>
    /// Gets the image associated with an executable.
    /// </summary>
    /// <param name="fileName">Location of the executable file.</param>
    /// <param name="small">Whether or not to use the small icon of the executable.</param>
    public static Image? GetImageFromExecutable(string fileName, bool small = true) => 
        GetIconFromExecutable(fileName, small)?.ToBitmap();

    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);

    /// <summary>
    /// Contains PInvoke definitions for the Shell32 library.
    /// </summary>
    public static class UnsafeNativeMethods
    {
        /// <summary>
        /// Return values are raw icon handles that the caller must release.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, StringBuilder lpIconPath,
            out ushort lpiIcon);

        [DllImport("shell32.dll")]
        public static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName,
            int nIconIndex);
            
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, 
            ref Structures.SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
    }
}
