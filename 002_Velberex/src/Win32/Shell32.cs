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

        // Without SmallIcon, the shell returns the large icon; both variants still rely on
        // UseFileAttributes.
        var flags = small
            ? Constants.ShellGetFileInfo.Icon | 
              Constants.ShellGetFileInfo.SmallIcon |
              Constants.ShellGetFileInfo.UseFileAttributes
            : Constants.ShellGetFileInfo.Icon | Constants.ShellGetFileInfo.UseFileAttributes;
            
        try
        {
            // The value 256 is passed as the file attributes; with UseFileAttributes set, the file
            // need not exist on disk, and the icon follows from the name and these attributes.
            UnsafeNativeMethods.SHGetFileInfo(fileName, 256, ref info, (uint) cbFileInfo, (uint) flags);
            // if failed
            if (info.hIcon.Equals(IntPtr.Zero)) return null;
            // Icon.FromHandle does not take ownership of hIcon, so the native icon handle is not
            // released when the Icon is disposed.
            return Icon.FromHandle(info.hIcon);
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
