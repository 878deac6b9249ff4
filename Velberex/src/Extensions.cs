using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Velberex;

/// <summary>
/// Extension methods for strings; they can also be called statically.
/// </summary>
public static class StringExtensions
{
    /// <summary>Whether the string holds at least one character.</summary>
    public static bool Populated([NotNullWhen(true)] this string? value) => !string.IsNullOrEmpty(value);

    /// <summary>Whether the component (a timer, a control…) is there, not null.</summary>
    public static bool Populated([NotNullWhen(true)] this System.ComponentModel.Component? value) => value != null;

    /// <summary>Compares two strings, ignoring case when told to.</summary>
    public static bool SameAs(this string? a, string? b, bool ignoreCase = false)
        => string.Equals(a, b, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);

    public static bool StartsWithSameAs(this string? value, string? start, bool ignoreCase = true)
        => value != null && start != null && value.StartsWith(start, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);

    /// <summary>Whether the path starts with the whole folder, ignoring case: "C:\AB\c" doesn't start with "C:\A".</summary>
    internal static bool StartsWithFolder(this string? path, string? folder)
        => path.StartsWithSameAs(folder, true)
            && (path!.Length == folder!.Length || path[folder.Length] is '\\' or '/' || folder.EndsWith("\\") || folder.EndsWith("/"));

    /// <summary>Whether the string ends with any of the given endings.</summary>
    public static bool EndsWith(this string? value, string[] endings, StringComparison comparison)
        => value != null && endings.Any(e => value.EndsWith(e, comparison));

    public static string RemoveChars(this string value, char[] chars)
        => new(value.Where(c => Array.IndexOf(chars, c) < 0).ToArray());

    /// <summary>Whether a file or a directory exists at the path.</summary>
    public static bool ExistsOnDisk(this string? path) => File.Exists(path) || Directory.Exists(path);

    public static Task<bool> ExistsOnDiskAsync(this string? path) => Task.Run(() => path.ExistsOnDisk());

    /// <summary>Makes a name usable for a kernel object (a mutex, a pipe): anything but letters, digits, '.', '-' and '_' becomes '_'.</summary>
    public static string SanitiseKernalName(this string name) => Regex.Replace(name, @"[^\w.\-]", "_");

    public static List<string> SplitLines(this string value)
    {
        List<string> lines = new();
        using StringReader reader = new(value);
        for (string? line = reader.ReadLine(); line != null; line = reader.ReadLine())
            lines.Add(line);
        return lines;
    }

    /// <summary>Makes the first letter upper case.</summary>
    public static string Capitalize(this string value)
        => value.Length == 0 ? value : char.ToUpper(value[0], CultureInfo.CurrentCulture) + value.Substring(1);

    /// <summary>Puts a space before each capital letter that follows a lower case letter: "HelloWorld" becomes "Hello World".</summary>
    public static string SpaceAtCapitals(this string value) => Regex.Replace(value, "(?<=[a-z])(?=[A-Z])", " ");

    /// <summary>Removes every trailing occurrence of <paramref name="suffix"/>.</summary>
    public static string TrimEnd(this string value, string suffix)
    {
        while (suffix.Length > 0 && value.EndsWith(suffix, StringComparison.Ordinal))
            value = value.Substring(0, value.Length - suffix.Length);
        return value;
    }

    public static string Replace(this string value, string oldValue, string? newValue, StringComparison comparison)
    {
        StringBuilder result = new(value.Length);
        int start = 0;
        for (int found; (found = value.IndexOf(oldValue, start, comparison)) >= 0; start = found + oldValue.Length)
            result.Append(value, start, found - start).Append(newValue);
        return result.Append(value, start, value.Length - start).ToString();
    }

    public static string[] Split(this string value, char separator, StringSplitOptions options) => value.Split(new[] { separator }, options);

    /// <summary>Whether the string is null or empty.</summary>
    public static bool NotPopulated([NotNullWhen(false)] this string? value) => string.IsNullOrEmpty(value);

    /// <summary>The text, or null when it is empty.</summary>
    public static string? NullIfEmpty(this string? value) => string.IsNullOrEmpty(value) ? null : value;

    /// <summary>Replaces every occurrence of each of <paramref name="oldValues"/> with <paramref name="newValue"/>, in order.</summary>
    public static string Replace(this string value, string newValue, string[] oldValues)
        => oldValues.Aggregate(value, (text, oldValue) => text.Replace(oldValue, newValue));

    /// <summary>The string, or <paramref name="fallback"/> when it is null or empty.</summary>
    public static string IfNotPopulated(this string? value, string fallback) => string.IsNullOrEmpty(value) ? fallback : value!;

