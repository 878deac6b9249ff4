using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Velberex.Notifications
{
    /// <summary>
    /// Shows queued notices in arrival order, at most TotalVisibleToasts at once. The rest wait in
    /// _list until a shown toast closes.
    /// </summary>
    public static class Toasts
    {
        public const int TOAST_PADDING_LEFT = 8;
        public const int TOAST_PADDING_TOP = 8;
        public const int TOAST_PADDING_RIGHT = 8;
        public const int TOAST_PADDING_BOTTOM = 8;
        private static readonly Queue<ToastItem> _list = new Queue<ToastItem>();

        /// <summary>
        /// Returns a snapshot copy. Toasts already shown are absent because they were dequeued.
        /// </summary>
        public static ReadOnlyCollection<ToastItem> List => _list.ToList().AsReadOnly();

        private static int currentVisibleToastCount = 0;

        /// <summary>
        /// New ToastItems will pend to queue only if there are visible ToastItems greater than or equals to this value. Default value is 1;
        /// </summary>
        [DefaultValue(1)]
        public static int TotalVisibleToasts { get; set; } = 1;

        /// <summary>
        /// Queues and displays a ToastItem in the specified corner of the specified screen.
        /// </summary>
        /// <param name="title">Toast title.</param>
        /// <param name="text">Toast text.</param>
        /// <param name="displayInterval">How long will Toast stay on screen.</param>
        /// <param name="severity">Toast image.</param>
        /// <param name="screenPosition">Toast position on the screen.</param>
        /// <param name="clickAction">Add action, which will be performed on toast click.</param>
        public static void Queue(string title, string text, int displayInterval = 7500, NotificationType severity = NotificationType.Information, NotificationPosition screenPosition = NotificationPosition.BottomRight, Action clickAction = null)
        {
            var t = new ToastItem(title, text, displayInterval, severity, screenPosition, clickAction);
            _list.Enqueue(t);
            ProcessToasts();
        }

        public static void Queue(string text, int displayInterval = 7500, NotificationType severity = NotificationType.Information, NotificationPosition screenPosition = NotificationPosition.BottomRight, Action clickAction = null)
        {
            var t = new ToastItem(title: null, text, displayInterval, severity, screenPosition, clickAction);
            _list.Enqueue(t);
            ProcessToasts();
        }

        /// <summary>
        /// Clears all ToastItems in the queue.
        /// </summary>
        public static void Clear()
        {
            // Only pending items are removed. Toasts on screen stay open and still decrement the
            // count when they close.
            _list.Clear();
        }

        /// <summary>
        /// Shows at most one item per call, so raising TotalVisibleToasts takes effect only at the
        /// next Queue or close. If TotalVisibleToasts is 0 or less, nothing is ever shown.
        /// </summary>
        private static void ProcessToasts()
        {
            if (_list.Count == 0) return;
            if (currentVisibleToastCount >= TotalVisibleToasts) return;

            var item = _list.Dequeue();
            // An item that already has a form is taken off the queue without being shown or
            // counted.
            if (item.Form is not null) return;
            item.Show();
            // Subscribed after Show, because Form exists only from then. Each close decrements the
            // count and pulls the next item.
            item.Form.FormClosed += ToastForm_FormClosed;
            currentVisibleToastCount++;
        }
        private static void ToastForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (sender is ToastForm f)
            {
                // Unsubscribing stops the static handler from keeping a reference to the closed
                // form.
                f.FormClosed -= ToastForm_FormClosed;
            }
            currentVisibleToastCount--;
            ProcessToasts();
        }
    }
}
