/*
 * Moves a control between two points with optional bouncing: progress runs up to 1 and, when
 * bouncing, back down to 0, each return to 0 counting one bounce.
 */
namespace Velberex.Animation;

public class LocationAnimation : BaseAnimation<System.Windows.Forms.Control>
{
    private System.Drawing.Point start;
    private System.Drawing.Point end;

    private System.Drawing.Point lastUpdate;

    public LocationAnimation(System.Windows.Forms.Control control, System.Drawing.Point start, System.Drawing.Point end, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(control, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        if (!control.IsAvailable()) throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed.");
        if (duration <= 0) throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer.");

        this.start = start;
        this.end = end;
    }
    
    public override void Update()
    {
        if (Interruptible)
        {
            if (animationValue == 0F)
                lastUpdate = control.Location;
            else if (control.Location != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        // Direction follows IsBouncingIn, which flips at each end of the path.
        if (IsBouncingIn)
            animationValue += animationIncrementValue;
        else
            animationValue -= animationIncrementValue;

        lastUpdate = EasingUtility.EaseLine(start, end, animationValue, Easing);
        control.Location = lastUpdate;

        // BounceLimit -1 means no bouncing, so the first arrival at 1 finishes at end. Any other
        // value at or below 0 matches none of the ending checks, so the control keeps bouncing
        // until stopped.
        if (animationValue >= 1F && BounceLimit == -1)
        {
            Finish();
            return;
        }
        if (IsBouncingIn)
        {
            if (animationValue >= 1F)
            {
                IsBouncingIn = false;
                // Example with BounceLimit 2 and StopBounceAtEnd: the returns to 0 raise
                // BounceCount to 1 and then 2, and the next arrival at 1 finishes at end.
                if (StopBounceAtEnd && BounceLimit > 0 && BounceCount == BounceLimit)
                {
                    Finish();
                    return;
                }
            }
        }
        else
        {
            if (animationValue <= 0F)
            {
                IsBouncingIn = true;
                BounceCount++;
                // Without StopBounceAtEnd it ends on getting back to the start, and stays at the
                // start.
                if (!StopBounceAtEnd && BounceLimit > 0 && BounceCount == BounceLimit)
                {
                    control.Location = start;
                    // base.Finish skips this class's Finish override, which would move the control
                    // to end.
                    base.Finish();
                }
            }
        }
    }
    
    public override void Finish()
    {
        control.Location = end;
        base.Finish();
    }
}
