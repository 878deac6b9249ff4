using Velberex.Animation;

namespace Velberex
{
    /// <summary>
    /// Extensions to easily perform animations starting from this <see cref="Control"/>.
    /// </summary>
    public static class ColorAnimationExtensions
    {
        #region Public Methods

        /// <summary>
        /// Animates the <see cref="Control.BackColor" /> starting from its
        /// current value to the <see cref="Color" /> value requested.
        /// </summary>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action" /> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static BackColorAnimation BackColor(this Control control, Color color,
            Action? animationFinishedAction = null,
            int duration = 1000,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.Linear)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(control)) { throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed."); }
            // Zero or negative durations are rejected before any colour comparison, so an invalid
            // duration throws even when the colour already matches.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }
            // Colours are compared by ARGB value, so a named colour and an unnamed one with the
            // same components count as equal. In that case no animation is built and the caller
            // receives null despite the non-nullable return type.
            if (control.BackColor.ToArgb() == color.ToArgb()) { return null!; } // Color is same - no animation needed.

            // Create and Start the Animation..
            var animation = new BackColorAnimation(control, color, duration,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // When paused is true the animation is only configured. The caller must start it
            // through the returned instance.
            if (paused == false) { animation.Start(); }

            // This is only reached when the colours differ, so the returned instance is never null
            // here.
            return animation;
        }

        /// <summary>
        /// Animates the <see cref="Control.BackColor" /> starting from its
        /// current value to the <see cref="Color" /> value requested.
        /// </summary>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action" /> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static ForeColorAnimation ForeColor(this Control control, Color color,
            Action? animationFinishedAction = null,
            int duration = 1000,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.Linear)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(control)) { throw new InvalidOperationException("control is null (Nothing in Visual Basic) or disposed."); }
            // This is the same rule as BackColor: a non-positive duration throws before the colour
            // check.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }
            // ForeColor is compared by ARGB value, so an equal colour returns null and no
            // animation is created.
            if (control.ForeColor.ToArgb() == color.ToArgb()) { return null!; } // Color is same - no animation needed.

            // Create and Start the Animation..
            var animation = new ForeColorAnimation(control, color, duration,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // A paused animation is returned unstarted so the caller can start it later.
            if (paused == false) { animation.Start(); }

            // A new instance is returned only when the current and target ForeColor differ.
            return animation;
        }

        #endregion
    }
}
