namespace Velberex.Windows.Forms;

partial class CompositeImagePreviewControl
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
		this.largePreviewPanel = new System.Windows.Forms.Panel();
		this.panel2 = new System.Windows.Forms.Panel();
		this.i256 = new ImageCard();
		this.i128 = new ImageCard();
		this.i64 = new ImageCard();
		this.i48 = new ImageCard();
		this.i32 = new ImageCard();
		this.i24 = new ImageCard();
		this.i16 = new ImageCard();
		this.largePreviewPanel.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// largePreviewPanel
		// 
		this.largePreviewPanel.Controls.Add(this.i256);
		this.largePreviewPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.largePreviewPanel.Location = new System.Drawing.Point(0, 0);
		this.largePreviewPanel.Name = "largePreviewPanel";
		this.largePreviewPanel.Size = new System.Drawing.Size(273, 295);
		this.largePreviewPanel.TabIndex = 0;
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this.i16);
		this.panel2.Controls.Add(this.i24);
		this.panel2.Controls.Add(this.i32);
		this.panel2.Controls.Add(this.i48);
		this.panel2.Controls.Add(this.i64);
		this.panel2.Controls.Add(this.i128);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point(0, 295);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(273, 236);
		this.panel2.TabIndex = 1;
		// 
		// i256
		// 
		this.i256.BackColor = System.Drawing.Color.White;
		this.i256.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i256.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i256.ImageRefString = null;
		this.i256.Location = new System.Drawing.Point(0, 0);
		this.i256.Name = "i256";
		this.i256.Size = new System.Drawing.Size(272, 290);
		this.i256.TabIndex = 0;
		this.i256.Text = "256 x 256";
		// 
		// i128
		// 
		this.i128.BackColor = System.Drawing.Color.White;
		this.i128.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i128.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i128.ImageRefString = null;
		this.i128.Location = new System.Drawing.Point(0, 1);
		this.i128.Name = "i128";
		this.i128.Size = new System.Drawing.Size(144, 162);
		this.i128.TabIndex = 1;
		this.i128.Text = "128 x 128";
		// 
		// i64
		// 
		this.i64.BackColor = System.Drawing.Color.White;
		this.i64.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i64.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i64.ImageRefString = null;
		this.i64.Location = new System.Drawing.Point(150, 1);
		this.i64.Name = "i64";
		this.i64.Size = new System.Drawing.Size(80, 98);
		this.i64.TabIndex = 2;
		this.i64.Text = "64 x 64";
		// 
		// i48
		// 
		this.i48.BackColor = System.Drawing.Color.White;
		this.i48.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i48.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i48.ImageRefString = null;
		this.i48.Location = new System.Drawing.Point(150, 105);
		this.i48.Name = "i48";
		this.i48.Size = new System.Drawing.Size(64, 82);
		this.i48.TabIndex = 3;
		this.i48.Text = "48 x 48";
		// 
		// i32
		// 
		this.i32.BackColor = System.Drawing.Color.White;
		this.i32.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i32.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i32.ImageRefString = null;
		this.i32.Location = new System.Drawing.Point(0, 169);
		this.i32.Name = "i32";
		this.i32.Size = new System.Drawing.Size(48, 66);
		this.i32.TabIndex = 4;
		this.i32.Text = "32";
		// 
		// i24
		// 
		this.i24.BackColor = System.Drawing.Color.White;
		this.i24.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i24.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i24.ImageRefString = null;
		this.i24.Location = new System.Drawing.Point(54, 169);
		this.i24.Name = "i24";
		this.i24.Size = new System.Drawing.Size(40, 58);
		this.i24.TabIndex = 5;
		this.i24.Text = "24";
		// 
		// i16
		// 
		this.i16.BackColor = System.Drawing.Color.White;
		this.i16.Font = new System.Drawing.Font("Segoe UI", 8.25F);
		this.i16.ImageCursor = System.Windows.Forms.Cursors.Default;
		this.i16.ImageRefString = null;
		this.i16.Location = new System.Drawing.Point(100, 169);
		this.i16.Name = "i16";
		this.i16.Size = new System.Drawing.Size(32, 50);
		this.i16.TabIndex = 6;
		this.i16.Text = "16";
		// 
		// CompositeImagePreviewControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.largePreviewPanel);
		this.Name = "CompositeImagePreviewControl";
		this.Size = new System.Drawing.Size(273, 531);
		this.largePreviewPanel.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Panel largePreviewPanel;
	private ImageCard i256;
	private System.Windows.Forms.Panel panel2;
	private ImageCard i48;
	private ImageCard i64;
	private ImageCard i128;
	private ImageCard i16;
	private ImageCard i24;
	private ImageCard i32;
}
