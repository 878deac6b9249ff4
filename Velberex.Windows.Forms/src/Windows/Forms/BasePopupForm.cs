/*
 * A borderless popup window that closes itself when Escape is pressed or when it loses activation,
 * and in the latter case also sets DialogResult to Cancel. ShowPopup places it at a given point,
 * or at the cursor offset by LocationPadding, runs EnsureOnScreen, and then shows it modelessly
 * with an optional owner.
 */
using System.ComponentModel;

namespace Velberex.Windows.Forms;

public partial class BasePopupForm : Form {
    [Browsable(true)]
    [DefaultValue(typeof(Point), "20,0")]
    [Category("Appearance")]
    [Description("The padding to add to the popup's opening position when opened at the cursor's position. Default: 20, 0")]
    public Point LocationPadding { get; set; } = new Point(20, 0);

    public BasePopupForm() {
        InitializeComponent();
    }

    protected override CreateParams CreateParams {
        get {
            var cp = base.CreateParams;
            cp.ClassStyle |= 0x20000; // turn on shadow
            return cp;
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
        if (keyData == Keys.Escape) {
            Close();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
        base.OnPaintBackground(e);
        // The size is reduced by one because DrawRectangle's outline reaches one pixel past the
        // given width and height, so this keeps the right and bottom edges visible.
        e.Graphics.DrawRectangle(SystemPens.ActiveBorder, new(0, 0, Width - 1, Height - 1));
    }

    private void basePopupForm_Load(object sender, EventArgs e) {

    }

    private void basePopupForm_Deactivate(object sender, EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    public void ShowPopup(Point location, IWin32Window? owner = null) {
        Location = location;
        this.EnsureOnScreen();
        Show(owner);
    }
    /// <summary>
    /// For example, with the cursor at (100,200) and the default padding of (20,0), the popup opens
    /// at (120,200).
    /// </summary>
    public void ShowPopup(IWin32Window owner) => ShowPopup(new(Cursor.Position.X + LocationPadding.X, Cursor.Position.Y + LocationPadding.Y), owner);
    public void ShowPopup() => ShowPopup(new Point(Cursor.Position.X + LocationPadding.X, Cursor.Position.Y + LocationPadding.Y));
}
