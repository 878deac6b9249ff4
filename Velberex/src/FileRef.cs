/*
 * Wraps a file path string in a value type that answers path questions through System.IO.Path and
 * disk questions through File and FileInfo. Implicit conversions let it pass to and from string
 * and accept a DirectoryRef, so most members return a plain string that becomes a FileRef again.
 * Some operations report failure as a tuple, a sentinel or Empty, while others let File exceptions
 * reach the caller. Because it is a struct, members that change the location (Name, Extension,
 * Parent, Directory, ChangeExtension, RemoveStartingDirectory, Rename) change only the variable
 * they are called on.
 */
using System.Diagnostics;
using System.Security;
using System.Security.AccessControl;
using System.Text;

namespace Velberex
{
    /// <summary>
    /// The debugger display evaluates Exists, so inspecting a value touches the disk.
    /// </summary>
    [DebuggerDisplay($"{nameof(File)}: {{{nameof(Location)}}} [{nameof(Exists)}: {{{nameof(Exists)}}}]")]
    public struct FileRef : IPath
    {
        /// <summary>
        /// Null marks the empty reference returned by Empty. Equality treats null and an empty
        /// string as different.
        /// </summary>
        internal string _Location;

        public FileRef(string path)
        {
            _Location = path;
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public bool Exists
        {
            // IsValid runs first, so blank or ill-formed paths are rejected before File.Exists is
            // asked.
            get { return IsValid && File.Exists(_Location); }
        }

        public string Name
        {
            get { return Path.GetFileName(_Location); }
            // Keeps the directory and replaces only the last segment. For a bare name the
            // directory is empty, so the result is just the new name.
            set { _Location = Path.Combine(Path.GetDirectoryName(_Location), value); }
        }

        public FileRef Full
        {
            // Resolves against the current directory only when the location is populated. Null or
            // empty passes through unchanged.
            get { return StringExtensions.Populated(_Location) ? Path.GetFullPath(_Location) : _Location; }
        }

        public DirectoryRef Root
        {
            get { return Path.GetPathRoot(_Location); }
        }

        public string NameWithoutExtension
        {
            get { return Path.GetFileNameWithoutExtension(_Location); }
        }

        public DirectoryRef Parent
        {
            get { return Path.GetDirectoryName(_Location); }
            // Parent and Directory share the same getter and setter. Setting either places the
            // file name under the new directory without touching the disk.
            set { _Location = Path.Combine(value.ToString(), Name); }
        }

        public DirectoryRef Directory
        {
            get { return Path.GetDirectoryName(_Location); }
            set { _Location = Path.Combine(value.ToString(), Name); }
        }

        public PathKind Kind
        {
            get { return PathKind.File; }
        }

        public string Extension
        {
            get { return Path.GetExtension(_Location); }
            set { _Location = Path.ChangeExtension(_Location, value); }
        }

        public string ExtensionWithoutDot
        {
            get
            {
                // Returns null for an empty location but an empty string for a populated path with
                // no extension. For a.tar.gz it gives gz.
                if (!StringExtensions.Populated(_Location))
                {
                    return null;
                }
                return Path.GetExtension(_Location).TrimStart('.');
            }
        }

        public bool IsRooted
        {
            get { return Path.IsPathRooted(_Location); }
        }

        public bool HasExtension
        {
            get { return Path.HasExtension(_Location); }
        }

        public bool ContainsInvalidCharacters
        {
            get
            {
                if (!StringExtensions.Populated(_Location))
                {
                    return false;
                }
                // The whole path is tested against the invalid path set, then the file-name part
                // against the invalid file-name set. The file-name set is the larger of the two,
                // so a character that is legal in a directory can still fail in the name.
                if (_Location.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                {
                    return true;
                }
                if (Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsValid
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_Location))
                {
                    return false;
                }
                // A path ending in a separator, such as C:\dir\, has an empty name and counts as
                // invalid.
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return false;
                }
                return !ContainsInvalidCharacters;
            }
        }

        public bool IsEmpty
        {
            get { return !StringExtensions.Populated(_Location); }
        }

        public bool IsEmptyOnDisk
        {
            // Size is -1 for missing or unreadable files, so those count as empty on disk, as do
            // zero-byte files.
            get { return Size < 1L; }
        }