    public static bool StartsWith(this string value, char c) => value.Length > 0 && value[0] == c;

    public static bool EndsWith(this string value, char c) => value.Length > 0 && value[value.Length - 1] == c;

    /// <summary>The string without the characters a file name may not hold; empty for null.</summary>
    public static string ToValidOsFileName(this string? value) => value?.RemoveChars(Path.GetInvalidFileNameChars()) ?? string.Empty;

    /// <summary>Removes every leading occurrence of <paramref name="prefix"/>.</summary>
    public static string TrimStart(this string value, string prefix)
    {
        while (prefix.Length > 0 && value.StartsWith(prefix, StringComparison.Ordinal))
            value = value.Substring(prefix.Length);
        return value;
    }

    /// <summary>
    /// Splits at the first <paramref name="separator"/>: "a=b=c" gives ("a", "b=c", true, true). Without the separator the
    /// whole string is text1 and text2 is empty; text2Populated tells whether anything follows the separator.
    /// </summary>
    public static (string text1, string text2, bool found, bool text2Populated) SplitAtFirst(this string value, char separator)
    {
        int index = value.IndexOf(separator);
        if (index < 0) return (value, "", false, false);
        string text2 = value.Substring(index + 1);
        return (value.Substring(0, index), text2, true, text2.Length > 0);
    }

    /// <summary>Converts the text with the invariant culture, or gives <paramref name="fallback"/> when it does not convert.</summary>
    public static T To<T>(this string? value, T fallback = default!)
    {
        if (string.IsNullOrWhiteSpace(value)) return fallback;
        try
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsEnum ? Enum.Parse(type, value!.Trim(), true) : Convert.ChangeType(value!.Trim(), type, CultureInfo.InvariantCulture));
        }
        catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException or ArgumentException)
        {
            return fallback;
        }
    }

    /// <summary>Cuts the string to at most <paramref name="maxLength"/> characters, ending it with "..." when cut.</summary>
    public static string Shorten(this string value, int maxLength)
        => value.Length <= maxLength ? value : maxLength > 3 ? value.Substring(0, maxLength - 3) + "..." : value.Substring(0, maxLength);
}

/// <summary>
/// Extension methods for numbers.
/// </summary>
public static class NumberExtensions
{
    private static readonly string[] sizeUnits = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB" };

    /// <summary>Formats a number of bytes with the largest unit it reaches, e.g. "1.50 MB".</summary>
    public static string ToFriendlyFilesize(this ulong bytes, bool showDecimals = true, int decimals = 2)
    {
        double value = bytes;
        int unit = 0;
        for (; value >= 1024 && unit < sizeUnits.Length - 1; unit++)
            value /= 1024;
        return unit == 0 || !showDecimals ? $"{Math.Round(value):N0} {sizeUnits[unit]}" : $"{value.ToString("N" + decimals)} {sizeUnits[unit]}";
    }

    public static string ToFriendlyFilesize(this long bytes, bool showDecimals = true, int decimals = 2)
        => bytes < 0 ? "-" + ToFriendlyFilesize((ulong)-bytes, showDecimals, decimals) : ToFriendlyFilesize((ulong)bytes, showDecimals, decimals);

    public static string ToFriendlyFilesize(this int bytes, bool showDecimals = true, int decimals = 2)
        => ToFriendlyFilesize((long)bytes, showDecimals, decimals);

    /// <summary>Limits a value to the range from <paramref name="min"/> to <paramref name="max"/>.</summary>
    public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
        => value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;

    /// <summary>Formats the number with the invariant culture, so the decimal point is always '.'.</summary>
    public static string ToStringInvariant(this float value, string? format = null) => value.ToString(format, CultureInfo.InvariantCulture);

    /// <summary>Whether the value is set, that is, not zero (its default).</summary>
    public static bool Populated(this decimal value) => value != 0;

    /// <summary><paramref name="singular"/> for a count of one, else <paramref name="plural"/>.</summary>
    public static string ToPlural(this int count, string singular, string plural) => count == 1 ? singular : plural;
}

/// <summary>
/// Extension methods for collections.
/// </summary>
public static class CollectionExtensions
{
    /// <summary>Whether the collection holds at least one item.</summary>
    public static bool Populated<T>([NotNullWhen(true)] this IEnumerable<T>? items) => items?.Any() == true;

    public static bool Populated([NotNullWhen(true)] this IPAddress? address) => address != null;

