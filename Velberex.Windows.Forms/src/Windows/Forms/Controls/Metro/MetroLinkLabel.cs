using System.Drawing.Design;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;

/// <summary>
///     Represents a link label whose link colours follow the current Metro theme's accent.
/// </summary>
[DefaultEvent("LinkClicked")]
[ToolboxBitmap(typeof(MetroLinkLabel), @"ToolboxBitmaps.MetroLinkLabel.png")]
public class MetroLinkLabel : LinkLabel
{
    private string _ImageRefString;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroLinkLabel" /> class.
    /// </summary>
    public MetroLinkLabel()
    {
        BackColor = Color.Transparent;
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

        UpdateColors();
        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    /// <summary>
    ///     The Iconography notation of the link label's image.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The ImageRef for an internal Iconography CompositeImage to be shown on the link label.")]
    [Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
    public string ImageRefString
    {
        get => _ImageRefString;
        set
        {
            if (_ImageRefString != value)
            {
                _ImageRefString = value;
                Image = IconographyCache.GetCompositedImage(value);
            }
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the link label uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    /// <summary>
    ///     Takes the link colours from the theme's accent (the deactivated accent while the form
    ///     looks deactivated): dark for a link, lighter once visited, light while pressed or
    ///     disabled. Without a theme the colours stay as they are.
    /// </summary>
    /// <param name="updateParentIfRequired">true to repaint the parent behind a transparent background too.</param>
    public void UpdateColors(bool updateParentIfRequired = false)
    {
        BaseMetroTheme theme = MetroDesignManager.Theme;

        if (theme != null)
        {
            ColorRange accent = UseDeactivatedStyle ? theme.DeactivatedAccent : theme.Accent;

            LinkColor = accent.Dark3;
            VisitedLinkColor = accent.Dark1;
            ActiveLinkColor = accent.Light2;
            DisabledLinkColor = theme.DeactivatedControlText.Light2;
        }

        if (updateParentIfRequired && BackColor.A < 255)
        {
            Parent?.Invalidate(Bounds);
        }

        Invalidate();
    }

    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        UpdateColors();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
        }

        base.Dispose(disposing);
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
    }
}
