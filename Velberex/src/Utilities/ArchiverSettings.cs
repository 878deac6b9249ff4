#pragma warning disable IDE0072 // Add missing cases (switch on Enum without "default")
#pragma warning disable IDE0066 // Convert switch statement to expression
#pragma warning disable CA2249 // Consider using 'string.Contains' instead of 'string.IndexOf' (not existent in net481)

using System;
using System.ComponentModel;
using System.Security;

namespace Velberex.Utilities;

/// <summary>Holds options for <see cref="IArchiver"/> implementations.</summary>
public class ArchiverSettings
{
    #region .ctor

    /// <summary>Creates a new instance of this class.</summary>
    public ArchiverSettings() { }

    #endregion

    #region Events Implementations

    /// <summary>Raises the <see cref="ArchiverExecutableChanged"/> event.</summary>
    protected virtual void OnArchiverExecutableChanged()
    {
        // The null-conditional call makes raising safe when nobody has subscribed.
        ArchiverExecutableChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Properties Implementations

    /// <summary>
    /// Null by default, and the setter keeps that meaning for "use the framework's archiver".
    /// </summary>
    private string _ArchiverExecutable;

    /// <summary>
    /// Gets or sets the full path and filename of the archiver to use
    /// A <c>null</c> value will use the archiver provided by the framework, if available.
    /// Default: null
    /// </summary>
    [Browsable(false), DefaultValue(null), Category("Archiver"), Description("The full path and filename of the archiver to use " +
        "A <c>null</c> value will use the archiver provided by the framework, if available. Default: null")]
    public string ArchiverExecutable
    {
        // Plain read of the backing field; no normalisation is applied on get.
        get
        {
            return _ArchiverExecutable;
        }
        // The order of steps matters: check for equality, then validate, then store, then notify.
        // An invalid value therefore leaves both the field and the subscribers untouched.
        set
        {
            // Returns early when the value is unchanged, so the change event fires only on a real
            // change. Two nulls count as equal, and non-null paths are compared ordinally, so a
            // path that differs only in letter case still counts as a change.
            if (_ArchiverExecutable is not null && value is not null ? _ArchiverExecutable.Equals(value, StringComparison.Ordinal) : _ArchiverExecutable is null && value is null) return;
            // Quotes are rejected because the stored name is expected to be a bare path. An empty
            // string passes this check and is stored as given.
            if (value is not null && value.IndexOf('"') != -1) throw new ArgumentException("Do not pass any quotes in the archiver's filename.");
            _ArchiverExecutable = value;
            // Raised only after the new value is stored, so handlers already read the new path.
            OnArchiverExecutableChanged();
        }
    }

    /// <summary>
    /// Gets whether the used <see cref="ArchiverExecutable"/> is a 32-bit or 64-bit executable.
    /// </summary>
    /// <remarks>7Zip Installer uses Inno Setup installer and its "naming conventions".
    /// See https://jrsoftware.org/ishelp/index.php?option=com_helpbook&amp;topic=64bit_x64_wow64_regview for further reading.</remarks>
    [Browsable(false), Category("Archiver"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ArchiverExecutableIsX64 { get; internal set; }
    /// <summary>
    /// Raised by the setter of ArchiverExecutable, and only when the value actually changes.
    /// </summary>
    public event EventHandler ArchiverExecutableChanged;

    /// <summary>
    /// Gets or sets the format of the resultant archive.
    /// Default: SevenZip
    /// </summary>
    [Browsable(true), DefaultValue(ArchiveFormat.SevenZip), Category("Archive"), Description("The format of the resultant archive. Default: SevenZip")]
    public ArchiveFormat ArchiveFormat { get; set; }

    /// <summary>
    /// Gets or sets the compression method to apply when creating an archive.
    /// Default: LZMA2
    /// </summary>
    [Browsable(true), DefaultValue(CompressionMethod.LZMA2), Category("Archive"), Description("Determines the compression method to apply when creating an archive. Default: LZMA2")]
    public CompressionMethod CompressionMethod { get; set; }

    /// <summary>
    /// Gets or sets the level of compression to apply when creating an archive.
    /// Default: Normal
    /// </summary>
    [Browsable(true), DefaultValue(CompressionLevel.Normal), Category("Archive"), Description("Determines the level of compression to apply when creating an archive. Default: Normal")]
    public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;

    /// <summary>
    /// Gets or sets the dictionary size for compression method, in bytes.
    /// Default: 32 MB (1024 * 1024 * 32)
    /// </summary>
    [Browsable(true), DefaultValue(1024 * 1024 * 32), Category("Archive"), Description("Specifies Dictionary size for compression method, in bytes. Default: 33554432 (32MB)")]
    public int DictionarySize { get; set; } = 1024 * 1024 * 32;

    /// <summary>
    /// Gets or sets the length of words, which will be used to find identical sequences of bytes for compression.
    /// Default: 128
    /// </summary>
    [Browsable(true), DefaultValue(128), Category("Archiver"), Description("The length of words, which will be used to find identical sequences of bytes for compression. Default: 128")]
    public int WordSize { get; set; } = 128;

    /// <summary>
    /// Gets or sets the length of continuous data blocks to use when applying the <see cref="CompressionMethod.LZMA"/>
    /// or <see cref="CompressionMethod.LZMA2"/> <see cref="CompressionMethod">methods</see>
    /// Default: -1 (on)
    /// </summary>
    [Browsable(true), DefaultValue(-1), Category("Archiver"), Description("Specifies the size of a solid block. You can also disable solid mode. In solid mode all files will be compressed as continuous " +
        "data blocks. Usually compressing to a solid archive improves the compression ratio. You can use this option only for 7z archives. The updating of solid .7z archives can be slow, " +
        "since it can require some recompression. Default: -1 (on)")]
    public int SolidBlockSize { get; set; } = -1;

    /// <summary>Gets or sets the number of threads for compression.
    /// Default: <see cref="Environment.ProcessorCount"/> / 2, at least 2.
    /// </summary>
    [Browsable(true), DefaultValue(4), Category("Archiver"), Description("The number of threads for compression. A large number of threads can speed up compression speed on Multi-Processor systems. Sometimes it can " +
        "increase speed even on single-core CPU. Default: (Environment.ProcessorCount / 2)")]
    public int CpuThreads { get; set; } = Math.Max(2, Environment.ProcessorCount / 2);

    /// <summary>Gets or sets the method how path names should be stored in archives when compressing. Default: <see cref="CompressPathMode.RelativePathNames"/></summary>
    [Browsable(true), DefaultValue(CompressPathMode.RelativePathNames), Category("Archiver"), Description("Determines how path names should be stored in archives when compressing. Default: RelativePathNames")]
    public CompressPathMode PathMode { get; set; }

    /// <summary>
    /// Gets or sets optional settings to apply when compressing.
    /// Default: <see cref="CompressionFlags.CompressSharedFiles"/>.
    /// </summary>
    [Browsable(true), DefaultValue(CompressionFlags.CompressSharedFiles), Category("Archiver"), Description("The optional settings to apply to compression. Default: CompressSharedFiles")]
    public CompressionFlags CompressionFlags { get; set; } = CompressionFlags.CompressSharedFiles;

    /// <summary>
    /// Gets or sets optional settings to apply when decompressing.
    /// Default: <see cref="DecompressionFlags.None"/>.
    /// </summary>
    [Browsable(true), DefaultValue(DecompressionFlags.None), Category("Archiver"), Description("The optional settings to apply to decompression. Default: None")]
    public DecompressionFlags DecompressionFlags { get; set; }

    /// <summary>Gets or sets how to update files that already exist within an archive when compressing. Default: <see cref="UpdateMode.AddAndReplaceFiles"/></summary>
    [Browsable(true), DefaultValue(UpdateMode.AddAndReplaceFiles), Category("Archiver"), Description("How to update files that already exist within an archive when compressing. Default: AddAndReplaceFiles")]
    public UpdateMode UpdateMode { get; set; }

    /// <summary>
    /// Gets or sets the password to use for compression or decompression.
    /// </summary>
    [Browsable(false), Category("Archiver"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("the password to use for compression or decompression.")]
    public SecureString Password { get; set; }

    #endregion
}
