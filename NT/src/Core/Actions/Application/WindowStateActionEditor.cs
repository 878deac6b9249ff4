/*
 * Lets the user edit a window-state action's settings: which action to run, the title of the
 * target window and, for positioning, its location and size. Each control's change handler writes
 * its value straight into the shared settings object, calls SettingsChanged and sets IsModified,
 * but only when UserFired is true. SettingsToGui goes the other way, from settings to controls,
 * and relies on PopulateOptions having filled the combo box first. The Get, Set and window-picker
 * buttons read or move a live window through Win32 calls, found by its title.
 */
using System;
using System.Drawing;
using Velberex;
using NT.Common;
using Velberex.Win32;
using static Velberex.Win32.User32;
using RECT = Velberex.Win32.Structures.RECT;
using NT.Forms;
using NT.Forms.Editors;
using Velberex.Windows.Forms.Controls.Metro;
using static Velberex.Win32.Constants;

namespace NT.Core.Actions.Application
{
	/// <summary>
	/// Provides a UI for the user to modify the selected Window State action.
	/// </summary>
	public partial class WindowStateActionEditor : BaseSettingsEditor
	{
		#region Private Fields

		/// <summary>
		/// The underlying settings the editor is modifying.
		/// </summary>
		private readonly WindowStateActionSettings settings;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public WindowStateActionEditor(WindowStateActionSettings settings)
		{
			// Builds the controls before anything else, so every control field exists before a
			// handler can use it.
			this.InitializeComponent();

			this.settings = settings;
		}


        #endregion

        #region Window Event Handlers

        private void windowStateActionEditor_Opening()
        {

        }

        private void windowStateActionEditor_Closing()
        {

        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Shows the panel that matches the chosen action and, if the user made the change, stores
        /// that action in the settings.
        /// </summary>
        private void cboAction_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // A null NewItem means nothing is selected, so no panel is shown and nothing is saved.
            if (e.NewItem == null) return;

            // Item Data holds the WindowState that PopulateOptions attached to the item.
            var action = (WindowState)e.NewItem.Data;

            // Only NoAction and PositionWindow have panels; for Minimise and Maximise, whichever
            // panel is already on top stays there.
            switch (action)
            {
                case WindowState.NoAction:
                    this.panelNoOptions.BringToFront();
                    break;

                case WindowState.PositionWindow:
                    this.panelPosition.BringToFront();
                    break;
            }

            // The panel switch above runs for every selection change. Settings are written only
            // when UserFired is true.
            if (!this.UserFired) return;

            this.settings.ActionToPerform = action;
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void txtWindow_TextChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            this.settings.WindowTitle = this.txtWindow.Text;
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void cmdWindow_Click(object sender, EventArgs e)
        {
            // A null result means no process was chosen, so the title and the four boxes stay as
            // they are.
            var proc = Common.Forms.ShowProcessList(ProcessOptions.WindowTitlesOnly);

            if (proc == null) return;

            // Setting Text raises txtWindow_TextChanged, which may store the new title in the
            // settings.
            this.txtWindow.Text = proc.MainWindowTitle;

            RECT rect = default(RECT);
            if (User32.UnsafeNativeMethods.GetWindowRect(proc.MainWindowHandle, ref rect))
            {
                // Each value is clamped into its box's Minimum..Maximum range, since NumericUpDown
                // throws when given a value outside it. For example, a Left of -25000 becomes
                // -20000 and a width of 60000 becomes 50000.
                this.numPosition_Left.Value = Math.Max(this.numPosition_Left.Minimum, Math.Min(this.numPosition_Left.Maximum, rect.left));
                this.numPosition_Top.Value = Math.Max(this.numPosition_Top.Minimum, Math.Min(this.numPosition_Top.Maximum, rect.top));
                this.numPosition_Width.Value = Math.Max(this.numPosition_Width.Minimum, Math.Min(this.numPosition_Width.Maximum, (rect.right - rect.left)));
                this.numPosition_Height.Value = Math.Max(this.numPosition_Height.Minimum, Math.Min(this.numPosition_Height.Maximum, (rect.bottom - rect.top)));
            }
        }

        private void numPosition_Left_ValueChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            // Both coordinates are read again from their boxes, so the stored Point always holds
            // the current Left and Top pair; numPosition_Top_ValueChanged does the same.
            this.settings.Position_Location = new Point((Int32)this.numPosition_Left.Value, (Int32)this.numPosition_Top.Value);
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void numPosition_Top_ValueChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            this.settings.Position_Location = new Point((Int32)this.numPosition_Left.Value, (Int32)this.numPosition_Top.Value);
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void numPosition_Width_ValueChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            // Width and Height are stored together as one Size; numPosition_Height_ValueChanged
            // builds the same value.
            this.settings.Position_Size = new Size((Int32)this.numPosition_Width.Value, (Int32)this.numPosition_Height.Value);
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void numPosition_Height_ValueChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            this.settings.Position_Size = new Size((Int32)this.numPosition_Width.Value, (Int32)this.numPosition_Height.Value);
            this.settings.SettingsChanged();
            this.IsModified = true;
        }

