/*
 * List row for an event, set once through the init-only BaseEvent property. It shows the
 * configured name when populated and the event's Name otherwise, and Checked reflects
 * Config.Enabled.
 */
using Velberex;
using NT.Core.Events;
using System.Windows.Forms;

namespace NT.Forms.ListViewItems
{
    public class EventListViewItem : ListViewItem
    {
        private BaseEvent baseEvent;

        public EventListViewItem(BaseEvent baseEvent)
        {
            this.BaseEvent = baseEvent;
        }

        public BaseEvent BaseEvent
        {
            get => this.baseEvent;

            init
            {
                this.baseEvent = value;

                bool valid = value != null;
                if (valid)
                {
                    base.Text = value.Config.Name.Populated() ? value.Config.Name : value.Name;
                }
                else
                {
                    base.Text = "- untitled -";
                }

                // The valid test short-circuits, so a null event is left unchecked without
                // touching Config.
                this.Checked = valid && (value.Config.Enabled == true);
            }
        }
    }
}
