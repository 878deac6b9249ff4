/*
 * Supplies the per-type easing step for stop interpolators: each class overrides InterpolateD to
 * ease from start to end at a double interval through EasingUtility, for colors, doubles, floats
 * and integers.
 */
namespace Velberex;

using System.Drawing;

/// <summary>
/// A color-based stop interpolator.
/// </summary>
public class ColorStopInterpolator : StopInterpolator<Color>
{
    protected override Color InterpolateD(Color start, Color end, double interval, Easing easing)
    {
        // Narrows the interval to float, the same precision that Range color interpolation passes.
        return EasingUtility.EaseColor(start, end, (float)interval, easing);
    }
}

/// <summary>
/// A double-based stop interpolator.
/// </summary>
public class DoubleStopInterpolator : StopInterpolator<double>
{
    protected override double InterpolateD(double start, double end, double interval, Easing easing)
    {
        return EasingUtility.EaseInterval(start, end, interval, easing);
    }
}

/// <summary>
/// An float-based stop interpolator.
/// </summary>
public class FloatStopInterpolator : StopInterpolator<float>
{
    protected override float InterpolateD(float start, float end, double interval, Easing easing)
    {
        return EasingUtility.EaseInterval(start, end, (float)interval, easing);
    }
}

/// <summary>
/// An integer-based stop interpolator.
/// </summary>
public class IntStopInterpolator : StopInterpolator<int>
{
    protected override int InterpolateD(int start, int end, double interval, Easing easing)
    {
        // Eases in double precision and then casts, which truncates toward zero rather than
        // rounding, so an eased 2.9 yields 2 and -2.9 yields -2.
        return (int)EasingUtility.EaseInterval((double)start, (double)end, interval, easing);
    }
}
