using Velberex.Animation;

namespace Velberex
{
    /// <summary>
    /// Extensions to easily perform animations starting from the current state of a <see cref="Control"/>.
    /// </summary>
    public static class ControlAnimationExtensions
    {
        /// <summary>
        /// Animates the <see cref="Control.Location"/> starting from its current
        /// position to the <see cref="Point"/> requested. Location of nested
        /// <see cref="Control"/>'s are relative to their own parent container.
        /// </summary>
        /// <param name="to">The desired <see cref="Size"/> of the<see cref="Control"/> when animation is finished.</param>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action"/> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="bounceLimit">[Optional] The number of bounces allowed before the animation stops. -1 is continuous.</param>
        /// <param name="stopBounceAtEnd">[Optional] Value indicating whether the animation stops and discontinues bounce.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static LocationAnimation Location(this Control control, Point to,
            Action? animationFinishedAction = null,
            int duration = 1000,
            int bounceLimit = -1,
            bool stopBounceAtEnd = false,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.InOutCubic)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(control)) { throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed."); }
            // Duration is validated before the position check, so a bad duration throws even if no
            // movement is needed.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }
            // If the control is already at the target point, nothing is created and null is
            // returned.
            if (control.Location == to) { return null!; }

            // Create and Start the Animation.
            var animation = new LocationAnimation(control, control.Location, to, duration,
                bounceLimit, stopBounceAtEnd,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // With paused set to true the animation is built but not started, and the caller
            // starts it through the returned instance.
            if (paused == false) { animation.Start(); }

            // The created LocationAnimation is returned to the caller.
            return animation;
        }

        /// <summary>
        /// Animates the <see cref="Control.Size"/> starting from its current
        /// size to the <see cref="Size"/> requested.
        /// </summary>
        /// <param name="to">The desired <see cref="Size"/> of the<see cref="Control"/> when animation is finished.</param>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action"/> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static SizeAnimation Size(this Control control, Size to,
            Action? animationFinishedAction = null,
            int duration = 1000,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.InOutCubic)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(control)) { throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed."); }
            // Non-positive durations throw before the size comparison.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }
            // If the size already equals the target, null is returned and no animation is created.
            if (control.Size == to) { return null!; }

            // The start value is captured from the control's current Size at call time, not when a
            // paused animation is later started.
            var animation = new SizeAnimation(control, control.Size, to, duration,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // A paused animation is returned unstarted, and the caller starts it through the
            // returned instance.
            if (paused == false) { animation.Start(); }

            return animation;
        }
    }
}
