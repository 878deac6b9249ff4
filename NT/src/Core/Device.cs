/*
 * Describes a network device by name, MAC ID, IP address and notes, and can own the ListViewItem
 * that displays it. InitializeListViewItem creates that item once. After that, only changes to
 * Name are pushed to the item's text.
 */
using Velberex;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace NT.Core
{
    [DebuggerDisplay("Name: {Name}, IP: {IpAddress}, Mac ID: {MacId}")]
    public class Device
    {
        public const string MAC_ID_EXAMPLE = "aa:bb:cc:dd:ee:ff";

        private string name;
        private bool enabled = true;

        public Device()
        {
            // serialization initializer
        }

        [DefaultValue(null)]
        public string Name
        {
            get => name;
            set
            {
                // The field is set first so that GetName below already sees the new name.
                name = value;

                // Try and update the ListViewItem if the Device is "alive"
                if (ListViewItem.IsAvailable())
                {
                    ListViewItem.Text = GetName() ?? "- untitled -";
                }
            }
        }

        [DefaultValue(null)]
        public string MacId { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [CategoryAttribute("")]
        [DescriptionAttribute("The IP address for the Device. Optional.")]
        public string IpAddress { get; set; }

        [Browsable(true)]
        [DefaultValue(null)]
        [CategoryAttribute("")]
        [DescriptionAttribute("Any optional notes for the Device.")]
        public string Notes { get; set; }

        [DefaultValue(true)]
        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        [Velberex.Ignore]
        internal ListViewItem ListViewItem { get; set; }

        /// <summary>
        /// Falls back from Name to MacId. With Name not populated and MacId set, it yields the MAC
        /// ID. With neither set, it yields null, which callers replace with "- untitled -".
        /// </summary>
        internal string GetName() =>
            (Name.Populated()) ? Name :
            (MacId.Populated()) ? MacId :
            null;

        /// <summary>
        /// Returns the existing item if there is one. Tag points back to this device, and Checked
        /// copies Enabled only when the item is created.
        /// </summary>
        internal ListViewItem InitializeListViewItem()
        {
            if (ListViewItem is not null)
                return ListViewItem;

            this.ListViewItem = new ListViewItem(text: GetName() ?? "- untitled -")
            {
                Checked = this.Enabled,
                Tag = this,
            };

            return this.ListViewItem;
        }
    }
}
