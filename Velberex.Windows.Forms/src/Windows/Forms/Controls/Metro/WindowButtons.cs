/*
 * Hosts an ordered collection of owner-drawn window buttons, lays them out from the right edge
 * leftwards, and routes mouse input to them by hit-testing each button's rectangle. Changes to the
 * collection, resizes and handle creation all lead to RecalculateButtons, which places the
 * buttons, can size the control to fit, and asks a parent MetroForm to relayout. Mouse handlers
 * move buttons between the Normal, Hover and Pressed states and repaint. OnPaint draws only
 * visible buttons. The control subscribes to its MetroForm's activation events so that it repaints
 * when the deactivated style switches.
 */
using Velberex.Windows.Forms.Metro;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Container = System.ComponentModel.Container;

namespace Velberex.Windows.Forms.Controls.Metro;

[ToolboxBitmap(typeof(WindowButtons), "ToolboxBitmaps.WindowButtons.png")]
public partial class WindowButtons : UserControl, IDisposable
{
    /// <summary>
    /// Records whether the Activated and Deactivate handlers are attached, so that they are added
    /// only once and removed only when they were added.
    /// </summary>
    private bool gotParentMetroForm;

    public WindowButtons()
    {
        InitializeComponent();

        SetStyle(ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.SupportsTransparentBackColor |
                 ControlStyles.UserPaint |
                 ControlStyles.ResizeRedraw, true);

        Buttons = new ButtonCollection(this);
        Buttons.CollectionChanged += Buttons_CollectionChanged;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ButtonCollection Buttons { get; }

    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Determines whether the control automatically sizes its width to its containing controls.")]
    public event EventHandler AutoSizeChanged;
    protected virtual void OnAutoSizeChanged() => AutoSizeChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Defaults to true; turning it on triggers a relayout, while turning it off leaves the current
    /// size unchanged.
    /// </summary>
    private bool _AutoSize = true;
    /// <inheritdoc />
    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Determines whether the control automatically sizes its width to its containing controls.")]
    public override bool AutoSize
    {
        get => _AutoSize;
        set
        {
            if (_AutoSize != value)
            {
                _AutoSize = value;
                if (_AutoSize)
                    RecalculateButtons();
                OnAutoSizeChanged();
            }
        }
    }

    [Category("Appearance")]
    [DefaultValue(false)]
    [Description("Determines whether the background color of the control should match the current Material's accent color.")]
    public event EventHandler BackColorMatchesMaterialChanged;
    protected virtual void OnBackColorMatchesMaterialChanged() => BackColorMatchesMaterialChanged?.Invoke(this, EventArgs.Empty);

    private bool _BackColorMatchesMaterial;
    /// <summary>
    /// Determines whether the background color of the control should match the current Material's accent color.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(false)]
    [Description("Determines whether the background color of the control should match the current Material's accent color.")]
    public bool BackColorMatchesMaterial
    {
        get => _BackColorMatchesMaterial;
        set
        {
            if (_BackColorMatchesMaterial != value)
            {
                _BackColorMatchesMaterial = value;

                Invalidate();
                OnBackColorMatchesMaterialChanged();
            }
        }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MetroForm MetroForm { get; private set; }

    [Category("Appearance")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => MetroForm?.UseDeactivatedStyle ?? false;

    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        
        // The form is looked up afresh on each parent change, because the control can be nested
        // inside containers rather than sitting directly on the form.
        var Parent = FindForm();
        if (Parent is MetroForm MetroForm)
        {
            this.MetroForm = MetroForm;
            if (!gotParentMetroForm)
            {
                this.MetroForm.Activated += MetroForm_Activated;
                this.MetroForm.Deactivate += MetroForm_Deactivate;
                gotParentMetroForm = true;
            }
        }
        else
        {
            if (this.MetroForm != null && gotParentMetroForm)
            {
                this.MetroForm.Activated -= MetroForm_Activated;
                this.MetroForm.Deactivate -= MetroForm_Deactivate;
            }
            this.MetroForm = null;
            gotParentMetroForm = false;
        }
    }
    
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        RecalculateButtons();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // The clear runs after base painting and before the buttons are drawn, so the accent
        // colour becomes the background behind them.
        if (BackColorMatchesMaterial)
            e.Graphics.Clear(!UseDeactivatedStyle
                ? MetroDesignManager.Theme.Accent.BackColor
                : MetroDesignManager.Theme.DeactivatedAccent.BackColor);
        
        e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        
        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            
            if (!Button.Visible)
                continue;

            Button.Draw(e.Graphics);
        }
    }

