using System;
using System.Security.Cryptography;

namespace Velberex;

/// <summary>
/// Provides the ability to generate random information in .NET, utilizing <see cref="RandomNumberGenerator"/>.
/// </summary>
public class BetterRandom : RandomNumberGenerator
{
    private static readonly RandomNumberGenerator r = RandomNumberGenerator.Create();

    /// <summary>
    /// Generates a random double in the range of 0.0 and 1.0 inclusive.
    /// </summary>
    public double NextDouble()
    {
        byte[] b = new byte[4];
        r.GetBytes(b);
        // Dividing by 4294967295, the largest UInt32, maps 0 to 0.0 and the maximum to 1.0, both
        // inclusive.
        return BitConverter.ToUInt32(b, 0) / (double)uint.MaxValue;
    }

    /// <summary>
    /// Generates a random integral number between <c>minValue</c> and <c>maxValue</c>.
    /// </summary>
    /// <param name="minValue">The inclusive minimum value to output.</param>
    /// <param name="maxValue">The exclusive maximum value to output.</param>
    public Int32 Next(Int32 minValue, Int32 maxValue)
    {
        // Each value from minValue up to, but not including, maxValue is equally likely; for
        // Next(0, 10) this gives 0 to 9. NextDouble can return 1.0, which is kept below maxValue.
        return Math.Min((Int32)(NextDouble() * (maxValue - minValue)) + minValue, maxValue - 1);
    }

    /// <summary>
    /// Generates a random integral number between <c>0</c> and <see cref="Int32.MaxValue"/>.
    /// </summary>
    public Int32 Next() => this.Next(0, Int32.MaxValue);

    /// <summary>
    /// Generates a random integral number between <c>0</c> and <c>maxValue</c>.
    /// </summary>
    /// <param name="maxValue">The exclusive maximum value to output.</param>
    public Int32 Next(Int32 maxValue) => this.Next(0, maxValue);

    /// <summary>
    /// Gets random bytes via the provided method.
    /// </summary>
    /// <param name="buffer">The buffer of data to fill out with the result of the generator.</param>
    public override void GetBytes(Byte[] buffer) => r.GetBytes(buffer);
}
