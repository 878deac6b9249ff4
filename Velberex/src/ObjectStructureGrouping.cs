using System;
using System.Collections.Generic;

namespace Velberex
{
    /// Represents a group (category) of items within an object structure tab
    public class ObjectStructureGrouping
    {
        /// <summary>
        /// Destroys the items and then disposes the group box; a box already disposed is ignored.
        /// </summary>
        public void Destroy()
        {
            foreach (var item in Items)
            {
                item.Destroy();
            }

            Items.Clear();

            try
            {
                GroupBoxControl?.Dispose();
            }
            catch (ObjectDisposedException)
            {

            }

            GroupBoxControl = null;
        }

        /// <summary>
        /// Orders the items by display name or by SortOrder.
        /// </summary>
        public void Sort(bool alphabetic)
        {
            if (alphabetic)
            {
                Items.Sort((a, b) => { return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCulture); });
            }
            else
            {
                Items.Sort((a, b) => { return a.SortOrder.CompareTo(b.SortOrder); });
            }
        }

        public List<ObjectStructureItem> Items = new List<ObjectStructureItem>();

        public string GroupName;
        public int SortOrder;
        public bool ShowGroupBox;
        public IDisposable GroupBoxControl;
    }
}