        public bool IsValidAndAbsolute
        {
            get { return IsRooted && IsValid; }
        }

        public long Size
        {
            get
            {
                try
                {
                    // Every failure, including a missing file, maps to -1 rather than an
                    // exception.
                    if (!Exists)
                    {
                        return -1L;
                    }
                    var info = new FileInfo(_Location);
                    return info.Length;
                }
                catch
                {
                    return -1L;
                }
            }
        }

        public string FriendlyFileSize
        {
            // A missing file passes -1 through to the formatter.
            get { return NumberExtensions.ToFriendlyFilesize(Size, true, 2); }
        }

        public bool IsReadOnly
        {
            get
            {
                // An empty location counts as not read-only, while any failure to read the
                // attribute counts as read-only.
                try
                {
                    if (!StringExtensions.Populated(_Location))
                    {
                        return false;
                    }
                    var info = new FileInfo(_Location);
                    return info.IsReadOnly;
                }
                catch
                {
                    return true;
                }
            }
        }

        public bool IsExecutable
        {
            get
            {
                // The extension without its dot is checked case-insensitively against the listed
                // names. An empty location passes null here.
                return StringExtensions.EndsWith(ExtensionWithoutDot,
                    new string[] { "exe", "bat", "com", "cmd", "cpl", "msi", "paf", "scr", "vb", "vbe", "vbs", "ws", "wsf", "wsh" },
                    StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public FileAttributes Attributes
        {
            // The attribute and timestamp members call File directly with no checks, so their
            // behaviour on a missing or bad path is File's own.
            get { return File.GetAttributes(_Location); }
            set { File.SetAttributes(_Location, value); }
        }

        public DateTime CreationTime
        {
            get { return File.GetCreationTime(_Location); }
            set { File.SetCreationTime(_Location, value); }
        }

        public DateTime CreationTimeUtc
        {
            get { return File.GetCreationTimeUtc(_Location); }
            set { File.SetCreationTimeUtc(_Location, value); }
        }

        public DateTime LastAccessTime
        {
            get { return File.GetLastAccessTime(_Location); }
            set { File.SetLastAccessTime(_Location, value); }
        }

        public DateTime LastAccessTimeUtc
        {
            get { return File.GetLastAccessTimeUtc(_Location); }
            set { File.SetLastAccessTimeUtc(_Location, value); }
        }

        public DateTime LastWriteTime
        {
            get { return File.GetLastWriteTime(_Location); }
            set { File.SetLastWriteTime(_Location, value); }
        }

        public DateTime LastWriteTimeUtc
        {
            get { return File.GetLastWriteTimeUtc(_Location); }
            set { File.SetLastWriteTimeUtc(_Location, value); }
        }

        public static FileRef Empty
        {
            // The empty reference has a null location, and two Empty values compare equal.
            get { return new FileRef(null); }
        }

        public Executable ToExecutable(string arguments = null, string workingDirectory = null)
        {
            return new Executable(_Location, arguments, workingDirectory);
        }

        /// <summary>
        /// Unlike ShellExecute, this does no existence check and lets exceptions from Start
        /// propagate. The verb is set only when one is given.
        /// </summary>
        public void Shell(string verb = null)
        {
            var process = new Process();
            process.StartInfo.FileName = _Location;
            if (StringExtensions.Populated(verb))
            {
                process.StartInfo.Verb = verb;
            }
            process.Start();
        }

        /// <summary>
        /// Returns success, the started process and an error message; the message is null on
        /// success and the process is null on failure.
        /// </summary>
        /// <param name="runAs">Starts the file elevated (the "runas" verb).</param>
        public (bool success, Process process, string errorMessage) ShellExecute(string arguments = null, bool createNoWindow = true, bool runAs = false)
        {
            // The existence check comes first, so a missing file is reported with its path instead
            // of a launcher error.
            if (!Exists)
            {
                return (false, null, "File does not exist: " + _Location);
            }
            var process = new Process();
            // Shell execution is needed for Verb to take effect, and it opens the file in its
            // associated program rather than only as an executable.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.CreateNoWindow = createNoWindow;
            if (runAs)
                process.StartInfo.Verb = "runas";
            process.StartInfo.FileName = _Location;
            if (StringExtensions.Populated(arguments))
            {
                process.StartInfo.Arguments = arguments;
            }
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                return (false, null, ex.Message);
            }
            return (true, process, null);
        }

        public (bool, string) Explore()
        {
            if (!StringExtensions.Populated(_Location))
            {
                return (false, "Location isn't populated.");
            }
            if (!Exists)
            {
                return (false, "Location doesn't exist.");
            }
            try
            {
                // Starts Windows Explorer with the file selected. The path is quoted so that
                // spaces stay in one argument.
                Process.Start("explorer.exe", $"/select, \"{_Location}\"");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
            return (true, null);
        }

        public FileRef RemoveStartingDirectory(DirectoryRef startingDirectory)
        {
            // Null or empty on either side returns the location unchanged. The null test on
            // startingDirectory goes through DirectoryRef equality with a null-located value.
            if (_Location == null || _Location.Length == 0 || startingDirectory == (DirectoryRef)(string)null || startingDirectory._Location.Length == 0)
            {
                return _Location;
            }
            if (_Location.StartsWithFolder(startingDirectory._Location))
            {
                // Example: C:\a\b\c.txt with C:\a loses four characters to give \b\c.txt, and
                // trimming the leading backslash gives b\c.txt. This instance's own location is
                // shortened too.
                _Location = _Location.Remove(0, startingDirectory._Location.Length);
                return _Location.TrimStart('\\');
            }
            return _Location;
        }

        public FileRef Rename(string newNameOnly, bool updateInstanceName = true)
        {
            try
            {
                // The new name stays in the same directory, and the returned value is the full new
                // path built here.
                string newPath = Path.Combine(Path.GetDirectoryName(_Location), newNameOnly);
                File.Move(_Location, newPath);
                if (updateInstanceName)
                {
                    Name = newNameOnly;
                }
                return newPath;
            }
            catch (Exception)
            {
                // Any failure, such as an existing target or a missing source, returns Empty
                // instead of throwing, so callers test the result's IsEmpty.
                return Empty;
            }
        }

        public FileRef StripInvalidCharacters()
        {
            if (ContainsInvalidCharacters)
            {
                // Returns a new cleaned value and leaves this one unchanged. Invalid path
                // characters are removed from the whole string, then invalid file-name characters
                // are removed from the last segment only, and the two parts are rejoined.
                string cleaned = StringExtensions.RemoveChars(_Location, Path.GetInvalidPathChars());
                string fileName = Path.GetFileName(cleaned);
                string directory = Path.GetDirectoryName(cleaned);
                fileName = StringExtensions.RemoveChars(fileName, Path.GetInvalidFileNameChars());
                return Path.Combine(directory, fileName);
            }
            return this;
        }

        public FileRef RelativeTo(string absolute)
        {
            return DirectoryRef.CalculateRelative(_Location, absolute);
        }

        public bool ChangeExtension(string extension)
        {
            try
            {
                // A null extension removes the current one, and a null location stays null.
                _Location = Path.ChangeExtension(_Location, extension);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void AppendAllLines(IEnumerable<string> contents, Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, here and in the other text helpers below.
            File.AppendAllLines(_Location, contents, encoding ?? Encoding.UTF8);
        }

        public void AppendAllText(string contents, Encoding encoding = null)
        {
            File.AppendAllText(_Location, contents, encoding ?? Encoding.UTF8);
        }

        public StreamWriter AppendText()
        {
            return File.AppendText(_Location);
        }

        public (bool, string) Copy(FileRef destination)
        {
            try
            {
                // Overwrites an existing destination. Failures come back as the message instead of
                // an exception.
                File.Copy(_Location, destination._Location, true);
                return (true, null);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public FileStream Create(int bufferSize = 4096, FileOptions options = FileOptions.None, FileSecurity security = null)
        {
            // The security descriptor is applied only when one is given; otherwise the plain
            // overload is used.
            if (security != null)
            {
                return File.Create(_Location, bufferSize, options, security);
            }
            return File.Create(_Location, bufferSize, options);
        }

        public StreamWriter CreateText()
        {
            return File.CreateText(_Location);
        }

        public bool Delete(bool ignoreExceptions = false)
        {
            // With ignoreExceptions false, any exception reaches the caller. File.Delete does not
            // fail for a file that is already gone, so true is returned in that case too.
            if (ignoreExceptions)
            {
                try
                {
                    File.Delete(_Location);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            File.Delete(_Location);
            return true;
        }

        public async Task<bool> DeleteAsync()
        {
            try
            {
                // The location is copied to a local because a lambda inside a struct cannot
                // capture this. The same holds in the other async helpers.
                string path = _Location;
                if (!await StringExtensions.ExistsOnDiskAsync(path))
                {
                    // A file that is already gone counts as deleted.
                    return true;
                }
                await Task.Run(() => File.Delete(path));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Move(FileRef destination)
        {
            File.Move(_Location, destination._Location);
        }

        public void Move(DirectoryRef destination)
        {
            // The target path is built by DirectoryRef's + operator from the directory and this
            // file's name.
            File.Move(_Location, (string)(destination + Name));
        }

        /// <summary>
        /// FileShare.None is the default, so the file is held exclusively while the stream is open.
        /// </summary>
        public FileStream Open(FileMode mode, FileAccess access = FileAccess.ReadWrite, FileShare share = FileShare.None)
        {
            return File.Open(_Location, mode, access, share);
        }

        public FileStream OpenRead()
        {
            return File.OpenRead(_Location);
        }

        public StreamReader OpenText()
        {
            return File.OpenText(_Location);
        }

        public FileStream OpenWrite()
        {
            return File.OpenWrite(_Location);
        }

        public bool Populated()
        {
            return !string.IsNullOrEmpty(_Location);
        }

        public async Task<(bool, byte[], string)> ReadBytes(int offset, int length, SeekOrigin seekOrigin = SeekOrigin.Begin)
        {
            try
            {
                using (var fs = new FileStream(_Location, FileMode.Open, FileAccess.Read, FileShare.Read, length, FileOptions.SequentialScan))
                {
                    // Seeking happens only for a positive offset or a non-Begin origin, and only
                    // if the stream can seek. Otherwise reading starts at the beginning of the
                    // file.
                    if (offset > 0 || seekOrigin != SeekOrigin.Begin)
                    {
                        if (fs.CanSeek)
                        {
                            fs.Seek(offset, seekOrigin);
                        }
                    }
                    if (!fs.CanRead)
                    {
                        return (false, null, "Stream doesn't allow reading.");
                    }
                    // The buffer is always length bytes. A single read fills what it can, bytes
                    // past the end of the file stay zero, and the count read is not returned.
                    byte[] buffer = new byte[length];
                    await fs.ReadAsync(buffer, 0, length);
                    return (true, buffer, null);
                }
            }
            catch (Exception ex)
            {
                return (false, null, ex.Message);
            }
        }

        public byte[] ReadAllBytes()
        {
            try
            {
                // Returns null on any failure, whereas the text readers below let exceptions
                // through.
                return File.ReadAllBytes(_Location);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string[] ReadAllLines(Encoding encoding = null)
        {
            return File.ReadAllLines(_Location, encoding ?? Encoding.UTF8);
        }

        public string ReadAllText(Encoding encoding = null)
        {
            return File.ReadAllText(_Location, encoding ?? Encoding.UTF8);
        }

        public Task<string> ReadAllTextAsync(Encoding encoding = null)
        {
            string location = _Location;
            return Task.Run(() => File.ReadAllText(location, encoding ?? Encoding.UTF8));
        }

        public IEnumerable<string> ReadLines(Encoding encoding = null)
        {
            return File.ReadLines(_Location, encoding ?? Encoding.UTF8);
        }

        public void WriteAllBytes(byte[] bytes)
        {
            File.WriteAllBytes(_Location, bytes);
        }

        public void WriteAllLines(string[] contents, Encoding encoding = null)
        {
            File.WriteAllLines(_Location, contents, encoding ?? Encoding.UTF8);
        }

        public void WriteAllLines(IEnumerable<string> contents, Encoding encoding = null)
        {
            File.WriteAllLines(_Location, contents, encoding ?? Encoding.UTF8);
        }

        public void WriteAllText(string contents, Encoding encoding = null)
        {
            // Encoding.UTF8 writes a byte order mark, which File.WriteAllText without an encoding
            // argument would not.
            File.WriteAllText(_Location, contents, encoding ?? Encoding.UTF8);
        }

        public async Task WriteAllTextAsync(string contents, Encoding encoding = null)
        {
            string location = _Location;
            await Task.Run(() => File.WriteAllText(location, contents, encoding ?? Encoding.UTF8));
        }

        public CheckResult Check()
        {
            return Check(out _);
        }

        public CheckResult Check(out string englishError)
        {
            // The checks run in order and the first failure wins, so a file that is both read-only
            // and empty reports ReadOnly.
            var info = new FileInfo(_Location);
            if (!info.Exists)
            {
                englishError = "File does not exist.";
                return CheckResult.NotExists;
            }
            if (info.IsReadOnly)
            {
                englishError = "File is marked as read-only.";
                return CheckResult.ReadOnly;
            }
            if (info.Length == 0L)
            {
                englishError = "File is empty and has no data.";
                return CheckResult.Empty;
            }
            FileStream stream = null;
            try
            {
                // Opening the file for reading proves access. The stream is disposed at once in
                // finally, whichever branch returns.
                stream = new FileStream(_Location, FileMode.Open, FileAccess.Read);
            }
            catch (SecurityException)
            {
                // SecurityException is caught before the general handler, so missing rights get
                // their own result.
                englishError = "File requires privileges not granted to the current user.";
                return CheckResult.MissingPrivileges;
            }
            catch (Exception)
            {
                englishError = "File could not be opened, it may be locked or may have been moved.";
                return CheckResult.GeneralFailure;
            }
            finally
            {
                stream?.Dispose();
            }
            englishError = null;
            return CheckResult.OK;
        }

        public bool CheckRead()
        {
            CheckResult result = Check();
            // Read-only files still pass because only reading is needed. Empty files fail, since
            // Check returns Empty for them.
            return result == CheckResult.OK || result == CheckResult.ReadOnly;
        }

        public static FileRef GetRandomRelativeFile()
        {
            // Returns a random bare name with no directory. Nothing is created on disk.
            return Path.GetRandomFileName();
        }

        public static FileRef CreateTemporaryFile(string extension = ".tmp")
        {
            // GetTempFileName creates a zero-byte file, which is then moved to the requested
            // extension. The extension may be given with or without a dot.
            string tempFile = Path.GetTempFileName();
            string renamed = Path.ChangeExtension(tempFile, extension);
            File.Move(tempFile, renamed);
            var info = new FileInfo(renamed);
            File.WriteAllBytes(info.FullName, Array.Empty<byte>());
            return info.FullName;
        }

        public static FileRef CreateTemporaryFile(string text, string extension = ".tmp")
        {
            string tempFile = Path.GetTempFileName();
            string renamed = Path.ChangeExtension(tempFile, extension);
            File.Move(tempFile, renamed);
            var info = new FileInfo(renamed);
            // The text is written as UTF-8 with a byte order mark.
            File.WriteAllText(info.FullName, text, Encoding.UTF8);
            return info.FullName;
        }

        public static FileRef CreateTemporaryFile(byte[] data, string extension = ".tmp")
        {
            string tempFile = Path.GetTempFileName();
            string renamed = Path.ChangeExtension(tempFile, extension);
            File.Move(tempFile, renamed);
            var info = new FileInfo(renamed);
            File.WriteAllBytes(info.FullName, data);
            return info.FullName;
        }

        public static implicit operator FileRef(string input)
        {
            return new FileRef(input);
        }

        public static implicit operator string(FileRef input)
        {
            return input._Location;
        }

        public static implicit operator FileRef(DirectoryRef input)
        {
            // Copies the directory's location as is, without adding or removing a trailing
            // separator.
            return new FileRef(input._Location);
        }

        public static bool operator ==(FileRef a, FileRef b)
        {
            // Two null locations are equal and one null location is not; otherwise
            // StringExtensions.SameAs decides. An empty string is not equal to a null location.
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

        public static bool operator !=(FileRef a, FileRef b)
        {
            // Mirrors == case by case.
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
            // Only another FileRef can be equal. A string or DirectoryRef is not converted here.
            if (obj is not FileRef other)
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
            // The hash ignores case, as equality does, so paths differing only in case hash alike.
            return _Location != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_Location) : base.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the raw location, which is null for Empty.
            return _Location;
        }
    }
}
