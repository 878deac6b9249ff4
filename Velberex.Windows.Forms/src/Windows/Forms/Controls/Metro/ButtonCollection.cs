using System;
using System.Collections.ObjectModel;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// The buttons of a <see cref="WindowButtons"/> strip, in right-to-left order. Every change to
    /// the collection raises CollectionChanged, which the strip answers with a new layout; a
    /// button that is shown or hidden lays the strip out again too, and a button that is checked,
    /// enabled or disabled repaints it.
    /// </summary>
    public class ButtonCollection : ObservableCollection<WindowButtonBase>
    {
        private readonly WindowButtons owner;

        public ButtonCollection(WindowButtons owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, WindowButtonBase item)
        {
            Attach(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, WindowButtonBase item)
        {
            Detach(this[index]);
            Attach(item);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (WindowButtonBase button in this)
            {
                Detach(button);
            }

            base.ClearItems();
        }

        private void Attach(WindowButtonBase button)
        {
            if (button == null)
                throw new ArgumentNullException(nameof(button));

            button.Parent = owner;
            button.VisibleChanged += Button_LayoutChanged;
            button.CheckedChanged += Button_AppearanceChanged;
            button.EnabledChanged += Button_AppearanceChanged;
        }

        private void Detach(WindowButtonBase button)
        {
            button.VisibleChanged -= Button_LayoutChanged;
            button.CheckedChanged -= Button_AppearanceChanged;
            button.EnabledChanged -= Button_AppearanceChanged;

            if (button.Parent == owner)
                button.Parent = null;
        }

        private void Button_LayoutChanged(object sender, EventArgs e) => owner.RecalculateButtons();

        private void Button_AppearanceChanged(object sender, EventArgs e) => owner.Invalidate();
    }
}
