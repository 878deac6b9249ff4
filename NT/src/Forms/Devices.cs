/*
 * Edits the device list held in Program.App.Settings.Devices.List, with one list view item per
 * Device and its Tag pointing back at that Device. Selecting an item assigns SelectedDevice, which
 * copies the device's fields into the property text boxes; the TextChanged and ItemChecked
 * handlers then write user edits straight back into that Device. The userFired flag separates
 * programmatic updates from user edits, so filling the boxes never writes back into a device.
 * Adding or removing changes the settings list and the list view together. The Close button
 * refreshes the main form's MAC IDs and raises the device list changed event.
 */
using Velberex;
using Velberex.Windows.Forms;
using NT.Common;
using NT.Core;
using NT.Settings;
using System.ComponentModel;

namespace NT.Forms
{
    /// <summary>
    /// The <see cref="Form">Form</see> class that represents the Devices interface.
    /// </summary>
    /// <seealso cref="Velberex.Windows.Forms.MaterialForm"/>
    internal partial class Devices
        : MaterialForm
    {
        #region Private Fields

        /// <summary>
        /// False while controls are set from code, so change handlers skip writing back. It starts
        /// false so check events raised while Load fills the list are ignored.
        /// </summary>
        private bool userFired = false;
        private Device? selectedDevice = null;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Devices"/> class.
        /// </summary>
        public Devices()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Properties

        private Device? SelectedDevice
        {
            get => selectedDevice;
            set
            {
                selectedDevice = value;

                bool enabled = selectedDevice != null;
                // Suppresses the TextChanged handlers; otherwise each assignment below would write
                // the old field values back, or write empty strings into the device when clearing.
                userFired = false;
                txtProperties_Name.Text = enabled ? selectedDevice!.Name : "";
                txtProperties_MacId.Text = enabled ? selectedDevice!.MacId : "";
                txtProperties_Ip.Text = enabled ? selectedDevice!.IpAddress : "";
                txtProperties_Notes.Text = enabled ? selectedDevice!.Notes : "";
                userFired = true;

                // The panels are toggled only when the state changes, so moving between two
                // devices leaves the layout alone.
                if (panelDevice.Visible != enabled)
                {
                    panelDevice.Enabled = enabled;
                    panelDevice.Visible = enabled;
                    panelNoSelectedAction.Visible = !enabled;
                }

                tbrDevices_Remove.Enabled = enabled;
            }
        }

        #endregion

        #region Events

        #region Form

        private void Devices_Load(object sender, EventArgs e)
        {
            if (Common.Forms.MainForm.IsAvailable())
            {
                Common.Forms.MainForm!.mnuTools_Devices.Checked = true;
            }

            // The Escape/cancel button becomes the footer's OK button, so cancelling behaves like
            // Close.
            CancelButton = footer.OKButton;

            txtProperties_MacId.PlaceholderText = "aa:bb:cc:dd:ee:ff";

            PopulateDevices();

            // Enabled only after the list is filled, so that filling it does not change any
            // device's Enabled value.
            userFired = true;
            lvwDevices.SelectFirstItem(true);
        }

        private void Devices_ApplyMetrics(object sender, ApplyMetricsEventArgs e)
        {

        }

        private void Devices_StoreMetrics(object sender, StoreMetricsEventArgs e)
        {

        }

        private void Devices_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Program.App.Paths.Documentation_Devices.OpenInBrowser();
        }

        private void Devices_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the owner is closing, the main form's menu and DevicesForm reference are left
            // untouched.
            if ((e.CloseReason != CloseReason.FormOwnerClosing)
                && Common.Forms.MainForm.IsAvailable())
            {
                Common.Forms.MainForm!.mnuTools_Devices.Checked = false;
                Common.Forms.DevicesForm = null;
            }
        }

        #endregion

        #region tbrDevices_Items

        private void tbrDevices_Add_Click(object sender, EventArgs e)
        {
            Device device = new();
            // The item is added to the view before the device joins the settings list, and the
            // name box is focused so the new device can be named at once.
            PopulateDevice(device).Select(true);
            Program.App.Settings.Devices.List.Add(device);
            txtProperties_Name.Focus();
            txtProperties_Name.SelectAll();
        }

        private void tbrDevices_Remove_Click(object sender, EventArgs e)
        {
            using (lvwDevices.EditingLock())
            {
                // Walks backwards over the items and removes each selected item's Device from the
                // settings list before the list view items themselves are removed.
                for (int i = lvwDevices.Items.Count - 1; i > -1; i--)
                {
                    ListViewItem item = lvwDevices.Items[i];
                    if (item.Selected)
                    {
                        Program.App.Settings.Devices.List.Remove((Device)item.Tag!);
                    }
                }
                lvwDevices.RemoveSelectedItemsSelectNext();
            }
        }

        #endregion

        #region Devices_Items

        private void lvwDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedDevice = lvwDevices.SelectedItems.Count > 0 ? (Device)lvwDevices.SelectedItems[0].Tag! : null;
        }

        private void lvwDevices_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Check changes made from code, or with no item, do not alter the device.
            if ((!userFired) || (e.Item == null))
                return;
            ((Device)e.Item.Tag!).Enabled = e.Item.Checked;
        }

        #endregion

        #region Properties_Items

        private void ctxProperties_MacId_Codes_Code_Click(object sender, EventArgs e)
        {
            if ((sender == null)
                || !(sender is ToolStripMenuItemEx item))
            {
                return;
            }

            // The tag holds the text to insert, such as ".*" for Match All or ":" for Delimiter.
            // Assigning SelectedText replaces any selection, or inserts at the caret.
            string tag = (string)item.Tag!;
            if (!tag.Populated())
            {
                return;
            }

            txtProperties_MacId.SelectedText = tag;
        }

        private void txtProperties_Name_TextChanged(object sender, EventArgs e)
        {
            if ((!userFired) || (SelectedDevice == null))
                return;

            SelectedDevice.Name = txtProperties_Name.Text;
        }

        private void txtProperties_MacId_TextChanged(object sender, EventArgs e)
        {
            if ((!userFired) || (SelectedDevice == null))
                return;

            SelectedDevice.MacId = txtProperties_MacId.Text;
        }

        private void txtProperties_Ip_TextChanged(object sender, EventArgs e)
        {
            if ((!userFired) || (SelectedDevice == null))
                return;

            SelectedDevice.IpAddress = txtProperties_Ip.Text;
        }

        private void txtProperties_Notes_TextChanged(object sender, EventArgs e)
        {
            if ((!userFired) || (SelectedDevice == null))
                return;

            SelectedDevice.Notes = txtProperties_Notes.Text;
        }

        #endregion

        private void footer_OkClicked(object sender, EventArgs e)
        {
            if (Common.Forms.MainForm.IsAvailable())
                Common.Forms.MainForm!.UpdateDeviceMacIds();            

            // Other listeners are told about the edits only here, not on each keystroke.
            Program.App.Settings.Devices.RaiseDeviceListChangedEvent();

            Common.Forms.DevicesForm = null;
            Close();
        }

        #endregion

        #region Private Methods

        private void PopulateDevices()
        {
            // All devices are added inside one editing lock rather than one item at a time.
            using (lvwDevices.EditingLock(true))
            {
                foreach (Device device in Program.App.Settings.Devices.List)
                {
                    PopulateDevice(device);
                }
            }
        }

        private ListViewItem PopulateDevice(Device device)
        {
            // Each Device builds its own list view item, which this form then adds and returns.
            device.InitializeListViewItem();
            lvwDevices.Items.Add(device.ListViewItem!);
            return device.ListViewItem!;
        }

        #endregion
    }
}
