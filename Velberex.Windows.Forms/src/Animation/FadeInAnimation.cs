/*
 * Fades a form's Opacity from its value at Start up to a target between 0 and 1, and stops early
 * if other code changes the opacity mid-fade.
 */
using System.Windows.Forms;

using Velberex;

namespace Velberex.Animation;

public class FadeInAnimation : BaseAnimation<Form>
{
    private double startOpacity;
    private double targetOpacity = 1F;

    private double lastUpdate;

    public FadeInAnimation(Form form, double targetOpacity = 1F, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(form, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        // The form must be usable, targetOpacity must lie in 0 to 1, and duration must be at least
        // 1 since the base step divides by it.
        ThrowIf.Control.IsNullOrDisposed(form);
        ThrowIf.Value.IsOutOfRange(targetOpacity, lowerBound: 0D, upperBound: 1D);
        ThrowIf.Value.IsLowerThan(duration, 1);

        this.targetOpacity = targetOpacity;
    }
    public override void Reset()
    {
        animationIndex = 0F;
        animationValue = 0F;

        startOpacity = control.Opacity;
    }
    public override void Update()
    {
        if (Interruptible)
        {
            // animationValue is 0 only before the first step after Reset, so the current opacity
            // is recorded then; afterwards any opacity other than the one last written counts as
            // outside interference.
            if (animationValue == 0F)
                lastUpdate = control.Opacity;
            else if (control.Opacity != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        animationIndex += animationIncrementValue;
        animationValue = EasingUtility.Ease(animationIndex, (float)startOpacity, (float)targetOpacity, Easing);
        control.Opacity = animationValue;

        lastUpdate = animationValue;

        if (animationIndex >= 1F)
            Finish();
    }

    public override void Finish()
    {
        control.Opacity = targetOpacity;
        base.Finish();
    }
}
