using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Lets the user pick one of the known Material Design schemes; choosing one applies it through
	/// <see cref="MaterialDesignManager.Scheme"/>.
	/// </summary>
	public class FormMaterialSelector : Form
	{
		private readonly ListBox lstSchemes = new() { Dock = DockStyle.Fill, IntegralHeight = false };

		public FormMaterialSelector()
		{
			Text = "Material Design";
			Size = new Size(260, 240);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(lstSchemes);
			foreach (KnownMaterialDesignScheme known in Enum.GetValues(typeof(KnownMaterialDesignScheme)))
			{
				if (known != KnownMaterialDesignScheme.None)
					lstSchemes.Items.Add(known);
			}
			lstSchemes.DoubleClick += lstSchemes_DoubleClick;
		}

		/// <summary>Whether the user chose a scheme, which is then applied.</summary>
		public bool ChangedMaterial { get; private set; }

		private void lstSchemes_DoubleClick(object? sender, EventArgs e)
		{
			if (lstSchemes.SelectedItem is not KnownMaterialDesignScheme known)
				return;

			MaterialDesignManager.SetScheme(known);
			ChangedMaterial = true;
			Close();
		}
	}
}
