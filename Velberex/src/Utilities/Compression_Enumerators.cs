/*
 * Enumerations describing archive work: direction, format, method, level, path handling,
 * combinable flags, overwrite rules, metadata fields, status and update modes.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Utilities
{
    public enum ArchivalMethod   { Compress, Decompress }
    public enum ArchiveFormat    { SevenZip, BZip2, GZip, Tar, Wim, Xz, Zip }
    public enum CompressPathMode { RelativePathNames, FullPathNames, AbsolutePathNames }
    /// <summary>
    /// Each value is a distinct power of two, so options combine, for example Recurse | Encrypt
    /// gives 17.
    /// </summary>
    [Flags]
    public enum CompressionFlags { None = 0, Recurse = 1, CompressSharedFiles = 2, DeleteFilesAfterCompression = 4, CreateSfxArchive = 8, Encrypt = 16, EncryptFileNames = 32, SetArchiveTimeFromLatestFile = 64 }
    /// <summary>
    /// Levels number from Store = 0 up to Ultra = 5 in declaration order.
    /// </summary>
    public enum CompressionLevel { Store, Fastest, Fast, Normal, Maximum, Ultra }
    public enum CompressionMethod{ LZMA2, LZMA, PPMd, BZip2, Deflate, Deflate64 }
    public enum DecompressPathMode { FlattenPathStructure, RetainPathStructure }
    /// <summary>
    /// Implicit values give None = 0 and ReportProgress = 1.
    /// </summary>
    [Flags]
    public enum DecompressionFlags { None, ReportProgress };
    public enum MetadataField { None, ArchveType, ArchiverReleaseDate, Version, FileTotal, FolderTotal, ContainedFolder, ContainedFile, HeadersSize, SizeUncompressed, SizeCompressed, OperationResult, FileNotFound, CompressArchiveSize, CompressAddedFiles, CompressAddedBytes }
    public enum OverwriteMode { None, OverwriteFiles, SkipExistingFiles, AutoRenameExtractingFile, AutoRenameExistingFile}
    /// <summary>
    /// Idle is 0, the default value of an uninitialized Status.
    /// </summary>
    public enum Status { Idle, Compressing, Decompressing }
    public enum UpdateMode { AddAndReplaceFiles, UpdateAndAddFiles, FreshenExistingFiles, SynchronizeFiles }
}
