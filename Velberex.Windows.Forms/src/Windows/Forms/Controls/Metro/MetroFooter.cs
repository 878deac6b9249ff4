namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;

/// <summary>
///     Represents the footer of a Metro dialog: a band along the bottom with an okay and a cancel
///     button at the right. A button whose text is empty is hidden.
/// </summary>
[DefaultEvent("OkayClicked")]
[ToolboxBitmap(typeof(MetroFooter), @"ToolboxBitmaps.MetroFooter.png")]
public class MetroFooter : UserControl
{
    /// <summary>
    ///     The space between the buttons, and between the last button and the right edge.
    /// </summary>
    private const int BUTTON_SPACING = 8;

    private const int EDGE_MARGIN = 12;

    public MetroButton cmdOkay;
    public MetroButton cmdCancel;
    private IContainer components;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroFooter" /> class.
    /// </summary>
    public MetroFooter()
    {
        InitializeComponent();

        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        RepositionButtons();

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    #region Events

    /// <summary>
    ///     Occurs when the okay button is clicked.
    /// </summary>
    [Category("Action")]
    [Description("Occurs when the okay button is clicked.")]
    public event EventHandler OkayClicked;

    protected virtual void OnOkayClicked()
    {
        OkayClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    ///     Occurs when the cancel button is clicked.
    /// </summary>
    [Category("Action")]
    [Description("Occurs when the cancel button is clicked.")]
    public event EventHandler CancelClicked;

    protected virtual void OnCancelClicked()
    {
        CancelClicked?.Invoke(this, EventArgs.Empty);
    }

    #endregion Events

    #region Properties

    /// <summary>
    ///     The text of the okay button; an empty text hides the button.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("&ok")]
    [Description("The text of the okay button; an empty text hides the button.")]
    public string ButtonOkText
    {
        get => cmdOkay.Text;
        set
        {
            cmdOkay.Text = value;
            RepositionButtons();
        }
    }

    /// <summary>
    ///     The text of the cancel button; an empty text hides the button.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("&cancel")]
    [Description("The text of the cancel button; an empty text hides the button.")]
    public string ButtonCancelText
    {
        get => cmdCancel.Text;
        set
        {
            cmdCancel.Text = value;
            RepositionButtons();
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the footer uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    #endregion Properties

    #region Overrides

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        RepositionButtons();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        BaseMetroTheme theme = MetroDesignManager.Theme;
        bool deactivated = UseDeactivatedStyle;

        // A band a shade darker than the window, under a line in the border colour.
        Color back = theme == null ? SystemColors.Control : deactivated ? theme.DeactivatedWindow.Dark1 : theme.Window.Dark1;
        Color line = theme == null ? SystemColors.ControlDark : deactivated ? theme.DeactivatedWindowBorder.BackColor : theme.WindowBorder.BackColor;

        using (var brush = new SolidBrush(back))
        {
            e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        using (var pen = new Pen(line))
        {
            e.Graphics.DrawLine(pen, 0, 0, Width, 0);
        }

        base.OnPaint(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion Overrides

    /// <summary>
    ///     Lines the shown buttons up at the right, cancel rightmost, centred on the band's height.
    /// </summary>
    private void RepositionButtons()
    {
        cmdOkay.Visible = cmdOkay.Text.Populated();
        cmdCancel.Visible = cmdCancel.Text.Populated();

        int right = Width - EDGE_MARGIN;
        foreach (MetroButton button in new[] { cmdCancel, cmdOkay })
        {
            if (!button.Visible)
                continue;

            button.Location = new Point(right - button.Width, (Height - button.Height) / 2);
            right = button.Left - BUTTON_SPACING;
        }
    }

    private void cmdOkay_Click(object sender, EventArgs e) => OnOkayClicked();

    private void cmdCancel_Click(object sender, EventArgs e) => OnCancelClicked();

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e) => Invalidate();

    #region Component Designer generated code

    private void InitializeComponent()
    {
        components = new Container();
        cmdOkay = new MetroButton();
        cmdCancel = new MetroButton();
        SuspendLayout();
        // 
        // cmdOkay
        // 
        cmdOkay.Name = "cmdOkay";
        cmdOkay.Size = new Size(75, 23);
        cmdOkay.TabIndex = 0;
        cmdOkay.Text = "&ok";
        cmdOkay.Click += cmdOkay_Click;
        // 
        // cmdCancel
        // 
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new Size(75, 23);
        cmdCancel.TabIndex = 1;
        cmdCancel.Text = "&cancel";
        cmdCancel.Click += cmdCancel_Click;
        // 
        // MetroFooter
        // 
        Controls.Add(cmdOkay);
        Controls.Add(cmdCancel);
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = "MetroFooter";
        Size = new Size(400, 40);
        ResumeLayout(false);
    }

    #endregion
}
