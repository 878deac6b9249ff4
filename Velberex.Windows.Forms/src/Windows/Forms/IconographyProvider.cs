using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// Gives buttons, check boxes, picture boxes, forms and tool strip items an image (or a form its
/// icon) from an Iconography notation such as "16;Plus".
/// </summary>
[ProvideProperty("IRButtonImage", typeof(Button))]
[ProvideProperty("IRCheckBoxImage", typeof(CheckBox))]
[ProvideProperty("IRPictureBoxImage", typeof(PictureBox))]
[ProvideProperty("IRFormIcon", typeof(Form))]
[ProvideProperty("IRToolStripButtonImage", typeof(ToolStripButton))]
[ProvideProperty("IRToolStripDropDownButtonImage", typeof(ToolStripDropDownButton))]
[ProvideProperty("IRToolStripMenuItemImage", typeof(ToolStripMenuItem))]
public class IconographyProvider : Component, IExtenderProvider
{
    private readonly Dictionary<object, string> notations = new();

    public IconographyProvider()
    {
    }

    public IconographyProvider(IContainer container)
    {
        container?.Add(this);
    }

    public bool CanExtend(object extendee)
    {
        return extendee is Button or CheckBox or PictureBox or Form or ToolStripButton or ToolStripDropDownButton or ToolStripMenuItem;
    }

    private string Get(object target) => target != null && notations.TryGetValue(target, out string notation) ? notation : null;

    /// <summary>
    /// Remembers the notation and returns its image, or null for an empty notation.
    /// </summary>
    private Image Set(object target, string notation)
    {
        notations[target] = notation;
        return string.IsNullOrEmpty(notation) ? null : IconographyCache.GetCompositedImage(notation);
    }

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRButtonImage(Button button) => Get(button);

    public void SetIRButtonImage(Button button, string notation) => button.Image = Set(button, notation);

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRCheckBoxImage(CheckBox checkBox) => Get(checkBox);

    public void SetIRCheckBoxImage(CheckBox checkBox, string notation) => checkBox.Image = Set(checkBox, notation);

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRPictureBoxImage(PictureBox pictureBox) => Get(pictureBox);

    public void SetIRPictureBoxImage(PictureBox pictureBox, string notation) => pictureBox.Image = Set(pictureBox, notation);

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRFormIcon(Form form) => Get(form);

    /// <summary>
    /// Sets the form's icon from the notation; an empty notation leaves the icon as it is.
    /// </summary>
    public void SetIRFormIcon(Form form, string notation)
    {
        // The icon is made from the bitmap's handle: an icon stream with PNG data is not read by
        // every implementation.
        if (Set(form, notation) is Bitmap bitmap)
        {
            form.Icon = Icon.FromHandle(bitmap.GetHicon());
        }
    }

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRToolStripButtonImage(ToolStripButton item) => Get(item);

    public void SetIRToolStripButtonImage(ToolStripButton item, string notation) => item.Image = Set(item, notation);

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRToolStripDropDownButtonImage(ToolStripDropDownButton item) => Get(item);

    public void SetIRToolStripDropDownButtonImage(ToolStripDropDownButton item, string notation) => item.Image = Set(item, notation);

    [DefaultValue(null)]
    [Category("Iconography")]
    public string GetIRToolStripMenuItemImage(ToolStripMenuItem item) => Get(item);

    public void SetIRToolStripMenuItemImage(ToolStripMenuItem item, string notation) => item.Image = Set(item, notation);
}
