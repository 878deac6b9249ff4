/*
 * A library of named SVG fragments, loaded from an embedded gzip pack and wrapped in an embedded
 * SVG template whenever they are read or rendered. The pack decompresses to ASCII text with one
 * "key|fragment" line per entry. On use, the fragment replaces the "{GFX}" placeholder in the
 * template. Render draws a key into a bitmap of the requested size with the Svg library and
 * returns null for an unknown key.
 */
using System.Collections;
using System.IO;
using System.Text;

namespace Velberex;

public class SVGLibrary : IEnumerable<KeyValuePair<string, string>>
{
    string template;
    readonly Dictionary<string, string> rawLibrary;

    /// <summary>
    /// Reads the template and the pack embedded in this assembly.
    /// </summary>
    public SVGLibrary()
    {
        var assembly = typeof(SVGLibrary).Assembly;
        rawLibrary = new();
        template = new StreamReader(assembly.GetManifestResourceStream("Velberex.Iconography.template.svg")).ReadToEnd();
        using var stream = assembly.GetManifestResourceStream("Velberex.Iconography.svgpack.gz");
        LoadIconPack(new BinaryReader(stream).ReadBytes((int)stream.Length));
    }

    private void LoadIconPack(byte[] lib)
    {
        rawLibrary.Clear();
        var gunzipped = Compress.GZipDecompressBytes(lib);
        using var sr = new StringReader(Encoding.ASCII.GetString(gunzipped));
        while (sr.Peek() > -1)
        {
            var line = sr.ReadLine().AsSpan();
            // Only the first '|' splits the line, so a fragment may contain more '|' characters. A
            // line with no '|' gives -1, and the Slice call then throws.
            var seperator = line.IndexOf('|');
            string key = line.Slice(0, seperator).ToString();
            rawLibrary[key] = line.Slice(seperator + 1, line.Length - (seperator + 1)).ToString();
        }
    }

    public int Count => rawLibrary.Count;

    /// <summary>
    /// Unlike Render, the indexer throws KeyNotFoundException for an unknown key.
    /// </summary>
    public string this[string key] => UnRawSVG(rawLibrary[key]);

    public List<string> GetNames()
    {
        var keys = new List<string>();

        foreach (var kvp in rawLibrary)
            keys.Add(kvp.Key);

        keys.SortNatural(trimAfterFirstSeperator: true);
        return keys;
    }

    internal string UnRawSVG(string raw)
        => template.Replace("{GFX}", raw);

    public Image Render(string key, int width, int height)
    {
        Image ret = null;

        if (rawLibrary.TryGetValue(key, out var value))
            ret = Svg.SvgDocument.FromSvg<Svg.SvgDocument>(UnRawSVG(value)).Draw(width, height);

        return ret;
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
    {
        foreach(var kvp in rawLibrary)
            yield return new KeyValuePair<string, string>(kvp.Key, UnRawSVG(kvp.Value));
    }
}
