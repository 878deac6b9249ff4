using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace Velberex;

/// <summary>Base64 data encoder and decoder.</summary>
[DebuggerDisplay("Base64 Encoded: {Size}b [Decoded: {DecodedSize}b]")]
public struct Base64
{
    /// <summary>The internal encoded data.</summary>
    internal string? _EncodedData;

    /// <summary>
    /// Constructs a new <see cref="Base64"/> container with the already encoded data.
    /// </summary>
    /// <param name="encodedString">The base64 encoded data.</param>
    public Base64(string? encodedString)
        => _EncodedData = encodedString;

    /// <summary>
    /// Constructs a new <see cref="Base64"/> container with the given raw data.
    /// </summary>
    /// <param name="rawData">The raw data to encode.</param>
    public Base64(byte[]? rawData)
    {
        // A null array leaves the container empty instead of encoding zero bytes.
        if (rawData != null)
            _EncodedData = Convert.ToBase64String(rawData);
        else
            _EncodedData = null;
    }

    /// <summary>
    /// Constructs a new <see cref="Base64"/> container with the data converted from a <see cref="System.Drawing.Image"/> instance.
    /// </summary>
    /// <param name="image">The image to encode.</param>
    /// <param name="format">The image format to encode with; PNG if left null.</param>
    public Base64(System.Drawing.Image? image, ImageFormat? format = null)
    {
        if (image == null)
        {
            _EncodedData = null;
            return;
        }

        // PNG is used when no format is given, giving a lossless encoding.
        format ??= ImageFormat.Png;

        byte[] compressed = null!;
        // The initial capacity assumes four bytes per pixel; for a 100 by 50 image that is 20,000
        // bytes, and the stream grows if the encoded image is larger.
        using var bitmapStream = new MemoryStream(image.Width * image.Height * 4);

        image.Save(bitmapStream, format);
        compressed = bitmapStream.ToArray();
        _EncodedData = Convert.ToBase64String(compressed);
    }

    /// <summary>
    /// Constructs a new <see cref="Base64"/> container with the data converted from a byte array read from a given <see cref="FileRef"/> instance.
    /// </summary>
    /// <param name="file">The file to read and encode.</param>
    public Base64(FileRef file)
    {
        // An unreadable or missing file leaves the container empty rather than throwing.
        if (!file.CheckRead())
        {
            _EncodedData = null;
            return;
        }

        byte[] content = file.ReadAllBytes();

        _EncodedData = Convert.ToBase64String(content);
    }

    /// <summary>
    /// Gets or sets the encoded representation of the data stored in memory.
    /// </summary>
    /// <remarks>
    /// Set the raw contents of the <see cref="_EncodedData"/> variable.
    /// </remarks>
    public string? EncodedData
    {
        get => _EncodedData;
        set => _EncodedData = value;
    }

    /// <summary>
    /// Gets whether or not the current string instance is empty.
    /// </summary>
    public bool IsEmpty => !_EncodedData.Populated();

    /// <summary>
    /// The size of the currently encoded data.
    /// </summary>
    public int Size => _EncodedData?.Length ?? 0;

    /// <summary>
    /// The known decoded value, as seen by decoding <see cref="_EncodedData"/>.
    /// </summary>
    public int DecodedSize => ToBytes()?.Length ?? 0;

    /// <summary>
    /// Approximation of the base64 encoded data size, using the formula of <c>ApproxDecodedSize = Size / 4 * 3</c>.
    /// </summary>
    public int ApproxDecodedSize => Size / 4 * 3;

    /// <summary>
    /// Friendly filesize representation of <see cref="Size"/>.
    /// </summary>
    public string FriendlyFileSize => Size.ToFriendlyFilesize();

    /// <summary>Shortcut for instantiating a new empty <see cref="Base64"/> object. This is an equivalent of <see langword="new"/> <see cref="Base64"/>(<see langword="null"/>).</summary>
    public static Base64? Empty => new Base64((string?)null);

    /// <summary>
    /// Obtains the decoded contents of <see cref="_EncodedData"/> as a byte array.
    /// </summary>
    public byte[] ToBytes() => Convert.FromBase64String(_EncodedData ?? "");

