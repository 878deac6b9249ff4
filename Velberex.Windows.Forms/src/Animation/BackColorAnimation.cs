/*
 * Animates a control's BackColor from its value at Start toward a target color on the shared
 * animator tick, and stops early if other code changes the color meanwhile.
 */
namespace Velberex.Animation;

public class BackColorAnimation : BaseAnimation<System.Windows.Forms.Control>
{
    private System.Drawing.Color startColor;
    private readonly System.Drawing.Color targetColor = System.Drawing.Color.Empty;
    private System.Drawing.Color animationColor;
    private int lastUpdate;

    #region Construction
    public BackColorAnimation(System.Windows.Forms.Control control, System.Drawing.Color targetColor, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(control, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        if (!control.IsAvailable()) throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed.");
        // Duration must be positive because the base class divides by it to get the per-tick step.
        if (duration <= 0) throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer.");

        startColor = control.BackColor;

        this.targetColor = targetColor;
    }
    #endregion

    public override void Reset()
    {
        // Start calls Reset, so the animation begins from whatever BackColor the control has at
        // that moment.
        startColor = control.BackColor;

        animationIndex = 0F;
        animationValue = 0F;
    }
    public override void Update()
    {
        // Colors are compared through ToArgb because Color equality also compares names, so a
        // named color and the same ARGB value would look different. The first tick records the
        // current color; later, any value other than the one last written means outside code
        // changed it, and the animation stops and raises AnimationInterrupted.
        if (Interruptible)
        {
            if (animationIndex == 0F)
                lastUpdate = control.BackColor.ToArgb();
            else if (control.BackColor.ToArgb() != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        animationIndex += animationIncrementValue;

        animationColor = EasingUtility.EaseColor(startColor, targetColor, animationIndex, Easing);

        control.BackColor = animationColor;

        lastUpdate = animationColor.ToArgb();

        if (animationIndex >= 1F)
            Finish();
    }

    public override void Finish()
    {
        // The accumulated float index can overshoot 1, so the exact target is written before the
        // base class ends the animation.
        control.BackColor = targetColor;
        base.Finish();
    }
}
