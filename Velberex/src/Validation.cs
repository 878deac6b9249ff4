using System.Globalization;

namespace Velberex;

/// <summary>
/// Checks on text values.
/// </summary>
public static class Validation
{
    /// <summary>
    /// Whether the text reads as a number in the invariant culture. Group separators are allowed, so "24,16" counts.
    /// </summary>
    public static bool IsNumeric(string? value)
        => double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out _);
}
