/*
 * An in-memory library of PNG images keyed by name, loaded from a binary pack that is either
 * embedded in the assembly or passed in as bytes. The reader expects a "PNGPACK" marker, a raster
 * width and height, and a record count. That many key, length and bytes records follow, and a
 * later record overwrites an earlier one with the same key. Images are decoded only when GetImage
 * is called.
 */
using System.Collections;
using System.IO;

namespace Velberex;

public class PNGPackage : IEnumerable<KeyValuePair<string, byte[]>>
{
    readonly Dictionary<string, byte[]> rawLibrary = new();
    private int rasterWidth;
    private int rasterHeight;

    /// <summary>
    /// Reads the pack embedded in this assembly.
    /// </summary>
    public PNGPackage()
        : this(typeof(PNGPackage).Assembly.GetManifestResourceStream("Velberex.Iconography.pngpack") is var stream
            ? new BinaryReader(stream).ReadBytes((int)stream.Length) : null)
    {
    }

    public PNGPackage(byte[] lib)
    {
        using var ms = new MemoryStream(lib);
        using var br = new BinaryReader(ms);

        // BinaryReader.ReadString reads a length-prefixed string, so the marker must have been
        // written by BinaryWriter.Write(string).
        if (br.ReadString() != "PNGPACK")
            throw new InvalidDataException("PNGPackage is invalid.");

        rasterWidth = br.ReadInt32();
        rasterHeight = br.ReadInt32();

        int iconCount = br.ReadInt32();

        for (int i = 0; i < iconCount; i++)
        {
            string key = br.ReadString();
            int len = br.ReadInt32();
            var x = br.ReadBytes(len);

            rawLibrary[key] = x;
        }
    }

    public int Count => rawLibrary.Count;

    public byte[] this[string key] => rawLibrary[key];

    public List<string> GetNames()
    {
        var keys = new List<string>();

        foreach (var kvp in rawLibrary)
            keys.Add(kvp.Key);

        keys.SortNatural(trimAfterFirstSeperator: true);
        return keys;
    }

    public Image GetImage(string key)
    {
        Image ret = null;

        if (rawLibrary.TryGetValue(key, out var byteArray))
        {
            // The stream is left open because Image.FromStream needs it for as long as the image
            // lives.
            var ms = new MemoryStream(byteArray);
            ret = Image.FromStream(ms);
        }

        return ret;
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public IEnumerator<KeyValuePair<string, byte[]>> GetEnumerator()
    {
        foreach (var kvp in rawLibrary)
            yield return new KeyValuePair<string, byte[]>(kvp.Key, kvp.Value);
    }
}
