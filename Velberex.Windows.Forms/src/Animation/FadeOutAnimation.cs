/*
 * Fades a form's Opacity down toward a target between 0 and 1 by running progress backwards from 1
 * to 0, and stops early if other code changes the opacity.
 */
namespace Velberex.Animation;

public class FadeOutAnimation : BaseAnimation<System.Windows.Forms.Form>
{
    private double targetOpacity;

    private double lastUpdate;

    public FadeOutAnimation(System.Windows.Forms.Form form, double targetOpacity = 0F, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(form, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        if (targetOpacity < 0 || targetOpacity > 1)
            throw new ArgumentOutOfRangeException(nameof(targetOpacity), "targetOpacity must be in-between 0 and 1.");

        this.targetOpacity = targetOpacity;
    }
    public override void Reset()
    {
        // Both start at 1 because this animation counts down; the form's current opacity is not
        // read here.
        animationIndex = 1F;
        animationValue = 1F;
    }
    public override void Update()
    {
        if (Interruptible)
        {
            if (animationValue == 1F)
                lastUpdate = control.Opacity;
            else if (control.Opacity != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        animationIndex -= animationIncrementValue;

        // The falling index eases between targetOpacity and 1, regardless of the form's opacity
        // when Start ran.
        animationValue = EasingUtility.Ease(animationIndex, (float)targetOpacity, 1F, Easing);

        control.Opacity = animationValue;

        lastUpdate = animationValue;

        if (animationIndex <= 0F)
            Finish();
    }

    public override void Finish()
    {
        control.Opacity = targetOpacity;
        base.Finish();
    }
}
