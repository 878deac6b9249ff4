/*
 * Grows or shrinks a control's Size from a start size to an end size in one forward pass, without
 * bouncing, and stops early if other code resizes the control.
 */
namespace Velberex.Animation;

public class SizeAnimation : BaseAnimation<System.Windows.Forms.Control>
{
    private System.Drawing.Size start;
    private System.Drawing.Size end;
    private System.Drawing.Size lastUpdate;

    public SizeAnimation(System.Windows.Forms.Control control, System.Drawing.Size start, System.Drawing.Size end, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(control, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        this.start = start;
        this.end = end;
    }
    
    public override void Update()
    {
        if (Interruptible)
        {
            // Progress is 0 before the first step, so the control's size is recorded then as the
            // baseline for spotting outside resizes.
            if (animationValue == 0F)
                lastUpdate = control.Size;
            else if (control.Size != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        animationValue += animationIncrementValue;

        lastUpdate = EasingUtility.EaseLine(start, end, animationValue, Easing);
        control.Size = lastUpdate;

        if (animationValue >= 1F)
            Finish();
    }
    
    public override void Finish()
    {
        // Snaps to end because stepped progress can pass 1.
        control.Size = end;
        base.Finish();
    }
}
