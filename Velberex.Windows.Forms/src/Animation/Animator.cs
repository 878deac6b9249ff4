/*
 * Runs one shared Windows Forms timer, ticking every 8 ms on the UI thread, that drives every
 * subscribed animation. Animations add a handler to AnimationUpdate and then call Update, which
 * turns the timer on or off to match whether any handler is subscribed; each tick calls all
 * handlers in turn.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Animation;

public class Animator
{
    public delegate void AnimationUpdateEventHandler(object sender, AnimatorAnimationUpdateEventArgs e);

    public static System.Windows.Forms.Timer tmrUpdate { get; set; } = new System.Windows.Forms.Timer() { Interval = 8 };

    static Animator()
    {
        tmrUpdate.Tick += tmrUpdate_Tick;
    }

    public static event AnimationUpdateEventHandler? AnimationUpdate;
    protected static void OnAnimationUpdate() => AnimationUpdate?.Invoke(null, new AnimatorAnimationUpdateEventArgs());

    public static bool IsRunning { get; internal set; }
    
    private static void tmrUpdate_Tick(object? sender, EventArgs e)
    {
        // The invocation list is a snapshot, so a handler that unsubscribes during this tick, as a
        // finishing animation does, does not disturb the loop.
        var invocations = AnimationUpdate?.GetInvocationList();
        if(null == invocations)
        {
            tmrUpdate.Enabled = false;
            IsRunning = false;
            return;
        }
        for (var index = 0; index < invocations.Length; index++)
        {
            var handler = invocations[index];
            handler.DynamicInvoke(null, AnimatorAnimationUpdateEventArgs.Empty);
        }
    }

    public static void Update()
    {
        // A null event makes the lifted comparison false, so with no subscribers IsRunning becomes
        // false and the timer is turned off.
        IsRunning = AnimationUpdate?.GetInvocationList().Length > 0;
        if (tmrUpdate.Enabled != IsRunning)
            tmrUpdate.Enabled = IsRunning;
    }
}

public class AnimatorAnimationUpdateEventArgs : EventArgs
{
    public static readonly AnimatorAnimationUpdateEventArgs Empty = new();

}
