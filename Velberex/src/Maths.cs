using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using Velberex.Serialization.Json;

namespace Velberex
{
    /// <summary>
    /// Provides methods for performing various math operations, including trigonometric functions and random value generation.
    /// </summary>
    public static class Maths
    {
        /// <summary>
        /// Gets the static instance of the <see cref="Random"/> class used for generating random numbers throughout the application.
        /// </summary>
        public static Random Random { get; private set; } = new Random();

        /// <summary>
        /// <see cref="Math.PI"/> to 6.2831855 (two times PI).
        /// </summary>
        public const float TwoPIf = (float)Math.PI * 2.0f;

        /// <summary>
        /// Multiplier that converts radians to degrees (180 / <see cref="Math.PI"/>).
        /// </summary>
        private const double toDegrees = 57.29577951308232;

        /// <summary>
        /// Multiplier that converts radians to degrees (180 / <see cref="Math.PI"/>).
        /// </summary>
        public const float toDegreesF = 57.29578f;

        /// <summary>
        /// Multiplier that converts degrees to radians (<see cref="Math.PI"/> / 180).
        /// </summary>
        private const double toRadians = 0.017453292519943295;

        /// <summary>
        /// Multiplier that converts degrees to radians (<see cref="Math.PI"/> / 180).
        /// </summary>
        public const float toRadiansF = 0.017453292f;

        /// <summary>
        /// Default PI <see cref="Math.PI"/> to (3.1415927f).
        /// </summary>
        public const float PIf = (float)Math.PI;

        /// <summary>
        /// Generates a random Vector2 within the specified range.
        /// </summary>
        /// <param name="minX">
        /// Minimum horizontal coordinate.
        /// </param>
        /// <param name="maxX">
        /// Maximum horizontal coordinate.
        /// </param>
        /// <param name="minY">
        /// Minimum vertical coordinate.
        /// </param>
        /// <param name="maxY">
        /// Maximum vertical coordinate.
        /// </param>
        /// <returns>
        /// A Vector2 representing the random location.
        /// </returns>
        public static Vector2 RandomVector(int minX, int maxX, int minY, int maxY)
        {
            // Random.Next excludes its upper bound, so X runs from minX to maxX - 1 and Y
            // likewise. Equal bounds return the minimum, and a minimum above the maximum throws
            // ArgumentOutOfRangeException.
            return new Vector2(Random.Next(minX, maxX), Random.Next(minY, maxY));
        }

        /// <summary>
        /// Generates a random Vector2 within the range of the specified minimum and maximum Vector2 values.
        /// </summary>
        /// <param name="min">
        /// The minimum Vector2 value specifying the lower bounds of the random vector.
        /// </param>
        /// <param name="max">
        /// The maximum Vector2 value specifying the upper bounds of the random vector.
        /// </param>
        /// <returns>
        /// A random Vector2 within the specified range.
        /// </returns>
        public static Vector2 RandomVector(Vector2 min, Vector2 max)
        {
            // Each component comes from RandomFloat separately, so each pair of bounds may be
            // given in either order.
            return new Vector2(RandomFloat(min.X, max.X), RandomFloat(min.Y, max.Y));
        }

        /// <summary>
        /// Generates a random vector within specified minimum and maximum bounds.
        /// </summary>
        /// <param name="minX">
        /// The minimum value for the x-component of the vector.
        /// </param>
        /// <param name="maxX">
        /// The maximum value for the x-component of the vector.
        /// </param>
        /// <param name="minY">
        /// The minimum value for the y-component of the vector.
        /// </param>
        /// <param name="maxY">
        /// The maximum value for the y-component of the vector.
        /// </param>
        /// <returns>
        /// A new Vector2 with randomly generated x and y components within the specified bounds.
        /// </returns>
        public static Vector2 RandomVector(float minX, float maxX, float minY, float maxY)
        {
            return new Vector2(RandomFloat(minX, maxX), RandomFloat(minY, maxY));
        }

        /// <summary>
        /// Generates a random vector within the boundaries of a specified rectangle.
        /// </summary>
        /// <param name="rectangle">
        /// The rectangle defining the boundaries for generating the random vector.
        /// </param>
        /// <returns>
        /// A Vector2 representing a random point within the boundaries of the rectangle.
        /// </returns>
        public static Vector2 RandomVectorWithin(RectangleF rectangle)
        {
            // Right and Bottom are X + Width and Y + Height, so the point runs from the top-left
            // corner toward the far edges.
            return new Vector2(Maths.RandomFloat(rectangle.X, rectangle.Right), Maths.RandomFloat(rectangle.Y, rectangle.Bottom));
        }

        /// <summary>
        /// Generates a random angle in degrees.
        /// </summary>
        /// <returns>
        /// The random angle in degrees.
        /// </returns>
        public static float RandomDegrees()
        {
            // From 0 up to, before float rounding, 360 exclusive.
            return RandomFloat(0.0f, 360.0f);
        }

        /// <summary>
        /// Generates a random angle in radians.
        /// </summary>
        /// <returns>
        /// A floating-point value representing a random angle in radians.
        /// </returns>
        public static float RandomRadians()
        {
            return RandomFloat(0.0f, TwoPIf);
        }

        /// <summary>
        /// Generates a random float value between the specified minimum and maximum values.
        /// </summary>
        /// <param name="min">
        /// The minimum value for the random float.
        /// </param>
        /// <param name="max">
        /// The maximum value for the random float.
        /// </param>
        /// <returns>
        /// A random float value between the specified minimum and maximum values.
        /// </returns>
        public static float RandomFloat(float min, float max)
        {
            // NextDouble is from 0 inclusive to 1 exclusive, so the result runs from min toward
            // max. With min above max it runs downward from min, and equal bounds return min.
            // Rounding to float can produce max itself. Example: min 10, max 20 and NextDouble
            // 0.25 give 12.5.
            return (float)(Random.NextDouble() * (max - min) + min);
        }

        /// <summary>
        /// Generates a random double value between the specified minimum and maximum values.
        /// </summary>
        /// <param name="min">
        /// The minimum value for the random double.
        /// </param>
        /// <param name="max">
        /// The maximum value for the random double.
        /// </param>
        /// <returns>
        /// A random double value between the specified minimum and maximum values.
        /// </returns>
        public static double RandomDouble(double min, double max)
        {
            // Same mapping as RandomFloat, without the float rounding.
            return Random.NextDouble() * (max - min) + min;
        }

        /// <summary>
        /// Generates a random opaque color.
        /// </summary>
        /// <return>
        /// Random opaque color value.
        /// </return>
        public static System.Drawing.Color RandomColor()
        {
            // Random.Next excludes its upper bound, so each colour channel is 0 to 254; alpha is
            // fixed at 255.
            return System.Drawing.Color.FromArgb(
                255,
                (byte)Random.Next(0, 255),
                (byte)Random.Next(0, 255),
                (byte)Random.Next(0, 255)
            );
        }

