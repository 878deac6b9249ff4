using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

public abstract class MenuItem
{
    /// <summary>
    /// The key/identifier of this MenuItem; your custom subclass must override Identifier; e.g., "Application.Diagnostics", "NotificationPanel.ClearAll", "Application.WindowPlacement.SnapWindowTopLeft", etc.
    /// </summary>
    public abstract string Identifier { get; }

    /// <summary>
    /// The text that is displayed; your custom subclass must override Name; e.g., "Diagnostics", etc.
    /// </summary>
    public abstract string Name { get; }

    /// <summary>
    /// The description of this command; your custom subclass must override Description; e.g., "Do this with the thing", etc.
    /// </summary>
    public abstract string Description { get; }

    /// <summary>
    /// Order of this item inside its group; MenuSortOrder and GroupNameSortOrder order the menu and
    /// the group.
    /// </summary>
    public abstract int SortOrder { get; }

    public int MenuSortOrder { get; set; } = -1;

    public abstract string Menu { get; }

    public virtual ImageRef Image { get; }

    public abstract Keys DefaultShortcut { get; }

    /// <summary>
    /// Changes are copied to the ToolStripMenuItem once it exists and are kept in fields so
    /// CreateItem can use them if it runs later.
    /// </summary>
    public Keys Shortcut
    {
        get => _Shortcut;
        set
        {
            if (this.Item != null) { this.Item.ShortcutKeys = value; }
            _Shortcut = value;
        }
    }
    private Keys _Shortcut;

    public string Text
    {
        get
        {
            if (this.Item != null)
            {
                return this.Item.Text;
            }
            // Before the item exists, a Text that has been set is returned, else Name, as
            // CreateItem uses them.
            return this._Text.IfNotPopulated(this.Name);
        }
        set
        {
            if (this.Item != null) { this.Item.Text = value; }
            _Text = value;
        }
    }
    private string? _Text;

    public ToolStripMenuItem? Item { get; private set; }

    public bool Visible
    {
        get => _Visible;
        set
        {
            if (_Visible != value)
            {
                if (this.Item != null) { this.Item.Visible = value; }
                _Visible = value;
            }
        }
    }
    private bool _Visible = true;

    public bool Enabled
    {
        get => _Enabled;
        set
        {
            if (_Enabled != value)
            {
                if (this.Item != null) { this.Item.Enabled = value; }
                _Enabled = value;
            }
        }
    }
    private bool _Enabled = true;

    public abstract string GroupName { get; }

    public abstract int GroupNameSortOrder { get; }

    public IWindowsFramework Framework { get; internal set; }

    public abstract void Clicked();


    internal ToolStripMenuItem Create()
    {
        // Creates the ToolStripMenuItem at most once and reuses it on later calls.
        return this.Item ?? (Item = CreateItem());
    }

    private ToolStripMenuItem CreateItem()
    {
        // Framework is assigned only here, so it stays unset until the item is first created.
        this.Framework = WindowsFramework.Instance;
        // The stored text is used when populated, otherwise Name; an empty Image gives no picture.
        ToolStripMenuItem item = new ToolStripMenuItem(this._Text.IfNotPopulated(this.Name), this.Image.IsEmpty ? null : (Image?)this.Image, (se, ev) => this.Clicked(), this._Shortcut);
        item.Name = this.Identifier;
        item.Visible = this._Visible;
        item.Enabled = this._Enabled;
        return item;
    }
}
