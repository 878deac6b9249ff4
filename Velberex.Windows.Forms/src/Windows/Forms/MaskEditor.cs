using System.ComponentModel;
using System.Reflection;

using Velberex.Windows.Forms.Controls.Metro;

namespace Velberex.Windows.Forms;

/// <summary>
/// Masked Text Editor
/// </summary>
public class MaskEditor : FieldEditor
{
    #region Fields

    /// <summary>
    /// Dictionary used to convert a tag to a representative value for preview purposes.
    /// </summary>
    private readonly Dictionary<string, string> tokenSubstitutes = new();

    /// <summary>
    /// Flag used to prevent on-change events from firing at initialisation
    /// </summary>
    private bool init;

    /// <summary>
    /// Stores the MaskEditor attribute for the current object Property
    /// </summary>
    private MaskEditorAttribute attribute;

    /// <summary>
    /// Info class to find and invoke the Token get method
    /// </summary>
    private MethodInfo method;

    /// <summary>
    /// Variable that contains my method that encodes my string.
    /// </summary>
    private MethodInfo encodeMethod;

    /// <summary>
    /// Token prefix character
    /// </summary>
    private string tokenStart;

    /// <summary>
    /// Token suffix character
    /// </summary>
    private string tokenEnd;

    /// <summary>
    /// The editor and preview text field
    /// </summary>
    private TextBox txtMask;

    /// <summary>
    /// Preview field static label
    /// </summary>
    private Label label1;

    /// <summary>
    /// Tokens list button
    /// </summary>
    private Button cmdTokens;

    /// <summary>
    /// Preview field
    /// </summary>
    private Label labPreview;

    /// <summary>
    /// Icon provider
    /// </summary>
    private IconographyProvider iconographyProvider;

    /// <summary>
    /// Tokens list
    /// </summary>
    private ContextMenuStrip ctxTokens;

    /// <summary>
    /// Window Manager ToolTip
    /// </summary>
    private ToolTipEx toolTipEx;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskEditor"/> class.
    /// </summary>
    public MaskEditor()
    {
        this.InitializeComponent();
    }

    #endregion Constructors

    #region Protected Methods

    /// <summary>
    /// Load the EditorValue of this Editor instance.
    /// </summary>
    protected override void OnEditorValueChanged()
    {
        base.OnEditorValueChanged();
        // Keeps the text box in step when the value is changed from outside the control.
        this.txtMask.Text = (string)this.EditorValue;
    }

    /// <summary>
    /// Code for pupulate the attributes on loading the control.
    /// </summary>
    /// <param name="e">The Event Arguments</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Blocks txtMask_TextChanged while the stored value is loaded into the text box, so
        // loading does not write the value back or render a preview before the tokens and encode
        // method are known.
        this.init = true;
        AttributesHelperCollection attributes;

