/*
 * A fixed-size, non-resizable dialog that stacks three equally sized panels at one position above
 * a gradient footer docked to its bottom edge, and closes on Escape.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

public class BackupRestoreForm : MaterialForm
{
	public BackupRestoreForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Kept out of the designer's property grid and code serialization; only code inside this form
	/// can assign the result.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	[DefaultValue(BackupRestoreResult.None)]
	public BackupRestoreResult BackupRestoreResult { get; private set; }

	private void BackupRestore_Load(object sender, EventArgs e)
	{
	}

	#region Windows Form Designer generated code

	private IContainer components = null!;
	private Footer footer;
	/// <summary>
	/// The three panels share one location and size, so only the one on top shows;
	/// panelIntroduction is added first and starts in front.
	/// </summary>
	private Panel panelIntroduction;
	private Panel panelBackup;
	private Panel panelRestore;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		footer = new Footer();
		panelIntroduction = new Panel();
		panelBackup = new Panel();
		panelRestore = new Panel();
		SuspendLayout();
		// 
		// footer
		// 
		footer.Angle = -90F;
		footer.BackgroundImagePadding = new System.Drawing.Point(6, 6);
		footer.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
		footer.Dock = DockStyle.Bottom;
		footer.EndColor = System.Drawing.SystemColors.Control;
		footer.Location = new System.Drawing.Point(0, 435);
		footer.Name = "footer";
		footer.PixelBorderColor = System.Drawing.SystemColors.Control;
		footer.ShowGradient = true;
		footer.ShowShadow = true;
		footer.Size = new System.Drawing.Size(763, 50);
		footer.StartColor = System.Drawing.SystemColors.ControlLight;
		footer.TabIndex = 0;
		footer.Text = "footer1";
		// 
		// panelIntroduction
		// 
		panelIntroduction.Location = new System.Drawing.Point(12, 12);
		panelIntroduction.Name = "panelIntroduction";
		panelIntroduction.Size = new System.Drawing.Size(739, 414);
		panelIntroduction.TabIndex = 1;
		// 
		// panelBackup
		// 
		panelBackup.Location = new System.Drawing.Point(12, 12);
		panelBackup.Name = "panelBackup";
		panelBackup.Size = new System.Drawing.Size(739, 414);
		panelBackup.TabIndex = 2;
		// 
		// panelRestore
		// 
		panelRestore.Location = new System.Drawing.Point(12, 12);
		panelRestore.Name = "panelRestore";
		panelRestore.Size = new System.Drawing.Size(739, 414);
		panelRestore.TabIndex = 3;
		// 
		// BackupRestoreForm
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size(763, 485);
		Controls.Add(panelIntroduction);
		Controls.Add(footer);
		Controls.Add(panelBackup);
		Controls.Add(panelRestore);
		EscapeKeyAction = FormAction.Close;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "BackupRestoreForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		Text = "Backup & Restore";
		Load += BackupRestore_Load;
		ResumeLayout(false);
	}

	#endregion
}
