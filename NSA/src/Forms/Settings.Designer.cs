namespace NSA.Forms;

partial class Settings
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer? components;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose( bool disposing )
	{
		if ( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Required method for Designer support.
	/// </summary>
	private void InitializeComponent()
	{
		prpSettings = new System.Windows.Forms.PropertyGrid();
		SuspendLayout();
		// 
		// prpSettings
		// 
		prpSettings.Dock = System.Windows.Forms.DockStyle.Fill;
		prpSettings.Location = new System.Drawing.Point( 0, 0 );
		prpSettings.Name = "prpSettings";
		prpSettings.Size = new System.Drawing.Size( 823, 479 );
		prpSettings.TabIndex = 0;
		// 
		// Settings
		// 
		AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size( 823, 479 );
		Controls.Add( prpSettings );
		EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new System.Drawing.Size( 481, 379 );
		Name = "Settings";
		ShowInTaskbar = false;
		Text = "Settings";
		Load += Settings_Load;
		ResumeLayout( false );
	}

	private System.Windows.Forms.PropertyGrid prpSettings;
}