        if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Metro)
        {
            MetroButton button = new()
            {
                Image = this.cmdTokens.Image,
                Size = new Size(this.cmdTokens.Width, this.cmdTokens.Height - 2),
                Location = new Point(this.cmdTokens.Left, this.cmdTokens.Top + 1),
                ImagePadding = new(this.cmdTokens.Padding.Left, this.cmdTokens.Padding.Top + 1, this.cmdTokens.Padding.Right, this.cmdTokens.Padding.Bottom),
                Anchor = this.cmdTokens.Anchor,
            };

            // The replacement button reuses the same handler. The menu position is still read from
            // cmdTokens, whose location and size the new button copied.
            this.cmdTokens.Click -= this.cmdTokens_Click;
            button.Click += this.cmdTokens_Click;
            this.Controls.Add(button);
            this.Controls.Remove(this.cmdTokens);
        }

        // The edited member may be a field or a property, and the attribute helper is built from
        // whichever it is.
        if (EditorPropertyField is FieldInfo)
        {
            attributes = new(EditorPropertyField as System.Reflection.FieldInfo);
        }
        else
        {
            attributes = new(EditorPropertyField as PropertyInfo);
        }

        this.attribute = attributes.GetFirstAttribute<MaskEditorAttribute>();

        if (this.attribute != null)
        {
            if (this.attribute.MethodName.Populated())
            {
                // Look up the method that supplies the tokens
                var type = EditorObject.GetType();

                // The match ignores case and accepts static or instance methods of any visibility,
                // including inherited static ones. For a static method, Invoke ignores the
                // EditorObject target.
                this.method = type.GetMethod(
                        this.attribute.MethodName,
                        BindingFlags.IgnoreCase | BindingFlags.Instance |
                        BindingFlags.Public | BindingFlags.NonPublic |
                        BindingFlags.Static | BindingFlags.FlattenHierarchy);
            }

            if (this.attribute.EncodeStringMethodName.Populated())
            {
                // Look up the method that encodes the mask for the preview
                var type = EditorObject.GetType();

                this.encodeMethod = type.GetMethod(
                        this.attribute.EncodeStringMethodName,
                        BindingFlags.IgnoreCase | BindingFlags.Instance |
                        BindingFlags.Public | BindingFlags.NonPublic |
                        BindingFlags.Static | BindingFlags.FlattenHierarchy);
            }

            if (this.attribute.TokenStart.Populated())
            {
                this.tokenStart = this.attribute.TokenStart;
            }

            if (this.attribute.TokenEnd.Populated())
            {
                this.tokenEnd = this.attribute.TokenEnd;
            }
        }

        this.txtMask.Text = (string)this.EditorValue;
        // The flag is cleared only after the text is set, so the single preview render below is
        // the first one.
        this.init = false;

        // The substitute table is used only by the plain preview, so tokens are loaded up front
        // only when no encode method is set. The button still repopulates on every click.
        if (this.encodeMethod == null)
        {
            this.PopulateTokens();
        }

        // Setting the text while init was true rendered nothing, so the preview is produced once
        // here.
        this.txtMask_TextChanged(this.txtMask, EventArgs.Empty);
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Fires when the value of the mask field is changed and update the preview field.
    /// </summary>
    /// <param name="sender">The Sender object</param>
    /// <param name="e">The Event Arguments</param>
    private void txtMask_TextChanged(object sender, EventArgs e)
    {
        if (this.init)
        {
            return;
        }

        // Every edit is written back to the edited member straight away.
        this.EditorValue = this.txtMask.Text;

        // Without an encode method, the preview is rebuilt by text substitution on every change,
        // whatever the delimiters; text without tokens previews as itself.
        if (!(this.encodeMethod != null))
        {
            var parsedValue = this.txtMask.Text;

            foreach (var item in this.tokenSubstitutes)
            {
                // Each known token is replaced with its wrapped form. For example, with "{"
                // and "}" as delimiters and Name mapped to "Report", "{Name}.txt" previews as
                // "Report.txt".
                parsedValue = parsedValue.Replace(this.tokenStart + item.Key + this.tokenEnd, item.Value);
            }

            this.labPreview.Text = parsedValue;
        }

        if (this.encodeMethod == null)
        {
            return;
        }

        // Invoke the method
        var value = this.encodeMethod.Invoke(this.EditorObject, new object[] { this.txtMask.Text });

        switch (value)
        {
            case string stringValue:
                this.labPreview.Text = stringValue;
                break;

            default:
                // A result that is not a string is shown by its type name rather than its content.
                this.labPreview.Text = value.GetType().Name;
                break;
        }
    }

    /// <summary>
    /// Fires on clicking the tokens button to show all of the available tokens to insert into the mask.
    /// </summary>
    /// <param name="sender">The Sender object</param>
    /// <param name="e">The Event Arguments</param>
    private void cmdTokens_Click(object sender, EventArgs e)
    {
        this.PopulateTokens();

        // Show my context menu
        var point = this.PointToScreen(this.cmdTokens.Location);
        // The menu opens just below the button, at its left edge, in screen coordinates.
        this.ctxTokens.Show(point.X, point.Y + this.cmdTokens.Height);
    }

    /// <summary>
    /// Fires on clicking a token to insert into the editor field.
    /// </summary>
    /// <param name="sender">The Sender object</param>
    /// <param name="e">The Event Arguments</param>
    private void ctxTokens_Click(object sender, EventArgs e)
    {
        var info = (MaskEditorItem)((ToolStripMenuItem)sender).Tag;
        // Replaces the current selection, or inserts at the caret when nothing is selected, and
        // wraps the token in the configured delimiters.
        this.txtMask.SelectedText = this.tokenStart + info.Token + this.tokenEnd;
    }

    /// <summary>
    /// Repopulates the tokens list by invoking the tokens call method passed as a string.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    public void PopulateTokens()
    {
        // Cleared on every call so that repeated clicks rebuild the table instead of hitting the
        // duplicate check.
        tokenSubstitutes.Clear();

        if (this.method != null)
        {
            var value = this.method.Invoke(this.EditorObject, null);

            // A result that is not a sequence of MaskEditorItem leaves the existing menu
            // untouched.
            if (value is IEnumerable<MaskEditorItem> items)
            {
                this.ctxTokens.Items.Clear();

                foreach (var info in items.ToList())
                {
                    // Items with no token are skipped entirely.
                    if (info.Token.Populated())
                    {
                        // A token without a sample value still appears in the menu but stays
                        // unreplaced in the preview.
                        if (info.Value.Populated())
                        {
                            // A repeated token throws partway through, leaving the table and menu
                            // holding only the items before it.
                            if (this.tokenSubstitutes.ContainsKey(info.Token))
                            {
                                throw new InvalidOperationException("There is already a Token with the specified name: " + info.Token);
                            }

                            this.tokenSubstitutes.Add(info.Token, info.Value);
                        }

                        ToolStripMenuItem insert = new(info.Token, IconographyCache.GetImage(info.Image, 16, 16, true),
                            this.ctxTokens_Click)
                        {
                            ShortcutKeyDisplayString = info.Example,
                            ToolTipText = info.ToolTipText,
                            Tag = info
                        };

                        this.ctxTokens.Items.Add(insert);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.txtMask = new();
        this.label1 = new();
        this.cmdTokens = new();
        this.labPreview = new();
        this.iconographyProvider = new(this.components);
        this.ctxTokens = new(this.components);
        this.toolTipEx = new(this.components);
        this.SuspendLayout();
        // 
        // txtMask
        // 
        this.txtMask.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtMask.Location = new Point(0, 0);
        this.txtMask.Name = "txtMask";
        this.txtMask.Size = new Size(223, 22);
        this.txtMask.TabIndex = 0;
        this.toolTipEx.SetTTEXImage(this.txtMask, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.txtMask, null);
        this.txtMask.TextChanged += this.txtMask_TextChanged;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new Point(-3, 26);
        this.label1.Name = "label1";
        this.label1.Size = new Size(46, 13);
        this.label1.TabIndex = 1;
        this.label1.Text = "Preview";
        this.toolTipEx.SetTTEXImage(this.label1, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.label1, null);
        // 
        // cmdTokens
        // 
        this.cmdTokens.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.iconographyProvider.SetIRButtonImage(cmdTokens, "16;Tags");
        this.cmdTokens.Location = new Point(224, -1);
        this.cmdTokens.Name = "cmdTokens";
        this.cmdTokens.Size = new Size(25, 24);
        this.cmdTokens.TabIndex = 2;
        this.toolTipEx.SetToolTip(this.cmdTokens, "Show the available tokens; each token will be substituted with their literal equivalent.");
        this.toolTipEx.SetTTEXImage(this.cmdTokens, null);
        this.toolTipEx.SetTTEXTitle(this.cmdTokens, "Tokens");
        this.toolTipEx.SetTTEXWatermarkImage(this.cmdTokens, null);
        this.cmdTokens.UseVisualStyleBackColor = true;
        this.cmdTokens.Click += this.cmdTokens_Click;
        // 
        // labPreview
        // 
        this.labPreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.labPreview.ForeColor = SystemColors.MenuHighlight;
        this.labPreview.Location = new Point(48, 26);
        this.labPreview.Name = "labPreview";
        this.labPreview.Size = new Size(198, 15);
        this.labPreview.TabIndex = 3;
        this.labPreview.Text = "...";
        this.toolTipEx.SetTTEXImage(this.labPreview, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.labPreview, null);
        // 
        // ctxTokens
        // 
        this.ctxTokens.Name = "ctxTokens";
        this.ctxTokens.Size = new Size(61, 4);
        this.toolTipEx.SetTTEXImage(this.ctxTokens, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.ctxTokens, null);
        // 
        // toolTipEx
        // 
        this.toolTipEx.AutoPopDelay = 32766;
        this.toolTipEx.BorderColor = Color.DarkGray;
        this.toolTipEx.EndColor = Color.Gainsboro;
        this.toolTipEx.InitialDelay = 500;
        this.toolTipEx.OwnerDraw = true;
        this.toolTipEx.ReshowDelay = 100;
        this.toolTipEx.StartColor = Color.White;
        this.toolTipEx.SubtitleColor = SystemColors.HotTrack;
        // 
        // MaskEditor
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.labPreview);
        this.Controls.Add(this.cmdTokens);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.txtMask);
        this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
        this.Name = "MaskEditor";
        this.Size = new Size(249, 50);
        this.toolTipEx.SetTTEXImage(this, null);
        this.toolTipEx.SetTTEXWatermarkImage(this, null);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion Private Methods
}
