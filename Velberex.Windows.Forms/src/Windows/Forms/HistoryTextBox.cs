/*
 * A text box that recalls earlier entries: Up and Down step through its HistoryBuffer, PageUp and
 * PageDown jump to the oldest entry or past the newest, and Enter raises MessageEntered and then
 * clears the box. Recalled text replaces the box contents and puts the caret at its end. Stepping
 * past the newest entry yields an empty string, which blanks the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(HistoryTextBox), "ToolboxBitmaps.HistoryTextBox.png")]
    [DefaultEvent(nameof(MessageEntered))]
    public class HistoryTextBox : TextBox
    {
        public class HistoryTextBoxMessageEnteredEventArgs : EventArgs
        {
            public HistoryTextBoxMessageEnteredEventArgs( string text )
            {
                Text = text;
            }

            public string Text { get; private set; }
        }

        public delegate void MessageEnteredEventHandler( object sender, HistoryTextBoxMessageEnteredEventArgs e );

        [Description("This event fires when the enter key is pressed and a message is entered")]
        public event MessageEnteredEventHandler MessageEntered;

        protected void OnMessageEntered( string text )
        {
            if (this.MessageEntered != null) MessageEntered(this, new HistoryTextBoxMessageEnteredEventArgs(text));
        }

        public HistoryBuffer History { get; private set; } = new HistoryBuffer();

        /// <summary>
        /// The four navigation keys skip base.OnKeyDown, so KeyDown subscribers never see them, and
        /// their key press is suppressed. A null CurrentItem means the history is empty and leaves
        /// the text unchanged.
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            string item;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    History.Up();
                    item = History.CurrentItem;
                    if (item != null)
                    {
                        Text = item;
                        SelectionStart = Text.Length;
                    }
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Down:
                    History.Down();
                    item = History.CurrentItem;
                    if (item != null)
                    {
                        Text = item;
                        SelectionStart = Text.Length;
                    }
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageUp:
                    History.MoveToStart();
                    item = History.CurrentItem;
                    if (item != null)
                    {
                        Text = item;
                        SelectionStart = Text.Length;
                    }
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageDown:
                    History.MoveToEnd();
                    item = History.CurrentItem;
                    if (item != null)
                    {
                        Text = item;
                        SelectionStart = Text.Length;
                    }
                    e.SuppressKeyPress = true;
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        protected override void OnKeyPress( KeyPressEventArgs e )
        {
            // Calling the base first lets KeyPress subscribers run before Enter is handled here.
            base.OnKeyPress(e);

            if (e.KeyChar == '\r')
            {
                // Marking Enter handled stops the control from processing the carriage return as
                // typed input.
                e.Handled = true;
                // Example: with history a, b and the cursor past the end, Up shows b. Pressing
                // Enter then finds CurrentItem equal to Text and only moves to the end, so b is
                // not stored twice.
                if (Text != string.Empty)
                {
                    // If the string to emit is not the current history item,
                    // add it to the history. Otherwise just move to the end.

                    if (History.CurrentItem != Text)
                                History.Add( Text );
                    else        History.MoveToEnd();

                    OnMessageEntered(Text);
                    Text = string.Empty;
                }
                else
                {
                    // Empty input still raises the event but leaves the history untouched.
                    OnMessageEntered(Text);
                }
            }
        }
    }
}
