/*
 * List view item base that adds a designer-visible flag recording whether the item is currently in
 * the middle of being renamed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class BaseListViewItem : ListViewItem
    {
        [Browsable(true), DefaultValue(false), Category("Behavior"), Description("Whether the item is currently being renamed within the DirectoryListView.")]
        public bool IsBeingRenamed { get; set; } 
    }

}
