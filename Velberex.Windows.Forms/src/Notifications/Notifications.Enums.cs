namespace Velberex.Notifications
{
    /// <summary>
    /// The kind of notice a <see cref="ToastItem"/> shows, which picks its icon and colours.
    /// </summary>
    public enum NotificationType { Information, Success, Warning, Error }

    /// <summary>
    /// Where on the screen a <see cref="ToastItem"/> appears.
    /// </summary>
    public enum NotificationPosition { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}
