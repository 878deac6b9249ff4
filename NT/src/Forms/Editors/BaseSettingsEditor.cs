/*
 * Base user control for event and action settings editors. Subclasses override SettingsToGui and
 * may override PopulateOptions, and callers raise Opening and Closing through the two Raise
 * methods.
 */
using Velberex;
using Velberex.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NT.Forms.Editors
{
    [DefaultEvent("Opening")]
    public partial class BaseSettingsEditor : UserControl
    {
        public BaseSettingsEditor()
        {
            InitializeComponent();
        }

        public delegate void OpeningEventHandler();
        public delegate void ClosingEventHandler();

        public event OpeningEventHandler Opening;

        public event ClosingEventHandler Closing;

        public virtual void SettingsToGui()
        {
            // Reaching this default means the subclass has no override, and the user sees an error
            // alert.
            Alerts.Error("This is a note for the developer of the Event/Action.\r\n\r\n" +
                "    You must implement the SettingsToGui() virtual method so that the settings editor can display any relevant settings within its interface. " +
                "If you already have, don't call base.SettingsToGui() !\r\n\r\n" +
                "    Virtual Method: BaseSettingsEditor.SettingsToGui()");
        }

        public virtual void PopulateOptions()
        {
        }

        public bool UserFired { get; set; } = false;

        public bool IsModified
        {
            // Forwards to the shared settings flag, so any editor that marks itself modified marks
            // all settings modified.
            get => Program.App.Settings.IsModified;
            set => Program.App.Settings.IsModified = value;
        }

        public void RaiseOpeningEvent()
        {
            // Null-conditional, so raising the event with no subscribers does nothing.
            this.Opening?.Invoke();
        }

        public void RaiseClosingEvent()
        {
            this.Closing?.Invoke();
        }
    }
}
