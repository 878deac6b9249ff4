/*
 * Wraps one directory path string and forwards queries and changes to System.IO.Directory, Path,
 * File and DirectoryInfo. Implicit conversions to and from string and FileRef let most members
 * return raw strings that become the declared return type. LastPathSegments, CalculateRelative and
 * RemoveStartingDirectory work on the text alone, while Copy, Recurse, the delete methods and
 * CanWrite touch the disk. Recurse walks depth-first: it finishes a subdirectory's contents before
 * calling back for that subdirectory, which is the order DeleteRecursive needs to empty folders
 * before removing them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Security.AccessControl;
using System.Text;
using System.Threading.Tasks;

namespace Velberex;

[DebuggerDisplay("Directory: {Location} [Exists: {Exists}]")]
public struct DirectoryRef : IPath
{
    /// <summary>
    /// The only state. Because this is a struct, setters such as Name, Parent or Location change
    /// only the copy they are called on, and nothing is moved on disk.
    /// </summary>
    internal string _Location;
    public DirectoryRef(string location) { _Location = location; }
    public string Location { get => _Location; set => _Location = value; }
    public bool Exists => System.IO.Directory.Exists(_Location);
    public string Name
    {
        // For "C:\a\b\" this yields "b" through LastPathSegments(1); a null or empty location is
        // returned unchanged.
        get => StringExtensions.Populated(_Location) ? LastPathSegments(1) : _Location;
        set => _Location = Path.Combine(Path.GetDirectoryName(_Location), value);
    }
    public FileRef Full => StringExtensions.Populated(_Location) ? Path.GetFullPath(_Location) : _Location;
    public DirectoryRef Root => Path.GetPathRoot(_Location);
    /// <summary>
    /// Parent and Directory behave the same: the getter drops the last segment, and the setter
    /// keeps the current Name under the given parent, in text only.
    /// </summary>
    public DirectoryRef Parent { get => Path.GetDirectoryName(_Location); set => _Location = Path.Combine(value.ToString(), Name); }
    public DirectoryRef Directory { get => Path.GetDirectoryName(_Location); set => _Location = Path.Combine(value.ToString(), Name); }
    public bool IsRooted => Path.IsPathRooted(_Location);
    public bool ContainsInvalidCharacters { get { if (_Location.IndexOfAny(Path.GetInvalidPathChars()) != -1) return true; return false; } }
    public PathKind Kind => PathKind.Directory;
    public bool IsEmpty => !StringExtensions.Populated(_Location);
    public bool Populated() => StringExtensions.Populated(_Location);
    /// <summary>
    /// Needs the directory to exist, since Directory.GetFiles throws for a missing path.
    /// </summary>
    public bool IsEmptyOnDisk => (System.IO.Directory.GetFiles(_Location)?.Length ?? 0) == 0 && (System.IO.Directory.GetDirectories(_Location)?.Length ?? 0) == 0;
    public DirectorySecurity AccessControl { get => null; set { } }
    public DateTime CreationTime { get => System.IO.Directory.GetCreationTime(_Location); set => System.IO.Directory.SetCreationTime(_Location, value); }
    public DateTime CreationTimeUtc { get => System.IO.Directory.GetCreationTimeUtc(_Location); set => System.IO.Directory.SetCreationTimeUtc(_Location, value); }
    public DateTime LastAccessTime { get => System.IO.Directory.GetLastAccessTime(_Location); set => System.IO.Directory.SetLastAccessTime(_Location, value); }
    public DateTime LastAccessTimeUtc { get => System.IO.Directory.GetLastAccessTimeUtc(_Location); set => System.IO.Directory.SetLastAccessTimeUtc(_Location, value); }
    public DateTime LastWriteTime { get => System.IO.Directory.GetLastWriteTime(_Location); set => System.IO.Directory.SetLastWriteTime(_Location, value); }
    public DateTime LastWriteTimeUtc { get => System.IO.Directory.GetLastWriteTimeUtc(_Location); set => System.IO.Directory.SetLastWriteTimeUtc(_Location, value); }
    /// <summary>
    /// These three properties list only the top level with pattern "*", lazily, and query the disk
    /// again on each enumeration.
    /// </summary>
    public IEnumerable<FileRef> Files => EnumerateFiles();
    public IEnumerable<DirectoryRef> Directories => EnumerateDirectories();
    public IEnumerable<IPath> DirectoriesAndFiles => EnumerateDirectoriesAndFiles();

    public static DirectoryRef Empty => new DirectoryRef(null);

    public static IEnumerable<DirectoryRef> LogicalDrives
    {
        get
        {
            foreach (string d in System.IO.Directory.GetLogicalDrives())
                yield return d;
        }
    }

    public string LastPathSegments(int segments = 1)
    {
        // Backslash wins when present, so a path with mixed separators is split on backslashes
        // only; a path with no separator is returned whole.
        if (!StringExtensions.Populated(_Location)) return _Location;

        char delim;
        if (_Location.Contains('\\')) delim = '\\';
        else if (_Location.Contains('/')) delim = '/';
        else return _Location;

        string[] parts = _Location.TrimEnd(delim).Split(delim, StringSplitOptions.RemoveEmptyEntries);

        // Example: "C:\a\b\c\" with segments 2 gives parts [C:, a, b, c], max 3, start 2, result
        // "b\c". A count above the number of parts is clamped to all parts, and zero or a negative
        // count gives an empty string.
        var max = parts.Length - 1;
        if (segments > max) segments = max + 1;

        var start = max - segments + 1;

        var sb = new StringBuilder(_Location.Length);
        for (int i = start; i <= max; i++)
        {
            sb.Append(parts[i]);
            sb.Append(delim);
        }
        return sb.ToString().TrimEnd(delim);
    }

    public DirectoryRef CombineDirectories(params string[] dirs)
    {
        var combineDirs = new List<string>() { this.ToString() };
        combineDirs.AddRange(dirs);
        // Path.Combine discards everything before a rooted argument, so a rooted entry in dirs
        // replaces this location.
        return Path.Combine(combineDirs.ToArray());
    }

    public DirectoryRef Rename(string newNameOnly)
    {
        try
        {
            // Returns Empty on any failure, such as a missing source or an existing target.
            string newPath = Path.Combine(Path.GetDirectoryName(_Location), newNameOnly);
            System.IO.Directory.Move(_Location, newPath);
            return newPath;
        }
        catch (Exception) { return Empty; }
    }
    /// <summary>
    /// The target is the destination combined with this directory's Name, so the folder keeps its
    /// name under the new parent; the stored location is not updated.
    /// </summary>
    public void Move(DirectoryRef destination) => System.IO.Directory.Move(_Location, destination + Name);
    public DirectoryRef RemoveStartingDirectory(DirectoryRef startingDirectory)
    {
        if ((_Location == null) || (_Location.Length == 0) || (startingDirectory._Location == null) || (startingDirectory._Location.Length == 0))
            return _Location;

        // Example: "C:\data\x\y" with starting directory "C:\data" returns "x\y". The stored
        // location is overwritten with the remainder before the separators are trimmed from the
        // returned value.
        if (_Location.StartsWithFolder(startingDirectory._Location))
        {
            _Location = _Location.Remove(0, startingDirectory._Location.Length);
            return _Location.TrimStart('\\').TrimStart('/');
        }

        return _Location;
    }
    /// <summary>
    /// Rebuilds the path without the characters Path.GetInvalidPathChars reports, and returns this
    /// unchanged when none are present.
    /// </summary>
    public DirectoryRef StripInvalidCharacters() => ContainsInvalidCharacters ? (DirectoryRef)_Location.RemoveChars(Path.GetInvalidPathChars()) : this;

    public DirectoryRef RelativeTo(string absolute) => CalculateRelative(_Location, absolute);
    internal static string CalculateRelative(string primaryPath, string absoluteFile)
    {
        //get directory info, removing trailing slashes to avoid empty string from split
        string[] primBits = primaryPath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
        // Only Path.DirectorySeparatorChar is used for splitting, and segments are compared
        // case-insensitively through ToLower.
        string[] fileBits = absoluteFile.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

        //get number of common dirs
        int commonDirs = 0;
        for (int i = 0; i < Math.Min(primBits.Length, fileBits.Length); i++)
        {
            if (!primBits[i].ToLower().Equals(fileBits[i].ToLower())) break;
            commonDirs++;
        }

        //different drive letters or UNC paths - relative path not possible
        if (commonDirs == 0)
            return absoluteFile;

        // Example: primary "C:\a\b" and file "C:\a\c\d.txt" share 2 segments, so one ".." is
        // written for "b" and then "\c\d.txt" is appended, giving "..\c\d.txt".
        string newPath = string.Empty;

        //walk down from primary directory, going up one level for each
        //directory past the common directories
        for (int i = commonDirs; i < primBits.Length; i++)
        {
            // The separator goes only between the ".." entries; the descent loop below adds its
            // own leading separator.
            if (i > commonDirs)
                newPath += Path.DirectorySeparatorChar;
            newPath += "..";
        }

        // Reached when the primary path is fully shared, e.g. "C:\a" and "C:\a\b\f" give ".\b\f".
        if (newPath.Length == 0)
            newPath = ".";

        //now descend into secondary path
        for (int i = commonDirs; i < fileBits.Length; i++)
        {
            newPath += Path.DirectorySeparatorChar;
            newPath += fileBits[i];
        }

        return newPath;
    }

    public (bool, string) CanWrite()
    {
        if (!StringExtensions.Populated(_Location)) return (false, "No path specified.");
        try
        {
            // Probes write access by creating a randomly named file with DeleteOnClose, so
            // disposing it leaves nothing behind; any exception message is returned as the reason.
            using (File.Create(Path.Combine(_Location, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose)) { }
            return (true, null);
        }
        catch (Exception e) { return (false, e.Message); }
    }
    public void Copy(DirectoryRef destinationDirectory, bool createDestinationDir = true)
    {
        ThrowIf.Directory.DoesNotExist(_Location);

        // Create reports failure by returning false rather than throwing, and its result is not
        // checked here.
        if (createDestinationDir) destinationDirectory.Create();

        // Folders are created before files are copied so every copy target already has its folder.
        // Destination paths come from replacing the source path prefix of each found path.
        foreach (var dirPath in System.IO.Directory.GetDirectories(_Location, "*", SearchOption.AllDirectories))
            System.IO.Directory.CreateDirectory((string)destinationDirectory + dirPath.Substring(_Location.Length));

        // Existing destination files are overwritten.
        foreach (var newPath in System.IO.Directory.GetFiles(_Location, "*.*", SearchOption.AllDirectories))
            File.Copy(newPath, (string)destinationDirectory + newPath.Substring(_Location.Length), true);
    }
    /// <summary>
    /// No directory callback, so every directory is entered and only files are reported.
    /// </summary>
    public bool Recurse(string fileSearchPattern, Func<FileRef, bool> fileDelegate) =>
        Recurse("*", fileSearchPattern, null, fileDelegate);
    public bool Recurse(Func<DirectoryRef, bool> directoryDelegate, Func<FileRef, bool> fileDelegate) => Recurse("*", "*", directoryDelegate, fileDelegate);
    public bool Recurse(string directorySearchPattern, string fileSearchPattern, Func<DirectoryRef, bool> directoryDelegate, Func<FileRef, bool> fileDelegate) =>
        Recurse(_Location, directorySearchPattern, fileSearchPattern, directoryDelegate, fileDelegate);

    /// <summary>
    /// For each matching subdirectory, its contents are walked first and then the directory
    /// callback runs for it; the current level's files come last. The starting directory is never
    /// passed to the directory callback. Any callback returning false stops the whole walk and
    /// false propagates up. The directory pattern also decides which subdirectories are descended
    /// into.
    /// </summary>
    bool Recurse(string path, string directorySearchPattern, string fileSearchPattern, Func<DirectoryRef, bool> directoryDelegate, Func<FileRef, bool> fileDelegate)
    {
        ThrowIf.Directory.DoesNotExist(_Location);

        foreach (string dir in System.IO.Directory.EnumerateDirectories(path, directorySearchPattern, SearchOption.TopDirectoryOnly))
        {
            if (!Recurse(dir, directorySearchPattern, fileSearchPattern, directoryDelegate, fileDelegate)) return false;
            if (directoryDelegate != null)
                if (!directoryDelegate(dir)) return false;
        }

        if (fileDelegate != null)
            foreach (string file in System.IO.Directory.EnumerateFiles(path, fileSearchPattern, SearchOption.TopDirectoryOnly))
                if (!fileDelegate(file)) return false;

        return true;
    }

    public bool Delete(bool recursive = true)
    {
        // Returns false on any exception, including a missing directory or a non-empty one when
        // recursive is false.
        try { System.IO.Directory.Delete(_Location, recursive); return true; } catch (Exception) { return false; }
    }
    public async Task<bool> DeleteAsync(bool recursive = true)
    {
        try
        {
            // Locals are copied because a lambda inside a struct instance method cannot capture
            // this. Exceptions thrown inside the task surface at the await and are caught below; a
            // directory that is already gone counts as success.
            string delete = _Location;
            DirectoryRef self = this;
            await Task.Run(() => { if (self.Exists) System.IO.Directory.Delete(delete, recursive); });

            return true;
        }
        catch (Exception) { return false; }
    }
    public bool DeleteRecursive()
    {
        // A missing directory counts as deleted.
        if (!System.IO.Directory.Exists(_Location)) return true;
        bool success = true;

        Recurse(directory =>
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(directory);
            try
            {
                // Attributes and read-only flags are cleared before each delete so read-only items
                // can be removed. Each callback returns true so one failure does not stop the
                // walk, and the failure is kept in success instead.
                directoryInfo.Attributes = FileAttributes.Normal;
                directoryInfo.Delete();
            }
            catch (Exception) { success = false; }
            return true;
        },
        file =>
        {
            FileInfo fileInfo = new FileInfo(file);
            try
            {
                fileInfo.IsReadOnly = false;
                fileInfo.Delete();
            }
            catch (Exception) { success = false; }
            return true;
        });

        // The starting directory is deleted last, on its own, because Recurse never hands it to
        // the directory callback.
        var startingDirectory = new DirectoryInfo(_Location);
        try
        {
            startingDirectory.Attributes = FileAttributes.Normal;
            startingDirectory.Delete();
        }
        catch (Exception) { success = false; }
        return success;
    }
    public bool Create(DirectorySecurity security = null)
    {
        // Returns true when the directory already exists.
        try { if (!System.IO.Directory.Exists(_Location)) System.IO.Directory.CreateDirectory(_Location); }
        catch { return false; }
        return true;
    }

    public (bool, string) Explore(bool preselect = false)
    {
        if (!Exists) return (false, "Location does not exist.");
        try
        {
            // Without preselect the folder is opened through shell execute; with preselect
            // explorer.exe is started with /select so the folder is highlighted inside its parent.
            if (!preselect) Process.Start(new ProcessStartInfo() { FileName = _Location, UseShellExecute = true });
            else Process.Start("explorer.exe", $"/select, \"" + _Location + '\"');
        }
        catch (Exception e) { return (false, e.Message); }
        return (true, null);
    }

    /// <summary>
    /// Returns an eager array, unlike the Enumerate methods below, which yield lazily.
    /// </summary>
    public string[] GetFiles(string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly) =>
        System.IO.Directory.GetFiles(_Location, searchPattern, searchOption);
    public IEnumerable<DirectoryRef> EnumerateDirectories(string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        foreach (string d in System.IO.Directory.EnumerateDirectories(_Location, searchPattern, searchOption))
            yield return d;
    }
    public IEnumerable<FileRef> EnumerateFiles(string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        foreach (string f in System.IO.Directory.EnumerateFiles(_Location, searchPattern, searchOption))
            yield return f;
    }
    public IEnumerable<IPath> EnumerateDirectoriesAndFiles(string searchPattern = "*", SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        // All directories are yielded before any files, and the same pattern and option apply to
        // both.
        foreach (DirectoryRef d in EnumerateDirectories(searchPattern, searchOption))
            yield return d;

        foreach (FileRef f in EnumerateFiles(searchPattern, searchOption))
            yield return f;
    }

    public FileRef FindNextAvailableFile(string file, string extension, int zeroes = 3)
    {
        int i = 1;

        string newFile = null;

        do
        {
            // Example: file "log", extension ".TXT", zeroes 3 tries "log001.txt", then
            // "log002.txt", and so on; past the pad width the number just grows, e.g.
            // "log1000.txt". Existence is checked only, so the name is not reserved.
            newFile = Path.Combine(_Location, file) + i.ToString().PadLeft(zeroes, '0') + "." + extension.ToLower().TrimStart('.');
            i++;
        }
        while (File.Exists(newFile));

        return newFile;
    }

    #region operators
    /// <summary>
    /// These conversions let members return plain strings as DirectoryRef or FileRef; converting a
    /// FileRef reuses its path text as a directory.
    /// </summary>
    public static implicit operator DirectoryRef(string input) => new DirectoryRef(input);
    public static implicit operator string(DirectoryRef input) => input._Location;
    public static implicit operator DirectoryRef(FileRef input) => new DirectoryRef(input._Location);

    /// <summary>
    /// A rooted right operand replaces the left location in Path.Combine. Adding a string yields a
    /// FileRef, while adding a DirectoryRef yields a DirectoryRef.
    /// </summary>
    public static FileRef operator +(DirectoryRef a, FileRef b) => Path.Combine(a._Location, b._Location);
    public static FileRef operator +(DirectoryRef a, string b) => Path.Combine(a._Location, b);
    public static DirectoryRef operator +(DirectoryRef a, DirectoryRef b) => Path.Combine(a._Location, b);

    public static bool operator ==(DirectoryRef a, DirectoryRef b)
    {
        // Two null locations are equal, so Empty == default(DirectoryRef) is true.
        if (a._Location == null && b._Location == null) return true;
        if (a._Location == null || b._Location == null) return false;
        return a._Location.SameAs(b._Location, true);
    }
    public static bool operator !=(DirectoryRef a, DirectoryRef b)
    {
        if (a._Location == null && b._Location == null) return false;
        if (a._Location == null || b._Location == null) return true;
        return !a._Location.SameAs(b._Location, true);
    }
    public override bool Equals(object obj)
    {
        // The exact type check means a boxed string or FileRef is never equal, even though ==
        // accepts a string through the implicit conversion.
        if (obj == null || GetType() != obj.GetType()) return false;
        var dir = (DirectoryRef)obj;
        if (_Location == null && dir._Location == null) return true;
        if (_Location == null || dir._Location == null) return false;
        return _Location.SameAs(dir._Location, true);
    }
    /// <summary>
    /// Upper-casing makes locations that differ only in letter case hash alike; a null location
    /// falls back to the base hash.
    /// </summary>
    public override int GetHashCode() => _Location?.ToUpperInvariant().GetHashCode() ?? base.GetHashCode();
    public override string ToString() => _Location;
    #endregion
}
