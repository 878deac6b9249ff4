namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;

/// <summary>
///     Represents a tab control whose tab strip is a band of a theme colour, with the selected tab
///     underlined in the accent. The band can sit under a <see cref="MetroForm" />'s window
///     buttons, which then take its colour.
/// </summary>
[ToolboxBitmap(typeof(MetroTabControl), @"ToolboxBitmaps.MetroTabControl.png")]
public class MetroTabControl : TabControl
{
    /// <summary>
    ///     The thickness of the line under the selected tab.
    /// </summary>
    private const int SELECTION_LINE = 3;

    private MetroColor _HeaderColorTheme = MetroColor.AccentLight8;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroTabControl" /> class.
    /// </summary>
    public MetroTabControl()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    /// <summary>
    ///     The theme colour of the tab strip.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroColor.AccentLight8)]
    [Description("The theme colour of the tab strip.")]
    public MetroColor HeaderColorTheme
    {
        get => _HeaderColorTheme;
        set
        {
            if (_HeaderColorTheme != value)
            {
                _HeaderColorTheme = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the tab control uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        BaseMetroTheme theme = MetroDesignManager.Theme;
        bool deactivated = UseDeactivatedStyle;
        Graphics g = e.Graphics;

        Color header = theme == null ? SystemColors.ControlLight : deactivated ? theme.DeactivatedAccent.Light8 : theme.GetColor(this, _HeaderColorTheme);
        Color page = theme == null ? SystemColors.Window : deactivated ? theme.DeactivatedWindow.BackColor : theme.Window.BackColor;
        Color selection = theme == null ? SystemColors.Highlight : deactivated ? theme.DeactivatedAccent.BackColor : theme.Accent.BackColor;
        Color text = theme == null ? SystemColors.ControlText : deactivated ? theme.DeactivatedControlText.BackColor : theme.ControlText.BackColor;
        Color selectedText = theme == null ? SystemColors.HotTrack : deactivated ? theme.DeactivatedControlText.BackColor : theme.Accent.Dark2;

        // The strip runs from the top to where the pages begin.
        int stripHeight = TabCount > 0 ? GetTabRect(0).Bottom : ItemSize.Height;
        g.Clear(page);

        using (var brush = new SolidBrush(header))
        {
            g.FillRectangle(brush, 0, 0, Width, stripHeight);
        }

        for (int i = 0; i < TabCount; i++)
        {
            Rectangle tab = GetTabRect(i);
            bool selected = i == SelectedIndex;

            if (selected)
            {
                using var brush = new SolidBrush(selection);
                g.FillRectangle(brush, tab.Left, tab.Bottom - SELECTION_LINE, tab.Width, SELECTION_LINE);
            }

            TextRenderer.DrawText(g, TabPages[i].Text, Font, tab, selected ? selectedText : text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | (ShowKeyboardCues ? 0 : TextFormatFlags.HidePrefix));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
        }

        base.Dispose(disposing);
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e) => Invalidate();
}
