using System.Windows.Forms;

using Velberex.Windows.Forms.Controls.Material;

namespace Velberex.Windows.Forms;

/// <summary>
/// Lists the Material themes the framework knows; choosing one applies it to the current renderer.
/// </summary>
public class MaterialThemes : Form
{
    private readonly ListBox lstThemes = new() { Dock = DockStyle.Fill, IntegralHeight = false };

    public MaterialThemes()
    {
        Text = "Material Themes";
        Size = new Size(300, 360);
        StartPosition = FormStartPosition.CenterParent;
        Controls.Add(lstThemes);
        lstThemes.DisplayMember = nameof(BaseMaterialTheme.Name);
        Load += MaterialThemes_Load;
        lstThemes.SelectedIndexChanged += lstThemes_SelectedIndexChanged;
    }

    private void MaterialThemes_Load(object? sender, EventArgs e)
    {
        MaterialManager manager = WindowsFramework.Instance.Options.MaterialManager;
        lstThemes.Items.AddRange(manager.Themes.ToArray<object>());
        lstThemes.SelectedItem = manager.Renderer?.Theme;
        lstThemes.Enabled = manager.Renderer != null;
    }

    private void lstThemes_SelectedIndexChanged(object? sender, EventArgs e)
    {
        BaseMaterialRenderer? renderer = WindowsFramework.Instance.Options.MaterialManager.Renderer;
        if (renderer != null && lstThemes.SelectedItem is BaseMaterialTheme theme)
            renderer.Theme = theme;
    }
}
