using System.Diagnostics;
using System.IO;

namespace Velberex;

/// <summary>
/// Text reference to a layered image; the value is the reference string itself, and equality and
/// hashing follow that string.
/// </summary>
[DebuggerDisplay("Image: {Reference}")]
public struct ImageRef
{
    internal string _Reference;

    public ImageRef(string reference)
    {
        this._Reference = reference;
    }

    public string Reference
    {
        get => this._Reference;
        set => this._Reference = value;
    }

    public bool IsEmpty => !_Reference.Populated();

    /// <summary>
    /// Parses the reference on every read; any parse failure yields Size.Empty rather than an
    /// exception.
    /// </summary>
    public Size Size
    {
        get
        {
            try
            {
                CompositeImage composite = CompositeImage.Parse(this._Reference);
                return new Size(composite.Width, composite.Height);
            }
            catch
            {
                return Size.Empty;
            }
        }
    }

    public ImageRef Resize(Size size) => Resize(size.Width, size.Height);
    public ImageRef Resize(int size) => Resize(size, size);
    /// <summary>
    /// A leading numeric part before the first ';' is a size hint; it is replaced, never stacked.
    /// Resize(24, 16) on "a" gives "24,16;a", then Resize(32) gives "32;a".
    /// </summary>
    public ImageRef Resize(int width, int height)
    {
        ThrowIf.Value.IsLowerThan(width, 1);
        ThrowIf.Value.IsLowerThan(height, 1);

        string imageRefClean;
        if (_Reference.Populated())
        {
            int indexOfSizeOffsetHint = _Reference.IndexOf(";");
            // A first segment that is not numeric belongs to the image itself, so the hint is
            // prepended instead of replacing it.
            if (indexOfSizeOffsetHint is -1 || !Validation.IsNumeric(_Reference.Substring(0, indexOfSizeOffsetHint)))
            {
                imageRefClean = width != height ? $"{width},{height};{_Reference}" : $"{width};{_Reference}";
            }
            else
            {

                imageRefClean = width != height ? $"{width},{height};{_Reference[(indexOfSizeOffsetHint + 1)..]}" : $"{width};{_Reference[(indexOfSizeOffsetHint + 1)..]}";
            }
            return new ImageRef(imageRefClean);
        }
        // With no reference, the result is only a size hint such as "32" or "24,16".
        return width == height ? new ImageRef($"{width}") : new ImageRef($"{width},{height}");
    }

    public Image GetImage() => IconographyCache.GetCompositedImage(_Reference);

    public Image GetImageCopy()
        => new Bitmap(GetImage());

    public void SaveIcon(FileRef file, params int[] sizes)
    {
        byte[] iconBytes = GetIconBytes(sizes);

        file.WriteAllBytes(iconBytes);
    }

    public Icon GetIcon() => GetIcon(16, 24, 32, 48);

    public Icon GetIcon(params int[] sizes)
    {
        // Mono's Icon reader rejects the PNG entries GetIconBytes writes, so the icon comes from
        // the largest rendering through an icon handle.
        CompositeImage ci = _Reference;
        ci.Size = new Size(sizes.Max(), sizes.Max());
        using var picture = ci.Render(System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        return picture.ToIcon();
    }


    /// <summary>
    /// Builds an ICO file whose entries are PNG renderings, one square image per requested size,
    /// smallest first.
    /// </summary>
    public byte[] GetIconBytes(params int[] sizes)
    {
        // Get bytes from bitmap rendering
        CompositeImage ci = _Reference;

        // Copy before sorting so the caller's array is left untouched; duplicate sizes produce
        // duplicate entries.
        var sizesSorted = new List<int>(sizes) { };
        sizesSorted.Sort((a, b) => a.CompareTo(b));
        var multisizePngAtlasPNG = new List<MemoryStream>();

        for (int i = 0; i < sizesSorted.Count; i++)
        {
            int dimension = sizesSorted[i];
            ci.Size = new Size(dimension, dimension);
            using var picture = ci.Render(System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            var msPNG = new MemoryStream();
            picture.Save(msPNG, System.Drawing.Imaging.ImageFormat.Png);
            multisizePngAtlasPNG.Add(msPNG);
        }

        // Assemble ICO File
        using var ms = new MemoryStream();
        using var bw = new BinaryWriter(ms);
        int offset = 0;
        {
            // ICONDIR header
            bw.Write((byte)0);                              // 0: reserved
            bw.Write((byte)0);                              // 1: reserved
            bw.Write((ushort)1);                            // 2: image type (1 for icon, 2 for cursor)
            bw.Write((ushort)multisizePngAtlasPNG.Count);    // 4: number of images in the icon atlas

            // ICONDIRENTRY list
            offset += 6 + (16 * multisizePngAtlasPNG.Count); // start data at this point to avoid needing to seek

            for (int i = 0; i < multisizePngAtlasPNG.Count; ++i)
            {
                var dim = sizesSorted[i];
                // The width and height bytes hold only 0 to 255; a size of 256 writes 0, and
                // larger sizes wrap.
                bw.Write((byte)dim);    // 6: image width
                bw.Write((byte)dim);    // 7: image height
                bw.Write((byte)0);      // 8: number of colors
                bw.Write((byte)0);      // 9: reserved
                bw.Write((short)0);     // 10: color planes
                bw.Write((short)32);    // 12: bits per pixel
                bw.Write((int)multisizePngAtlasPNG[i].Length); // 14: icon data size
                bw.Write(offset);       // 18: offset from beginning
                // Each image follows the previous one, so entries must be written in the same
                // order as the data below.
                offset += (int)multisizePngAtlasPNG[i].Length;
            }

            for (int i = 0; i < multisizePngAtlasPNG.Count; ++i)
            {
                bw.Write(multisizePngAtlasPNG[i].ToArray());
                multisizePngAtlasPNG[i].Close();
                multisizePngAtlasPNG[i].Dispose();
            }
            bw.Flush();
            return ms.ToArray();
        }
    }


    public static ImageRef Empty => new(null);


    public static implicit operator ImageRef(string input) => new(input);
    public static implicit operator string(ImageRef input) => input._Reference;
    public static implicit operator Image(ImageRef input) => input.GetImage();
    public static implicit operator Icon(ImageRef input) => input.GetIcon();

    public static bool operator ==(ImageRef a, ImageRef b)
    {
        // If both are null, return true.
        if (a._Reference == null && b._Reference == null)
            return true;

        // If one is null, but not both, return false.
        if (a._Reference == null || b._Reference == null)
            return false;

        return a._Reference == b._Reference;
    }

    public static bool operator !=(ImageRef a, ImageRef b)
    {
        // If both are null, return false.
        if (a._Reference == null && b._Reference == null)
            return false;

        // If one is null, but not both, return true.
        if (a._Reference == null || b._Reference == null)
            return true;

        return a._Reference != b._Reference;
    }

    public override bool Equals(object obj)
    {
        // If parameter is null, return false.
        if (obj == null || GetType() != obj.GetType())
            return false;

        // Return true if the fields match:
        var other = (ImageRef)obj;
        // If both are null, return true.
        if (_Reference == null && other._Reference == null)
            return true;

        // If one is null, but not both, return false.
        if (_Reference == null || other._Reference == null)
            return false;

        return _Reference == other._Reference;
    }

    public override int GetHashCode()
    {
        // A null reference falls back to the value type's default hash, which keeps equal empty
        // values consistent with Equals.
        return _Reference?.GetHashCode() ?? base.GetHashCode();
    }

    public override string ToString()
    {
        return _Reference;
    }
}
