namespace Velberex;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using Color = System.Drawing.Color;

/// <summary>
/// A versatile class that defines a range of values with a specified lower and upper bound.
/// </summary>
/// <typeparam name="T">
/// The type of range (such as Color).
/// </typeparam>
[DebuggerDisplay("Range ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public abstract class Range<T>
{
    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public abstract T Random();

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public abstract Range<T> Copy();

    /// <summary>
    /// Gets the lower-bound value of the range.
    /// </summary>
    [DisplayName("From")]
    [Description("The lower-bound value of the range.")]
    [Category("Information")]
    [Browsable(true)]
    [DefaultValue(0)]
    public T From { get; set; }

    /// <summary>
    /// Gets the upper-bound value of the range.
    /// </summary>
    [DisplayName("End")]
    [Description("The upper-bound value of the range.")]
    [Category("Information")]
    [Browsable(true)]
    [DefaultValue(0)]
    public T To { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    public Range()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public Range(T from, T to)
    {
        // No order between From and To is enforced here; each Random override handles a reversed
        // pair in its own way.
        this.From = from;
        this.To = to;
    }

    public override string ToString()
    {
        return $"Range ({From} - {To})";
    }

    public override int GetHashCode()
    {
        // Uses the inherited reference hash, matching the inherited reference Equals, so two
        // ranges with equal bounds are different dictionary keys.
        return base.GetHashCode();
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="current">
    /// The elapsed time.
    /// </param>
    /// <param name="totalTime">
    /// The total time of the interpolation.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public T Interpolate(int current, int totalTime, Easing easing = Easing.Linear)
    {
        // Elapsed time becomes a fraction: current 250 of totalTime 1000 gives 0.25. Float
        // division means a totalTime of 0 gives infinity or NaN rather than an exception.
        float num = (float)current / (float)totalTime;
        return Interpolate(num, easing);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public abstract T Interpolate(float interval, Easing easing = Easing.Linear);
}

/// <summary>
/// A Range class represents a simple pair of integer values. It is often used to represent a from-value to
/// to-value range, which can be interpreted as the lower-bound and upper-bound of the range. Using Range, you can then create random
/// values between the from and to bounds of the range.
/// </summary>
[DebuggerDisplay("Range ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public class Range : Range<int>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    public Range()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public Range(int from, int to)
    {
        From = from;
        To = to;
    }

    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public override int Random()
    {
        // Random.Next excludes its upper bound, so results run from From to To - 1. Math.Max keeps
        // the upper bound at least From, so a To at or below From always returns From instead of
        // throwing.
        return Maths.Random.Next(From, Math.Max(From, To));
    }

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public override Range<int> Copy()
    {
        // The int bounds are copied by value, so the copy is independent of this instance.
        return new Range(this.From, this.To);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public override int Interpolate(float interval, Easing easing = Easing.Linear)
    {
        return EasingUtility.EaseInterval(From, To, interval.Clamp(0.0f, 1.0f), easing);
    }
}

/// <summary>
/// A Range class represents a simple pair of floating-pointer (double) values. It is often used to represent a from-value to
/// to-value range, which can be interpreted as the lower-bound and upper-bound of the range. Using Range, you can then create random
/// values between the from and to bounds of the range.
/// </summary>
[DebuggerDisplay("RangeD ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public class RangeD : Range<double>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RangeD"/> class.
    /// </summary>
    public RangeD()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RangeD"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public RangeD(double from, double to)
    {
        From = from;
        To = to;
    }

    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public override double Random()
    {
        // With To below From both bounds become From, so the result is always From; otherwise it
        // runs from From up to To.
        return Maths.RandomDouble(From, Math.Max(From, To));
    }

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public override Range<double> Copy()
    {
        return new RangeD(this.From, this.To);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public override double Interpolate(float interval, Easing easing = Easing.Linear)
    {
        return EasingUtility.EaseInterval(From, To, interval.Clamp(0.0f, 1.0f), easing);
    }
}

/// <summary>
/// A Range class represents a simple pair of floating-pointer values. It is often used to represent a from-value to
/// to-value range, which can be interpreted as the lower-bound and upper-bound of the range. Using Range, you can then create random
/// values between the from and to bounds of the range.
/// </summary>
[DebuggerDisplay("RangeF ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public class RangeF : Range<float>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RangeF"/> class.
    /// </summary>
    public RangeF()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RangeF"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public RangeF(float from, float to)
    {
        From = from;
        To = to;
    }

    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public override float Random()
    {
        // With To below From both bounds become From, so the result is always From; otherwise it
        // runs from From up to To.
        return Maths.RandomFloat(From, Math.Max(From, To));
    }

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public override Range<float> Copy()
    {
        return new RangeF(this.From, this.To);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public override float Interpolate(float interval, Easing easing = Easing.Linear)
    {
        return EasingUtility.EaseInterval(From, To, interval.Clamp(0.0f, 1.0f), easing);
    }
}

/// <summary>
/// A Range class represents a simple pair of Color (System.Drawing.Color) values. It is often used to represent a from-value to
/// to-value range, which can be interpreted as the lower-bound and upper-bound of the range. Using Range, you can then create random
/// values between the from and to bounds of the range.
/// </summary>
[DebuggerDisplay("RangeColor ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public class RangeColor : Range<Color>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RangeColor"/> class.
    /// </summary>
    public RangeColor()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RangeColor"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public RangeColor(Color from, Color to)
    {
        From = from;
        To = to;
    }

    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public override Color Random()
    {
        // RandomColor orders each channel itself, so From and To may be given either way round.
        return Maths.RandomColor(From, To);
    }

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public override Range<Color> Copy()
    {
        return new RangeColor(this.From, this.To);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public override Color Interpolate(float interval, Easing easing = Easing.Linear)
    {
        return EasingUtility.EaseColor(From, To, interval.Clamp(0.0f, 1.0f), easing);
    }
}

/// <summary>
/// A Range class represents a simple pair of Vector2 values. It is often used to represent a from value to
/// to value range, which can be interpreted as the lower-bound and upper-bound of the range. Using Range, you can then create random
/// values between the from and to bounds of the range.
/// </summary>
[DebuggerDisplay("RangeVector2 ({" + nameof(From) + "} - {" + nameof(To) + "})")]
public class RangeVector2 : Range<Vector2>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    public RangeVector2()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Range"/> class.
    /// </summary>
    /// <param name="from">
    /// The lower-bound value of the range.
    /// </param>
    /// <param name="to">
    /// The upper-bound value of the range.
    /// </param>
    public RangeVector2(Vector2 from, Vector2 to)
    {
        From = from;
        To = to;
    }

    /// <summary>
    /// Creates a random value between the range.
    /// </summary>
    /// <returns>
    /// The genereated range value.
    /// </returns>
    public override Vector2 Random()
    {
        // There is no Max guard here: each component is drawn separately, and a component whose To
        // is below From is drawn downward from From.
        return Maths.RandomVector(From, To);
    }

    /// <summary>
    /// Create a copy of the range.
    /// </summary>
    /// <returns>
    /// A copy of the range.
    /// </returns>
    public override Range<Vector2> Copy()
    {
        return new RangeVector2(this.From, this.To);
    }

    /// <summary>
    /// Interpolates between the lower and upper-bound of the range.
    /// </summary>
    /// <param name="interval">
    /// The interval to interpolate.
    /// </param>
    /// <param name="easing">
    /// [Optional] The easing method, Default is <see cref="Easing.Linear"/>.
    /// </param>
    /// <returns>
    /// The interpolated range result.
    /// </returns>
    public override Vector2 Interpolate(float interval, Easing easing = Easing.Linear)
    {
        return EasingUtility.EaseLine(From, To, interval.Clamp(0.0f, 1.0f), easing);
    }
}