        /// <inheritdoc cref="RandomColor(ref System.Drawing.Color, ref System.Drawing.Color)"/>
        public static System.Drawing.Color RandomColor(System.Drawing.Color color1, System.Drawing.Color color2)
        {
            // Min and Max order each channel, so the two colours may be passed either way round.
            // The upper bound is exclusive: a channel equal in both colours always takes that
            // value, and otherwise never reaches the larger one. This body matches the ref
            // overload, so both need the same changes.
            return System.Drawing.Color.FromArgb(
                (byte)Random.Next(Math.Min(color1.A, color2.A), System.Math.Max(color1.A, color2.A)),
                (byte)Random.Next(Math.Min(color1.R, color2.R), System.Math.Max(color1.R, color2.R)),
                (byte)Random.Next(Math.Min(color1.G, color2.G), System.Math.Max(color1.G, color2.G)),
                (byte)Random.Next(Math.Min(color1.B, color2.B), System.Math.Max(color1.B, color2.B))
            );
        }

        /// <summary>
        /// Generates a random color within specified minimum and maximum RGBA values.
        /// </summary>
        /// <param name="color1">
        /// Color left bound value.
        /// </param>
        /// <param name="color2">
        /// Color right bound value.
        /// </param>
        /// <return>
        /// Random color value between specified color range.
        /// </return>
        public static System.Drawing.Color RandomColor(ref System.Drawing.Color color1, ref System.Drawing.Color color2)
        {
            // color1 and color2 are only read.
            return System.Drawing.Color.FromArgb(
                (byte)Random.Next(Math.Min(color1.A, color2.A), Math.Max(color1.A, color2.A)),
                (byte)Random.Next(Math.Min(color1.R, color2.R), Math.Max(color1.R, color2.R)),
                (byte)Random.Next(Math.Min(color1.G, color2.G), Math.Max(color1.G, color2.G)),
                (byte)Random.Next(Math.Min(color1.B, color2.B), Math.Max(color1.B, color2.B))
            );
        }

        /// <summary>
        /// Calculates the sine of a given angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The sine of the given angle in degrees.
        /// </returns>
        public static double Sin(this double angle) => Math.Sin(angle * toRadians);

        /// <summary>
        /// Computes the sine of a given angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The sine of the given angle.
        /// </returns>
        public static float Sin(this float angle) => (float)Math.Sin(angle * toRadians);

        /// <summary>
        /// Computes the cosine of a given angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The cosine of the given angle in degrees.
        /// </returns>
        public static double Cos(this double angle) => Math.Cos(angle * toRadians);

        /// <summary>
        /// Calculates the cosine of the specified angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The cosine of the specified angle in degrees.
        /// </returns>
        public static float Cos(this float angle) => (float)Math.Cos(angle * toRadians);

        /// <summary>
        /// Calculates the tangent of an angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The tangent of the angle in degrees.
        /// </returns>
        public static double Tan(this double angle) => Math.Tan(angle * toRadians);

        /// <summary>
        /// Calculates the tangent of the specified angle in degrees.
        /// </summary>
        /// <param name="angle">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The tangent of the specified angle in degrees.
        /// </returns>
        public static float Tan(this float angle) => (float)Math.Tan(angle * toRadians);

        /// <summary>
        /// Calculates the arctangent of y/x in degrees.
        /// </summary>
        /// <param name="y">
        /// The y-coordinate.
        /// </param>
        /// <param name="x">
        /// The x-coordinate.
        /// </param>
        /// <returns>
        /// The arctangent of y/x in degrees.
        /// </returns>
        public static double Atan2(this double y, double x) => Math.Atan2(y * toRadians, x * toRadians) * toDegrees;

        /// <summary>
        /// Calculates the arctangent of the quotient of two numbers.
        /// </summary>
        /// <param name="y">
        /// The numerator.
        /// </param>
        /// <param name="x">
        /// The denominator.
        /// </param>
        /// <returns>
        /// The arctangent of the quotient of two numbers.
        /// </returns>
        public static float Atan2(this float y, float x) =>
            (float)Math.Atan2(y * toRadiansF, x * toRadiansF) * toDegreesF;

        /// <summary>
        /// Converts a given angle in degrees to radians.
        /// </summary>
        /// <param name="input">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The equivalent angle in radians.
        /// </returns>
        public static double ToRadians(this int input) => input * toRadians;

        /// <summary>
        /// Converts a given angle in degrees to radians.
        /// </summary>
        /// <param name="input">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The equivalent angle in radians.
        /// </returns>
        public static float ToRadians(this float input) => (float)(input * toRadians);

        /// <summary>
        /// Converts a given angle in degrees to radians.
        /// </summary>
        /// <param name="input">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The equivalent angle in radians.
        /// </returns>
        public static double ToRadians(this double input) => input * toRadians;

        /// <summary>
        /// Converts a given angle in radians to degrees.
        /// </summary>
        /// <param name="input">
        /// The angle in radians.
        /// </param>
        /// <returns>
        /// The equivalent angle in degrees.
        /// </returns>
        public static double ToDegrees(this int input) => input * toDegrees;

        /// <summary>
        /// Converts a given angle in radians to degrees.
        /// </summary>
        /// <param name="input">
        /// The angle in radians.
        /// </param>
        /// <returns>
        /// The equivalent angle in degrees.
        /// </returns>
        public static float ToDegrees(this float input) => (float)(input * toDegrees);

        /// <summary>
        /// Converts a given angle in radians to degrees.
        /// </summary>
        /// <param name="input">
        /// The angle in radians.
        /// </param>
        /// <returns>
        /// The equivalent angle in degrees.
        /// </returns>
        public static double ToDegrees(this double input) => input * toDegrees;

        /// <summary>
        /// Calculates the percentage of a value compared to a maximum value.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage.
        /// </param>
        /// <param name="maximum">
        /// The maximum maximum value.
        /// </param>
        /// <returns>
        /// The percentage of the given value relative to the maximum value.
        /// </returns>
        public static int PercentageWhole(this int value, int maximum)
        {
            // A zero maximum returns 0 instead of dividing.
            if (maximum == 0)
            {
                return 0;
            }
            // The double cast avoids integer division, and Truncate drops the fraction toward
            // zero: 2 of 3 gives 66.67, then 66, and -2 of 3 gives -66. Values above maximum give
            // more than 100.
            return (int)Math.Truncate(value / (double)maximum * 100);
        }

        /// <summary>
        /// Calculates the percentage of a value compared to a maximum value.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage.
        /// </param>
        /// <param name="maximum">
        /// The maximum maximum value.
        /// </param>
        /// <returns>
        /// The percentage of the given value relative to the maximum value.
        /// </returns>
        public static double Percentage(this int value, int maximum)
        {
            if (maximum == 0)
            {
                return 0;
            }
            // Example: 1 of 3 gives 33.333; without the double cast it would be 0.
            return value / (double)maximum * 100;
        }

