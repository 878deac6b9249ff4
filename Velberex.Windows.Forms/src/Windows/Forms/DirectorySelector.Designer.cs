namespace Velberex.Windows.Forms;

partial class DirectorySelector
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary>
	/// Required method for Designer support.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectorySelector));
		this.folder = new System.Windows.Forms.TextBox();
		this.selectFolder = new System.Windows.Forms.Button();
		this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
		this.SuspendLayout();
		// 
		// folder
		// 
		this.folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
		this.folder.Location = new System.Drawing.Point(0, 0);
		this.folder.Name = "folder";
		this.folder.ReadOnly = true;
		this.folder.Size = new System.Drawing.Size(558, 22);
		this.folder.TabIndex = 4;
		// 
		// selectFolder
		// 
		this.selectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.selectFolder.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
		this.selectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.selectFolder.Image = ((System.Drawing.Image)(resources.GetObject("selectFolder.Image")));
		this.selectFolder.Location = new System.Drawing.Point(559, 0);
		this.selectFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
		this.selectFolder.Name = "selectFolder";
		this.selectFolder.Size = new System.Drawing.Size(25, 22);
		this.selectFolder.TabIndex = 3;
		this.selectFolder.UseVisualStyleBackColor = true;
		this.selectFolder.Click += new System.EventHandler(this.selectFolder_Click);
		// 
		// DirectorySelector
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.folder);
		this.Controls.Add(this.selectFolder);
		this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.Name = "FolderSelector";
		this.Size = new System.Drawing.Size(584, 23);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	private System.Windows.Forms.TextBox folder;
	private System.Windows.Forms.Button selectFolder;
	private System.Windows.Forms.FolderBrowserDialog folderBrowser;
}
