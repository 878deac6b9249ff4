/*
 * Holds one toast notification's content and placement, and owns the window that shows it. Each
 * constructor fills in a subset of the settings and leaves the rest at their initializers. Show
 * builds a ToastForm for the item, places it with PositionToast, then displays it. Toasts dequeues
 * items, calls Show and then hooks the form's FormClosed event, so Form must be set when Show
 * returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Velberex.Notifications
{
    public class ToastItem
    {
        public NotificationType Severity { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public NotificationPosition Position { get; set; } = NotificationPosition.BottomRight;
        /// <summary>
        /// Constructors that take no interval leave this at 7500.
        /// </summary>
        public int DisplayInterval { get; set; } = 7500;

        [Browsable(false)]
        [DefaultValue(null)]
        [Category("Behavior")]
        [Description("The action to perform when the ToastItem is clicked.")]
        public Action ClickAction { get; set; } = null;

        /// <summary>
        /// Null until Show creates the window; the internal setter keeps reassignment inside this
        /// assembly.
        /// </summary>
        public ToastForm Form { get; internal set; } = null;

        /// <summary>
        /// The only constructor that sets interval and severity; both Toasts.Queue overloads use
        /// it.
        /// </summary>
        public ToastItem(string title, string text, int displayInterval = 7500, NotificationType severity = NotificationType.Information, NotificationPosition screenPosition = NotificationPosition.BottomRight, Action clickAction = null)
        {
            Title = title;
            Text = text;
            this.DisplayInterval = displayInterval;
            Severity = severity;
            Position = screenPosition;
            ClickAction = clickAction;
        }

        /// <summary>
        /// Severity keeps its enum default and DisplayInterval stays 7500.
        /// </summary>
        public ToastItem(string title, string text, NotificationPosition screenPosition, Action clickAction = null)
        {
            Title = title;
            Text = text;
            Position = screenPosition;
            ClickAction = clickAction;
        }

        public ToastItem(string title, string text, Action clickAction = null)
        {
            Title = title;
            Text = text;
            ClickAction = clickAction;
        }

        /// <summary>
        /// Title stays null, as with the text-only overload of Toasts.Queue.
        /// </summary>
        public ToastItem(string text, Action clickAction = null)
        {
            Text = text;
            ClickAction = clickAction;
        }

        /// <summary>
        /// Every property keeps its initializer; Title, Text and ClickAction are null.
        /// </summary>
        public ToastItem()
        {
        }

        public void Show()
        {
            // If the current Form reports itself available, Show does nothing, so one item never
            // opens a second window.
            if (Form.IsAvailable()) return;
            Form = new ToastForm(this);
            // Positioning runs after the form exists and before it is shown, so the form first
            // appears at its final place.
            PositionToast();
            Form.Show();
        }
        /// <summary>
        /// Needs Form already set, as Show ensures. Each NotificationPosition maps to the
        /// ContentAlignment of the same name, always with the padding constants from Toasts (8 on
        /// each side). A value outside the nine cases leaves the form's location unchanged.
        /// </summary>
        internal void PositionToast()
        {
            switch (Position)
            {
                case NotificationPosition.TopLeft:
                    Form.SetPosition(ContentAlignment.TopLeft, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.TopCenter:
                    Form.SetPosition(ContentAlignment.TopCenter, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.TopRight:
                    Form.SetPosition(ContentAlignment.TopRight, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.MiddleLeft:
                    Form.SetPosition(ContentAlignment.MiddleLeft, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.MiddleCenter:
                    Form.SetPosition(ContentAlignment.MiddleCenter, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.MiddleRight:
                    Form.SetPosition(ContentAlignment.MiddleRight, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.BottomLeft:
                    Form.SetPosition(ContentAlignment.BottomLeft, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.BottomCenter:
                    Form.SetPosition(ContentAlignment.BottomCenter, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;

                case NotificationPosition.BottomRight:
                    Form.SetPosition(ContentAlignment.BottomRight, Toasts.TOAST_PADDING_LEFT, Toasts.TOAST_PADDING_TOP, Toasts.TOAST_PADDING_RIGHT, Toasts.TOAST_PADDING_BOTTOM);
                    break;
            }
        }

    }
}
