namespace Velberex.Windows.Forms
{
	partial class TextBoxEx
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
        {

			this.SuspendLayout();
			this.ResumeLayout(false);
		}
	}
}
