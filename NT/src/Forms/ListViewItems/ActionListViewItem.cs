/*
 * List row for an action. Its text is the action's configured name, or the action's Name when that
 * is not populated, and its check box mirrors whether the action is enabled.
 */
using Velberex;
using NT.Core.Actions;
using System.Windows.Forms;

namespace NT.Forms.ListViewItems
{
    public class ActionListViewItem : ListViewItem
    {
        private BaseAction action;

        public ActionListViewItem(BaseAction action)
        {
            this.Action = action;
        }

        public BaseAction Action
        {
            get => this.action;

            init
            {
                this.action = value;

                bool valid = value != null;
                if (valid)
                {
                    base.Text = value.Config.Name.Populated() ? value.Config.Name : value.Name;
                }
                else
                {
                    // A null action gets placeholder text and an unchecked row.
                    base.Text = "- untitled -";
                }

                this.Checked = valid && (value.Config.Enabled);
            }
        }
    }
}