    /// <summary>
    /// Obtains the decoded contents of <see cref="_EncodedData"/> as an image.
    /// </summary>
    public Image? ToImage()
    {
        // Empty data returns null before decoding so the image loader never sees zero bytes.
        if (IsEmpty)
            return null;

        try
        {
            // Any decode or image-format error is swallowed and reported as a null image.
            // The stream stays open because the image reads from it for its whole lifetime.
            var ms = new MemoryStream(ToBytes());
            return Image.FromStream(ms);
        }
        catch
        {
            return null;
        }
    }

    /// <inheritdoc cref="FromFileAsync(FileRef)"/>
    public static Base64 FromFile(FileRef file) => new(file);

    /// <summary>
    /// Converts a file into base64 aynchronously.
    /// </summary>
    /// <param name="file">The file to read.</param>
    public static async Task<Base64> FromFileAsync(FileRef file)
        => await Task.Run(() => new Base64(file))
                     .ConfigureAwait(true);

    /// <summary>
    /// Writes the contents of <see cref="_EncodedData"/>, converted into a raw byte array, into the designated file.
    /// </summary>
    /// <param name="file">The file to write.</param>
    public void WriteFile(FileRef file) => file.WriteAllBytes(ToBytes());

    /// <summary>Writes the base64 encoded data to a file, asynchronously.</summary>
    /// <param name="file">The file path to write to.</param>
    public async Task WriteFileAsync(FileRef file)
    {
        // A struct cannot be captured by reference in the lambda, so a copy of the current value
        // is taken first.
        var self = this;
        await Task.Run(() => file.WriteAllBytes(self.ToBytes()))
                     .ConfigureAwait(true);
    }

    /// <summary>Implicit conversion from a string representation to a base64 structure.</summary>
    public static implicit operator Base64(string input) => new(input);

    /// <summary>Implicit conversion from a byte array to a base64 structure.</summary>
    public static implicit operator Base64(byte[]? input) => new(input);

    /// <summary>Implicit conversion from a base64 structure to a byte array.</summary>
    public static implicit operator byte[]?(Base64 input) => input.ToBytes();

    /// <summary> Implicit conversion from a base64 structure to a string.</summary>
    public static implicit operator string?(Base64 input) => input._EncodedData;

    /// <summary>Implicit conversion from a base64 structure to a bitmap instance.</summary>
    public static implicit operator Bitmap?(Base64 input) => (Bitmap?)input.ToImage();

    /// <summary>Implicit conversion from a bitmap instance to a base64 structure.</summary>
    public static implicit operator Base64(Bitmap input) => new(input);

    /// <summary>Implicit conversion from a base64 structure to an image instance.</summary>
    public static implicit operator Image?(Base64 input) => input.ToImage();

    /// <summary>Implicit conversion from a bitmap instance to a base64 structure.</summary>
    public static implicit operator Base64(Image input) => new(input);

    /// <summary>Implicit conversion from image file to base64 structure.</summary>
    public static implicit operator Base64(FileRef input) => new(input);

    /// <summary>Whether or not two instances of <see cref="Base64"/> are equal.</summary>
    public static bool operator ==(Base64 a, Base64 b)
    {
        // Two empty containers compare equal; one empty and one populated never do.
        if (a._EncodedData == null && b._EncodedData == null)
            return true;

        if (a._EncodedData == null || b._EncodedData == null)
            return false;

        return a._EncodedData.SameAs(b._EncodedData);
    }

    /// <summary>Whether or not two instances of <see cref="Base64"/> are unequal.</summary>
    public static bool operator !=(Base64 a, Base64 b)
    {
        if (a._EncodedData == null && b._EncodedData == null)
            return false;

        if (a._EncodedData == null || b._EncodedData == null)
            return true;

        return !a._EncodedData.SameAs(b._EncodedData);
    }

    /// <inheritdoc/>
    public override bool Equals(object? obj)
    {
        // Matches the equality operators so that == and Equals agree, including for two null
        // payloads.
        if (obj is null || GetType() != obj.GetType())
            return false;

        var other = (Base64)obj;
        if (_EncodedData == null && other._EncodedData == null)
            return true;

        if (_EncodedData == null || other._EncodedData == null)
            return false;

        return _EncodedData.SameAs(other._EncodedData);
    }

    /// <inheritdoc/>
    public override int GetHashCode() => _EncodedData?.GetHashCode() ?? base.GetHashCode();

    /// <inheritdoc/>
    public override string ToString() => _EncodedData ?? "(null)";
}