        /// <summary>
        /// Calculates the percentage of a value compared to a maximum value.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage.
        /// </param>
        /// <param name="maximum">
        /// The maximum maximum value.
        /// </param>
        /// <returns>
        /// The percentage of the given value relative to the maximum value.
        /// </returns>
        public static double Percentage(this long value, long maximum)
        {
            if (maximum == 0)
            {
                return 0;
            }
            // Longs beyond 2^53 lose precision in the double conversion.
            return value / (double)maximum * 100;
        }

        /// <summary>
        /// Calculates the percentage of a value based on a given percentage.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage of.
        /// </param>
        /// <param name="percent">
        /// The percentage to be applied.
        /// </param>
        /// <returns>
        /// The calculated percentage of the value.
        /// </returns>
        public static double PercentageOf(this int value, double percent)
        {
            // percent is on the 0 to 100 scale, not a fraction: 25 percent of 80 gives 20.
            return (percent / 100 * value);
        }

        /// <summary>
        /// Calculates the percentage of a value based on a given percentage.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage of.
        /// </param>
        /// <param name="percent">
        /// The percentage to be applied.
        /// </param>
        /// <returns>
        /// The calculated percentage of the value.
        /// </returns>
        public static double PercentageOf(this long value, double percent)
        {
            return (percent / 100 * value);
        }

        /// <summary>
        /// Calculates the percentage of a value based on a given percentage.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage of.
        /// </param>
        /// <param name="percent">
        /// The percentage to be applied.
        /// </param>
        /// <returns>
        /// The calculated percentage of the value.
        /// </returns>
        public static double PercentageOf(this double value, double percent)
        {
            return (percent / 100 * value);
        }


        /// <summary>
        /// Calculates the percentage of a value based on a given percentage.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the percentage of.
        /// </param>
        /// <param name="percent">
        /// The percentage to be applied.
        /// </param>
        /// <returns>
        /// The calculated percentage of the value.
        /// </returns>
        public static float PercentageOf(this float value, double percent)
        {
            // Computed in double and then narrowed to float.
            return (float)(percent / 100 * value);
        }

        /// <summary>
        /// Floors the specified value to the nearest integer.
        /// </summary>
        /// <param name="value">
        /// The value to be floored.
        /// </param>
        /// <returns>
        /// The floored value.
        /// </returns>
        public static int Floor(this double value)
        {
            // Floor goes toward negative infinity before the cast, so -1.5 gives -2, where the
            // cast alone would give -1.
            return (int)System.Math.Floor(value);
        }

        /// <summary>
        /// Calculates the floor of a floating-point value.
        /// </summary>
        /// <param name="value">
        /// The floating-point value.
        /// </param>
        /// <returns>
        /// The floor of the <paramref name="value"/>.
        /// </returns>
        public static int Floor(this float value)
        {
            return (int)System.Math.Floor(value);
        }

        /// <summary>
        /// Floors the specified Vector2 value to the nearest integer.
        /// </summary>
        /// <param name="input">
        /// The Vector2 value to be floored.
        /// </param>
        /// <returns>
        /// A new Vector2 with the floored values.
        /// </returns>
        public static Vector2 Floor(this Vector2 input)
        {
            // Components pass through int, so the result holds whole numbers: (-0.5, 2.7) gives
            // (-1, 2).
            return new Vector2((int)System.Math.Floor(input.X), (int)System.Math.Floor(input.Y));
        }

        /// <summary>
        /// Calculates the ceiling of the given Vector2 value.
        /// </summary>
        /// <param name="input">
        /// The input Vector2 value.
        /// </param>
        /// <returns>
        /// A new Vector2 with the ceiling of the x and y components of the input value.
        /// </returns>
        public static Vector2 Ceil(this Vector2 input)
        {
            // Example: (1.2, -1.8) gives (2, -1).
            return new Vector2((float)Math.Ceiling(input.X), (float)Math.Ceiling(input.Y));
        }

