/*
 * Steps a double-typed value along an eased curve from a start value toward an end value, with
 * Finish snapping the index to the end value before the base class finishes.
 */
namespace Velberex.Animation;

public class DoubleAnimation : BaseAnimation<double>
{
    private double startValue;
    private double endValue = 1.0D;

    public DoubleAnimation(double endValue = 1.0D, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(duration, bounceLimit)
    {
        throw new NotImplementedException("Still more work to do on this class!");
    }
    public override void Reset()
    {
        animationIndex = 0.0F;
        animationValue = 0.0F;
    }
    public override void Update()
    {
        animationIndex += animationIncrementValue;
        // The result is kept only in animationValue; nothing outside the class is written.
        animationValue = EasingUtility.Ease(animationIndex, (float)startValue, (float)endValue, this.Easing);

        if (animationIndex >= endValue)
            Finish();
    }
    
    public override void Finish()
    {
        animationIndex = (float)endValue;
        base.Finish();
    }
}
