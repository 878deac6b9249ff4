/*
 * Gives the vertical tab control its design-time behavior: it accepts only tab pages and their
 * designers as children, and it offers a verb that adds a new page inside one designer
 * transaction. Mouse clicks on the tab strip are passed to the control. The grid is hidden while
 * adornments paint.
 */
namespace Velberex.Windows.Forms
{
    using System;
    using System.Text.Json.Serialization;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class VerticalTabControlDesigner : ParentControlDesigner
    {

        /// <summary>
        /// Cleared only while OnPaintAdornments runs; DrawGrid combines it with the base setting.
        /// </summary>
        bool displayGrid = true;

        protected override bool DrawGrid
        {
            get
            {
                return base.DrawGrid && displayGrid;
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {

                // A new collection is built on every read of this property.
                var _verbs = new DesignerVerbCollection();

                var _v = new DesignerVerb("Add Tab Page", new EventHandler(AddNewPage));
                _verbs.Add(_v);

                return _verbs;
            }
        }

        public override bool CanParent(Control control)
        {
            if (control is VerticalTabPage)
                return true;
            else
                return false;
        }

        public override bool CanParent(ControlDesigner controlDesigner)
        {
            return (controlDesigner is VerticalTabPageDesigner);
        }

        private void AddNewPage(object sender, EventArgs e)
        {

            VerticalTabControl mm_menu = (Control as VerticalTabControl);
        
            IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
            IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            // The transaction groups the page creation and the collection changes so they commit
            // together.
            DesignerTransaction dt = host.CreateTransaction("Add Tab Page");


            VerticalTabPage mm_item = (VerticalTabPage)host.CreateComponent(typeof(VerticalTabPage));
#pragma warning disable CS0618 // Type or member is obsolete
            // Changing and changed notifications bracket the edit so the designer host records the
            // change to the control.
            cs.OnComponentChanging(mm_menu, null);
            mm_menu.TabPages.Add(mm_item);
            mm_menu.Controls.Add(mm_item);
            cs.OnComponentChanged(mm_menu, null, null, null);
#pragma warning restore CS0618 // Type or member is obsolete
            dt.Commit();
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {


            displayGrid = false;
            // The base paints its adornments while DrawGrid reports false, then the flag is
            // restored.
            base.OnPaintAdornments(pe);
            displayGrid = true;

        }

        protected override bool GetHitTest(Point point)
        {

            VerticalTabControl mm_menu = Control as VerticalTabControl;
            // The point arrives in screen coordinates and is converted to the tab strip's client
            // coordinates; returning true sends the click to the control instead of the designer.
            if (mm_menu.tabs.ClientRectangle.Contains(mm_menu.tabs.PointToClient(point)))
                return true;
            else
            {
                return false;
            }
        }

       

    }

}
