using static Velberex.Win32.Constants;
using Velberex.Win32;
using Velberex.Win32.Structures;

using Velberex.Animation;

namespace Velberex
{
    /// <summary>
    /// Extensions associated with animating <see cref="nint"/> window <see cref="IntPtr"/>>'s for non-cross
    /// process <see cref="Window"/>'s. These are Windows on the same thread and existing within the same GUI
    /// compositor. Windows that are in the same application and cross-thread cannot be accessed by other threads.
    /// </summary>
    public static class WindowHandleAnimationExtensions
    {
        /// <summary>
        /// Animates the position and dimensions of the managed window.
        /// Changes to Z-Order and activation will be overwritten and ignored.
        /// </summary>
        /// <param name="to">The desired <see cref="Rectangle"/> of the<see cref="Window"/> when animation is finished.</param>
        /// <param name="showWindowPosFlags">Flags to control how the position is changed whilst animating.</param>
        /// <param name="animationFinishedAction">[Optional] The <see cref="Action"/> called when the animation finished.</param>
        /// <param name="duration">[Optional] The length in milliseconds for the animation.</param>
        /// <param name="bounceLimit">[Optional] The number of bounces allowed before the animation stops. -1 is continuous.</param>
        /// <param name="stopBounceAtEnd">[Optional] Value indicating whether the animation stops and discontinues bounce.</param>
        /// <param name="paused">[Optional] Value indicating whether the animation should be set-up but not-started.</param>
        /// <param name="interuptible">[Optional] When starting this animation whilst another is already playing on the Control,
        /// flags indicating whether the other animation is cancelled automatically or superseded by the new animation.</param>
        public static RectangleAnimation AnimateDimensions(this nint handle, Rectangle to,
            SetWindowPosFlags showWindowPosFlags = SetWindowPosFlags.ShowWindow | SetWindowPosFlags.DoNotActivate |
                SetWindowPosFlags.IgnoreZOrder | SetWindowPosFlags.DoNotChangeOwnerZOrder,
            Action? animationFinishedAction = null,
            int duration = 1000,
            int bounceLimit = -1,
            bool stopBounceAtEnd = false,
            bool paused = false,
            bool interuptible = true,
            Easing easing = Easing.InOutCubic)
        {
            // Code Contracts.
            ThrowIf.Value.IsZero(handle, nameof(handle));
            // A duration of 0 or less fails here, which gives the same rule as the control
            // extensions in a different form.
            ThrowIf.Value.IsLowerThan(duration, 1, nameof(duration));

            // Animation position relative to the Screen, we must convert any WindowElement
            // positions to Screen Coordinates before we animate.
            User32.UnsafeNativeMethods.GetWindowRect(handle, out RECT _originalRect);
            // GetWindowRect gives screen coordinates, so both the start and the target rectangle
            // are in screen space.
            var rct = _originalRect.ToRectangle();

            // If the window already occupies the target rectangle, no animation is created and
            // null is returned.
            if (rct == to) { return null!; }

            // The flags are passed through for each position update. The defaults show the window
            // without activating it and leave the Z-order unchanged.
            var animation = new RectangleAnimation(
                handle, rct, to, duration, showWindowPosFlags,
                bounceLimit, stopBounceAtEnd,
                animationFinishedAction: animationFinishedAction)
            { Interruptible = interuptible, Easing = easing };

            // When not paused, the animation starts here.
            if (paused == false) { animation.Start(); }

            return animation;
        }
    }
}
