/*
 * Throws ArgumentNullException through Value.ThrowNull when the reference is null, naming the
 * caller's argument expression as the parameter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Velberex.ThrowIf
{
    public static class Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNull(
            [AllowNull, NotNull] object value,
            [CallerArgumentExpression("value")] string? parameterName = default!, string message = null!)
        {
            if (value is null) Value.ThrowNull(parameterName, message);
        }
    }
}