    /// <summary>
    /// RecalculateButtons returns early while there is no parent form, so layout runs again here
    /// once the handle exists.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        RecalculateButtons();
    }

    private void WindowButtons_MouseMove(object sender, MouseEventArgs e)
    {
        if (Buttons.Count == 0)
            return;

        var Redraw = false;
        string tooltip = null;

        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];

            if (!Button.Visible)
                continue;
            
            if (Button.ButtonRectangle.Contains(e.Location))
            {
                if (Button.Enabled)
                {
                    // A button that is already hovered or pressed keeps its state, so the cursor
                    // and tooltip are updated only on entry.
                    if (Button.State != ButtonStates.Hover && Button.State != ButtonStates.Pressed)
                    {
                        Button.State = ButtonStates.Hover;
                        Cursor = Button.Cursor;
                        tooltip = Button.ToolTip;
                        Redraw = true;
                    }
                    
                    // OnMouseMove is forwarded for every enabled button under the pointer, even
                    // when its state does not change.
                    Button.OnMouseMove(e);
                }
            }
            else
            {
                if (Button.State != ButtonStates.Normal)
                {
                    Button.State = ButtonStates.Normal;
                    Redraw = true;
                }
            }
        }

        // The tooltip is set only when some state changed. If the change was only buttons being
        // left, tooltip is still null and the text is cleared.
        if (Redraw)
        {
            toolTip.SetToolTip(this, tooltip);
            Invalidate();
        }
    }

    private void WindowButtons_MouseDown(object sender, MouseEventArgs e)
    {
        if (Buttons.Count == 0)
            return;
        
        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            // Every enabled, visible button under the pointer is marked Pressed, so overlapping
            // rectangles would all be pressed together.
            if (Button.Enabled && Button.Visible && Button.ButtonRectangle.Contains(e.Location))
            {
                Button.State = ButtonStates.Pressed;
                Button.OnMouseDown(e);
            }
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        if (Buttons.Count == 0)
            return;

        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            if (Button.Enabled && Button.Visible)
            {
                if (Button.State == ButtonStates.Pressed)
                {
                    // A pressed button ends as Hover if the pointer was released over it, and as
                    // Normal if it was dragged off.
                    Button.State = Button.ButtonRectangle.Contains(e.Location)
                        ? ButtonStates.Hover
                        : ButtonStates.Normal;

                    Button.OnMouseUp(e);
                }
            }
        }
    }

    private void WindowButtons_MouseLeave(object sender, EventArgs e)
    {
        if (Buttons.Count == 0)
            return;

        var Redraw = false;
        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            // Only Hover is reset here, so a Pressed button keeps its state until the mouse button
            // is released.
            if (Button.State == ButtonStates.Hover)
            {
                Button.State = ButtonStates.Normal;
                Redraw = true;
            }
        }

        if (Cursor != Cursors.Default)
            Cursor = Cursors.Default;
        
        if (Redraw)
            Invalidate();
    }

    private void WindowButtons_Click(object sender, EventArgs e)
    {
        if (Buttons.Count == 0)
            return;
        
        for (int i = 0; i < Buttons.Count; i++)
        {
            // A button's click handler can dispose this control, for example by closing the form,
            // so the loop stops before touching a disposed control.
            if (IsDisposed) return;
            var Button = Buttons[i];
            
            // Click carries no position, so the current cursor position is converted to client
            // coordinates for the hit test.
            if (Button.Enabled && Button.Visible && Button.ButtonRectangle.Contains(PointToClient(MousePosition)))
            {
                Button.OnClick(e);
            }
        }
    }

    private void MetroForm_Activated(object sender, EventArgs e) => Invalidate();
    
    private void MetroForm_Deactivate(object sender, EventArgs e) => Invalidate();
    
    private void Buttons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RecalculateButtons();

    /// <summary>
    /// Returns the first button whose type is buttonType or derives from it. When key is not
    /// populated, the key is ignored; otherwise the key must also match. Returns null when nothing
    /// matches.
    /// </summary>
    public WindowButtonBase FindButton(Type buttonType, string key = null)
    {
        if (buttonType == null)
            throw new ArgumentNullException("buttonType must be the type of the button to find and not null (Nothing in Visual Basic). eg: typeof(CloseButton)");

        if (Buttons.Count == 0) return null;
        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            
            if (buttonType.IsAssignableFrom(Button.GetType()))
            {
                if (!key.Populated() || (Button.Key == key))
                    return Button;
            }
        }
        
        return null;
    }

    public int GetVisibleButtonsCount()
    {
        var Count = 0;
        for (int i = 0; i < Buttons.Count; i++)
        {
            if (Buttons[i].Visible)
                Count++;
        }
        
        return Count;
    }

    public void RecalculateButtons(bool forceRedraw = true)
    {
        // Layout needs the parent form's font and its MetroForm relayout, so nothing happens
        // before the control is on a form.
        if (ParentForm == null)
            return;
        
        if (Buttons.Count == 0)
            return;

        // Buttons are placed right to left starting at the control's width. Example: width 120
        // with three visible 40-pixel buttons gives rectangles at x = 80, 40 and 0, so the first
        // button in the collection is rightmost.
        var offset = base.Width;
        var Width = 0;
        
        for (int i = 0; i < Buttons.Count; i++)
        {
            var Button = Buttons[i];
            // Parent and form references are assigned to hidden buttons as well, before the
            // visibility check.
            Button.Parent = this;
            Button.ParentForm = ParentForm;
            Button.MetroForm = ParentForm as MetroForm;

            if (!Button.Visible)
                continue;
            
            offset -= Button.Size.Width;
            Button.ButtonRectangle = new Rectangle(offset, Button.Padding.Top, Button.Size.Width, Button.Size.Height);

            if (Button is TextWindowButton TextWindowButton)
            {
                // A text button's width becomes its left padding plus the measured text width in
                // the form's font plus its right padding.
                var textWidth = TextRenderer.MeasureText(TextWindowButton.Text, ParentForm.Font);
                TextWindowButton.Size = new Size(TextWindowButton.Padding.Left + textWidth.Width + TextWindowButton.Padding.Right,
                    TextWindowButton.Size.Height);
            }
            
            // Only visible buttons add to the total width used for auto-sizing.
            Width += Button.Size.Width;
        }

        if (_AutoSize)
        {
            // Changing base.Width raises a resize, which calls this method again through OnResize;
            // a pass that leaves the size unchanged ends the chain. The height is taken from the
            // first button in the collection, whether or not that button is visible.
            base.Width = Width;
            base.Height = Buttons.Count > 0 ? Buttons[0].Size.Height : 32;
        }

        if (ParentForm is MetroForm MetroForm) 
        {
            // The parent MetroForm is asked to reposition this control and regenerate its layout
            // after every recalculation.
            MetroForm.RepositionWindowButtons();
            MetroForm.GenerateLayout(true);
        }

        if (forceRedraw)
            Invalidate();
    }

    public void CreateDefaultWindowButtons()
    {
        // Clear and each Add raise CollectionChanged, so the layout is recalculated after every
        // step. Close goes first and therefore sits rightmost, followed by maximize and minimize.
        // The remaining buttons start hidden.
        Buttons.Clear();

        Buttons.Add(new CloseWindowButton {Key = "Internal:VELBEREX_CLOSE"});
        Buttons.Add(new MaximizeWindowButton {Key = "Internal:VELBEREX_MAXIMIZE"});
        Buttons.Add(new MinimizeWindowButton {Key = "Internal:VELBEREX_MINIMIZE"});
        Buttons.Add(new MinimizeToSystrayWindowButton {Visible = false, Key = "Internal:VELBEREX_MINIMIZE_TO_SYSTRAY"});
        Buttons.Add(new ShadeWindowButton {Visible = false, Key = "Internal:VELBEREX_SHADE"});
        Buttons.Add(new HelpWindowButton {Visible = false, Key = "Internal:VELBEREX_HELP"});
        Buttons.Add(new SeparatorWindowButton {Visible = false, Key = "Internal:VELBEREX_SEPARATOR"});
        Buttons.Add(new SettingsWindowButton("Settings") {Visible = false, IsMenuButton = true, Key = "Internal:VELBEREX_SETTINGS"});
    }

    #region IDisposable Support
    private bool disposedValue; // To detect redundant calls

    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // The form's events are unhooked before the components are disposed, and
                // components includes the tooltip.
                if (MetroForm != null && gotParentMetroForm)
                {
                    MetroForm.Activated -= MetroForm_Activated;
                    MetroForm.Deactivate -= MetroForm_Deactivate;
                    gotParentMetroForm = false;
                }
                components?.Dispose();
                // Each button is disposed with the control, so callers must not reuse buttons from
                // a disposed instance.
                foreach (var button in Buttons)
                    button.Dispose();
            }
            // The flag makes repeated Dispose calls no-ops, including the base disposal.
            disposedValue = true;
            base.Dispose(disposing);
        }
    }

    void IDisposable.Dispose()
    {
        Dispose(true);
    }
    #endregion
}
