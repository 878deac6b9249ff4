using System.Reflection;

namespace Velberex
{
    /// <summary>
    /// <see cref="Assembly"/> extension methods.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// Gets an embedded <see cref="Icon"/> inside this <see cref="Assembly"/> specified at the <see cref="Assembly"/> <see cref="System.Manifest"/>.
        /// </summary>
        public static Icon? GetEmbeddedIcon(this Assembly assembly, string namespacePath) => new Icon(assembly.GetManifestResourceStream(namespacePath));

        /// <summary>
        /// Gets an embedded <see cref="Image"/> inside this <see cref="Assembly"/> specified at the <see cref="Assembly"/> <see cref="System.Manifest"/>.
        /// </summary>
        public static Image? GetEmbeddedImage(this Assembly assembly, string namespacePath)
        {
            // A null assembly is rejected up front, before the try block, so it is not turned into
            // the InvalidOperationException below.
            ThrowIf.Value.IsNull(assembly, nameof(assembly));
            // Any failure while reading or decoding the stream is rethrown as
            // InvalidOperationException, and the original exception is discarded.
            try
            {
                var imgStream = assembly.GetManifestResourceStream(namespacePath);
                // A missing resource gives a null stream and therefore a null image, not an
                // exception. The stream is kept open and not disposed here, because
                // Image.FromStream requires the stream to stay open for the image's lifetime.
                return imgStream == null ? null : Image.FromStream(imgStream);
            }
            catch
            {
                throw new InvalidOperationException($"The namespace path: '{namespacePath}' is invalid; ensure the Image is marked as an EmbeddedResource.");
            }
        }
    }
}