    /// <summary>Sorts items by their text the way people read it, so "Item 2" comes before "Item 10".</summary>
    /// <param name="trimAfterFirstSeperator">Compares only the part before the first separator (';' or ':').</param>
    public static void SortNatural<T>(this List<T> items, bool trimAfterFirstSeperator = false)
    {
        string Key(T item) => item?.ToString() is string s && trimAfterFirstSeperator && s.IndexOfAny(new[] { ';', ':' }) is int i and >= 0 ? s.Substring(0, i) : item?.ToString() ?? "";
        items.Sort((a, b) =>
        {
            string[] x = Regex.Split(Key(a), @"(\d+)"), y = Regex.Split(Key(b), @"(\d+)");
            for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
            {
                int result = i % 2 == 1 && x[i].Length != y[i].Length
                    ? x[i].TrimStart('0').Length.CompareTo(y[i].TrimStart('0').Length)
                    : string.Compare(x[i], y[i], StringComparison.OrdinalIgnoreCase);
                if (result != 0) return result;
            }
            return x.Length.CompareTo(y.Length);
        });
    }

    /// <summary>Joins the strings with <paramref name="separator"/> between them.</summary>
    public static string Combine(this IEnumerable<string> items, string separator) => string.Join(separator, items);
}

/// <summary>
/// Extension methods for lists; they can also be called statically.
/// </summary>
public static class ListExtensions
{
    /// <summary>Removes the items beyond the first <paramref name="maxCount"/>; returns how many were removed.</summary>
    public static int Prune<T>(this IList<T> items, int maxCount)
    {
        int removed = 0;
        for (; items.Count > Math.Max(maxCount, 0); removed++)
            items.RemoveAt(items.Count - 1);
        return removed;
    }
}

/// <summary>
/// Extension methods for processes.
/// </summary>
public static class ProcessExtensions
{
    /// <summary>Ends the process and, with <paramref name="entireProcessTree"/>, the processes it started (theirs first).</summary>
    public static void Kill(this Process process, bool entireProcessTree)
    {
        if (entireProcessTree)
        {
            foreach (Process child in Process.GetProcesses().Where(p => ParentId(p) == process.Id))
            {
                try { child.Kill(true); }
                catch (InvalidOperationException) { } // it has ended meanwhile
            }
        }
        process.Kill();
    }

    /// <summary>Waits, without blocking the caller, until the process has ended.</summary>
    public static Task WaitForExitAsync(this Process process) => Task.Run(process.WaitForExit);

