using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// Receives the files dropped on a control watched by an <see cref="ExplorerDragDropUtility"/>.
    /// </summary>
    public delegate void ExplorerDragDropUtilityHook(ExplorerDragDropUtility utility, List<string> files);

    /// <summary>
    /// Component that lets controls accept file drops, typically from Explorer, and hands the
    /// dropped paths to a hook.
    /// </summary>
    [ToolboxBitmap(typeof(ExplorerDragDropUtility), "ToolboxBitmaps.ExplorerDragDropUtility.png")]
    public class ExplorerDragDropUtility : Component, IDisposable
    {
        public ExplorerDragDropUtility() { }

        public ExplorerDragDropUtility(ExplorerDragDropUtilityHook hook) => this.hook = hook;

        public ExplorerDragDropUtility(ExplorerDragDropUtilityHook hook, Control control) { this.hook = hook; AddControl(control); }

        public ExplorerDragDropUtility(ExplorerDragDropUtilityHook hook, params Control[] controls)
        {
            this.hook = hook; 
            foreach (Control c in controls) AddControl(c);
        }

        /// <summary>
        /// May stay null, in which case file drops are still accepted but nothing is notified.
        /// </summary>
        private ExplorerDragDropUtilityHook hook;

        /// <summary>
        /// Set from Keyboard.MouseButtonsDown each time a drag enters a registered control, and is
        /// Left until the first drag enters.
        /// </summary>
        [Browsable(false)]
        public MouseButtons MouseButtonDrag { get; private set; } = MouseButtons.Left;

        #region Drag&Drop

        /// <summary>
        /// Registered controls, kept so Dispose can detach from them; adding one twice subscribes
        /// its handlers twice, so the hook fires twice per drop.
        /// </summary>
        List<Control> controls = new List<Control>();
        
        public void AddControl(Control control)
        {
            control.AllowDrop = true;
            control.DragDrop += control_DragDrop;
            control.DragEnter += control_DragEnter;
            controls.Add(control);
        }

        void control_DragEnter(object sender, DragEventArgs e)
        {
            MouseButtonDrag = Keyboard.MouseButtonsDown;

            // Only file-drop data gets the Copy effect; None makes the drop refused, so DragDrop
            // is not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        void control_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // FileDrop data is an array of path strings, copied into a list for the hook.
                var files = new List<string>((string[])e.Data.GetData(DataFormats.FileDrop));

                // The hook is called only when at least one path was dropped.
                if (files?.Count > 0)
                    hook?.Invoke(this, files);
            }
        }
        
        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // Turning AllowDrop off makes the control refuse drops of any kind, not just files.
            foreach(Control c in controls)
            {
                c.AllowDrop = false;
                c.DragDrop -= control_DragDrop;
                c.DragEnter -= control_DragEnter;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~ExplorerDragDropUtility()
        {
            Dispose(false);
        }

    }
}
