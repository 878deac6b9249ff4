using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace Velberex.ThrowIf
{
    public static class Directory
    {
        //
        // Summary:
        //     Throws an System.IO.DirectoryNotFoundException if the specified path doesn't
        //      exist.
        //
        // Parameters:
        //   path:
        //     The path to the directory.
        //
        //   message:
        //     The message that describes the error.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoesNotExist([AllowNull, NotNull] string path, string message = null)
        {
            // Directory.Exists returns false for a null or empty path, so those also throw here
            // rather than an ArgumentNullException.
            if (!System.IO.Directory.Exists(path))
            {
                throw new DirectoryNotFoundException(message ?? "Directory does not exist: " + path);
            }
        }
    }
}
