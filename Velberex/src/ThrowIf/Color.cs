using System;
using System.Runtime.CompilerServices;

namespace Velberex.ThrowIf;

/// <summary>Provides static methods to check an argument value for parameter validation.</summary>
public static class Color
{
    /// <summary>Throws an <see cref="ArgumentException"/> if the specified <see cref="System.Drawing.Color"/> is <see cref="System.Drawing.Color.Empty"/>, using a message generated from the caller's expression.</summary>
    /// <param name="color">The value to check.</param>
    /// <param name="parameterName">The text (quoted) to use as the name of the parameter. This can be omitted as it is inferred using compiler services.</param>
    /// <param name="message">An optional message to use instead of the standard ArgumentException message.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsEmpty(
        System.Drawing.Color color,
        [CallerArgumentExpression("color")] string parameterName = null,
        string message = null)
    {
        // Only Color.Empty fails this check. Transparent and black are valid colours and pass.
        if (color.IsEmpty) Value.ThrowArgument(parameterName, message);
    }
}
