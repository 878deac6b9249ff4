/*
 * Abstract base for combo box items: each subclass paints its entry in the drop-down list (Draw),
 * paints the closed control's display when it is the current item (DrawSelectedItem), and returns
 * its row height (Measure), and each receives the owning MetroComboBox. Key and Data hold a lookup
 * key and a payload, and DrawItemBackground fills the row bounds for subclasses to paint over.
 */
namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.Diagnostics;

[DebuggerDisplay("Key: {Key}, Data: {Data.ToString()}")]
public abstract class ComboBoxBaseItem
{
    #region Methods

    public abstract void Draw(DrawItemEventArgs e, MetroComboBox comboBox);

    public abstract void DrawSelectedItem(PaintEventArgs e, MetroComboBox comboBox);

    public abstract int Measure(MeasureItemEventArgs e, MetroComboBox comboBox);

    #endregion Methods

    #region Constructors

    public ComboBoxBaseItem()
    {
    }

    #endregion Constructors

    #region Properties

    public object Data { get; set; }

    public string Key { get; set; }

    #endregion Properties

    #region Internal Methods

    /// <summary>
    /// The selected state uses the theme accent in the modern render style (the system theme while
    /// none is set) and system colours otherwise.
    /// </summary>
    public void DrawItemBackground(DrawItemEventArgs e)
    {
        Brush backBrush;

        // A null framework instance makes this comparison false, so the system-brush branch is
        // used.
        if (WindowsFramework.Instance?.Options.RenderStyle == RenderStyle.Modern)
        {
            BaseMetroTheme theme = MetroDesignManager.ThemeOrSystem;
            // State is a flag set that can combine Selected with others such as Focus, so the
            // Selected bit is masked out rather than compared for equality.
            backBrush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? theme.Accent.Light7.ToBrush() : theme.Window.BackBrush;
        }
        else
        {
            backBrush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemBrushes.Control : SystemBrushes.Window;
        }

        e.Graphics.FillRectangle(backBrush, e.Bounds);
    }

    #endregion Internal Methods
}
