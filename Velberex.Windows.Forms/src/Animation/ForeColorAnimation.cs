/*
 * Animates a control's ForeColor toward a target color on the shared animator tick, and stops if
 * other code changes the color during the animation.
 */
namespace Velberex.Animation;

public class ForeColorAnimation : BaseAnimation<System.Windows.Forms.Control>
{
    private System.Drawing.Color startColor;
    private System.Drawing.Color targetColor = System.Drawing.Color.Empty;
    private System.Drawing.Color animationColor;
    private int lastUpdate;

    public ForeColorAnimation(System.Windows.Forms.Control control, System.Drawing.Color targetColor, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(control, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        if (!control.IsAvailable()) throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed.");
        if (duration <= 0) throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer.");

        startColor = control.BackColor;

        this.targetColor = targetColor;
    }
    public override void Reset()
    {
        // Start calls Reset, so the starting color is the control's ForeColor at the moment Start
        // runs.
        startColor = control.ForeColor;

        animationIndex = 0F;
        animationValue = 0F;
    }
    public override void Update()
    {
        if (Interruptible)
        {
            // Checked with ToArgb because Color equality also compares names, so Color.Red and an
            // identical FromArgb value would differ; a mismatch with the last written value stops
            // the animation and raises AnimationInterrupted.
            if (animationIndex == 0F)
                lastUpdate = control.ForeColor.ToArgb();
            else if (control.ForeColor.ToArgb() != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        animationIndex += animationIncrementValue;

        animationColor = EasingUtility.EaseColor(startColor, targetColor, animationIndex, Easing);

        control.ForeColor = animationColor;

        lastUpdate = animationColor.ToArgb();

        if (animationIndex >= 1F)
            Finish();
    }

    public override void Finish()
    {
        // Accumulated float steps can overshoot 1, so the exact target color is written at the
        // end.
        control.ForeColor = targetColor;
        base.Finish();
    }
}
