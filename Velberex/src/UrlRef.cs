/*
 * Wraps a URL string together with a parsed Uri. The constructor and the Location setter both
 * parse it, so a relative or malformed string throws at assignment, while null leaves both fields
 * null. Host and scheme come from the Uri, but most other members use Path helpers and treat the
 * URL text like a file path. Nothing touches the network: Exists and ContainsInvalidCharacters are
 * always false, so StripInvalidCharacters returns the value unchanged. Equality and hashing follow
 * the same null and case rules as FileRef.
 */
using System.Diagnostics;

namespace Velberex
{

    [DebuggerDisplay($"Url: {{{nameof(Location)}}}")]
    public struct UrlRef : IPath
    {
        private Uri _uri;
        internal string _Location;

        public UrlRef(string url)
        {
            _Location = url;
            // new Uri requires an absolute URI and throws UriFormatException otherwise.
            _uri = url != null ? new Uri(url) : null;
        }

        public string Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
                _uri = value != null ? new Uri(value) : null;
            }
        }

        public bool Exists
        {
            get { return false; }
        }

        public string Name
        {
            // For the empty reference _uri is null, so Name, Root and IsRooted throw there.
            get { return _uri.Host; }
            set { _Location = Path.Combine(Path.GetDirectoryName(_Location), value); }
        }

        public FileRef Full
        {
            // Returns the location as is, with no resolution.
            get { return _Location; }
        }

        public DirectoryRef Root
        {
            // Root is the scheme, such as https, converted to a DirectoryRef.
            get { return _uri.Scheme; }
        }

        public DirectoryRef Parent
        {
            get { return Path.GetDirectoryName(_Location); }
            set { _Location = Path.Combine(value.ToString(), Name); }
        }

        public bool ContainsInvalidCharacters
        {
            get { return false; }
        }

        public DirectoryRef Directory
        {
            get { return Path.GetDirectoryName(_Location); }
            set { _Location = Path.Combine(value.ToString(), Name); }
        }

        public PathKind Kind
        {
            get { return PathKind.Url; }
        }

        public string Extension
        {
            get { return Path.GetExtension(_Location); }
            set { _Location = Path.ChangeExtension(_Location, value); }
        }

        public string ExtensionWithoutDot
        {
            get { return Path.GetExtension(_Location).TrimStart('.'); }
        }

        public bool IsRooted
        {
            get { return StringExtensions.Populated(_uri.Scheme); }
        }

        public bool HasExtension
        {
            get { return Path.HasExtension(_Location); }
        }

        public bool IsValid
        {
            get
            {
                // The blank check comes first, so an empty reference returns false before Name
                // reaches the null _uri.
                if (string.IsNullOrWhiteSpace(_Location))
                {
                    return false;
                }
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return false;
                }
                try
                {
                    // Only absolute URIs count as valid.
                    return Uri.TryCreate(_Location, UriKind.Absolute, out _);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool IsEmpty
        {
            get { return !StringExtensions.Populated(_Location); }
        }

        public bool IsValidAndAbsolute
        {
            get { return IsRooted && IsValid; }
        }

        public static UrlRef Empty
        {
            get { return new UrlRef(null); }
        }

        public (bool, string) OpenInBrowser()
        {
            // The location is guarded through ThrowIf before anything is launched.
            ThrowIf.Value.IsNullOrEmpty(_Location, "Location", "The UrlRef doesn't appear to specify a location.");
            var process = new Process();
            // Shell execution hands the URL to the system's default handler, usually a browser.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = _Location;
            try
            {
                // Start returns false, with no message, when no new process was started, such as
                // when an existing process handled the request.
                return (process.Start(), null);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public UrlRef RemoveStartingDirectory(UrlRef startingDirectory)
        {
            // Null or empty on either side returns the location unchanged.
            if (_Location == null || _Location.Length == 0 || startingDirectory._Location == null || startingDirectory._Location.Length == 0)
            {
                return _Location;
            }
            if (_Location.StartsWithFolder(startingDirectory._Location))
            {
                // Cuts the prefix from this instance's own location as well as from the result.
                _Location = _Location.Remove(0, startingDirectory._Location.Length);
                // The remainder is built from a null URL and its field is set directly. This skips
                // the Uri parse, which a relative remainder would fail, so its _uri stays null.
                var remainder = new UrlRef(null);
                remainder._Location = _Location.TrimStart('\\');
                return remainder;
            }
            return _Location;
        }

        public UrlRef StripInvalidCharacters()
        {
            if (ContainsInvalidCharacters)
            {
                string cleaned = StringExtensions.RemoveChars(_Location, Path.GetInvalidPathChars());
                string fileName = Path.GetFileName(cleaned);
                string directory = Path.GetDirectoryName(cleaned);
                fileName = StringExtensions.RemoveChars(fileName, Path.GetInvalidFileNameChars());
                return Path.Combine(directory, fileName);
            }
            return this;
        }

        public static implicit operator UrlRef(string input)
        {
            return new UrlRef(input);
        }

        public static implicit operator string(UrlRef input)
        {
            return input._Location;
        }

        public static bool operator ==(UrlRef a, UrlRef b)
        {
            // Two null locations are equal and one null location is not; otherwise
            // StringExtensions.SameAs decides. An empty-string location differs from null.
            if (a._Location == null && b._Location == null)
            {
                return true;
            }
            if (a._Location == null || b._Location == null)
            {
                return false;
            }
            return StringExtensions.SameAs(a._Location, b._Location, true);
        }

        public static bool operator !=(UrlRef a, UrlRef b)
        {
            if (a._Location == null && b._Location == null)
            {
                return false;
            }
            if (a._Location == null || b._Location == null)
            {
                return true;
            }
            return !StringExtensions.SameAs(a._Location, b._Location, true);
        }

        public override bool Equals(object obj)
        {
            // Only another UrlRef can be equal. Strings are not converted here.
            if (obj is not UrlRef other)
            {
                return false;
            }
            if (_Location == null && other._Location == null)
            {
                return true;
            }
            if (_Location == null || other._Location == null)
            {
                return false;
            }
            return StringExtensions.SameAs(_Location, other._Location, true);
        }

        public override int GetHashCode()
        {
            // Hashing ignores case to agree with equality. A null location falls back to the
            // struct's default hash.
            return _Location != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_Location) : base.GetHashCode();
        }

        public override string ToString()
        {
            return _Location;
        }
    }
}
