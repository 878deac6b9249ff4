using static Velberex.Win32.Constants;
using Velberex.Animation;

namespace Velberex
{
    /// <summary>
    /// Extensions to easily perform animations starting from the current state of a <see cref="Form"/>.
    /// </summary>
    public static class FormAnimationExtensions
    {
        /// <summary>
        /// Animates the opacity of <see cref="Form"/> from its current state to the target specified.
        /// </summary>
        /// <param name="targetOpacity">The target opacity this animation should stop at.</param>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action"/> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static void FadeIn(this Form form, double targetOpacity = 1.0,
            Action? animationFinishedAction = null,
            int duration = 1000,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.InOutCubic)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(form)) { throw new InvalidOperationException("form is null (Nothing in Visual Basic) or disposed."); }
            // Both bounds are inclusive, so 0.0 and 1.0 are accepted and anything outside 0–1
            // throws.
            if (targetOpacity < 0 || targetOpacity > 1.0) { throw new ArgumentOutOfRangeException(nameof(targetOpacity), "targetOpacity must be in the range of 0 - 1."); }
            // Duration must be at least 1 millisecond.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }

            // Create and Start the Animation..
            var animation = new FadeInAnimation(form, targetOpacity, duration,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // This method returns void, so with paused set to true the created animation cannot be
            // reached by the caller afterwards.
            if (paused == false) { animation.Start(); }
        }

        /// <summary>
        ///  Animates the opacity of <see cref="Form"/>; to the specified target, decreasing opacity.
        /// </summary>
        /// <param name="targetOpacity">The target opacity this animation should stop at.</param>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action"/> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static void FadeOut(this Form form, double targetOpacity = 0.0,
            Action? animationFinishedAction = null,
            int duration = 1500,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.InOutCubic)
        {
            // Code Contracts.
            if (!ControlExtensions.IsAvailable(form)) { throw new InvalidOperationException("form is null (Nothing in Visual Basic) or disposed."); }
            // The accepted range is 0 to 1 inclusive. Nothing checks that the target is lower than
            // the form's current opacity.
            if (targetOpacity < 0 || targetOpacity > 1.0) { throw new ArgumentOutOfRangeException(nameof(targetOpacity), "targetOpacity must be in the range of 0 - 1."); }
            // Duration must be at least 1 millisecond. The default for fading out is 1500 rather
            // than 1000.
            if (duration <= 0) { throw new ArgumentOutOfRangeException(nameof(duration), "duration must be a positive integer."); }

            // Create and Start the Animation..
            var animation = new FadeOutAnimation(form, targetOpacity, duration,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // With paused set to true the unstarted animation is dropped, because nothing is
            // returned.
            if (paused == false) { animation.Start(); }
        }
    }
}
