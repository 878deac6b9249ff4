/*
 * Shows a read-only text box beside a button that opens either an open or a save file dialog,
 * depending on SaveMode. RequestFile prepares the chosen dialog from Title, Filter and the current
 * selection. On OK it stores the path in both the text box and memberSelectedFile before raising
 * FileSelected. Setting SelectedFile directly updates the same two places but raises no event.
 */
namespace Velberex.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
/// <summary>
/// Represents a control that can be used to select a file from a browser dialog.
/// </summary>
[DefaultEvent("FileSelected"), ToolboxBitmap(typeof(FileSelector), "ToolboxBitmaps.FileSelector.png")]
public class FileSelector : UserControl {
    public FileSelector() {
        InitializeComponent();
    }

    [Description("Gets or sets a title used in the file browser"), Category("Appearance"), Browsable(true), DefaultValue("Select a file")]
    public String Title { get; set; } = "Select a file";
    [Description("Gets or sets the filter to use to pick files"), Category("Appearance"), Browsable(true), DefaultValue("All Files (*.*)|*.*")]
    public String Filter { get; set; } = "All Files (*.*)|*.*";

    /// <summary>
    /// Starts from an empty string, so SelectedFile reads as empty until a file is set or picked.
    /// </summary>
    private FileRef memberSelectedFile = "";

    public event EventHandler? FileSelected;
    protected void OnFileSelected() {
        this.FileSelected?.Invoke(this, EventArgs.Empty);
    }

    [Description("Gets or sets the selected file"), Category("Appearance"), Browsable(true), DefaultValue("")]
    public FileRef SelectedFile {
        get => this.memberSelectedFile;
        set {
            this.memberSelectedFile = value;
            this.file.Text = value;
        }
    }

    [Description("Gets or sets whether or not the control is readonly"), Category("Appearance"), Browsable(true), DefaultValue(true)]
    public Boolean ReadOnly {
        get => this.file.ReadOnly;
        set => this.file.ReadOnly = value;
    }

    [Browsable(false)]
    public TextBoxBase TextControl {
        get => this.file;
    }

    private Boolean _saveMode = false;
    [Description("Gets or sets whether or not the control is in save mode."), Category("Appearance"), Browsable(true), DefaultValue(false)]
    public Boolean SaveMode {
        get => this._saveMode;
        set { this._saveMode = value; }
    }

    public void RequestFile() {
        // The cast gives both branches the common FileDialog type, letting the rest of the method
        // set up either dialog the same way.
        var dialog = !this._saveMode ? this.openFile : (FileDialog)this.saveFile;
        if (this.memberSelectedFile != null) {
            dialog.FileName = this.memberSelectedFile;
        }
        // Copied on every call, so changes to Title and Filter made after construction reach the
        // dialog.
        dialog.Title = this.Title;
        dialog.Filter = this.Filter;
        // Cancelling or closing the dialog leaves the text, the selection and the event untouched.
        if (dialog.ShowDialog() == DialogResult.OK) {
            this.file.Text = dialog.FileName;
            this.memberSelectedFile = dialog.FileName;
            // Raised last, so handlers already see the new path in SelectedFile and TextControl.
            this.OnFileSelected();
        }
    }

    private void selectFolder_Click(object sender, EventArgs e) {
        this.RequestFile();
    }

    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private IContainer? components = null;
    private TextBox file;
    private Button selectFolder;
    private OpenFileDialog openFile;
    private SaveFileDialog saveFile;

    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FileSelector));
        this.file = new TextBox();
        this.selectFolder = new Button();
        this.openFile = new OpenFileDialog();
        this.saveFile = new SaveFileDialog();
        this.SuspendLayout();
        // 
        // file
        // 
        this.file.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
        this.file.Location = new Point(0, 0);
        this.file.Name = "file";
        this.file.ReadOnly = true;
        this.file.Size = new Size(558, 22);
        this.file.TabIndex = 4;
        // 
        // selectFolder
        // 
        this.selectFolder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.selectFolder.FlatAppearance.BorderColor = SystemColors.ActiveBorder;
        this.selectFolder.FlatStyle = FlatStyle.Flat;
        this.selectFolder.Image = (Image)(resources.GetObject("selectFolder.Image"));
        this.selectFolder.Location = new Point(559, 0);
        this.selectFolder.Name = "selectFolder";
        this.selectFolder.Size = new Size(25, 22);
        this.selectFolder.TabIndex = 3;
        this.selectFolder.UseVisualStyleBackColor = true;
        this.selectFolder.Click += this.selectFolder_Click;
        // 
        // openFile
        // 
        this.openFile.Filter = "All Files (*.*)|*.*";
        this.openFile.Title = "Select a file";
        // 
        // saveFile
        // 
        this.saveFile.Filter = "All Files (*.*)|*.*";
        this.saveFile.Title = "Select a file";
        // 
        // FileSelector
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.file);
        this.Controls.Add(this.selectFolder);
        this.Font = new Font("Segoe UI", 8.25F);
        this.Name = "FileSelector";
        this.Size = new Size(584, 22);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