        /// <summary>
        /// Returns the maximum value among a collection of integers.
        /// </summary>
        /// <param name="values">
        /// An array of integers.
        /// </param>
        /// <returns>
        /// The maximum value among the integers.
        /// </returns>
        public static int Max(params int[] values)
        {
            // A null or empty array returns 0, the same as a real maximum of 0.
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            // Starting from int.MinValue still gives the right answer when every element is
            // int.MinValue.
            int max = int.MinValue;
            for (int i = 0; i < values.Length; i++)
            {
                int v = values[i];

                if (v > max)
                {
                    max = v;
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the maximum value among a collection of floating-point values.
        /// </summary>
        /// <param name="values">
        /// An array of floating-point values.
        /// </param>
        /// <returns>
        /// The maximum value among the floating-point values.
        /// </returns>
        public static float Max(params float[] values)
        {
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            // NaN never compares greater, so NaN entries are skipped. An array of only NaN or
            // negative infinity returns float.MinValue.
            float max = float.MinValue;
            for (int i = 0; i < values.Length; i++)
            {
                float v = values[i];

                if (v > max)
                {
                    max = v;
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the maximum value among a collection of floating-point values.
        /// </summary>
        /// <param name="values">
        /// An array of double-precision floating-point values.
        /// </param>
        /// <returns>
        /// The maximum value among the double-precision floating-point values.
        /// </returns>
        public static double Max(params double[] values)
        {
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            // NaN entries are skipped. An array of only NaN or negative infinity returns
            // double.MinValue.
            double max = double.MinValue;
            for (int i = 0; i < values.Length; i++)
            {
                double v = values[i];

                if (v > max)
                {
                    max = v;
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the smallest value among the input integers.
        /// </summary>
        /// <param name="values">
        /// An array of integers.
        /// </param>
        /// <returns>
        /// The smallest value among the input integers.
        /// </returns>
        public static int Min(params int[] values)
        {
            // A null or empty array returns 0, the same as a real minimum of 0.
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            int min = int.MaxValue;
            for (int i = 0; i < values.Length; i++)
            {
                int v = values[i];

                if (v < min)
                {
                    min = v;
                }
            }
            return min;
        }

        /// <summary>
        /// Returns the minimum value among the given floating-point numbers.
        /// </summary>
        /// <param name="values">
        /// An array of floating-point numbers.
        /// </param>
        /// <returns>
        /// The minimum value among the given floating-point numbers.
        /// </returns>
        public static float Min(params float[] values)
        {
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            // NaN never compares smaller, so NaN entries are skipped. An array of only NaN or
            // positive infinity returns float.MaxValue.
            float min = float.MaxValue;
            for (int i = 0; i < values.Length; i++)
            {
                float v = values[i];

                if (v < min)
                {
                    min = v;
                }
            }
            return min;
        }

        /// <summary>
        /// Returns the minimum value from a list of double-precision floating-point numbers.
        /// </summary>
        /// <param name="values">
        /// An array of double-precision floating-point numbers.
        /// </param>
        /// <returns>
        /// The minimum value from the input array.
        /// </returns>
        public static double Min(params double[] values)
        {
            if (values == null || values.Length == 0)
            {
                return 0;
            }

            // NaN entries are skipped. An array of only NaN or positive infinity returns
            // double.MaxValue.
            double min = double.MaxValue;
            for (int i = 0; i < values.Length; i++)
            {
                double v = values[i];

                if (v < min)
                {
                    min = v;
                }
            }
            return min;
        }

        /// <summary>
        /// Wraps a value within a specified range.
        /// </summary>
        /// <param name="value">
        /// The value to be wrapped.
        /// </param>
        /// <param name="lower">
        /// The lower bound of the range.
        /// </param>
        /// <param name="upper">
        /// The upper bound of the range.
        /// </param>
        /// <returns>
        /// The wrapped value.
        /// </returns>
        public static int Wrap(this int value, int lower, int upper)
        {
            int distance = upper - lower;

            // The range is inclusive at both ends, so values from lower to upper come back
            // unchanged.
            if (value >= lower && value <= upper)
            {
                return value;
            }

            // upper must differ from lower, or distance is 0 and any value outside the range
            // throws DivideByZeroException. Example: lower 0, upper 10, value 13 gives 13 % 10 =
            // 3.
            return (((value - lower) % distance) + distance) % distance + lower;
        }

        /// <summary>
        /// Wraps a value within a specified range.
        /// </summary>
        /// <param name="value">
        /// The value to be wrapped.
        /// </param>
        /// <param name="lower">
        /// The lower bound of the range.
        /// </param>
        /// <param name="upper">
        /// The upper bound of the range.
        /// </param>
        /// <returns>
        /// The wrapped value.
        /// </returns>
        public static float Wrap(this float value, float lower, float upper)
        {
            float distance = upper - lower;

            if (value >= lower && value <= upper)
            {
                return value;
            }

            // When upper equals lower, distance is 0 and a value outside the range gives NaN.
            return (((value - lower) % distance) + distance) % distance + lower;
        }

        /// <summary>
        /// Calculates the wrapped angle within a specified range.
        /// </summary>
        /// <param name="value">
        /// The angle value to be wrapped.
        /// </param>
        /// <param name="lower">
        /// The lower limit of the range.
        /// </param>
        /// <param name="upper">
        /// The upper limit of the range.
        /// </param>
        /// <returns>
        /// The wrapped angle value within the specified range.
        /// </returns>
        public static float WrapAngle(this float value, float lower, float upper)
        {
            float distance = upper - lower;

            // Inclusive at both ends, so with bounds 0 and 360 the value 360 stays 360.
            if (value >= lower && value <= upper)
            {
                return value;
            }

            // C# % keeps the sign of the dividend. With bounds 0 and 360, 370 gives 10 but -30
            // gives -30, which the step below turns into 330.
            value = ((value - lower) % distance) + lower;

            // Shift results below the lower bound up by the range.
            if (value < lower)
            {
                value += distance;
            }

            return value;
        }

        /// <summary>
        /// Calculates the intersection point between two lines.
        /// </summary>
        /// <param name="lineAPoint1">
        /// The first endpoint of the first line.
        /// </param>
        /// <param name="lineAPoint2">
        /// The second endpoint of the first line.
        /// </param>
        /// <param name="lineBPoint1">
        /// The first endpoint of the second line.
        /// </param>
        /// <param name="lineBPoint2">
        /// The second endpoint of the second line.
        /// </param>
        /// <returns>
        /// The intersection point of the two lines, or null if they do not intersect.
        /// </returns>
        public static PointF? IntersectLines(PointF lineAPoint1, PointF lineAPoint2, PointF lineBPoint1, PointF lineBPoint2)
        {
            float a, b, c, d, e, f, g, aLen, bLen, len, den, ua, t;
            PointF ip = new PointF(0, 0);

            // a,b is the direction of A, c,d is the direction of B, and e,f is the offset from
            // lineBPoint1 to lineAPoint1.
            a = lineAPoint2.X - lineAPoint1.X;
            b = lineAPoint2.Y - lineAPoint1.Y;
            c = lineBPoint2.X - lineBPoint1.X;
            d = lineBPoint2.Y - lineBPoint1.Y;
            e = lineAPoint1.X - lineBPoint1.X;
            f = lineAPoint1.Y - lineBPoint1.Y;

            // Segment lengths, used both by the parallel test and by the on-segment check at the
            // end.
            aLen = (float)System.Math.Sqrt(a * a + b * b);
            bLen = (float)System.Math.Sqrt(c * c + d * d);

            g = a * c + b * d;
            // g divided by both lengths is the cosine of the angle between the segments. Exactly 1
            // or -1 means they are parallel or collinear and have no single crossing point, so
            // null is returned.
            if (System.Math.Abs(g / (aLen * bLen)) == 1.0f)
                return null;

            // t is the 2D cross product of the two directions, and ua is how far along A the
            // infinite lines cross, with 0 at lineAPoint1 and 1 at lineAPoint2. For A from (0,0)
            // to (2,2) and B from (0,2) to (2,0): t = -8 and ua = -4 / -8 = 0.5, so ip = (1,1).
            t = d * a - c * b;
            if (t == 0.0f)
                return null;
            ua = (c * f - d * e) / t;

            ip.X = lineAPoint1.X + ua * a;
            ip.Y = lineAPoint1.Y + ua * b;

            // From here a to d are reused as offsets from ip to each endpoint of A. A point lies
            // on a segment exactly when its distances to the two endpoints add up to the segment
            // length, and len holds that sum for A.
            a = ip.X - lineAPoint1.X;
            c = ip.X - lineAPoint2.X;
            b = ip.Y - lineAPoint1.Y;
            d = ip.Y - lineAPoint2.Y;

            len = (float)System.Math.Sqrt(a * a + b * b) + (float)System.Math.Sqrt(c * c + d * d);

            // The same sum for segment B, kept in den.
            a = ip.X - lineBPoint1.X;
            c = ip.X - lineBPoint2.X;
            b = ip.Y - lineBPoint1.Y;
            d = ip.Y - lineBPoint2.Y;

            den = (float)System.Math.Sqrt(a * a + b * b) + (float)System.Math.Sqrt(c * c + d * d);

            // This rejects crossings that lie off either segment, allowing 0.01 coordinate units
            // of rounding in the sums. The tolerance is absolute, not relative to segment length.
            // In the example above, both sums equal 2.828, so (1,1) is returned.
            if (System.Math.Abs(aLen - len) > 0.01f || System.Math.Abs(bLen - den) > 0.01f)
                return null;

            return ip;
        }

        /// <summary>
        /// Computes the intersection point of two lines.
        /// </summary>
        /// <param name="lineAPoint1">
        /// The first endpoint of the first line.
        /// </param>
        /// <param name="lineAPoint2">
        /// The second endpoint of the first line.
        /// </param>
        /// <param name="lineBPoint1">
        /// The first endpoint of the second line.
        /// </param>
        /// <param name="lineBPoint2">
        /// The second endpoint of the second line.
        /// </param>
        /// <returns>
        /// The intersection point, or null if the lines do not intersect.
        /// </returns>
        public static Vector2? IntersectLines(Vector2 lineAPoint1, Vector2 lineAPoint2, Vector2 lineBPoint1, Vector2 lineBPoint2)
        {
            // Same steps as the PointF overload above, so both bodies need the same changes.
            float a, b, c, d, e, f, g, aLen, bLen, len, den, ua, t;
            Vector2 ip = new Vector2(0, 0);

            a = lineAPoint2.X - lineAPoint1.X;
            b = lineAPoint2.Y - lineAPoint1.Y;
            c = lineBPoint2.X - lineBPoint1.X;
            d = lineBPoint2.Y - lineBPoint1.Y;
            e = lineAPoint1.X - lineBPoint1.X;
            f = lineAPoint1.Y - lineBPoint1.Y;

            aLen = (float)System.Math.Sqrt(a * a + b * b);
            bLen = (float)System.Math.Sqrt(c * c + d * d);

            g = a * c + b * d;
            if (System.Math.Abs(g / (aLen * bLen)) == 1.0f)
                return null;

            t = d * a - c * b;
            if (t == 0.0f)
                return null;
            ua = (c * f - d * e) / t;

            ip.X = lineAPoint1.X + ua * a;
            ip.Y = lineAPoint1.Y + ua * b;

            a = ip.X - lineAPoint1.X;
            c = ip.X - lineAPoint2.X;
            b = ip.Y - lineAPoint1.Y;
            d = ip.Y - lineAPoint2.Y;

            len = (float)System.Math.Sqrt(a * a + b * b) + (float)System.Math.Sqrt(c * c + d * d);

            a = ip.X - lineBPoint1.X;
            c = ip.X - lineBPoint2.X;
            b = ip.Y - lineBPoint1.Y;
            d = ip.Y - lineBPoint2.Y;

            den = (float)System.Math.Sqrt(a * a + b * b) + (float)System.Math.Sqrt(c * c + d * d);

            if (System.Math.Abs(aLen - len) > 0.01f || System.Math.Abs(bLen - den) > 0.01f)
                return null;

            return ip;
        }

        /// <summary>
        /// Checks if a circle intersects with a line segment.
        /// </summary>
        /// <param name="location">
        /// The center of the circle.
        /// </param>
        /// <param name="radius">
        /// The radius of the circle.
        /// </param>
        /// <param name="lineFrom">
        /// The starting point of the line segment.
        /// </param>
        /// <param name="lineTo">
        /// The ending point of the line segment.
        /// </param>
        /// <returns>
        /// True if the circle intersects with the line segment, otherwise false.
        /// </returns>
        public static bool IntersectCircleLine(Vector2 location, float radius, Vector2 lineFrom, Vector2 lineTo)
        {
            var ac = location - lineFrom;
            var ab = lineTo - lineFrom;
            float ab2, acab, h2;

            ab2 = Vector2.Dot(ab, ab);
            acab = Vector2.Dot(ac, ab);
            // t is the centre projected onto the line through the segment, as a fraction of the
            // segment: 0 at lineFrom, 1 at lineTo.
            float t = acab / ab2;

            // Clamping to 0..1 moves the nearest point to an endpoint when the projection falls
            // outside the segment. This makes the test apply to the segment, not the infinite
            // line.
            if (t < 0)
                t = 0;
            else if (t > 1)
                t = 1;

            // h runs from the centre to the nearest point on the segment.
            var h = ab * t + lineFrom - location;
            h2 = Vector2.Dot(h, h);

            // Squared lengths are compared, so no square root is needed, and a segment that only
            // touches counts. Example: centre (0,2), radius 2, segment (-1,0) to (1,0) gives t =
            // 0.5, h = (0,-2) and h2 = 4, equal to radius squared, so true.
            return h2 <= (radius * radius);
        }

        /// <summary>
        /// Determines whether two circles intersect.
        /// </summary>
        /// <param name="locationA">
        /// The center of the first circle.
        /// </param>
        /// <param name="radiusA">
        /// The radius of the first circle.
        /// </param>
        /// <param name="locationB">
        /// The center of the second circle.
        /// </param>
        /// <param name="radiusB">
        /// The radius of the second circle.
        /// </param>
        /// <returns>
        /// True if the circles intersect; otherwise, false.
        /// </returns>
        public static bool IntersectCircleCircle(Vector2 locationA, float radiusA, Vector2 locationB, float radiusB)
        {
            // The comparison is inclusive, so circles that just touch count as intersecting.
            return Distance(locationA, locationB) <= radiusA + radiusB;
        }

        /// <summary>
        /// Determines whether a rectangle intersects with a circle.
        /// </summary>
        /// <param name="rectangle">
        /// The rectangle to check for intersection.
        /// </param>
        /// <param name="circle">
        /// The center of the circle.
        /// </param>
        /// <param name="radius">
        /// The radius of the circle.
        /// </param>
        /// <returns>
        /// True if the rectangle intersects with the circle; otherwise, false.
        /// </returns>
        public static bool IntersectRectangleCircle(RectangleF rectangle, Vector2 circle, float radius)
        {
            // Checked first because a circle lying wholly inside the rectangle crosses none of the
            // edges tested below. RectangleF.Contains excludes the right and bottom edges, but a
            // centre on those edges is still caught by the edge tests at distance zero.
            if (rectangle.Contains(new PointF(circle.X, circle.Y)))
                return true;

            // Top edge here, then the left, right and bottom edges; the first edge within reach
            // returns true.
            if (IntersectCircleLine(circle, radius, new Vector2(rectangle.X, rectangle.Y), new Vector2(rectangle.X + rectangle.Width, rectangle.Y)))
                return true;

            if (IntersectCircleLine(circle, radius, new Vector2(rectangle.X, rectangle.Y), new Vector2(rectangle.X, rectangle.Y + rectangle.Height)))
                return true;

            if (IntersectCircleLine(circle, radius, new Vector2(rectangle.X + rectangle.Width, rectangle.Y), new Vector2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height)))
                return true;

            if (IntersectCircleLine(circle, radius, new Vector2(rectangle.X, rectangle.Y + rectangle.Height), new Vector2(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height)))
                return true;

            // Reached only when the centre is outside and no edge comes within the radius.
            return false;
        }

        /// <summary>
        /// Extrapolates a position based on the origin, rotation, and distance.
        /// </summary>
        /// <param name="origin">
        /// The origin position.
        /// </param>
        /// <param name="rotation">
        /// The rotation in degrees.
        /// </param>
        /// <param name="distance">
        /// The distance to extrapolate.
        /// </param>
        /// <returns>
        /// The extrapolated position.
        /// </returns>
        public static Vector2 Extrapolate(this Vector2 origin, float rotation, float distance)
        {
            // rotation goes through the float Cos and Sin extensions, so it is in degrees: 0
            // points along +X and 90 along +Y. Example: origin (10,10), rotation 90, distance 5
            // gives about (10,15). Cos(90) is a tiny non-zero value in floating point.
            return origin + new Vector2(Cos(rotation) * distance, Sin(rotation) * distance);
        }

        /// <summary>
        /// Extrapolates a position based on the given rotation and distance.
        /// </summary>
        /// <param name="rotation">
        /// The rotation in degrees.
        /// </param>
        /// <param name="distance">
        /// The distance to extrapolate.
        /// </param>
        /// <returns>
        /// The extrapolated position.
        /// </returns>
        public static Vector2 Extrapolate(float rotation, float distance)
        {
            // Same as the overload above with the origin at (0,0).
            return new Vector2(Cos(rotation) * distance, Sin(rotation) * distance);
        }

        /// <summary>
        /// Calculates the angle in radians between two points in a 2D space.
        /// </summary>
        /// <param name="sourceX">
        /// The x-coordinate of the source point.
        /// </param>
        /// <param name="sourceY">
        /// The y-coordinate of the source point.
        /// </param>
        /// <param name="destinationX">
        /// The x-coordinate of the destination point.
        /// </param>
        /// <param name="destinationY">
        /// The y-coordinate of the destination point.
        /// </param>
        /// <returns>
        /// The angle in radians between the source and destination points.
        /// </returns>
        public static float RadiansBetweenPoints(float sourceX, float sourceY, float destinationX, float destinationY)
        {
            // Atan2 of source minus destination points back from the destination; subtracting it
            // from PI turns it round and mirrors the Y axis. Results run from 0 to 2π. From (0,0):
            // destination (1,0) gives 0, (0,-1) gives π/2, (-1,0) gives π and (0,1) gives 3π/2.
            return Maths.PIf - (float)Math.Atan2(sourceY - destinationY, sourceX - destinationX);
        }

        /// <summary>
        /// Calculates the angle in radians between two points.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The angle in radians between the source and destination points.
        /// </returns>
        public static float RadiansBetweenPoints(Vector2 source, Vector2 destination)
        {
            // Same formula as the coordinate overload above.
            return Maths.PIf - (float)Math.Atan2(source.Y - destination.Y, source.X - destination.X);
        }

        /// <summary>
        /// Calculates the angle in radians from the source point to the destination point.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The angle in radians from the source point to the destination point.
        /// </returns>
        public static float RadiansTo(this Vector2 source, Vector2 destination)
        {
            // Same formula as the coordinate overload above.
            return Maths.PIf - (float)Math.Atan2(source.Y - destination.Y, source.X - destination.X);
        }

        /// <summary>
        /// Calculates the radians between two points in an east-clockwise coordinate system.
        /// </summary>
        /// <param name="sourceX">
        /// The x-coordinate of the source point.
        /// </param>
        /// <param name="sourceY">
        /// The y-coordinate of the source point.
        /// </param>
        /// <param name="destinationX">
        /// The x-coordinate of the destination point.
        /// </param>
        /// <param name="destinationY">
        /// The y-coordinate of the destination point.
        /// </param>
        /// <returns>
        /// The radians between the two points in an east-clockwise coordinate system.
        /// </returns>
        public static float RadiansBetweenPointsEastClockwise(float sourceX, float sourceY, float destinationX, float destinationY)
        {
            // This simplifies to PI + Atan2(...), so the angle grows toward +Y. From (0,0):
            // destination (0,1) gives π/2, (-1,0) gives π, (0,-1) gives 3π/2, and (1,0) gives 2π
            // rather than 0.
            return Maths.TwoPIf - (Maths.PIf - (float)Math.Atan2(sourceY - destinationY, sourceX - destinationX));
        }

        /// <summary>
        /// Calculates the angle in radians between two points, considering a clockwise rotation direction starting from east.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The angle in radians between the source and destination points, considering a clockwise rotation direction starting from east.
        /// </returns>
        public static float RadiansBetweenPointsEastClockwise(Vector2 source, Vector2 destination)
        {
            // Same formula as the coordinate overload above.
            return Maths.TwoPIf - (Maths.PIf - (float)Math.Atan2(source.Y - destination.Y, source.X - destination.X));
        }

        /// <summary>
        /// Calculates the radians between two Vector2 points, considering east as the direction for positive rotation.
        /// </summary>
        /// <param name="source">
        /// The source Vector2 point.
        /// </param>
        /// <param name="destination">
        /// The destination Vector2 point.
        /// </param>
        /// <returns>
        /// The radians between the source and destination points, considering east as the direction for positive rotation.
        /// </returns>
        public static float RadiansToEastClockwise(this Vector2 source, Vector2 destination)
        {
            return Maths.TwoPIf - (Maths.PIf - (float)Math.Atan2(source.Y - destination.Y, source.X - destination.X));
        }

        /// <summary>
        /// Calculates the angle in degrees between two points in an east-clockwise coordinate system.
        /// </summary>
        /// <param name="sourceX">
        /// The x-coordinate of the source point.
        /// </param>
        /// <param name="sourceY">
        /// The y-coordinate of the source point.
        /// </param>
        /// <param name="destinationX">
        /// The x-coordinate of the destination point.
        /// </param>
        /// <param name="destinationY">
        /// The y-coordinate of the destination point.
        /// </param>
        /// <returns>
        /// The angle in degrees between the two points.
        /// </returns>
        public static float DegreesBetweenPointsEastClockwise(float sourceX, float sourceY, float destinationX, float destinationY)
        {
            // The Atan2 result is scaled to degrees here, ranging from -180 to 180.
            var angleInRad = (Math.Atan2(sourceY - destinationY, sourceX - destinationX) * Maths.toDegrees);
            // 360 - (180 - x) equals 180 + x, the degree form of the east-clockwise radians
            // overloads. From (0,0), destination (0,1) gives 90 and (1,0) gives 360.
            return 360.0f - (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Computes the angle in degrees between two points in an east-clockwise coordinate system.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The angle in degrees between the two points.
        /// </returns>
        public static float DegreesBetweenPointsEastClockwise(Vector2 source, Vector2 destination)
        {
            var angleInRad = (Math.Atan2(source.Y - destination.Y, source.X - destination.X) * Maths.toDegrees);
            return 360.0f - (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Calculates the degrees from the source point to the destination point, considering east as the direction for positive rotation.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The degrees between the source and destination points, considering east as the direction for positive rotation.
        /// </returns>
        public static float DegreesToEastClockwise(this Vector2 source, Vector2 destination)
        {
            var angleInRad = (Math.Atan2(source.Y - destination.Y, source.X - destination.X) * Maths.toDegrees);
            return 360.0f - (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Calculates the degrees between two points.
        /// </summary>
        /// <param name="sourceX">
        /// The x-coordinate of the source point.
        /// </param>
        /// <param name="sourceY">
        /// The y-coordinate of the source point.
        /// </param>
        /// <param name="destinationX">
        /// The x-coordinate of the destination point.
        /// </param>
        /// <param name="destinationY">
        /// The y-coordinate of the destination point.
        /// </param>
        /// <returns>
        /// The degrees between the two points.
        /// </returns>
        public static float DegreesBetweenPoints(float sourceX, float sourceY, float destinationX, float destinationY)
        {
            var angleInRad = (Math.Atan2(sourceY - destinationY, sourceX - destinationX) * Maths.toDegrees);
            // Degree form of RadiansBetweenPoints, from 0 to 360. From (0,0): destination (1,0)
            // gives 0, (0,-1) gives 90 and (0,1) gives 270.
            return (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Calculates the degrees between two points.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The degrees between the source and destination points.
        /// </returns>
        public static float DegreesBetweenPoints(Vector2 source, Vector2 destination)
        {
            var angleInRad = (Math.Atan2(source.Y - destination.Y, source.X - destination.X) * Maths.toDegrees);
            return (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Calculates the angle in degrees between the source and destination points.
        /// </summary>
        /// <param name="source">
        /// The source point.
        /// </param>
        /// <param name="destination">
        /// The destination point.
        /// </param>
        /// <returns>
        /// The angle in degrees between the source and destination points.
        /// </returns>
        public static float DegreesTo(this Vector2 source, Vector2 destination)
        {
            var angleInRad = (Math.Atan2(source.Y - destination.Y, source.X - destination.X) * Maths.toDegrees);
            return (float)(180.0 - angleInRad);
        }

        /// <summary>
        /// Calculates the distance between two angles in degrees.
        /// </summary>
        /// <param name="a">
        /// The first angle in degrees.
        /// </param>
        /// <param name="b">
        /// The second angle in degrees.
        /// </param>
        /// <returns>
        /// The distance between the two angles in degrees.
        /// </returns>
        public static float DistanceBetweenDegrees(float a, float b)
        {
            // Both angles are brought into 0 to 360 first. WrapAngle keeps 360 itself, and the %
            // 360 below then maps it to 0.
            a = Maths.WrapAngle(a, 0.0f, 360.0f);
            b = Maths.WrapAngle(b, 0.0f, 360.0f);

            var phi = Math.Abs(a % 360.0f - b % 360.0f);
            // Takes the shorter way round, so the result is 0 to 180. Example: 350 and 10 give phi
            // = 340, and 360 - 340 = 20.
            return Math.Min(phi, 360.0f - phi);
        }

        /// <summary>
        /// Linearly interpolates between two angles in degrees.
        /// </summary>
        /// <param name="start">
        /// The starting angle in degrees.
        /// </param>
        /// <param name="end">
        /// The ending angle in degrees.
        /// </param>
        /// <param name="amount">
        /// The amount of interpolation, ranging from 0 to 1.
        /// </param>
        /// <returns>
        /// The interpolated angle in degrees.
        /// </returns>
        public static float LerpDegrees(float start, float end, float amount)
        {
            // amount is clamped to 0..1 so the result never passes either end angle.
            if (amount < 0.0f)
            {
                amount = 0.0f;
            }

            if (amount > 1.0f)
            {
                amount = 1.0f;
            }

            // Only angles above 360 are reduced; negative angles are used as given.
            if (start > 360.0f)
            {
                start %= 360.0f;
            }

            if (end > 360.0f)
            {
                end %= 360.0f;
            }

            // A gap over 180 degrees means the shorter path crosses 0, so the smaller angle is
            // lifted by 360. Example: start 350, end 10 makes end 370, and amount 0.75 gives 365,
            // returned as 5.
            if (Math.Abs(end - start) > 180.0f)
            {
                if (end > start)
                {
                    start += 360.0f;
                }
                else
                {
                    end += 360.0f;
                }
            }

            var num = start + ((end - start) * amount);

            // Results from 0 to 360 inclusive come back unchanged, so 360 can be returned instead
            // of 0. In the example above, amount 0.5 returns 360.
            if (num >= 0.0f && num <= 360.0f)
            {
                return num;
            }

            return (num % 360.0f);
        }

        /// <summary>
        /// Replaces the shared generator used by every random helper here and by the Range types.
        /// The same seed then repeats the same sequence of calls. The setter is private, so this is
        /// the only way to replace it.
        /// </summary>
        public static void SeedRandom(int seed)
        {
            Random = new Random(seed);
        }

        /// <summary>
        /// Rounds each component of a Vector2 to the nearest integer.
        /// </summary>
        /// <param name="input">
        /// The input Vector2 to be rounded.
        /// </param>
        /// <returns>
        /// A new Vector2 with each component rounded to the nearest integer.
        /// </returns>
        public static Vector2 Round(this Vector2 input)
        {
            // Math.Round with no mode rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
            return new Vector2((float)System.Math.Round(input.X), (float)System.Math.Round(input.Y));
        }

        /// <summary>
        /// Rounds input to a multiple of interval. interval must not be 0, or the division throws
        /// DivideByZeroException. Exact multiples come back unchanged in every mode.
        /// </summary>
        public static int RoundTo(this int input, int interval, RoundToPoint rounding)
        {
            // Integer division truncates toward zero, so for non-negative input floor is the
            // multiple at or below input. Example: 17 with interval 5 gives q = 3, floor 15 and
            // ceil 20.
            int q = input / interval;
            int floor = q * interval;
            if (floor > input && interval > 0)
            {
                floor -= interval;
            }

            if (floor == input)
            {
                return input;
            }

            int ceil = floor + interval;

            switch (rounding)
            {
                case RoundToPoint.Down:
                    return floor;
                case RoundToPoint.Up:
                    return ceil;
                case RoundToPoint.Closest:
                    // half is floor plus interval / 2 in integer division. Input must be strictly
                    // above half to round up, so ties go down: 17 with interval 5 has half 17 and
                    // gives 15, while 18 gives 20.
                    int half = ((ceil - floor) / 2) + floor;
                    if (input > half)
                    {
                        return ceil;
                    }
                    else
                    {
                        return floor;
                    }
                // Unrecognised RoundToPoint values round down.
                default:
                    return floor;
            }
        }

        /// <summary>
        /// Calculates the angle between two points in 2D space.
        /// </summary>
        /// <param name="x1">
        /// The x-coordinate of the first point.
        /// </param>
        /// <param name="y1">
        /// The y-coordinate of the first point.
        /// </param>
        /// <param name="x2">
        /// The x-coordinate of the second point.
        /// </param>
        /// <param name="y2">
        /// The y-coordinate of the second point.
        /// </param>
        /// <returns>
        /// The angle between the two points in the range of 0 to 1.
        /// </returns>
        public static double AngleBetweenPoints(int x1, int y1, int x2, int y2)
        {
            // Maths.Atan2 scales both arguments by the same positive factor, which leaves the
            // angle unchanged, and returns degrees from -180 to 180. The X difference is the first
            // argument. Dividing 180 minus it by 360 gives 0 to 1: a difference of (0,1) gives
            // 0.5, (1,0) gives 0.25 and (0,-1) gives 0.
            return (180.0 - Maths.Atan2(x2 - x1, y2 - y1)) / 360.0;
        }

        /// <summary>
        /// Calculates the angle between two points in 2D space.
        /// </summary>
        /// <param name="x1">
        /// The x-coordinate of the first point.
        /// </param>
        /// <param name="y1">
        /// The y-coordinate of the first point.
        /// </param>
        /// <param name="x2">
        /// The x-coordinate of the second point.
        /// </param>
        /// <param name="y2">
        /// The y-coordinate of the second point.
        /// </param>
        /// <returns>
        /// The angle between the two points in the range of 0 to 1.
        /// </returns>
        public static double AngleBetweenPoints(float x1, float y1, float x2, float y2)
        {
            // Same formula as the int overload.
            return (180.0 - Maths.Atan2(x2 - x1, y2 - y1)) / 360.0;
        }

        /// <summary>
        /// Calculates the gradient between two given points.
        /// </summary>
        /// <param name="x1">
        /// The x-coordinate of the first point.
        /// </param>
        /// <param name="y1">
        /// The y-coordinate of the first point.
        /// </param>
        /// <param name="x2">
        /// The x-coordinate of the second point.
        /// </param>
        /// <param name="y2">
        /// The y-coordinate of the second point.
        /// </param>
        /// <returns>
        /// The gradient between the two given points.
        /// </returns>
        public static double GradientBetweenPoints(int x1, int y1, int x2, int y2)
        {
            // Horizontal change divided by vertical change. Both differences flip sign together,
            // so point order does not matter. Example: (0,0) and (4,2) give -4 / -2 = 2. The
            // division is in double, so equal Y values give an infinity, or NaN when the points
            // coincide.
            return (double)(x1 - x2) / (double)(y1 - y2);
        }

        /// <summary>
        /// Calculates the gradient between two points.
        /// </summary>
        /// <param name="x1">
        /// The x-coordinate of the first point.
        /// </param>
        /// <param name="y1">
        /// The y-coordinate of the first point.
        /// </param>
        /// <param name="x2">
        /// The x-coordinate of the second point.
        /// </param>
        /// <param name="y2">
        /// The y-coordinate of the second point.
        /// </param>
        /// <returns>
        /// The gradient between the two points.
        /// </returns>
        public static float GradientBetweenPoints(float x1, float y1, float x2, float y2)
        {
            // Float division, so equal Y values give an infinity or NaN rather than throwing.
            return (x1 - x2) / (y1 - y2);
        }

        /// <summary>
        /// Calculates the distance between two points in a 2D space.
        /// </summary>
        /// <param name="x1">
        /// The x-coordinate of the first point.
        /// </param>
        /// <param name="y1">
        /// The y-coordinate of the first point.
        /// </param>
        /// <param name="x2">
        /// The x-coordinate of the second point.
        /// </param>
        /// <param name="y2">
        /// The y-coordinate of the second point.
        /// </param>
        /// <returns>
        /// The distance between the two points.
        /// </returns>
        public static float Distance(float x1, float y1, float x2, float y2)
        {
            var xx = x2 - x1;
            var yy = y2 - y1;

            // Example: (0,0) to (3,4) gives 5.
            return (float)Math.Sqrt(xx * xx + yy * yy);
        }

        /// <summary>
        /// Calculates the distance between two 2D points.
        /// </summary>
        /// <param name="point1">
        /// The first point.
        /// </param>
        /// <param name="point2">
        /// The second point.
        /// </param>
        /// <returns>
        /// The distance between the two points.
        /// </returns>
        public static float Distance(ref Vector2 point1, ref Vector2 point2)
        {
            var xx = point2.X - point1.X;
            var yy = point2.Y - point1.Y;

            // Both points are only read.
            return (float)Math.Sqrt(xx * xx + yy * yy);
        }

        /// <summary>
        /// Calculates the distance between two 2D points.
        /// </summary>
        /// <param name="point1">
        /// The first point.
        /// </param>
        /// <param name="point2">
        /// The second point.
        /// </param>
        /// <returns>
        /// The distance between the two points in 2D space.
        /// </returns>
        public static float Distance(Vector2 point1, Vector2 point2)
        {
            var xx = point2.X - point1.X;
            var yy = point2.Y - point1.Y;

            return (float)Math.Sqrt(xx * xx + yy * yy);
        }

        /// <summary>
        /// Calculates the Euclidean distance between two points.
        /// </summary>
        /// <param name="point1">
        /// The first point.
        /// </param>
        /// <param name="point2">
        /// The second point.
        /// </param>
        /// <returns>
        /// The Euclidean distance between the two points.
        /// </returns>
        public static int Distance(System.Drawing.Point point1, System.Drawing.Point point2)
        {
            float xx = point2.X - point1.X;
            float yy = point2.Y - point1.Y;

            // Differences are taken in int, squared in float, and the root is truncated: (0,0) to
            // (1,1) gives 1, not 1.414.
            return (int)Math.Sqrt(xx * xx + yy * yy);
        }

        /// <summary>
        /// Rotates a point by a given angle in degrees.
        /// </summary>
        /// <param name="point">
        /// The point to rotate.
        /// </param>
        /// <param name="degrees">
        /// The angle in degrees.
        /// </param>
        /// <returns>
        /// The rotated point.
        /// </returns>
        public static Vector2 Rotate(this Vector2 point, float degrees)
        {
            var sin = Maths.Sin(degrees);
            var cos = Maths.Cos(degrees);
            // Rotates about the origin; positive degrees turn +X toward +Y. Example: (1,0) by 90
            // gives about (0,1).
            return new Vector2((point.X * cos) - (point.Y * sin), (point.Y * cos) + (point.X * sin));
        }

        /// <summary>
        /// Rotates a 2D point by a specified angle in degrees.
        /// </summary>
        /// <param name="point">
        /// The point to rotate.
        /// </param>
        /// <param name="degrees">
        /// The angle in degrees to rotate the point by.
        /// </param>
        /// <returns>
        /// A new Vector2 representing the rotated point.
        /// </returns>
        public static Vector2 Rotate(ref Vector2 point, float degrees)
        {
            var sin = Maths.Sin(degrees);
            var cos = Maths.Cos(degrees);
            // point is only read; the rotated value is returned and the argument keeps its value.
            return new Vector2((point.X * cos) - (point.Y * sin), (point.Y * cos) + (point.X * sin));
        }
    }
}