    /// <summary>The ID of the process that started <paramref name="process"/>, or -1 when it can't be read.</summary>
    private static int ParentId(Process process)
    {
        try
        {
            string stat = $"/proc/{process.Id}/stat";
            if (File.Exists(stat))
            {
                // "pid (name) state ppid …"; the name may hold spaces and brackets, so read after its last ')'.
                string text = File.ReadAllText(stat);
                return int.Parse(text.Substring(text.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            // PROCESS_BASIC_INFORMATION is six pointer-sized fields; the last is the parent's ID.
            var info = new IntPtr[6];
            return NtQueryInformationProcess(process.Handle, 0, info, IntPtr.Size * info.Length, out _) == 0 ? info[5].ToInt32() : -1;
        }
        catch (Exception) // the process has ended or may not be opened
        {
            return -1;
        }
    }

    [System.Runtime.InteropServices.DllImport("ntdll.dll")]
    private static extern int NtQueryInformationProcess(IntPtr process, int informationClass, IntPtr[] information, int length, out int returnLength);
}

/// <summary>
/// Extension methods for objects, values and exceptions.
/// </summary>
public static class ObjectExtensions
{
    public static string ToYesNo(this bool value) => value ? "Yes" : "No";

    public static string ToString(this bool value, string trueText, string falseText) => value ? trueText : falseText;

    /// <summary>The date as people read it, e.g. "14 December 2026".</summary>
    public static string? ToReadableDate(this DateTime value) => value.ToString("d MMMM yyyy", CultureInfo.CurrentCulture);

    public static bool Populated([NotNullWhen(true)] this Version? version) => version != null;

    /// <summary>Whether there is a file reference and it names a file.</summary>
    public static bool Populated([NotNullWhen(true)] this FileRef? file) => file?.Populated() == true;

    /// <summary>The version without its trailing zero parts, keeping at least major.minor: 1.2.0.0 gives "1.2".</summary>
    public static string? TrimZeroes(this Version? version)
    {
        if (version == null) return null;
        int[] parts = { version.Major, version.Minor, version.Build, version.Revision };
        int count = 4;
        while (count > 2 && parts[count - 1] <= 0) count--;
        return string.Join(".", parts.Take(count));
    }

    /// <summary>Whether <see cref="TrimZeroes"/> shortens the version.</summary>
    public static bool ZeroesCanBeTrimmed(this Version? version) => version != null && version.TrimZeroes() != version.ToString();

    /// <summary>Reads a property by its name through reflection.</summary>
    public static T GetPropertyValue<T>(this object value, string propertyName)
        => (T)value.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public)!.GetValue(value)!;

    /// <summary>
    /// Copies the public properties that can be read and written, apart from those marked <see cref="IgnoreAttribute"/>, onto
    /// <paramref name="target"/>. Values are copied as they are, not cloned.
    /// </summary>
    public static void ShallowCopyTo(this object? source, object target)
    {
        if (source == null) return;

        foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
        {
            if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 &&
                !property.IsDefined(typeof(IgnoreAttribute), true) && property.DeclaringType!.IsInstanceOfType(target))
                property.SetValue(target, property.GetValue(source));
        }
    }

    /// <summary>A new object of the same type with the public properties copied as <see cref="ShallowCopyTo"/> copies them.</summary>
    public static T ShallowDuplicate<T>(this T source) where T : class
    {
        T copy = (T)Activator.CreateInstance(source.GetType())!;
        source.ShallowCopyTo(copy);
        return copy;
    }

    /// <summary>Shows the exception to the user as an error alert, with its stack trace when <paramref name="includeStackTrace"/> is set.</summary>
    public static void Alert(this Exception exception, bool includeStackTrace)
        => Framework.Instance.Alert(exception.GetType().Name, includeStackTrace ? exception.ToString() : exception.Message, AlertType.Error);

    /// <summary>Copies <paramref name="length"/> bytes of the stream into <paramref name="destination"/>.</summary>
    public static void ToStream(this Stream source, Stream destination, int bufferSize, int length)
    {
        byte[] buffer = new byte[bufferSize];
        for (int read; length > 0 && (read = source.Read(buffer, 0, Math.Min(bufferSize, length))) > 0; length -= read)
            destination.Write(buffer, 0, read);
    }

    /// <summary>Appends a markdown list line "- **header**: value", indented two spaces per level.</summary>
    public static StringBuilder AppendMarkdownHeaderValueLine(this StringBuilder builder, string header, string? value, char? quote = null, int level = 0)
        => builder.Append(' ', level * 2).Append("- **").Append(header).Append("**: ").Append(quote).Append(value).Append(quote).AppendLine();

    /// <summary>Appends a markdown list line "- value".</summary>
    public static StringBuilder AppendMarkdownValueLine(this StringBuilder builder, string value)
        => builder.Append("- ").AppendLine(value);
}

/// <summary>
/// Extension methods that convert drawing values to and from text.
/// </summary>
public static class DrawingExtensions
{
    /// <summary>Formats the colour as "#RRGGBB", with its alpha first or last as <paramref name="mode"/> says.</summary>
    public static string ToHex(this Color color, AlphaMode mode)
    {
        string rgb = $"{color.R:X2}{color.G:X2}{color.B:X2}";
        return mode switch
        {
            AlphaMode.First => $"#{color.A:X2}{rgb}",
            AlphaMode.Last => $"#{rgb}{color.A:X2}",
            AlphaMode.OnlyIfNotOpaque when color.A != 255 => $"#{color.A:X2}{rgb}",
            _ => $"#{rgb}"
        };
    }

    /// <summary>Reads "#RRGGBB" or "#AARRGGBB"; anything else gives <see cref="Color.Empty"/>.</summary>
    public static Color HexToColor(this string hex)
    {
        hex = hex?.TrimStart('#') ?? "";
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            return Color.Empty;
        return Color.FromArgb(hex.Length == 6 ? (int)(value | 0xFF000000) : (int)value);
    }

    public static string ToDelimitedString(this Point value) => Join(value.X, value.Y);

    public static string ToDelimitedString(this PointF value) => Join(value.X, value.Y);

    public static string ToDelimitedString(this Size value) => Join(value.Width, value.Height);

    public static string ToDelimitedString(this SizeF value) => Join(value.Width, value.Height);

    public static string ToDelimitedString(this Rectangle value) => Join(value.X, value.Y, value.Width, value.Height);

    public static string ToDelimitedString(this RectangleF value) => Join(value.X, value.Y, value.Width, value.Height);

    public static Point ToPoint(this string value, Point fallback) => Parse(value, 2) is { } n ? new Point((int)n[0], (int)n[1]) : fallback;

    public static PointF ToPointF(this string value, PointF fallback) => Parse(value, 2) is { } n ? new PointF(n[0], n[1]) : fallback;

