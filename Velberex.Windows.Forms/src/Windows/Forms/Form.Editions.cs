/*
 * Shows the editions panel, filling the form, when the framework instance lists any editions, and
 * a notice panel when it lists none. Loading the form triggers this population. A renderer change
 * recolors the form background and the feature grid border from the new theme. The helpers walk
 * the Edition enum in declaration order to collect features from the framework's per-edition
 * lookup.
 */
using Velberex.Windows.Forms.Controls.Material;
using Velberex.Windows.Forms.Controls.Metro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velberex.Windows.Forms;

/// <summary>
/// A form that displays system or application features per edition.
/// </summary>
/// <seealso cref="Velberex.Windows.Forms.MaterialForm" />
public partial class EditionsForm : MaterialForm
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditionsForm"/> class.
    /// </summary>
    public EditionsForm()
    {
        InitializeComponent();
    }

    private void Editions_Load(object sender, EventArgs e)
    {
        PopulateEditions();
    }

    private void EditionsForm_MaterialRendererChanged(object sender, RendererChangedEventArgs e)
    {
        // A missing renderer or a missing theme leaves the current colors in place.
        if (e.NewRenderer == null)
            return;

        if (e.NewRenderer.Theme == null)
            return;

        BackColor = e.NewRenderer.Theme.WindowColor;
        featureGrid.BorderColor = e.NewRenderer.Theme.AccentColor;
    }

    private void Editions_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
    }

    private void PopulateEditions()
    {
        // Without a framework instance neither panel is made visible, so the form shows no
        // content.
        if (WindowsFramework.Instance == null)
            return;

        if (WindowsFramework.Instance.Information.Editions.Count == 0)
        {
            // Docking to Fill makes the notice cover the whole client area rather than its
            // designed 748x570 bounds.
            panelNoEditionsAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            panelNoEditionsAvailable.Visible = true;
            return;
        }

        var editions = WindowsFramework.Instance.Information.Editions;

        var list = GetFeaturesList();

        panelEditions.Dock = System.Windows.Forms.DockStyle.Fill;
        panelEditions.Visible = true;
    }

    private List<string> GetFeaturesList()
    {
        var list = new List<string>();

        // Enum order sets list order. Each feature keeps the position from the first edition that
        // lists it, and later repeats are skipped. For example, if one edition has [A, B] and the
        // next has [B, C], the result is [A, B, C].
        foreach (Edition edition in Enum.GetValues(typeof(Edition)))
        {
            if (WindowsFramework.Instance.Information.Editions.TryGetValue(edition, out var editionFeatures))
            {
                foreach (var feature in editionFeatures)
                {
                    if (!list.Contains(feature))
                        list.Add(feature);
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Editions absent from the lookup are skipped, so if none are present the result stays 0.
    /// </summary>
    private static int GetHighestFeatureCount()
    {
        int result = 0;

        foreach (Edition edition in Enum.GetValues(typeof(Edition)))
        {
            if (WindowsFramework.Instance.Information.Editions.TryGetValue(edition, out var editionFeatures))
            {
                if (editionFeatures.Count > result)
                    result = editionFeatures.Count;
            }
        }

        return result;
    }
}
