using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Velberex.ThrowIf
{
    public static class Value
    {
        //
        // Summary:
        //     Throws an System.ArgumentNullException if the value is null or contains no
        //      elements.
        //
        // Parameters:
        //   value:
        //     The System.Array to test.
        //
        //   parameterName:
        //     The name of the parameter to include in the thrown exception.
        //
        //   message:
        //     The message to include in the thrown exception if the value has no length.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNullOrEmpty([AllowNull, NotNull] Array value, [CallerArgumentExpression("value")] string parameterName = null, string message = null)
        {
            // An empty array is reported as ArgumentNullException, not ArgumentException, so
            // callers cannot tell null from empty by exception type.
            if (value == null || value.Length == 0)
            {
                // Falls back to the literal name "value" when a caller passes null explicitly for
                // parameterName.
                throw new ArgumentNullException(parameterName ?? "value", message);
            }
        }

        //
        // Summary:
        //     Throws an System.ArgumentNullException if the value is null or contains no
        //      characters.
        //
        // Parameters:
        //   value:
        //     The System.String to test.
        //
        //   parameterName:
        //     The name of the parameter to include in the thrown exception.
        //
        //   message:
        //     The message to include in the thrown exception if the value has no length.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNullOrEmpty([AllowNull, NotNull] string value, [CallerArgumentExpression("value")] string parameterName = null, string message = null)
        {
            if (String.IsNullOrEmpty(value)) ThrowNull(parameterName, message);
        }
        //
        // Summary:
        //     Throws an System.ArgumentNullException if the reference is null.
        //
        // Parameters:
        //   value:
        //     The System.Object value to test for.
        //
        //   parameterName:
        //     The name of the parameter to include in the thrown exception.
        //
        //   message:
        //     The message to include in the thrown exception if the input is null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNull([AllowNull, NotNull] object value, [CallerArgumentExpression("value")] string parameterName = null, string message = null)
        {
            if (value == null) ThrowNull(parameterName, message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNotNull(
            [AllowNull, NotNull] object value,
            [CallerArgumentExpression("value")] string? parameterName = default!, string message = null!)
        {
            // Inverse guard: throws ArgumentException when a value is already set, e.g. to reject
            // a second assignment.
            if (value != null) ThrowArgument(parameterName, message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNotEnum([AllowNull, NotNull] Type value, [CallerArgumentExpression("value")] string? parameterName = default!, string message = null!)
        {
            // Checked first so a null Type gives ArgumentNullException before IsEnum is read.
            IsNull(value, parameterName);
            if (!value.IsEnum)
                ThrowArgument(parameterName, message ?? "Value is not of the Enum type.");
        }
        /// <summary>
        /// Guard that the boxed value is a defined member of the given enum type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNotValidEnum(
            [AllowNull, NotNull] object value,
            Type @enum,
            [CallerArgumentExpression("value")] string? parameterName = default!, string message = null!)
        {
            IsNull(value, parameterName, "ThrowIf.Value.IsNotValidEnum() failed as the value passed in is null and so cannot be checked to determine whether it's valid.");
            // Enum.IsDefined only matches named members, so a [Flags] combination such as 1|2
            // fails unless that combined value is itself declared.
            if (!Enum.IsDefined(@enum, value)) ThrowArgument(parameterName, message ?? "Enum value does not exist within the expected enumeration. If using [Flags], ensure the composite value is also present within the enumeration if that's what you're using.");
        }
        /// <summary>
        /// Throws InvalidOperationException, not an argument exception, because the flag usually
        /// describes state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsTrue(
            bool value,
            [CallerArgumentExpression("value")] string parameterName = null,
            string message = null)
        {
            if (value) {
                // Message rule: an explicit message wins; otherwise the caller's expression is
                // used, e.g. "x > 5 is TRUE"; with neither, msg stays null and the exception's
                // default text applies.
                string msg = null;
                if (message is null) {
                    if(parameterName is not null) {
                        msg = $"{parameterName} is TRUE";
                    }
                } else {
                    msg = message;
                }
                ThrowInvalidOperation(message: msg);
            }
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsFalse(
            bool value,
            [CallerArgumentExpression("value")] string parameterName = null,
            string message = null)
        {
            if (!value) {
                string msg = null;
                if (message is null) {
                    if(parameterName is not null) {
                        msg = $"{parameterName} is FALSE";
                    }
                } else {
                    msg = message;
                }
                ThrowInvalidOperation(msg);
            }
            return;
        }
        /// <summary>
        /// In this overload the caller expression fills the message, not a parameter name, because
        /// InvalidOperationException carries no parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsZero(
            IntPtr value,
            [CallerArgumentExpression("value")] string message = null)
        {
            if (value.Equals(IntPtr.Zero))
            {
                ThrowInvalidOperation(message: message);
            }

            return;
        }


        //
        // Summary:
        //     Throws an System.ArgumentOutOfRangeException if the value is zero.
        //
        // Parameters:
        //   value:
        //     The value to test.
        //
        //   parameterName:
        //     The name of the parameter to include in the exception.
        //
        //   message:
        //     The message to include in the thrown exception if the value is zero.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsZero(
            int value,
            [CallerArgumentExpression("value")] string parameterName = null,
            string message = null)
        {
            if (value == 0)
            {
                ThrowArgumentOutOfRange(parameterName, value, message);
            }

            return;
        }
        //
        // Summary:
        //     Throws an System.ArgumentOutOfRangeException if the value is outside of the
        //      specified range.
        //
        // Parameters:
        //   value:
        //     The value to test.
        //
        //   parameterName:
        //     The name of the parameter to include in the thrown exception.
        //
        //   lowerBound:
        //     The inclusive lower bound of the range.
        //
        //   upperBound:
        //     The inclusive upper bound of the range.
        //
        //   message:
        //     The message to include in the thrown exception if the value is outside of the
        //      range.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsOutOfRange(
            int value, [CallerArgumentExpression("value")] string parameterName = null,
            int? lowerBound = null, int? upperBound = null,
            string message = null)
        {
            // Both bounds are inclusive and each is optional; a null bound is skipped. With
            // lowerBound 1 and upperBound 10, 0 and 11 throw, 1 and 10 pass.
            if (lowerBound.HasValue && value < lowerBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be higher than {lowerBound}.");

            if (upperBound.HasValue && value > upperBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be lower than {upperBound}.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsOutOfRange(
            double value, [CallerArgumentExpression("value")] string parameterName = null,
            double? lowerBound = null, double? upperBound = null,
            string message = null)
        {
            // Comparisons with NaN are always false, so a NaN value passes both bounds.
            if (lowerBound.HasValue && value < lowerBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be higher than {lowerBound}.");

            if (upperBound.HasValue && value > upperBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be lower than {upperBound}.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsLowerThan(
                  int value, int lowerBound, [CallerArgumentExpression("value")] string parameterName = null,
                  string message = null)
        {
            // Lower bound is inclusive: value equal to lowerBound passes.
            if (value < lowerBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be {lowerBound} or higher; it cannot be lower.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsHigherThan(
                    int value, int upperBound, [CallerArgumentExpression("value")] string parameterName = null,
                    string message = null)
        {
            if (value > upperBound) ThrowArgumentOutOfRange(parameterName, value, message ?? $"{parameterName} must be {upperBound} or lower; it cannot be higher.");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void IsNotDivisibleBy(int value, int divisor, [CallerArgumentExpression("value")] string parameterName = null,
                                        string message = null)
        {
            // A divisor of 0 throws DivideByZeroException here, and a negative value with a
            // non-zero remainder also fails, e.g. -7 % 2 is -1.
            if (value % divisor != 0)
                ThrowArgumentOutOfRange(parameterName, value,
                message ?? $"{parameterName} must be exactly divisible by {divisor} or lower (eg. a multiple of {divisor}).");
        }
        /// <summary>
        /// The throw helpers below are kept separate and marked DoesNotReturn so callers stay small
        /// and flow analysis treats the checked value as non-null afterwards.
        /// </summary>
        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowNull(string paramName, string message) =>
            throw new ArgumentNullException(paramName, message);

        /// <summary>
        /// ArgumentException takes message first and parameter name second, the reverse of
        /// ArgumentNullException.
        /// </summary>
        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowArgument(string paramName, string message) =>
            throw new ArgumentException(message, paramName);

        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowInvalidOperation(string message) =>
        throw new InvalidOperationException(message);

        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowArgumentOutOfRange(string paramName, int actualValue, string message) =>
            throw new ArgumentOutOfRangeException(paramName, actualValue, message);

        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowArgumentOutOfRange(string paramName, double actualValue, string message) =>
            throw new ArgumentOutOfRangeException(paramName, actualValue, message);

        [DoesNotReturn, StackTraceHidden]
        internal static void ThrowObjectDisposed(string paramName, string message) =>
            throw new ObjectDisposedException(paramName, message);
    }
}
