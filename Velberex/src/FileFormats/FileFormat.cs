/*
 * Describes one file format by its name, extensions, MIME types and other metadata, and tests
 * whether a given file belongs to it. HasFileExtension decides from the file name alone.
 * HasBinaryIndentifier opens the file and compares byte signatures at set offsets from its start
 * and end. Both tests read only the Extensions and BinaryIndentifiers properties, so these must be
 * filled through the constructor or the setters before either test is called.
 */
#nullable disable // Disable null checking.

namespace Velberex.FileFormats;

[Serializable]
[DebuggerDisplay(@"FileFormat: {Name}")]
public class FileFormat
{
    public FileFormat(
        MetaFormat            metaFormat,
        string[]              extensions,
        String                name,
        FormatTypes           formatType  = FormatTypes.Unknown,
        String[]              mimeTypes   = null,
        String                creator     = null,
        DateTime?             initialReleaseDate = null
    )
    {
        // The enums are checked before anything is assigned, so an out-of-range value, such as a
        // cast integer, throws before the object is built.
        ThrowIf.Value.IsNotValidEnum(metaFormat, typeof(MetaFormat), nameof(metaFormat));
        ThrowIf.Value.IsNotValidEnum(formatType, typeof(FormatTypes),nameof(formatType));

        MetaFormat         = metaFormat;
        Extensions         = extensions;
        Name               = name;
        FormatType         = formatType;
        MimeTypes          = mimeTypes;
        Creator            = creator;

        // A default DateTime is treated as no date, so InitialReleaseDate stays null instead of
        // holding that value.
        if (initialReleaseDate.HasValue && initialReleaseDate != default)
        {
            InitialReleaseDate = initialReleaseDate;
        }
    }

    public FileFormat() 
    {
        // This constructor is only here for serialization purposes and should not be used in your own code.
    }

    #region Properties

    /// <summary>
    /// This starts as an empty list, so a format with no identifiers gets false from
    /// HasBinaryIndentifier. A null set through the setter is also checked there.
    /// </summary>
    [Browsable(true), Category(@"Behavior"), Description("The BinarySequence that identifies a file that it is contained within.")]
    public List<BinarySequence> BinaryIndentifiers { get; set; } = new();

    public String                       Name                         { get; set; }
    [DefaultValue(null)]
    public String                       Description                  { get; set; }
    [DefaultValue(null)]
    public String                       Logo                         { get; set; }

    /// <summary>
    /// HasFileExtension looks up an exact lower-case extension without its dot, so entries must be
    /// stored that way, such as "pdf" and not ".PDF".
    /// </summary>
    public String[]                     Extensions                   { get; set; }

    public String[]                     MimeTypes                    { get; set; }
    public String                       ClipboardIdentifier          { get; set; }
    public FormatTypes                  FormatType                   { get; set; }
    public MetaFormat                   MetaFormat                   { get; set; }
    public DateTime?                    InitialReleaseDate           { get; set; }
    public String                       Creator                      { get; set; }


    [DefaultValue(false)]
    public Boolean                      OpenFormat                   { get; set; }
    public String                       MoreInformation              { get; set; }

    #endregion

    #region Functions

    public Boolean HasFileExtension(string fileName)
    {
        // Are there any file indentifiers? No? Then return false.
        if (null == Extensions || 0 == Extensions.Length)
        {
            return false;
        }

        // First check the file extension.
        fileName = Path.GetExtension(fileName);

        // Path.GetExtension returns an empty string when there is no extension and "." when the
        // name ends in a dot, and both are rejected here. For "Report.PDF" it returns ".PDF",
        // which becomes "pdf" below.
        if (fileName.Length <= 1)
        {
            return false;
        }

        fileName = fileName.Substring(1).ToLower();

        if (Array.IndexOf(Extensions, fileName) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true as soon as one identifier passes both its start check and its end check.
    /// Extensions must also be non-empty, and a missing or zero-length file throws instead of
    /// returning false.
    /// </summary>
    public Boolean HasBinaryIndentifier(string fileName)
    {
        // Are there any file indentifiers? No? Then return false.
        if (null == Extensions || 0 == Extensions.Length)
        {
            return false;
        }

        if (null == BinaryIndentifiers || 0 == BinaryIndentifiers.Count)
        {
            return false;
        }

        var file = new FileRef(fileName);

        if (!file.Exists)
        {
            throw new FileNotFoundException(fileName);
        }

        if (0 == file.Size)
        {
            throw new FileLoadException("File is empty and so cannot be inspected.");
        }

        try
        {
            // FileShare.ReadWrite lets the file be inspected while another process still has it
            // open for writing.
            using (var objFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                foreach (var identfier in BinaryIndentifiers)
                {
                    // To be true it must pass both the start and end identifiers.
                    var startValid = true;
                    // An identifier with neither start bytes nor end bytes keeps both flags true,
                    // so it counts as a match.
                    var endValid = true;

                    //
                    // First scan the start of the file for the binary indentifier.
                    //
                    if (identfier.StartBytes is { Length: > 0 })
                    {
                        startValid = false;
                        // Start bytes are compared from StartIndex, the distance from the start of
                        // the file.
                        objFileStream.Seek(identfier.StartIndex, SeekOrigin.Begin);
                        var buffer = new Byte[identfier.StartBytes.Length];
                        objFileStream.Read(buffer, 0, buffer.Length);
                        if (buffer.SequenceEqual(identfier.StartBytes))
                        {
                            startValid = true;
                        }
                    }
                    
                    //
                    // Second scan the end of the file for the binary indentifier.
                    //
                    if (identfier.EndBytes is { Length: > 0 })
                    {
                        endValid = false;
                        // EndIndex is a distance back from the end of the file. With EndIndex 4
                        // and four EndBytes, the last four bytes are compared.
                        objFileStream.Seek(-identfier.EndIndex, SeekOrigin.End);
                        var buffer = new Byte[identfier.EndBytes.Length];
                        objFileStream.Read(buffer, 0, buffer.Length);
                        if (buffer.SequenceEqual(identfier.EndBytes))
                        {
                            endValid = true;
                        }
                    }

                    if (startValid && endValid)
                    {
                        return true;
                    }
                }
            }
        }
        catch(Exception)
        {
            throw;
        }
        
        // This is reached only when no identifier passed both checks.
        return false;
    }

    #endregion
}
