/*
 * Wraps a RichTextBox in a UserControl and turns it into an append-only log and rich document
 * writer. The Write and WriteLine family, the Header and Title writers and the Add methods insert
 * plain text or raw RTF. rtbWriteCoreStart first parks the caret at the end of the text,
 * rtbWriteCoreEnd then scrolls, and formatting is set on that empty selection before appending.
 * Fonts derived from the control's Font are rebuilt whenever it changes. Background colors follow
 * the Enabled state and the Metro theme. A context menu enables its items from the current
 * selection and read-only state, and offers clipboard actions and web searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velberex.Win32.Structures;
using static Velberex.Win32.User32;
using SD = System.Drawing;
using SW = System.Windows.Forms;

namespace Velberex.Windows.Forms;

[DefaultEvent("TextChanged")]
[DefaultProperty("Text")]
[SD.ToolboxBitmap(typeof(RichTextBoxEx), "ToolboxBitmaps.RichTextBoxEx.png")]
public class RichTextBoxEx : SW.UserControl
{
    /// <summary>
    /// Win32 message that applies a PARAFORMAT2 structure to the paragraphs in the current
    /// selection; used only by SetSelectionLineSpacing.
    /// </summary>
    private const int EM_SETPARAFORMAT = 0x447;
    /// <summary>
    /// dwMask bit telling the control that only the line-spacing fields of PARAFORMAT2 are to be
    /// applied.
    /// </summary>
    private const uint PFM_LINESPACING = 0x100;

    /// <summary>
    /// Font variants derived by setupFonts from the control's Font; _fontRegular is the Font itself
    /// and the rest are owned and disposed here.
    /// </summary>
    private SD.Font _fontTitle = null;
    private SD.Font _fontHeader = null;
    private SD.Font _fontSubHeader = null;
    private SD.Font _fontRegular = null;
    private SD.Font _fontBold = null;
    private SD.Font _fontItalic = null;
    private SD.Font _fontUnderline = null;

    /// <summary>
    /// Holds the context menu, so disposing it in Dispose also disposes the menu.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Docked to fill the control, so it receives all mouse input, painting and right-clicks.
    /// </summary>
    private SW.RichTextBox rtbControl;
    private SW.ContextMenuStrip ctxContextMenu;
    private ToolStripMenuItemEx ctxContextMenu_Copy;
    private ToolStripMenuItemEx ctxContextMenu_Cut;
    private ToolStripMenuItemEx ctxContextMenu_Paste;
    private ToolStripMenuItemEx ctxContextMenu_Delete;
    private SW.ToolStripSeparator ctxContextMenu_Separator1;
    private ToolStripMenuItemEx ctxContextMenu_SelectAll;
    private SW.ToolStripSeparator ctxContextMenu_Separator2;
    private ToolStripMenuItemEx ctxContextMenu_Search;
    private ToolStripMenuItemEx ctxContextMenu_Search_DuckDuckGo;
    private ToolStripMenuItemEx ctxContextMenu_Search_Google;
    private ToolStripMenuItemEx ctxContextMenu_Search_Bing;
    private ToolStripMenuItemEx ctxContextMenu_Search_WolframAlpha;
    private ToolStripMenuItemEx ctxContextMenu_Search_Wikipedia;

    /// <summary>
    /// Reading this creates the inner box's window handle if it does not exist yet.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IntPtr RichTextBoxHandle => rtbControl.Handle;

    /// <summary>
    /// Callers writing through this directly skip the caret placement and scrolling that the Write
    /// methods perform.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SW.RichTextBox RichTextBox => rtbControl;

    #region Text

    public event EventHandler TextChanged;

    /// <summary>
    /// Only written; the getter reads back from the inner box, so edits made by the user are
    /// reflected there.
    /// </summary>
    private string _Text = "";

    [Browsable(true)]
    [DefaultValue("")]
    [Category("Appearance")]
    [Description("The text associated with this control.")]
    [Localizable(true)]
    public new string Text
    {
        get => rtbControl.Text;
        // Assigning rtbControl.Text raises the inner box's TextChanged, which
        // rtbControl_TextChanged forwards to this class's TextChanged; OnTextChanged here is the
        // inherited Control method.
        set
        {
            _Text = value;
            rtbControl.Text = _Text;
            OnTextChanged(EventArgs.Empty);
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int TextLength => RichTextBox.TextLength;

    #endregion
    #region Rtf

    public event EventHandler SelectionChanged;

    /// <summary>
    /// Only written; the getter always returns the inner box's current RTF.
    /// </summary>
    private string _Rtf = "";

    [Browsable(true)]
    [DefaultValue("")]
    [Category("Appearance")]
    [Description("The text of the RichTextBox control, including all rich text format (RTF) codes.")]
    [Localizable(true)]
    public string Rtf
    {
        get => rtbControl.Rtf;
        // Replacing the RTF replaces all text and formatting, so it is reported as a text change.
        set
        {
            _Rtf = value;
            rtbControl.Rtf = _Rtf;
            OnTextChanged(EventArgs.Empty);
        }
    }

    #endregion
    #region WordWrap

    [DisplayName("WordWrap")]
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Whether or not word wrap is enabled")]
    public bool WordWrap
    {
        get => rtbControl.WordWrap;
        set => rtbControl.WordWrap = value;
    }

    #endregion
    #region ShowTimestamps

    public event EventHandler ShowTimestampsChanged;

    protected virtual void OnShowTimestampsChanged()
    {
        ShowTimestampsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Consulted by Write when its disableTimestamp argument is null.
    /// </summary>
    private bool _ShowTimestamps = true;

    [Browsable(true)]
    [DefaultValue(true)]
    [Category("Appearance")]
    [Description("Whether each logged entry should be prefixed with a timestamp.")]
    public bool ShowTimestamps
    {
        get => _ShowTimestamps;
        // Ignores assignments of the current value, so ShowTimestampsChanged fires only on a real
        // change.
        set
        {
            if (_ShowTimestamps == value)
            {
                return;
            }

            _ShowTimestamps = value;
            OnShowTimestampsChanged();
        }
    }

    #endregion
    #region TimestampsColor

    public event EventHandler TimestampsColorChanged;

    protected virtual void OnTimestampsColorChanged()
    {
        TimestampsColorChanged?.Invoke(this, EventArgs.Empty);
    }

    private SD.Color _TimestampsColor = SD.SystemColors.GrayText;

    [Browsable(true)]
    [DefaultValue(null)]
    [Category("Appearance")]
    [Description("The color of timestamps. Default: SystemColors.GrayText")]
    public SD.Color TimestampsColor
    {
        get => _TimestampsColor;
        // Same change-only rule as ShowTimestamps.
        set
        {
            if (_TimestampsColor == value)
            {
                return;
            }

            _TimestampsColor = value;
            OnTimestampsColorChanged();
        }
    }

    #endregion
    #region ReadOnly

    [Browsable(true)]
    [DefaultValue(true)]
    [Category("Behavior")]
    [Description("Specifies whether text in the text box is read-only. Default: True")]
    public bool ReadOnly
    {
        get => rtbControl.ReadOnly;
        set => rtbControl.ReadOnly = value;
    }

    #endregion
    #region ScrollBars

    [Browsable(true)]
    [DefaultValue(SW.RichTextBoxScrollBars.ForcedBoth)]
    [Category("Appearance")]
    [Description("The type of scroll bars to display in the RichTextBox control. Default: ForcedBoth")]
    public SW.RichTextBoxScrollBars ScrollBars { get => rtbControl.ScrollBars; set => rtbControl.ScrollBars = value; }

    #endregion
    #region ContextMenuStyle

    public event EventHandler ContextMenuStyleChanged;

    protected virtual void OnContextMenuStyleChanged()
    {
        ContextMenuStyleChanged?.Invoke(this, EventArgs.Empty);
    }

    private ContextMenuStyle _ContextMenuStyle = ContextMenuStyle.Enhanced;

    [Browsable(true)]
    [DefaultValue(typeof(ContextMenuStyle), "Enhanced")]
    [Category("Behavior")]
    [Description("The style of the context menu to show. Default: Enhanced")]
    public ContextMenuStyle ContextMenuStyle
    {
        get => _ContextMenuStyle;
        // A non-Enhanced style clears the menu on both this control and the inner box; both are
        // needed because the inner box covers the whole area and would otherwise still show it.
        set
        {
            if (_ContextMenuStyle == value)
            {
                return;
            }

            _ContextMenuStyle = value;

            var ctxMenu = (ContextMenuStyle == ContextMenuStyle.Enhanced ? ctxContextMenu : null);

            ContextMenuStrip = ctxMenu;
            rtbControl.ContextMenuStrip = ctxMenu;

            OnContextMenuStyleChanged();
        }
    }

    #endregion
    #region HorizontalPosition

    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int HorizontalPosition
    {
        // Orientation.Horizontal and Vertical are 0 and 1, matching the Win32 SB_HORZ and SB_VERT
        // bar identifiers that GetScrollPos and SetScrollPos expect.
        get => UnsafeNativeMethods.GetScrollPos(rtbControl.Handle, (int)SW.Orientation.Horizontal);
        set => UnsafeNativeMethods.SetScrollPos(rtbControl.Handle, (int)SW.Orientation.Horizontal, value, true);
    }

    #endregion
    #region VerticalPosition

    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int VerticalPosition
    {
        get => UnsafeNativeMethods.GetScrollPos(rtbControl.Handle, (int)SW.Orientation.Vertical);
        set => UnsafeNativeMethods.SetScrollPos(rtbControl.Handle, (int)SW.Orientation.Vertical, value, true);
    }

    #endregion

    #region RenderingWithMetro

    /// <summary>
    /// Set by the constructor; when true, the prefix color in Write and the enabled background in
    /// updateColors come from the Metro theme.
    /// </summary>
    private bool _RenderingWithMetro = false;

    [Browsable(false)]
    public bool RenderingWithMetro
    {
        get => _RenderingWithMetro;
        internal set => _RenderingWithMetro = value;
    }

    #endregion

    /// <summary>
    /// InitializeComponent must run first because setupFonts reads the Font it assigns.
    /// </summary>
    public RichTextBoxEx()
    {
        InitializeComponent();
        setupFonts();

        // Subscribes to the static theme or scheme event matching the render style; Dispose
        // removes both handlers, and removing one that was never added does nothing.
        if (DesignMode || WindowsFramework.Instance?.Options.RenderStyle == RenderStyle.Metro)
        {
            MetroDesignManager.ThemeChanged += new EventHandler<ThemeChangedEventArgs>(MetroDesignManager_ThemeChanged);
            RenderingWithMetro = true;
        }
        else if (WindowsFramework.Instance?.Options.RenderStyle == RenderStyle.Material)
        {
            MaterialDesignManager.SchemeChanged += new EventHandler(MaterialDesignManager_SchemeChanged);
        }

        // Runs last because it reads RenderingWithMetro, which is set just above.
        updateColors();
    }



    /// <summary>
    /// Raised with the inner box as sender, as are SelectionChanged and TextChanged, not with this
    /// control.
    /// </summary>
    public event SW.LinkClickedEventHandler LinkClicked;

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
        // The inner box fills the control, so the visible background is the inner box's color.
        rtbControl.BackColor = BackColor;
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        updateColors();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        // Keeps the inner box's font in step and rebuilds the derived fonts from the new size and
        // family.
        rtbControl.Font = Font;
        setupFonts();
    }

    private void rtbControl_LinkClicked(object sender, SW.LinkClickedEventArgs e)
    {
        LinkClicked?.Invoke(sender, e);
    }

    private void rtbControl_SelectionChanged(object sender, EventArgs e)
    {
        SelectionChanged?.Invoke(sender, e);
    }

    private void rtbControl_TextChanged(object sender, EventArgs e)
    {
        TextChanged?.Invoke(sender, e);
    }



    private void MaterialDesignManager_SchemeChanged(object sender, EventArgs e)
    {
        updateColors();
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        updateColors();
    }

    private void ctxContextMenu_Opening(object sender, CancelEventArgs e)
    {
        // With "abc" selected in a read-only box, Copy and every search item are enabled, while
        // Cut, Delete and Paste are disabled.
        bool hasSelection = rtbControl.SelectionLength > 0;

        ctxContextMenu_Copy.Enabled = hasSelection;
        ctxContextMenu_Cut.Enabled = hasSelection && !rtbControl.ReadOnly;
        ctxContextMenu_Delete.Enabled = ctxContextMenu_Cut.Enabled;
        ctxContextMenu_Paste.Enabled = !rtbControl.ReadOnly;
        ctxContextMenu_Search_Bing.Enabled = hasSelection;
        ctxContextMenu_Search_DuckDuckGo.Enabled = hasSelection;
        ctxContextMenu_Search_Google.Enabled = hasSelection;
        ctxContextMenu_Search_WolframAlpha.Enabled = hasSelection;
        ctxContextMenu_Search_Wikipedia.Enabled = hasSelection;
        ctxContextMenu_SelectAll.Enabled = rtbControl.TextLength > 0;
    }

    private void ctxContextMenu_Copy_Click(object sender, EventArgs e)
    {
        try
        {
            // Clipboard access can throw when another process holds the clipboard; the user gets
            // an alert instead of an unhandled exception.
            SW.Clipboard.SetText(rtbControl.SelectedText);
        }
        catch (Exception)
        {
            Alerts.Exclamation("There was an error attempting to access the clipboard; please try again.");
        }
    }

    private void ctxContextMenu_Cut_Click(object sender, EventArgs e)
    {
        try
        {
            // The clipboard is written before the selection is removed, so if SetText throws, the
            // text stays in the box.
            SW.Clipboard.SetText(rtbControl.SelectedText);
            rtbControl.SelectedText = "";
        }
        catch (Exception)
        {
            Alerts.Exclamation("There was an error attempting to access the clipboard; please try again.");
        }
    }

    private void ctxContextMenu_Paste_Click(object sender, EventArgs e)
    {
        try
        {
            // With no text on the clipboard, GetText returns an empty string and the selection is
            // replaced by it.
            rtbControl.SelectedText = SW.Clipboard.GetText();
        }
        catch (Exception)
        {
            Alerts.Exclamation("There was an error attempting to access the clipboard; please try again.");
        }
    }

    private void ctxContextMenu_Delete_Click(object sender, EventArgs e)
    {
        rtbControl.SelectedText = "";
    }

    private void ctxContextMenu_SelectAll_Click(object sender, EventArgs e)
    {
        rtbControl.SelectAll();
    }

    private void ctxContextMenu_Search_Bing_Click(object sender, EventArgs e)
    {
        // Each search item passes the raw selection; webSearch trims it and rejects blank input.
        webSearch(SearchEngineService.Bing, rtbControl.SelectedText);
    }

    private void ctxContextMenu_Search_DuckDuckGo_Click(object sender, EventArgs e)
    {
        webSearch(SearchEngineService.DuckDuckGo, rtbControl.SelectedText);
    }

    private void ctxContextMenu_Search_Google_Click(object sender, EventArgs e)
    {
        webSearch(SearchEngineService.Google, rtbControl.SelectedText);
    }

    private void ctxContextMenu_Search_Wikipedia_Click(object sender, EventArgs e)
    {
        webSearch(SearchEngineService.Wikipedia, rtbControl.SelectedText);
    }

    private void ctxContextMenu_Search_WolframAlpha_Click(object sender, EventArgs e)
    {
        webSearch(SearchEngineService.WolframAlpha, rtbControl.SelectedText);
    }



    /// <summary>
    /// Returns this so calls can be chained, like every writer below.
    /// </summary>
    public RichTextBoxEx Clear()
    {
        rtbControl.Clear();
        return this;
    }

    public RichTextBoxEx Write(string text, SD.Color? textColor = default, SD.FontStyle style = SD.FontStyle.Regular, string prefix = "", SD.Color? prefixColor = default, bool? disableTimestamp = default, bool suspendDrawing = true)
    {
        // Moves the caret to the end with nothing selected, so the colors and fonts set below
        // apply only to the appended text.
        rtbWriteCoreStart();

        // disableTimestamp null follows ShowTimestamps, false forces a timestamp, and true
        // suppresses it. With ShowTimestamps false and null passed, no stamp is written; passing
        // false still writes "[10:15:02] " in the culture's long time format.
        if ((_ShowTimestamps && !disableTimestamp.HasValue) || disableTimestamp == false)
        {
            RichTextBox.SelectionColor = SD.SystemColors.ScrollBar;
            RichTextBox.AppendText("[");
            RichTextBox.SelectionColor = SD.SystemColors.ControlDarkDark;
            RichTextBox.AppendText(DateTime.Now.ToLongTimeString());
            RichTextBox.SelectionColor = SD.SystemColors.ScrollBar;
            RichTextBox.AppendText("] ");
        }

        if (prefix.Populated())
        {
            // Used only when the caller gives no prefixColor.
            var prefColor = RenderingWithMetro ? MetroDesignManager.Theme.Accent.BackColor : SD.SystemColors.MenuHighlight;

            RichTextBox.SelectionColor = prefixColor ?? prefColor;
            RichTextBox.AppendText(prefix);

            // Checks text as given, so WriteLine, which always adds a newline, writes "Error: "
            // even for an empty message.
            if (text.Populated())
            {
                RichTextBox.AppendText(": ");
            }
        }

        // Only a single style has a matching field; a combined value such as Bold|Italic falls to
        // default and keeps the current font.
        if (RichTextBox.SelectionFont.Style != style)
        {
            switch (style)
            {
                case SD.FontStyle.Bold: RichTextBox.SelectionFont = _fontBold; break;
                case SD.FontStyle.Italic: RichTextBox.SelectionFont = _fontItalic; break;
                case SD.FontStyle.Underline: RichTextBox.SelectionFont = _fontUnderline; break;
                case SD.FontStyle.Regular: RichTextBox.SelectionFont = _fontRegular; break;
                default: break;
            }
        }

        // An explicit default stops the color of a timestamp or prefix from carrying into the
        // text.
        RichTextBox.SelectionColor = textColor ?? SD.SystemColors.ControlText;
        RichTextBox.AppendText(text);

        rtbWriteCoreEnd();
        return this;
    }

    public RichTextBoxEx WriteLine(string text, SD.Color? textColor = default, SD.FontStyle style = SD.FontStyle.Regular, string prefix = "", SD.Color? prefixColor = default, bool? disableTimestamp = default, bool suspendDrawing = true)
    {
        // Example: WriteLine("done", prefix: "Job") with timestamps on appends "[time] Job: done"
        // and a newline.
        Write(text + Environment.NewLine, textColor, style, prefix, prefixColor, disableTimestamp, suspendDrawing);
        return this;
    }

    public RichTextBoxEx WriteLine(SD.Color textColor)
    {
        // Unlike Write, this appends at the current caret without moving it to the end or
        // scrolling.
        RichTextBox.SelectionColor = textColor;
        RichTextBox.AppendText(Environment.NewLine);
        return this;
    }

    public RichTextBoxEx WriteLine()
    {
        RichTextBox.AppendText(Environment.NewLine);
        return this;
    }

    public RichTextBoxEx WriteLines(List<string> lines, SD.Color? textColor = default, SD.FontStyle style = SD.FontStyle.Regular, string prefix = "", SD.Color? prefixColor = default)
    {
        // A list that is not Populated writes nothing.
        if (!lines.Populated())
        {
            return this;
        }

        for (var i = 0; i < lines.Count; i++)
        {
            // Passes default for disableTimestamp, so each line gets its own timestamp when
            // ShowTimestamps is on.
            WriteLine(lines[i], textColor, style, prefix, prefixColor, default, suspendDrawing: false);
        }

        return this;
    }

    /// <inheritdoc cref="WriteLines(List{string}, SD.Color?, SD.FontStyle, string, SD.Color?)"/>
    public RichTextBoxEx WriteLines(string[] lines, SD.Color? textColor = default, string prefix = "", SD.Color? prefixColor = default)
    {
        if (!lines.Populated())
        {
            return this;
        }

        for (var i = 0; i < lines.Length; i++)
        {
            // This overload has no style parameter, so every line is written in the regular style.
            WriteLine(lines[i], textColor, prefix: prefix, prefixColor: prefixColor, suspendDrawing: false);
        }

        return this;
    }

    public RichTextBoxEx WriteError(string errorText)
    {
        // The message is red and the "Error" prefix maroon, so a line reads "[time] Error: text".
        WriteLine(errorText, textColor: SD.Color.Red, prefix: "Error", prefixColor: SD.Color.Maroon);
        return this;
    }

    public RichTextBoxEx WriteSuccess(string successText)
    {
        WriteLine(successText, textColor: SD.Color.FromArgb(0, 140, 0), prefix: "Success", prefixColor: SD.Color.FromArgb(0, 92, 0));
        return this;
    }

    public RichTextBoxEx WriteTitle(string text, SD.Color? color = default)
    {
        rtbWriteCoreStart();

        // Leaves the title font selected after returning; the next Write replaces it only when its
        // style differs.
        RichTextBox.SelectionFont = _fontTitle;

        // With no color, the current selection color is kept, which is whatever the previous write
        // left.
        if (color != null)
        {
            RichTextBox.SelectionColor = color.Value;
        }

        RichTextBox.AppendText(text + Environment.NewLine);

        rtbWriteCoreEnd();
        return this;
    }

    public RichTextBoxEx WriteHeader(string text, SD.Color? color = default, string title = null)
    {
        rtbWriteCoreStart();

        RichTextBox.SelectionFont = _fontHeader;

        if (color != null)
        {
            RichTextBox.SelectionColor = color.Value;
        }

        RichTextBox.AppendText(text);

        // The title follows the header text on the same line in the regular font, separated by a
        // space.
        if (title.Populated())
        {
            RichTextBox.SelectionFont = _fontRegular;
            RichTextBox.AppendText(" " + title + Environment.NewLine);
        }
        else
        {
            RichTextBox.AppendText(Environment.NewLine);
        }

        rtbWriteCoreEnd();
        return this;
    }

    public RichTextBoxEx WriteSubHeader(string text, SD.Color? color = default)
    {
        rtbWriteCoreStart();

        RichTextBox.SelectionFont = _fontSubHeader;

        if (color != null)
        {
            RichTextBox.SelectionColor = color.Value;
        }

        RichTextBox.AppendText(text + Environment.NewLine);

        rtbWriteCoreEnd();

        return this;
    }

    public RichTextBoxEx WriteBullet()
    {
        // Sets bullet and a 30-pixel indent on the current selection, so they apply to text
        // written next; nothing here turns them off.
        RichTextBox.SelectionBullet = true;
        RichTextBox.SelectionIndent = 30;
        return this;
    }

    public RichTextBoxEx WriteBookmark(string identifier)
    {
        var bookmarkText = new System.Text.StringBuilder();

        // Inserted at the current selection without first moving to the end, unlike the Write
        // methods.
        bookmarkText.Append("{\\rtf1{\\*\\bkmkstart ");
        bookmarkText.Append(identifier);
        bookmarkText.Append('}');
        bookmarkText.Append("{\\*\\bkmkend ");
        bookmarkText.Append(identifier);
        bookmarkText.Append("}}");

        // Mono's RichTextBox keeps no bookmarks and throws when RTF that adds no text lands on an
        // empty line.
        if (Type.GetType("Mono.Runtime") == null)
        {
            RichTextBox.SelectedRtf = bookmarkText.ToString();
        }
        return this;
    }

    public RichTextBoxEx AddHorizontalLine(SD.Color? color = default)
    {
        // Collapses the selection at the end so the line is appended rather than replacing
        // selected text.
        RichTextBox.Select(RichTextBox.TextLength, 0);

        var resultLine = new System.Text.StringBuilder();

        resultLine.Append("{\\rtf1");
        resultLine.Append("{\\pard {\\*\\do\\dobxcolumn\\dobypara\\dodhgt\\dpline\\dpxsize9200\\dplinecor255\\dplinecog0\\dplinecob100\\dplinesolid\\dplinew100}\\par}");
        resultLine.Append('}');

        RichTextBox.SelectedRtf = resultLine.ToString();
        // Leaves an empty selection so later writes do not overwrite the inserted RTF.
        RichTextBox.SelectionLength = 0;

        return this;
    }

    public RichTextBoxEx AddImage(SD.Image image)
    {
        byte[] buffer;

        using (var ms = new System.IO.MemoryStream())
        {
            // Encoding as PNG matches the \pngblip tag in the RTF below.
            image.Save(ms, SD.Imaging.ImageFormat.Png);
            buffer = ms.ToArray();
        }

        // Each byte becomes two hex digits, so a 1000-byte PNG yields 2000 characters; capacity is
        // reserved for that.
        var resultImage = new System.Text.StringBuilder(buffer.Length * 2);

        foreach (byte b in buffer)
        {
            resultImage.Append(b.ToString("X2"));
        }

        // The goal size is in twips, 15 to a pixel at 96 dpi.
        RichTextBox.SelectedRtf = $@"{{\rtf1{{\pict\pngblip\picw{image.Width}\pich{image.Height}\picwgoal{image.Width * 15}\pichgoal{image.Height * 15} {resultImage}}}}}";

        return this;
    }

    public RichTextBoxEx AddLink(string url, string friendlyName, SD.Color? linkColor = default)
    {
        // Throws before any RTF is built when url is null or empty.
        ThrowIf.Value.IsNullOrEmpty(url, nameof(url), "Specify an address for the url.");

        SD.Color color = linkColor ?? SD.Color.DodgerBlue;

        var resultLink = new System.Text.StringBuilder();

        resultLink.Append(@"{\rtf1");
        // Defines color table entry 1 as the link color, which \cf1 below selects for the visible
        // text.
        resultLink.Append(@"{\colortbl ;\red");
        resultLink.Append(color.R);
        resultLink.Append(@"\green");
        resultLink.Append(color.G);
        resultLink.Append(@"\blue");
        resultLink.Append(color.B);
        resultLink.Append(@";}");
        resultLink.Append(@"{\field{\*\fldinst{HYPERLINK """);
        resultLink.Append(escapeRtf(url));
        resultLink.Append(@"""}}{\fldrslt{\ul\cf1");
        // A null friendlyName shows the url itself as the link text.
        resultLink.Append(escapeRtf(friendlyName ?? url));
        resultLink.Append(@"}}}\f0\fs22");
        resultLink.Append('}');

        RichTextBox.SelectedRtf = resultLink.ToString();
        RichTextBox.SelectionLength = 0;

        return this;
    }

    public RichTextBoxEx SetSelectionLineSpacing(byte bLineSpacingRule, int dyLineSpacing)
    {
        // The control requires cbSize to identify the structure version, and dwMask limits the
        // update to line spacing.
        var paraFormat = new PARAFORMAT2
        {
            cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PARAFORMAT2)),
            dwMask = PFM_LINESPACING,
            dyLineSpacing = dyLineSpacing,
            bLineSpacingRule = bLineSpacingRule
        };

        // Per PARAFORMAT2, rule 4 makes dyLineSpacing an exact spacing in twips, so (4, 300) gives
        // 300 twips, or 15 points.
        UnsafeNativeMethods.SendMessage(rtbControl.Handle, EM_SETPARAFORMAT, 1, ref paraFormat);
        return this;
    }



    private static string escapeRtf(string value)
    {
        // Backslashes are escaped first so those added for braces are not doubled again: "a{b}"
        // becomes "a\{b\}". A null value throws.
        return value.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
    }

    private void rtbWriteCoreStart()
    {
        // Collapsing first keeps the move to the end from carrying an old selection length along;
        // the result is an empty selection at the end.
        RichTextBox.SelectionLength = 0;
        RichTextBox.SelectionStart = RichTextBox.TextLength;
        RichTextBox.SelectionLength = 0;
    }

    private void rtbWriteCoreEnd()
    {
        // Puts the caret after everything just appended before scrolling.
        RichTextBox.SelectionStart = RichTextBox.TextLength;
        VerticalPosition = 100000000; // force it to go to the end.
    }

    private static void webSearch(SearchEngineService service, string query)
    {
        // Example: a selection of "  \r\n " trims to empty, so the user is alerted and no search
        // launches.
        query = query?.Trim();

        if (!query.Populated())
        {
            Alerts.Information("Please select some text that is comprised of more than empty spaces or new lines.");
            return;
        }

        SearchEngine.LaunchQuery(service, query);
    }



    private void setupFonts()
    {
        // On the first call _fontRegular is null and nothing is disposed; later calls dispose only
        // the fonts created here, never Font, which the control owns.
        if (_fontRegular != null)
        {
            _fontTitle?.Dispose();
            _fontHeader?.Dispose();
            _fontSubHeader?.Dispose();
            _fontBold?.Dispose();
            _fontItalic?.Dispose();
            _fontUnderline?.Dispose();
        }

        _fontRegular = Font;

        try
        {
            // With the default 9.75 pt font, title, header and subheader get 17.75, 13.75 and
            // 11.75 pt.
            _fontTitle = new SD.Font(Font.Name, Font.Size + 8, SD.FontStyle.Bold);
            _fontHeader = new SD.Font(Font.Name, Font.Size + 4, SD.FontStyle.Bold);
            _fontSubHeader = new SD.Font(Font.Name, Font.Size + 2, SD.FontStyle.Bold);
            _fontBold = new SD.Font(Font.Name, Font.Size, SD.FontStyle.Bold);
            _fontItalic = new SD.Font(Font.Name, Font.Size, SD.FontStyle.Italic);
            _fontUnderline = new SD.Font(Font.Name, Font.Size, SD.FontStyle.Underline);
        }
        catch (Exception)
        {
            // On failure every field falls back to Font before rethrowing, so no field refers to a
            // font disposed above.
            _fontTitle = Font;
            _fontHeader = Font;
            _fontSubHeader = Font;
            _fontBold = Font;
            _fontItalic = Font;
            _fontUnderline = Font;
            throw;
        }
    }

    private void updateColors()
    {
        if (!Enabled)
        {
            // Setting BackColor runs OnBackColorChanged, which copies the color to the inner box.
            BackColor = SD.SystemColors.Control;
        }
        else
        {
            BackColor = RenderingWithMetro ? MetroDesignManager.Theme.Window.BackColor : SD.SystemColors.Window;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The managers' events are static and would keep this control reachable until the
            // handlers are removed.
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
            MaterialDesignManager.SchemeChanged -= MaterialDesignManager_SchemeChanged;
        }

        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The defaults here, read-only with ForcedBoth scroll bars and the menu attached, match the
    /// DefaultValue attributes on ReadOnly, ScrollBars and ContextMenuStyle.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        rtbControl = new SW.RichTextBox();
        ctxContextMenu = new SW.ContextMenuStrip(components);
        ctxContextMenu_Copy = new ToolStripMenuItemEx();
        ctxContextMenu_Cut = new ToolStripMenuItemEx();
        ctxContextMenu_Paste = new ToolStripMenuItemEx();
        ctxContextMenu_Delete = new ToolStripMenuItemEx();
        ctxContextMenu_Separator1 = new SW.ToolStripSeparator();
        ctxContextMenu_SelectAll = new ToolStripMenuItemEx();
        ctxContextMenu_Separator2 = new SW.ToolStripSeparator();
        ctxContextMenu_Search = new ToolStripMenuItemEx();
        ctxContextMenu_Search_Bing = new ToolStripMenuItemEx();
        ctxContextMenu_Search_DuckDuckGo = new ToolStripMenuItemEx();
        ctxContextMenu_Search_Google = new ToolStripMenuItemEx();
        ctxContextMenu_Search_Wikipedia = new ToolStripMenuItemEx();
        ctxContextMenu_Search_WolframAlpha = new ToolStripMenuItemEx();
        ctxContextMenu.SuspendLayout();
        SuspendLayout();
        // 
        // rtbControl
        // 
        rtbControl.BackColor = SD.SystemColors.Window;
        rtbControl.BorderStyle = SW.BorderStyle.None;
        rtbControl.ContextMenuStrip = ctxContextMenu;
        rtbControl.Dock = SW.DockStyle.Fill;
        rtbControl.Font = new SD.Font("Segoe UI", 9.75F, SD.FontStyle.Regular, SD.GraphicsUnit.Point);
        rtbControl.HideSelection = false;
        rtbControl.Location = new SD.Point(0, 0);
        rtbControl.Name = "rtbControl";
        rtbControl.ReadOnly = true;
        rtbControl.ScrollBars = SW.RichTextBoxScrollBars.ForcedBoth;
        rtbControl.ShowSelectionMargin = true;
        rtbControl.Size = new SD.Size(497, 378);
        rtbControl.TabIndex = 0;
        rtbControl.Text = "";
        rtbControl.LinkClicked += rtbControl_LinkClicked;
        rtbControl.SelectionChanged += rtbControl_SelectionChanged;
        rtbControl.TextChanged += rtbControl_TextChanged;
        // 
        // ctxContextMenu
        // 
        ctxContextMenu.Items.AddRange(new SW.ToolStripItem[] { ctxContextMenu_Copy, ctxContextMenu_Cut, ctxContextMenu_Paste, ctxContextMenu_Delete, ctxContextMenu_Separator1, ctxContextMenu_SelectAll, ctxContextMenu_Separator2, ctxContextMenu_Search });
        ctxContextMenu.Name = "ctxContextMenu";
        ctxContextMenu.Size = new SD.Size(165, 148);
        ctxContextMenu.Opening += ctxContextMenu_Opening;
        // 
        // ctxContextMenu_Copy
        // 
        ctxContextMenu_Copy.ImageRefString = "16;Copy";
        ctxContextMenu_Copy.Name = "ctxContextMenu_Copy";
        ctxContextMenu_Copy.ShortcutKeyDisplayString = "Ctrl+C";
        ctxContextMenu_Copy.Size = new SD.Size(164, 22);
        ctxContextMenu_Copy.Text = "&Copy";
        ctxContextMenu_Copy.ToolTipText = "Copy the selected item to the clipboard";
        ctxContextMenu_Copy.Click += ctxContextMenu_Copy_Click;
        // 
        // ctxContextMenu_Cut
        // 
        ctxContextMenu_Cut.ImageRefString = "16;Cut";
        ctxContextMenu_Cut.Name = "ctxContextMenu_Cut";
        ctxContextMenu_Cut.ShortcutKeyDisplayString = "Ctrl+X";
        ctxContextMenu_Cut.Size = new SD.Size(164, 22);
        ctxContextMenu_Cut.Text = "C&ut";
        ctxContextMenu_Cut.ToolTipText = "Copy the selected item to the clipboard and remove it from the control";
        ctxContextMenu_Cut.Click += ctxContextMenu_Cut_Click;
        // 
        // ctxContextMenu_Paste
        // 
        ctxContextMenu_Paste.Image = null;
        ctxContextMenu_Paste.Name = "ctxContextMenu_Paste";
        ctxContextMenu_Paste.ShortcutKeyDisplayString = "Ctrl+V";
        ctxContextMenu_Paste.Size = new SD.Size(164, 22);
        ctxContextMenu_Paste.Text = "&Paste";
        ctxContextMenu_Paste.ToolTipText = "Paste the contents of the clipboard into the control";
        ctxContextMenu_Paste.Click += ctxContextMenu_Paste_Click;
        // 
        // ctxContextMenu_Delete
        // 
        ctxContextMenu_Delete.Image = null;
        ctxContextMenu_Delete.Name = "ctxContextMenu_Delete";
        ctxContextMenu_Delete.ShortcutKeyDisplayString = "Del";
        ctxContextMenu_Delete.Size = new SD.Size(164, 22);
        ctxContextMenu_Delete.Text = "&Delete";
        ctxContextMenu_Delete.ToolTipText = "Remove the selected item";
        ctxContextMenu_Delete.Click += ctxContextMenu_Delete_Click;
        // 
        // ctxContextMenu_Separator1
        // 
        ctxContextMenu_Separator1.Name = "ctxContextMenu_Separator1";
        ctxContextMenu_Separator1.Size = new SD.Size(161, 6);
        // 
        // ctxContextMenu_SelectAll
        // 
        ctxContextMenu_SelectAll.ImageRefString = "16;Selection";
        ctxContextMenu_SelectAll.Name = "ctxContextMenu_SelectAll";
        ctxContextMenu_SelectAll.ShortcutKeyDisplayString = "Ctrl+A";
        ctxContextMenu_SelectAll.Size = new SD.Size(164, 22);
        ctxContextMenu_SelectAll.Text = "Select &All";
        ctxContextMenu_SelectAll.ToolTipText = "Select all text within the control";
        ctxContextMenu_SelectAll.Click += ctxContextMenu_SelectAll_Click;
        // 
        // ctxContextMenu_Separator2
        // 
        ctxContextMenu_Separator2.Name = "ctxContextMenu_Separator2";
        ctxContextMenu_Separator2.Size = new SD.Size(161, 6);
        // 
        // ctxContextMenu_Search
        // 
        ctxContextMenu_Search.DropDownItems.AddRange(new SW.ToolStripItem[] { ctxContextMenu_Search_Bing, ctxContextMenu_Search_DuckDuckGo, ctxContextMenu_Search_Google, ctxContextMenu_Search_Wikipedia, ctxContextMenu_Search_WolframAlpha });
        ctxContextMenu_Search.Image = null;
        ctxContextMenu_Search.Name = "ctxContextMenu_Search";
        ctxContextMenu_Search.Size = new SD.Size(164, 22);
        ctxContextMenu_Search.Text = "&Web Search";
        ctxContextMenu_Search.ToolTipText = "Perform an online search for the selected item";
        // 
        // ctxContextMenu_Search_Bing
        // 
        ctxContextMenu_Search_Bing.Image = null;
        ctxContextMenu_Search_Bing.Name = "ctxContextMenu_Search_Bing";
        ctxContextMenu_Search_Bing.Size = new SD.Size(180, 22);
        ctxContextMenu_Search_Bing.Text = "&Bing...";
        ctxContextMenu_Search_Bing.ToolTipText = "https://www.bing.com";
        ctxContextMenu_Search_Bing.Click += ctxContextMenu_Search_Bing_Click;
        // 
        // ctxContextMenu_Search_DuckDuckGo
        // 
        ctxContextMenu_Search_DuckDuckGo.Image = null;
        ctxContextMenu_Search_DuckDuckGo.Name = "ctxContextMenu_Search_DuckDuckGo";
        ctxContextMenu_Search_DuckDuckGo.Size = new SD.Size(180, 22);
        ctxContextMenu_Search_DuckDuckGo.Text = "&DuckDuckGo...";
        ctxContextMenu_Search_DuckDuckGo.ToolTipText = "https://duckduckgo.com";
        ctxContextMenu_Search_DuckDuckGo.Click += ctxContextMenu_Search_DuckDuckGo_Click;
        // 
        // ctxContextMenu_Search_Google
        // 
        ctxContextMenu_Search_Google.Image = null;
        ctxContextMenu_Search_Google.Name = "ctxContextMenu_Search_Google";
        ctxContextMenu_Search_Google.Size = new SD.Size(180, 22);
        ctxContextMenu_Search_Google.Text = "&Google...";
        ctxContextMenu_Search_Google.ToolTipText = "https://www.google.com";
        ctxContextMenu_Search_Google.Click += ctxContextMenu_Search_Google_Click;
        // 
        // ctxContextMenu_Search_Wikipedia
        // 
        ctxContextMenu_Search_Wikipedia.Image = null;
        ctxContextMenu_Search_Wikipedia.Name = "ctxContextMenu_Search_Wikipedia";
        ctxContextMenu_Search_Wikipedia.Size = new SD.Size(180, 22);
        ctxContextMenu_Search_Wikipedia.Text = "&Wikipedia...";
        ctxContextMenu_Search_Wikipedia.ToolTipText = "https://wikipedia.org";
        ctxContextMenu_Search_Wikipedia.Click += ctxContextMenu_Search_Wikipedia_Click;
        // 
        // ctxContextMenu_Search_WolframAlpha
        // 
        ctxContextMenu_Search_WolframAlpha.Image = null;
        ctxContextMenu_Search_WolframAlpha.Name = "ctxContextMenu_Search_WolframAlpha";
        ctxContextMenu_Search_WolframAlpha.Size = new SD.Size(180, 22);
        ctxContextMenu_Search_WolframAlpha.Text = "Wolfram &Alpha...";
        ctxContextMenu_Search_WolframAlpha.ToolTipText = "https://www.wolframalpha.com";
        ctxContextMenu_Search_WolframAlpha.Click += ctxContextMenu_Search_WolframAlpha_Click;
        // 
        // RichTextBoxEx
        // 
        BackColor = SD.SystemColors.Window;
        ContextMenuStrip = ctxContextMenu;
        Controls.Add(rtbControl);
        Font = new SD.Font("Segoe UI", 9.75F, SD.FontStyle.Regular, SD.GraphicsUnit.Point);
        Name = "RichTextBoxEx";
        Size = new SD.Size(497, 378);
        ctxContextMenu.ResumeLayout(false);
        ResumeLayout(false);
    }
}
