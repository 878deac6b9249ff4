using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// Provides a footer which looks like MSN Explorer's slide footers, but generic enough
    /// for any use.
    /// </summary>
    [DefaultEvent(nameof(OkClicked))]
    [ToolboxBitmap(typeof(Footer), "ToolboxBitmaps.Footer.png")]
    public partial class Footer : GradientPanel, IMaterialControlOld
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Footer"/> class.
    /// </summary>
    public Footer()
    {
      InitializeComponent();
      // Docking to the bottom here overrides whatever Dock the designer code sets.
      this.Dock = DockStyle.Bottom;
    }

    #region Events
    /// <summary>
    /// Fires when the OK button is hit.
    /// </summary>
    [Description("Fires when the OK button is hit.")]
    public event EventHandler OkClicked;
    /// <summary>
    /// Called when [ok clicked].
    /// </summary>
    protected void OnOkClicked()
    {
      OkClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Fires when the cancel button is hit.
    /// </summary>
    [Description("Fires when the cancel button is hit.")]
    public event EventHandler CancelClicked;
    /// <summary>
    /// Called when [cancel clicked].
    /// </summary>
    protected void OnCancelClicked()
    {
      this.CancelClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Fires when the help button is hit.
    /// </summary>
    [Description("Fires when the help button is hit.")]
    public event EventHandler HelpClicked;
    /// <summary>
    /// Called when [help clicked].
    /// </summary>
    protected void OnHelpClicked()
    {
      HelpClicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Fires when the apply button is hit.
    /// </summary>
    [Description("Fires when the apply button is hit.")]
    public event EventHandler ApplyClicked;
    /// <summary>
    /// Called when [apply clicked].
    /// </summary>
    protected void OnApplyClicked()
    {
      ApplyClicked?.Invoke(this, EventArgs.Empty);
    }
    #endregion
    /// <summary>
    /// Gets or sets whether or not clicking the cancel button automatically
    /// cancels the dialog the control is on.
    /// </summary>
    /// <value><c>true</c> if [cancel closes window]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gets or sets whether or not clicking the cancel button automatically cancels the dialog the control is on.")]
    public bool CancelClosesWindow { get; set; } = true;

    private bool memberShowOkButton = true;
    /// <summary>
    /// Gets or sets whether or not to show the OK button on the control
    /// </summary>
    /// <value><c>true</c> if [show ok button]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gets or sets whether or not to show the OK button on the control")]
    public bool ShowOkButton
    {
      get { return memberShowOkButton; }
      set
      {
        memberShowOkButton = value;
        RepositionButtons();
      }
    }

    private bool memberShowCancelButton = true;
    /// <summary>
    /// Gets or sets whether to show the cancel button on the UI.
    /// </summary>
    /// <value><c>true</c> if [show cancel button]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gets or sets whether to show the cancel button on the UI.")]
    public bool ShowCancelButton
    {
      get { return memberShowCancelButton; }
      set
      {
        memberShowCancelButton = value;
        RepositionButtons();
      }
    }

    private bool memberShowApplyButton = false;
    /// <summary>
    /// Gets or sets whether or not to show the apply button
    /// </summary>
    /// <value><c>true</c> if [show apply button]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Gets or sets whether or not to show the apply button")]
    public bool ShowApplyButton
    {
      get { return memberShowApplyButton; }
      set
      {
        memberShowApplyButton = value;
        RepositionButtons();
      }
    }

    private bool memberShowHelpButton = false;
    /// <summary>
    /// Gets or sets whether or not to show the help button.
    /// </summary>
    /// <value><c>true</c> if [show help button]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Gets or sets whether or not to show the help button.")]
    public bool ShowHelpButton
    {
      get { return memberShowHelpButton; }
      set
      {
        memberShowHelpButton = value;
        RepositionButtons();
      }
    }
    /// <summary>
    /// Backs ShowShadow; the equality check in the setter means an unchanged value raises no
    /// ShowShadowChanged event.
    /// </summary>
    private bool _ShowShadow = true;

    /// <summary>
    /// Occurs when the <see cref="ShowShadow"/> property changes.
    /// </summary>
    public event EventHandler ShowShadowChanged;
    /// <summary>
    /// Called when [ShowShadow changed].
    /// </summary>
    protected virtual void OnShowShadowChanged()
    {
      ShowShadowChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Gets or sets whether a shadow should be shown above the footer. Default: True
    /// </summary>
    /// <value><c>true</c> if [show shadow]; otherwise, <c>false</c>.</value>
    [Browsable(true)]
    [DefaultValue(null)]
    [Category("Behavior")]
    [Description("Whether a shadow should be shown above the footer. Default: True")]
    public bool ShowShadow
    {
      get { return _ShowShadow; }
      set
      {
        if (_ShowShadow == value)
          return;
        _ShowShadow = value;
        // The shadow strip is still docked and visible when hidden, and only its gradient is
        // turned off.
        shadow.ShowGradient = _ShowShadow;
        OnShowShadowChanged();

      }
    }

    private int memberEdgeMargin = 8;
    /// <summary>
    /// Gets or sets the global margin of the control
    /// </summary>
    /// <value>The edge margin.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(8)]
    [Description("Gets or sets the global margin of the control")]
    public int EdgeMargin
    {
      get { return memberEdgeMargin; }
      set
      {
        memberEdgeMargin = value;
        RepositionButtons();
      }
    }

    private bool memberSetDefaults = true;
    /// <summary>
    /// Gets or sets whether or not OK and cancel are set as default for the form the control is on
    /// </summary>
    /// <value><c>true</c> if [set defaults]; otherwise, <c>false</c>.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gets or sets whether or not OK and cancel are set as default for the form the control is on")]
    public bool SetDefaults
    {
      get { return memberSetDefaults; }
      set
      {
        memberSetDefaults = value;
        UpdateDefaultButtons();
      }
    }

    /// <summary>
    /// Gets or sets the OK button text.
    /// </summary>
    /// <value>The ok button text.</value>
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue("OK")]
    [Description("The text for the OK button.")]
    public string OkButtonText
    {
      get { return this.ok.Text; }
      set
      {
        this.ok.Text = value;
      }
    }

    [Browsable(false)]
    public Button OKButton
    {
      get { return this.ok; }
    }
    [Browsable(false)]
    public Button CancelButton
    {
      get { return this.cancel; }
    }

    private KnownMaterialDesignScheme memberMaterialDesign;
    [Category("Appearance")]
    [DefaultValue(typeof(KnownMaterialDesignScheme), nameof(KnownMaterialDesignScheme.None))]
    [Description("Sets the header to a known Material Design.")]
    public KnownMaterialDesignScheme MaterialDesignScheme
    {
      get
      {
        return memberMaterialDesign;
      }
      set
      {
        // None restores the designer look: a white to ControlLight gradient and system-drawn
        // buttons.
        if (value == KnownMaterialDesignScheme.None)
        {
          memberMaterialDesign = value;
          StartColor = Color.White;
          EndColor = SystemColors.ControlLight;
          this.ok.FlatStyle = FlatStyle.System;
          this.cancel.FlatStyle = FlatStyle.System;
          this.apply.FlatStyle = this.help.FlatStyle = FlatStyle.System;

          return;
        }
        memberMaterialDesign = value;
        // Other schemes only set the footer colours and leave the button FlatStyle as it was.
        SetMaterialDesignScheme(value.GetScheme());
      }
    }

    /// <summary>
    /// Paints the footer a solid colour, since both gradient ends get the same colour. The return
    /// value is always false.
    /// </summary>
    public bool SetMaterialDesignScheme(MaterialDesignScheme scheme)
    {
      StartColor = scheme.HeadersAndFooters.Back;
      EndColor = scheme.HeadersAndFooters.Back;

      return false;
    }

    /// <summary>Raises the <see cref="E:System.Windows.Forms.UserControl.Resize"></see> event.</summary>
    /// <param name="eventargs">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
    protected override void OnResize(EventArgs eventargs)
    {
      base.OnResize(eventargs);
      RepositionButtons();
    }

    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
      UpdateDefaultButtons();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      UpdateDefaultButtons();
      RepositionButtons();
    }

    /// <summary>
    /// Lays the visible buttons out right to left as Help, Apply, Cancel, OK, with EdgeMargin
    /// between each button and at the edges. All buttons take the OK button's width. For example,
    /// at width 554 with margin 8 and all four shown, Help starts at 462, Apply at 370, Cancel at
    /// 278 and OK at 186.
    /// </summary>
    private void RepositionButtons()
    {
      int w = base.ClientSize.Width;
      // The 4 pixels match the height of the shadow strip docked at the top, which buttons must
      // stay below.
      int h = base.ClientSize.Height - 4;

      int currentTop = 4 + memberEdgeMargin;
      int currentLeft = w - memberEdgeMargin;
      int buttonWidth = this.ok.Width;
      // With the default 50 pixel height and margin 8, buttons are 30 pixels tall starting at y
      // 12. A large margin makes this value negative.
      int buttonHeight = h - memberEdgeMargin * 2;

      // Hidden buttons take no space, so the buttons that are shown close up toward the right
      // edge.
      this.help.Visible = memberShowHelpButton;
      if (memberShowHelpButton)
      {
        currentLeft -= buttonWidth;
        this.help.SetBounds(currentLeft, currentTop, buttonWidth, buttonHeight);
        currentLeft -= memberEdgeMargin;
      }

      this.apply.Visible = memberShowApplyButton;
      if (memberShowApplyButton)
      {
        currentLeft -= buttonWidth;
        this.apply.SetBounds(currentLeft, currentTop, buttonWidth, buttonHeight);
        currentLeft -= memberEdgeMargin;
      }

      this.cancel.Visible = memberShowCancelButton;
      if (memberShowCancelButton)
      {
        currentLeft -= buttonWidth;
        this.cancel.SetBounds(currentLeft, currentTop, buttonWidth, buttonHeight);
        currentLeft -= memberEdgeMargin;
      }

      this.ok.Visible = memberShowOkButton;
      if (memberShowOkButton)
      {
        currentLeft -= buttonWidth;
        this.ok.SetBounds(currentLeft, currentTop, buttonWidth, buttonHeight);
        currentLeft -= memberEdgeMargin;
      }

      UpdateDefaultButtons();
    }

    private void UpdateDefaultButtons()
    {
    }

    private void ok_Click(object sender, EventArgs e)
    {
      OnOkClicked();
    }

    private void cancel_Click(object sender, EventArgs e)
    {
      // Subscribers run before the dialog result is set and the form is closed, so they still see
      // the form open.
      OnCancelClicked();

      // FindForm is wrapped so a failure here cannot stop the cancel click from completing; with
      // no form found, nothing more happens.
      Form f = null;
      try
      {
        f = this.FindForm();
      }
      catch (Exception)
      {
      }
      if (f != null)
      {
        // DialogResult is set to Cancel only when CancelClosesWindow is true. For a modal dialog,
        // setting it alone already ends the dialog.
        if (CancelClosesWindow)
        {
          f.DialogResult = DialogResult.Cancel;
          f.Close();
        }
      }
    }

    private void apply_Click(object sender, EventArgs e)
    {
      OnApplyClicked();
    }

    private void help_Click(object sender, EventArgs e)
    {
      OnHelpClicked();
    }
  }
}
