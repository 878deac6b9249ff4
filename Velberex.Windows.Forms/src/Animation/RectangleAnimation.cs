/*
 * Animates a native window's bounds between two rectangles through SetWindowPos, with the same
 * bounce rules as the location animation. When interruptible, each tick reads the window's
 * rectangle with GetWindowRect and stops if it differs from the rectangle last set.
 */
using Velberex.Win32;

using System.Diagnostics.CodeAnalysis;

using static Velberex.Win32.Constants;

namespace Velberex.Animation;

public class RectangleAnimation : BaseAnimation<nint>
{
    private readonly nint handle;

    /// <summary>
    /// Flags passed on every animated step; the default includes ShowWindow, while the
    /// end-of-animation moves use fixed flags without it.
    /// </summary>
    private readonly SetWindowPosFlags setWindowPosFlags;

    private System.Drawing.Rectangle start;
    private System.Drawing.Rectangle end;
    private System.Drawing.Rectangle lastUpdate;

    public RectangleAnimation(nint handle, System.Drawing.Rectangle start, System.Drawing.Rectangle end, int duration = 1000, SetWindowPosFlags showWindowPosFlags = SetWindowPosFlags.DoNotActivate | SetWindowPosFlags.DoNotChangeOwnerZOrder | SetWindowPosFlags.IgnoreZOrder | SetWindowPosFlags.ShowWindow, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
        : base(handle, duration, bounceLimit, stopBounceAtEnd, animationFinishedAction)
    {
        // A zero handle is rejected, and duration must be at least 1 since the base step divides
        // by it.
        ThrowIf.Value.IsZero(handle);
        ThrowIf.Value.IsLowerThan(duration, 1);

        setWindowPosFlags = showWindowPosFlags;

        this.handle = handle;

        this.start = start;
        this.end = end;
    }
    
    public override void Update()
    {
        if (Interruptible)
        {
            User32.UnsafeNativeMethods.GetWindowRect(handle, out Win32.Structures.RECT currentRect);
            // GetWindowRect reports the window's bounds in screen coordinates, and any difference
            // from lastUpdate, including a move or resize by the user, counts as an interruption.
            var currentBounds = currentRect.ToRectangle();

            if (animationValue == 0F)
                lastUpdate = currentBounds;
            else if (currentBounds != lastUpdate)
            {
                Stop();
                OnAnimationInterruptedChanged(EventArgs.Empty);
                return;
            }
        }

        if (IsBouncingIn)
            animationValue += animationIncrementValue;
        else
            animationValue -= animationIncrementValue;

        // The eased rectangle is stored in lastUpdate before it is applied, so the next tick's
        // interruption check compares against exactly what was sent.
        lastUpdate = EasingUtility.EaseRectangle(start, end, animationValue, Easing);
        User32.UnsafeNativeMethods.SetWindowPos(handle, Constants.HWND_NOTOPMOST, lastUpdate.X, lastUpdate.Y, lastUpdate.Width, lastUpdate.Height, setWindowPosFlags);

        // BounceLimit -1 ends at the first arrival at 1; other values at or below 0 never satisfy
        // an ending check.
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
                if (!StopBounceAtEnd && BounceLimit > 0 && BounceCount == BounceLimit)
                {
                    // Puts the window back at start and calls base.Finish so the override's move
                    // to end does not run.
                    User32.UnsafeNativeMethods.SetWindowPos(handle, Constants.HWND_NOTOPMOST, start.X, start.Y, start.Width, start.Height, Constants.SetWindowPosFlags.DoNotActivate | Constants.SetWindowPosFlags.DoNotChangeOwnerZOrder | Constants.SetWindowPosFlags.IgnoreZOrder);
                    base.Finish();
                }
            }
        }
    }
    
    public override void Finish()
    {
        User32.UnsafeNativeMethods.SetWindowPos(handle, Constants.HWND_NOTOPMOST, end.X, end.Y, end.Width, end.Height, Constants.SetWindowPosFlags.DoNotActivate | Constants.SetWindowPosFlags.DoNotChangeOwnerZOrder | Constants.SetWindowPosFlags.IgnoreZOrder);
        base.Finish();
    }
}
