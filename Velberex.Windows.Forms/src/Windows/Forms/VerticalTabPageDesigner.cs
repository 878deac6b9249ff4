namespace Velberex.Windows.Forms
{
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Lets a <see cref="VerticalTabPage"/> hold controls in the designer, and only within a
    /// <see cref="VerticalTabControl"/>.
    /// </summary>
    public class VerticalTabPageDesigner : ScrollableControlDesigner
    {
        public override bool CanBeParentedTo(IDesigner parentDesigner)
        {
            return parentDesigner?.Component is VerticalTabControl;
        }
    }
}
