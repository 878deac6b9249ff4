/*
 * Holds one tab of the editor layout. Its category groups are kept twice: in a dictionary keyed by
 * name and in a list that carries display order. AddItem files items into groups by category,
 * creating each group on first use with options from the class-level CategoryOptionsAttribute
 * entries. Sort orders the groups, then has each group order its items. Destroy tears the groups
 * down and disposes the tab's control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Velberex
{
    /// Represents a tab within the object structure
    public class ObjectStructureTab
    {
        /// <summary>
        /// Groups are destroyed before the tab page control is disposed. An ObjectDisposedException
        /// from Dispose is swallowed so teardown continues. In that case TabPageControl keeps its
        /// reference, because the assignment after Dispose is skipped.
        /// </summary>
        public void Destroy()
        {
            if (GroupsList != null)
            {
                foreach (var group in GroupsList)
                {
                    group.Destroy();
                }

                GroupsList = null;
                Groups = null;
            }
            
            if (TabPageControl != null)
            {
                try
                {
                    TabPageControl.Dispose();
                    TabPageControl = null;
                }
                catch (ObjectDisposedException)
                {

                }
            }
        }

        /// <summary>
        /// Needs Groups to be non-null, which no longer holds after Destroy.
        /// </summary>
        internal void AddItem(ObjectStructureItem item, AttributesHelperCollection lastClassAttributes)
        {
            if (!Groups.ContainsKey(item.Category))
            {
                ObjectStructureGrouping group = new ObjectStructureGrouping();
                group.GroupName = item.Category;

                List<CategoryOptionsAttribute> groupsOptions = lastClassAttributes.GetAttributes<CategoryOptionsAttribute>();

                bool foundGroup = false;

                // If several options match the category, the last one wins.
                foreach (var groupOption in groupsOptions)
                {
                    if (groupOption.Category == item.Category)
                    {
                        group.SortOrder = groupOption.SortOrder;
                        group.ShowGroupBox = groupOption.ShowGroupBox;

                        foundGroup = true;
                    }
                }

                // A category with no matching option gets a group box, unless it is "default". The
                // "default" category then keeps ShowGroupBox at its initial value.
                if (!foundGroup && group.GroupName != "default")
                {
                    group.ShowGroupBox = true;
                }

                GroupsList.Add(group);
                Groups.Add(group.GroupName, group);
            }

            Groups[item.Category].Items.Add(item);
        }

        /// <summary>
        /// Groups are sorted by name or by SortOrder. Then each group sorts its own items with the
        /// field flag.
        /// </summary>
        public void Sort(bool groupsAlphabetic, bool fieldsAlphabetic)
        {
            if (groupsAlphabetic)
            {
                GroupsList.Sort((a, b) => { return a.GroupName.CompareTo(b.GroupName); });
            }
            else
            {
                GroupsList.Sort((a, b) => { return a.SortOrder.CompareTo(b.SortOrder); });
            }

            foreach(var pair in Groups)
            {
                pair.Value.Sort(fieldsAlphabetic);
            }
        }

        /// <summary>
        /// Both collections hold the same group objects. The dictionary serves lookup by category;
        /// the list carries display order.
        /// </summary>
        public Dictionary<string, ObjectStructureGrouping> Groups = new Dictionary<string, ObjectStructureGrouping>();
        public List<ObjectStructureGrouping> GroupsList = new List<ObjectStructureGrouping>();

        public string TabName;
        public int SortOrder;
        public IDisposable TabPageControl;
        public int MaxLabelWidth;
        public TabOptionsAttribute Options;
    }
}
