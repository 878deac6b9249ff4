/*
 * Provides a Uri extension that maps the SVG keyword "none" to null.
 */
using System;

namespace Svg.ExtensionMethods
{
    public static class UriExtensions
    {
        public static Uri? ReplaceWithNullIfNone(this Uri? uri)
        {
            if (uri == null)
                return null;

            // The comparison ignores case, so "None" or "NONE" also gives null.
            if (string.Equals(uri.ToString(), "none", StringComparison.OrdinalIgnoreCase))
                return null;

            return uri;
        }
    }
}
