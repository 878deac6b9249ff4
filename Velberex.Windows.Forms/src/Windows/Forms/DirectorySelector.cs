using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// Provides a UserControl object for selecting a directory (or creating a new directory name) with a <see cref="TextBox" />, <see cref="Button" />, and <see cref="FolderBrowserDialog" />
/// and returning the directory name.
/// </summary>
[DefaultEvent("DirectorySelected")]
public partial class DirectorySelector : UserControl
{
	/// <summary>
	/// Backing field for the selected directory.
	/// </summary>
	private DirectoryRef memberSelectedDirectory = "";

	/// <summary>
	/// Gets or sets a description used in the folder browser.
	/// </summary>
	/// <value>
	/// The description.
	/// </value>
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue("Select Folder")]
	[Description("Gets or sets a description used in the folder browser")]
	public string Description { get; set; } = "Select Folder";

	/// <summary>
	/// Initializes a new instance of the <see cref="DirectorySelector"/> class.
	/// </summary>
	public DirectorySelector() => InitializeComponent();

	/// <summary>
	/// Occurs when the directory is selected and its path changes.
	/// </summary>
	public event EventHandler? DirectorySelected;

	/// <summary>
	/// Raises the <see cref="DirectorySelected"/> event.
	/// </summary>
	protected void OnDirectorySelected() =>
		DirectorySelected?.Invoke(this, EventArgs.Empty);

	/// <summary>
	/// Gets or sets the selected directory; setting this updates the <see cref="TextControl" /> anbd can be used to set the default folder shown
	/// in the folder browser dialog.
	/// </summary>
	/// <value>
	/// The selected directory.
	/// </value>
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue("")]
	[Description("Gets or sets the selected directory.")]
	public DirectoryRef SelectedDirectory
	{
		get => memberSelectedDirectory;
		set
		{
			// Setting this property never raises DirectorySelected; only a confirmed dialog does.
			memberSelectedDirectory = value; // (Immediate property result)
			this.folder.Text = value;		 // Update the text box text
		}
	}

	/// <summary>
	/// Gets or sets the read only.
	/// </summary>
	/// <value>
	/// The read only.
	/// </value>
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue(true)]
	[Description("Gets or sets whether or not the control is readonly")]
	public bool ReadOnly
	{
		// When ReadOnly is false, text typed into the box is not copied back. SelectedDirectory
		// changes only through its setter or the dialog.
		get => this.folder.ReadOnly;
		set => this.folder.ReadOnly = value;
	}

	/// <summary>
	/// Returns the underlying <see cref="TextBoxBase" /> control for the folder path text box.
	/// </summary>
	[Browsable(false)]
	public TextBoxBase TextControl => this.folder;

	/// <summary>
	/// Requests the directory; shows the folder browser dialog and, if a folder was selected, updates the selected directory and raises <see cref="DirectorySelected" />.
	/// </summary>
	public void RequestDirectory()
	{
		if (memberSelectedDirectory != null)
			this.folderBrowser.SelectedPath = memberSelectedDirectory; // Start dialog in the current selected directory
		// The description is copied on each call, so a Description changed after construction
		// still reaches the dialog.
		this.folderBrowser.Description = this.Description;

		// Cancelling leaves the text, the stored directory and the listeners untouched.
		if (this.folderBrowser.ShowDialog() == DialogResult.OK)
		{
			// The text box and the field are both updated before the event, so handlers reading
			// SelectedDirectory or TextControl see the new path.
			this.folder.Text = this.folderBrowser.SelectedPath; // Update the associated text box with the new folder path
			memberSelectedDirectory = this.folderBrowser.SelectedPath; // Update the member folder path
			OnDirectorySelected();
		}
	}

	/// <summary>
	/// Handles the <see cref="Button.Click" /> event of the <see cref="selectFolder" /> control; displays <see cref="folderBrowser" /> and sets the <see cref="memberSelectedDirectory" />.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	private void selectFolder_Click(object sender, EventArgs e) =>
		RequestDirectory();
}
