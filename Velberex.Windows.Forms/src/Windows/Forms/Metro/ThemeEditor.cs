/*
 * Lets the user pick a theme and edit it, previewing each choice live by assigning it to
 * MetroDesignManager.Theme. Load saves the current theme in initialTheme and fills the theme list
 * and the section list. Selecting a list entry enables the buttons and applies that theme; Cancel,
 * or clearing the selection, puts initialTheme back. Make Editable either clones a built-in theme
 * into CustomThemes or takes a custom one as it is, then switches to the edit tab. There, name
 * edits are written into EditingTheme and its list item; the userFired flag stops this while the
 * setter is loading the fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;
using Velberex.Windows.Forms.Metro.Renderers;
using static Velberex.Win32.Constants;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro;

public partial class ThemeEditor : MetroForm
{
    #region Constants

    /// <summary>
    /// These group headers are the keys passed to GetOrCreateGroup, so a clone made by Make
    /// Editable joins the same custom group that PopulateThemes created.
    /// </summary>
    private const string THEMES_BUILTIN = "Built-In Themes";
    private const string THEMES_CUSTOM = "Custom Themes";

    #endregion

    #region Private, protected, or internal fields

    /// <summary>
    /// True only when the parent is a MetroForm that was showing its activation state; FormClosing
    /// reads it to turn that display back on.
    /// </summary>
    private readonly bool setMetroFormActivationStateToTrue;
    private readonly MetroForm parentMetroForm;

    /// <summary>
    /// Null until the preview link is first clicked; the link handler builds a new preview whenever
    /// IsAvailable reports false.
    /// </summary>
    private MetroForm interactivePreview;

    #endregion

    #region Constructors

    /// <summary>
    /// A parent that is not a MetroForm leaves parentMetroForm null and the flag false, so closing
    /// touches no parent state.
    /// </summary>
    public ThemeEditor(Form parent) : base()
    {
        InitializeComponent();

        if (parent is MetroForm parentMetroForm)
        {
            this.parentMetroForm = parentMetroForm;

            if (parentMetroForm.ShowActivationState)
            {
                setMetroFormActivationStateToTrue = true;
                this.parentMetroForm.ShowActivationState = false;
            }
        }
    }

    #endregion

    #region Public methods

    private BaseMetroTheme _EditingTheme;
    /// <summary>
    /// The setter turns userFired off while it fills the text boxes, so the name TextChanged
    /// handler does not write the loaded text back into the theme. A null value empties both boxes.
    /// </summary>
    public BaseMetroTheme EditingTheme
    {
        get { return _EditingTheme; }
        set
        {
            _EditingTheme = value;

            userFired = false;

            txtEditTheme_Information_Name.Text = _EditingTheme != null ? _EditingTheme.Name : "";
            txtEditTheme_Information_Version.Text = _EditingTheme != null ? _EditingTheme.Version.ToString() : "";

            userFired = true;
        }
    }

    #endregion

    #region Events

    #region UI Events

    /// <summary>
    /// Saved on Load; Cancel and an empty selection both restore it as the global theme.
    /// </summary>
    private BaseMetroTheme initialTheme;

    private void MetroMaterialSelector_Load(object sender, EventArgs e)
    {
        initialTheme = MetroDesignManager.Theme;

        GetWindowButtonsControl().BackColor = SystemColors.Window;

        // Okay stays disabled until a theme is selected, so the dialog can only be accepted with a
        // chosen theme.
        metroFooter.cmdOkay.Enabled = false;

        PopulateThemes();
        PopulateCreateThemeSections();
    }

    private void ThemeEditor_ActivationStateChanged(object sender, ActivationStateEventArgs e)
    {
        // The window buttons take the tab header colour while the form is active and the light
        // deactivated accent while it is not.
        GetWindowButtonsControl().BackColor = e.IsFormActive ? MetroDesignManager.Theme.GetColor(tabMain, tabMain.HeaderColorTheme) : MetroDesignManager.Theme.DeactivatedAccent.Light8;
    }

    private void MetroMaterialSelector_FormClosing(object sender, FormClosingEventArgs e)
    {
        DrawingCache.Clear();

        if (setMetroFormActivationStateToTrue)
        {
            parentMetroForm.ShowActivationState = true;
        }

        MetroDesignManager.themeEditor = null;
    }

    #endregion

    #region Tab Schemes

    private void lvwThemes_List_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Example: selecting a built-in theme enables edit, brightness and Okay, but not remove,
        // because IsEditable is false.
        BaseMetroTheme item = (lvwThemes_List.SelectedItems.Count > 0) ? (lvwThemes_List.SelectedItems[0].Tag as BaseMetroTheme) : null;
        cmdThemes_MakeEditable.Enabled = (item != null);
        cmdThemes_RemoveTheme.Enabled = item?.IsEditable ?? false;
        trkThemes_Brightness.Enabled = (item != null);
        metroFooter.cmdOkay.Enabled = (item != null);

        // Clicking empty list space clears the selection and reverts the live preview to the saved
        // theme.
        MetroDesignManager.Theme = lvwThemes_List.HasSelection ? item : initialTheme;
    }

    /// <summary>
    /// Double-clicking accepts the dialog like Okay; the theme was already applied when the item
    /// was selected.
    /// </summary>
    private void lvwThemes_List_ItemDoubleClicked(object sender, ItemDoubleClickedEventArgs e)
    {
        DialogResult = DialogResult.OK;

        Close();
    }

    private void cmdThemes_MakeEditable_Click(object sender, EventArgs e)
    {
        // Assumes one item is selected; the button is enabled only while a selection exists.
        BaseMetroTheme item = lvwThemes_List.SelectedItems[0].Tag as BaseMetroTheme;
        ListViewItem subitem;

        //If the current theme we're making editable is a built-in one, then clone it and save it as a custom one.
        if (!item.IsEditable)
        {
            BaseMetroTheme clonedMaterial = item.Copy();

            // A fresh Guid and IsEditable=true set the copy apart from its built-in source.
            clonedMaterial.Guid = Guid.NewGuid().ToString();
            clonedMaterial.IsEditable = true;

            MetroDesignManager.CustomThemes.Add(clonedMaterial);

            EditingTheme = clonedMaterial;

            // The clone keeps the source's name, so PopulateTheme finds that name in the image
            // list and reuses the existing thumbnail.
            subitem = PopulateTheme(EditingTheme, lvwThemes_List.GetOrCreateGroup(THEMES_CUSTOM));
        }
        else
        {
            EditingTheme = item;

            subitem = lvwThemes_List.FindItemWithTag(EditingTheme);
        }

        subitem.Select(true);

        tabMain.SelectTab(tabMain_EditScheme.Name);
    }

    /// <summary>
    /// Only enabled for editable themes, so built-in entries are never removed here; the thumbnail
    /// stays in the image list under its name.
    /// </summary>
    private void cmdThemes_RemoveTheme_Click(object sender, EventArgs e)
    {
        ListViewItem subitem = lvwThemes_List.SelectedItems[0];
        BaseMetroTheme theme = subitem.Tag as BaseMetroTheme;

        MetroDesignManager.CustomThemes.Remove(theme);
        lvwThemes_List.Items.Remove(subitem);
    }

    private void trkThemes_Brightness_ValueChanged(object sender, EventArgs e)
    {
        // The trackbar runs from 0 to 200 with 100 as the default, so 100 gives a factor of 1.0
        // and 150 gives 1.5.
        MetroDesignManager.SetBrightness(trkThemes_Brightness.Value / 100.0f);
    }

    private void lnkThemes_InteractivePreview_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The preview window is built the first time and again after it stops being available;
        // every click then brings it forward without taking focus.
        if (!interactivePreview.IsAvailable())
        {
            interactivePreview = new ThemeEditorPreview(this);
            interactivePreview.Show();

            //Make the ThemeEditor active when it first opens.
            Activate();
        }

        interactivePreview.BringToFrontWithoutActivation(ShowWindow.SW_SHOWNA);
    }

    #endregion

    #region Tab Create

    /// <summary>
    /// Starts false and is only turned on by the EditingTheme setter, so typing in the name box
    /// does nothing before a theme is being edited.
    /// </summary>
    bool userFired;
    private void txtEditTheme_Information_Name_TextChanged(object sender, EventArgs e)
    {
        if (!userFired) { return; }
        // Only the list text is renamed; ImageKey still holds the old name, so the thumbnail entry
        // is unchanged.
        EditingTheme.Name = txtEditTheme_Information_Name.Text;

        ListViewItem item = lvwThemes_List.FindItemWithTag(EditingTheme);
        if (item != null)
        {
            item.Text = EditingTheme.Name;
        }
    }

    #endregion

    #region Footer

    /// <summary>
    /// Keeps whatever theme the current selection applied.
    /// </summary>
    private void metroFooter_OkayClicked(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;

        Close();
    }

    private void metroFooter_CancelClicked(object sender, EventArgs e)
    {
        // Restores the saved theme before closing, which undoes any live preview.
        MetroDesignManager.Theme = initialTheme;

        DialogResult = DialogResult.Cancel;

        Close();
    }

    #endregion

    #endregion

    #region Populate Control Functions

    /// <summary>
    /// Built-in themes come from Themes and custom ones from CustomThemes. All items are added
    /// inside EditingLock, and only then are the groups made collapsible.
    /// </summary>
    private void PopulateThemes()
    {
        ListViewGroup builtInGroup = lvwThemes_List.GetOrCreateGroup(THEMES_BUILTIN);
        ListViewGroup customGroup = lvwThemes_List.GetOrCreateGroup(THEMES_CUSTOM);

        using (lvwThemes_List.EditingLock())
        {
            for (int a = 0; a < MetroDesignManager.Themes.Count; a++)
            {
                PopulateTheme(MetroDesignManager.Themes[a], builtInGroup);
            }

            for (int a = 0; a < MetroDesignManager.CustomThemes.Count; a++)
            {
                PopulateTheme(MetroDesignManager.CustomThemes[a], customGroup);
            }
        }

        lvwThemes_List.SetGroupState(ListViewGroupState.Collapsible);
    }

    /// <summary>
    /// Thumbnails are cached by theme name, so two themes with the same name share the first
    /// thumbnail drawn. The item is returned so the caller can select it.
    /// </summary>
    public ListViewItem PopulateTheme(BaseMetroTheme theme, ListViewGroup group)
    {
        if (!imlThemeThumbnails.Images.ContainsKey(theme.Name))
        {
            imlThemeThumbnails.Images.Add(theme.Name, CreateThumbnail(theme));
        }

        //Create the style entry.
        ListViewItem a = new ListViewItem(theme.Name)
        {
            ImageKey = theme.Name,
            Group = group,
            Tag = theme,
        };

        lvwThemes_List.Items.Add(a);
        return a;
    }

    public void PopulateCreateThemeSections()
    {
        ListViewEx c = lvwCreateTheme_List;

        ListViewGroup infoGroup = c.GetOrCreateGroup("Information");
        ListViewGroup themeGroup = c.GetOrCreateGroup("Theme");

        using (c.EditingLock())
        {
            // The list is cleared before the two fixed entries are added, so calling this again
            // does not duplicate them.
            c.Items.Clear();

            c.Items.Add(new ListViewItem("Theme") { Group = infoGroup });
            c.Items.Add(new ListViewItem("Colours") { Group = themeGroup });

            c.SetGroupState(ListViewGroupState.Collapsible);
        }
    }

    #endregion

    #region Private/intenal/etc functions

    public Bitmap CreateThumbnail(BaseMetroTheme material)
    {
        // The bitmap matches the image list size (160x90). Ownership passes to the caller;
        // PopulateTheme hands it to the image list.
        Bitmap b = new Bitmap(imlThemeThumbnails.ImageSize.Width, imlThemeThumbnails.ImageSize.Height, PixelFormat.Format32bppPArgb);

        // The rectangle is one pixel smaller (159x89), so the border drawn by DrawRectangle stays
        // inside the bitmap.
        var r = new Rectangle(0, 0, imlThemeThumbnails.ImageSize.Width - 1, imlThemeThumbnails.ImageSize.Height - 1);

        using (Graphics g = Graphics.FromImage(b))
        {
            g.Clear(material.Window.BackColor);

            //Draw the background
            using (var windowCaptionGradientBrush = new LinearGradientBrush(new Rectangle(0, 0, r.Width, 26), material.WindowGradientStart.BackColor, material.WindowGradientEnd.BackColor, LinearGradientMode.Vertical))
            {
                // A 26-pixel vertical gradient mimics the window caption above the sample
                // controls.
                g.FillRectangle(windowCaptionGradientBrush, 0, 0, r.Width, 26);
            }

            //Draw Title
            g.DrawString("Theme Example", Font, material.Accent.BackBrush, 3, 2);

            //Draw the border
            g.DrawRectangle(material.WindowBorder.BackPen, r);

            MetroRenderer.CheckBox.DrawCheckBox(
                g,
                Color.FromArgb(170, material.WindowBorder.BackPen.Color).ToPen(1),
                material.Accent.BackBrush,
                "CheckBox",
                "Example Control",
                Font,
                material.ControlText.BackBrush,
                material.SubtitleText.BackBrush,
                22,
                26,
                10);

            MetroRenderer.Button.DrawButton(
                g,
                material.WindowBorder.BackColor,
                material.SubtitleText.BackColor,
                "Button",
                Font,
                material.ControlText.BackBrush,
                36, 58, 55, 20);
        }

        return b;
    }

    #endregion
}
