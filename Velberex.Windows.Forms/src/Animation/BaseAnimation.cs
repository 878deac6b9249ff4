/*
 * Holds the shared state and lifecycle for all animations. Start resets progress, computes a
 * per-tick step from Duration and UpdateRate and subscribes to the shared Animator tick; each tick
 * then calls the subclass's Update, which advances progress and applies it to the target. Stop and
 * Finish unsubscribe, and Resume resubscribes without resetting progress. Start and Resume both
 * raise AnimationStarted first, and a handler that sets Cancel makes them return without doing
 * anything.
 */
namespace Velberex.Animation;

public abstract class BaseAnimation<T>
{
    protected T control;

    /// <summary>
    /// Used with UpdateRate in Start's step calculation; several subclasses reject values below 1
    /// because the step divides by it.
    /// </summary>
    public int Duration { get; set; } = 1000;

    public int UpdateRate { get; set; } = 8;

    /// <summary>
    /// If True, the animation will be interrupted, and the final state of the animated item will be set to what was set by the user.
    /// </summary>
    public bool Interruptible { get; set; } = true;

    /// <summary>
    /// Progress and eased value; subclasses use the two differently, some stepping the index and
    /// others stepping the value directly.
    /// </summary>
    protected float animationIndex;
    protected float animationValue;
    protected float animationIncrementValue;

    public Easing Easing { get; set; } = Easing.InOutQuad;

    public int BounceLimit { get; set; } = -1;

    public int BounceCount { get; internal set; }

    public bool IsBouncingIn { get; internal set; } = true;

    public bool StopBounceAtEnd { get; set; }

    public bool IsPlaying { get; internal set; }

    /// <summary>
    /// Tracks whether tmrUpdateAnimation_Tick is currently added to Animator.AnimationUpdate.
    /// </summary>
    private bool isHookedInAnimator;

    public DateTime StartedAt { get; internal set; }

    public DateTime FinishedAt { get; internal set; }

    protected Action? animationFinishedAction;

    protected BaseAnimation(T control, int duration = 1000, int bounceLimit = -1, bool stopBounceAtEnd = false, Action? animationFinishedAction = null)
    {
        this.control = control;

        Duration = duration;
        this.animationFinishedAction = animationFinishedAction;
        BounceLimit = bounceLimit;
        StopBounceAtEnd = stopBounceAtEnd;
    }

    public event EventHandler<AnimationStartedEventArgs<T>>? AnimationStarted;
    protected virtual void OnAnimationStartedChanged(AnimationStartedEventArgs<T> e) => AnimationStarted?.Invoke(this, e);

    public event EventHandler<AnimationFinishedEventArgs<T>>? AnimationFinished;
    protected virtual void OnAnimationFinishedChanged(AnimationFinishedEventArgs<T> e) => AnimationFinished?.Invoke(this, e);

    public event EventHandler<EventArgs>? AnimationInterrupted;
    protected virtual void OnAnimationInterruptedChanged(EventArgs e) => AnimationInterrupted?.Invoke(this, e);
    public virtual void Reset()
    {
        animationIndex = 0F;
        animationValue = 0F;
    }
    public virtual void Start()
    {
        var hasCancelled = new AnimationStartedEventArgs<T>(this);
        OnAnimationStartedChanged(hasCancelled);
        if (hasCancelled.Cancel)
        {
            return;
        }
        // Removing the old subscription first keeps at most one handler per animation; a second
        // one would run Update twice per tick.
        if(isHookedInAnimator)
        {
            Animator.AnimationUpdate -= tmrUpdateAnimation_Tick;
            Animator.Update();
            isHookedInAnimator = false;
        }
        Reset();
        // Example: Duration 1000 and UpdateRate 8 give a step of 0.008, so about 125 ticks carry
        // progress from 0 to 1; the real time taken depends on how often the shared timer actually
        // ticks.
        animationIncrementValue = 1F / Duration * UpdateRate;
        StartedAt = DateTime.Now;
        IsPlaying = true;
        Animator.AnimationUpdate += tmrUpdateAnimation_Tick;
        Animator.Update();
        isHookedInAnimator = true;
    }
    public virtual void Stop()
    {
        Animator.AnimationUpdate -= tmrUpdateAnimation_Tick;
        Animator.Update();
        IsPlaying = false;
        isHookedInAnimator = false;
    }
    public virtual void Resume()
    {
        var hasCancelled = new AnimationStartedEventArgs<T>(this);
        OnAnimationStartedChanged(hasCancelled);
        if (hasCancelled.Cancel)
        {
            return;
        }
        // Progress is not reset here, so the animation continues from where Stop left it.
        IsPlaying = true;
        if (!isHookedInAnimator)
        {
            Animator.AnimationUpdate += tmrUpdateAnimation_Tick;
            Animator.Update();
            isHookedInAnimator = true;
        }
    }
    public abstract void Update();
    public virtual void Finish()
    {
        IsPlaying = false;
        FinishedAt = DateTime.Now;
        // WallTime is measured from the last Start, so time spent stopped before a Resume is
        // included.
        OnAnimationFinishedChanged(new AnimationFinishedEventArgs<T>(this, FinishedAt - StartedAt));
        animationFinishedAction?.Invoke();

        Animator.AnimationUpdate -= tmrUpdateAnimation_Tick;
        Animator.Update();
    }
    /// <summary>
    /// Always the same instance method, so delegate equality lets each -= remove the handler added
    /// by +=.
    /// </summary>
    private void tmrUpdateAnimation_Tick(object? sender, EventArgs e) => this.Update();
}
public class AnimationStartedEventArgs<T> : EventArgs
{
    public AnimationStartedEventArgs(BaseAnimation<T> animation)
    {
        this.Animation = animation;
    }
    public bool Cancel { get; set; }
    public BaseAnimation<T> Animation { get; init; }
}

public class AnimationFinishedEventArgs<T> : EventArgs
{
    public AnimationFinishedEventArgs(BaseAnimation<T> animation, TimeSpan wallTime)
    {
        this.Animation = animation;
        this.WallTime = wallTime;
    }
    public BaseAnimation<T> Animation { get; init; }

    public TimeSpan WallTime { get; init; }

}