    public static Size ToSize(this string value, Size fallback) => Parse(value, 2) is { } n ? new Size((int)n[0], (int)n[1]) : fallback;

    public static SizeF ToSizeF(this string value, SizeF fallback) => Parse(value, 2) is { } n ? new SizeF(n[0], n[1]) : fallback;

    public static Rectangle ToRectangle(this string value, Rectangle fallback) => Parse(value, 4) is { } n ? new Rectangle((int)n[0], (int)n[1], (int)n[2], (int)n[3]) : fallback;

    public static RectangleF ToRectangleF(this string value, RectangleF fallback) => Parse(value, 4) is { } n ? new RectangleF(n[0], n[1], n[2], n[3]) : fallback;

    private static string Join(params float[] values) => string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));

    /// <summary>Reads <paramref name="count"/> comma separated numbers, or null when the text holds anything else.</summary>
    private static float[]? Parse(string? value, int count)
    {
        string[] parts = value?.Split(',') ?? Array.Empty<string>();
        float[] numbers = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
            if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])) return null;
        return parts.Length == count ? numbers : null;
    }
}

/// <summary>
/// Colour maths: blending, contrast and brightness. They can also be called statically.
/// </summary>
public static class ColorExtensions
{
    /// <summary>The colour <paramref name="amount"/> of the way (0 to 1) from <paramref name="from"/> to <paramref name="to"/>, alpha included.</summary>
    public static Color Lerp(this Color from, Color to, float amount)
    {
        amount = amount < 0 ? 0 : amount > 1 ? 1 : amount;
        int Channel(int a, int b) => (int)Math.Round(a + (b - a) * amount);
        return Color.FromArgb(Channel(from.A, to.A), Channel(from.R, to.R), Channel(from.G, to.G), Channel(from.B, to.B));
    }

    /// <summary>Step <paramref name="index"/> of <paramref name="steps"/> from <paramref name="from"/> to <paramref name="to"/>.</summary>
    public static Color Lerp(this Color from, Color to, int index, int steps) => Lerp(from, to, steps <= 0 ? 1f : (float)index / steps);

    /// <summary>The red, green and blue values, e.g. "255, 128, 0".</summary>
    public static string ToRgbString(this Color color) => $"{color.R}, {color.G}, {color.B}";

    /// <summary>The colour's ARGB value as a new, unnamed colour.</summary>
    public static Color Copy(this Color color) => Color.FromArgb(color.ToArgb());

    /// <summary>How bright the colour looks, from 0 (black) to 1 (white).</summary>
    public static double PerceivedBrightness(this Color color) => (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;

    /// <summary>
    /// <paramref name="dark"/> (black) on a colour brighter than <paramref name="ratio"/> (0 to 1), else <paramref name="light"/> (white):
    /// the one that reads on it.
    /// </summary>
    public static Color ContrastBrightness(this Color color, Color? dark = null, Color? light = null, double ratio = 0.5)
        => color.PerceivedBrightness() > ratio ? dark ?? Color.Black : light ?? Color.White;

    /// <summary>Black on a colour brighter than <paramref name="ratio"/>, else white, or the colours given instead.</summary>
    public static Color Contrast(this Color color, Color? blackColor = null, Color? whiteColor = null, double ratio = 0.5)
        => color.ContrastBrightness(blackColor, whiteColor, ratio);

    /// <summary>The colour moved <paramref name="amount"/> of the way towards its contrast (black or white).</summary>
    public static Color LerpToContrastBrightness(this Color color, float amount = 0.5f) => color.Lerp(color.Contrast(), amount);

    /// <summary>The colour with its hue and saturation and its brightness (lightness) times <paramref name="level"/>: 1 keeps it, less darkens, more lightens.</summary>
    public static Color SetBrightness(this Color color, float level)
    {
        double l = Math.Min(1, Math.Max(0, color.GetBrightness() * level));
        double h = color.GetHue() / 360.0, s = color.GetSaturation();
        if (s == 0)
            return Color.FromArgb(color.A, (int)Math.Round(l * 255), (int)Math.Round(l * 255), (int)Math.Round(l * 255));
        double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
        int Channel(double t)
        {
            t = t < 0 ? t + 1 : t > 1 ? t - 1 : t;
            double v = t < 1 / 6.0 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2 / 3.0 ? p + (q - p) * (2 / 3.0 - t) * 6 : p;
            return (int)Math.Round(v * 255);
        }
        return Color.FromArgb(color.A, Channel(h + 1 / 3.0), Channel(h), Channel(h - 1 / 3.0));
    }
}