        private void cmdPosition_Get_Click(object sender, EventArgs e)
        {
            // With an empty title there is nothing to look up, so the click is silently ignored.
            if (this.txtWindow.TextLength == 0) return;

            // A null class name makes FindWindow match on the window title alone; a zero handle
            // means no window has that title.
            var hwnd = User32.UnsafeNativeMethods.FindWindow(null, this.txtWindow.Text);
            if (hwnd.Equals(IntPtr.Zero))
            {
                Velberex.Alerts.Information("Couldn't find a window with the specified Window Title.");
                return;
            }

            RECT rect = default(RECT);
            if (User32.UnsafeNativeMethods.GetWindowRect(hwnd, ref rect))
            {
                this.numPosition_Left.Value = rect.left;
                this.numPosition_Top.Value = rect.top;
                // GetWindowRect returns edges in screen coordinates, so size is the difference of
                // the edges: left 100 and right 800 give a width of 700.
                this.numPosition_Width.Value = (rect.right - rect.left);
                this.numPosition_Height.Value = (rect.bottom - rect.top);
            }
        }

        /// <summary>
        /// Moves and resizes the live window right away; this click does not write anything to the
        /// settings.
        /// </summary>
        private void cmdPosition_Set_Click(object sender, EventArgs e)
        {
            if (this.txtWindow.TextLength == 0) return;
            if (this.numPosition_Width.Value == Decimal.Zero || this.numPosition_Height.Value == Decimal.Zero)
            {
                Velberex.Alerts.Exclamation("The window width or height cannot be 0 (zero). Please set it to a positive value.");
                return;
            }

            var hwnd = User32.UnsafeNativeMethods.FindWindow(null, this.txtWindow.Text);
            if (hwnd.Equals(IntPtr.Zero))
            {
                Velberex.Alerts.Information("Couldn't find a window with the specified Window Title.");
                return;
            }

            // A zero insert-after handle with no flags also changes the window's Z order along
            // with its position and size. A false return shows a warning and nothing else.
            if(!User32.UnsafeNativeMethods.SetWindowPos(hwnd, IntPtr.Zero, (Int32)this.numPosition_Left.Value, (Int32)this.numPosition_Top.Value,
                (Int32)this.numPosition_Width.Value, (Int32)this.numPosition_Height.Value, default(SetWindowPosFlags)))
            {
                Velberex.Alerts.Exclamation("Couldn't set the Window to the specified position and dimensions.");
            }
        }


        #endregion

        #region BaseSettingsEditor Methods

        /// <summary>
        /// The items' Data values are the WindowState values that cboAction_SelectedItemChanged
        /// casts back and SettingsToGui selects by.
        /// </summary>
        public override void PopulateOptions()
        {
            // All items are added inside the lock, which is released when the using block ends.
            using (this.cboAction.EditingLock(true))
            {
                // The blank 16x16 image gives the "None" entry an image like the "Minimise" entry
                // has.
                var cleanImg = IconographyCache.GetBlankImage(16, 16);

                this.cboAction.Items.Add("None", null, null, WindowState.NoAction, cleanImg);

                this.cboAction.Items.Add(new ComboBoxExItemSeparator("Main Window"));
                this.cboAction.Items.Add("Minimise", null, null, WindowState.MinimiseWindow, IconographyCache.GetImage("DoorExit", 16, 16, true));
                this.cboAction.Items.Add("Maximise", null, null, WindowState.MaximiseWindow);

                this.cboAction.Items.Add("Position", null, null, WindowState.PositionWindow);
            }
        }

        /// <summary>
        /// Loads the stored settings into the controls; the combo box must already be populated, or
        /// SelectItemByData has no matching item to select.
        /// </summary>
        public override void SettingsToGui()
		{
            this.cboAction.SelectItemByData(this.settings.ActionToPerform);
            this.txtWindow.Text = this.settings.WindowTitle;

            // When no location or size is stored, the boxes keep their current values, which start
            // as 0,0 and 700 by 500.
            if (this.settings.Position_Location.HasValue)
            {
                this.numPosition_Left.Value = this.settings.Position_Location.Value.X;
                this.numPosition_Top.Value = this.settings.Position_Location.Value.Y;
            }

            if (this.settings.Position_Size.HasValue)
            {
                this.numPosition_Width.Value = this.settings.Position_Size.Value.Width;
                this.numPosition_Height.Value = this.settings.Position_Size.Value.Height;
            }
        }

        #endregion
    }
}
