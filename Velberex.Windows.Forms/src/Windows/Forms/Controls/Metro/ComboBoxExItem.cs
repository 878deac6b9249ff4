using System.ComponentModel;
using System.Drawing.Imaging;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using System.Diagnostics;

[DebuggerDisplay("Text: {Text}, Subtitle: {Subtitle}")]
public class ComboBoxExItem : ComboBoxBaseItem
{
    private Image _Image;

    private Image _ImageProcessed;

    #region Constructors

    public ComboBoxExItem()
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Gets/sets the subtitle color of the item.
    /// </summary>
    [DefaultValue(typeof(Color), "0,0,0,0")]
    public Color SubtitleColor
    {
        get;
        set;
    } = Color.Empty;

    /// <summary>
    /// Gets/sets the width of the indentation with respect to the image width used if the combo is intended to auto-indent, otherwise ignored.
    /// </summary>
    [DefaultValue(2)]
    public int IndentWidth
    {
        get;
        set;
    } = 2;

    /// <summary>
    /// Gets/sets a value that determines whether or not the item needs/wants an auto-indent based off the <see cref="MetroComboBox"/> object's collection, which is added into.
    /// </summary>
    public bool AutoIndent
    {
        get;
        set;
    } = true;

    /// <summary>
    /// Gets/sets the foreground color of the text of the item.
    /// </summary>
    [DefaultValue(typeof(Color), "0,0,0,0")]
    public Color ForeColor
    {
        get;
        set;
    } = Color.Empty;

    /// <summary>
    /// Gets/sets the label of the item.
    /// </summary>
    [DefaultValue(null)]
    public string Text { get; set; }

    /// <summary>
    /// Gets/sets the description of the item.
    /// </summary>
    [DefaultValue(null)]
    public string Subtitle { get; set; }

    /// <summary>
    /// Gets/sets an image to apply to the item, and not the control or neither container.
    /// </summary>
    [DefaultValue(typeof(Image), null)]
    public Image Image
    {
        get => _Image;
        set
        {
            _Image = value;
            // A processed copy is built once on every assignment and used for the selected-item
            // display; setting null clears both.
            _ImageProcessed = _Image?.Process(0.75f, 1f, 1f, PixelFormat.Format32bppPArgb);
        }
    }

    /// <summary>
    /// Gets/sets a value that determines whether or not the item is treated as a link.
    /// </summary>
    [DefaultValue(false)]
    public bool Link
    {
        get;
        set;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Draws the item.
    /// </summary>
    public override void Draw(DrawItemEventArgs e, MetroComboBox comboBox)
    {
        DrawItemBackground(e);

        // Items without an image are shifted 20 px when the combo box asks for indenting, so they
        // line up with items that have one.
        int indent = comboBox.ItemsRequireIndenting && Image == null
            ? 20
            : IndentWidth;

        int textVerticalPosition = e.Bounds.Top;
        if (_Image != null)
        {
            e.Graphics.DrawImage(_Image, 2, e.Bounds.Top + e.Bounds.Height / 2 - _Image.Height / 2, _Image.Width, _Image.Height);
            // The text starts after the image plus a 2 px gap; with a 16 px image and indent 2
            // that gives x = 20.
            indent += _Image.Width + 2;
            textVerticalPosition++;
        }
        else
        {
            textVerticalPosition += 2;
        }

        Size textSize = Size.Empty;
        if (!string.IsNullOrEmpty(Text))
        {
            textSize = TextRenderer.MeasureText(Text, comboBox.Font);
            Color foreColor = ForeColor.Equals(Color.Empty) ? SystemColors.ControlText : ForeColor;
            // A theme colour replaces the system default only when no ForeColor was set, the combo
            // box has a MetroForm and a theme exists.
            if (ForeColor.Equals(Color.Empty) && comboBox.MetroForm != null && MetroDesignManager.Theme != null)
            {
                foreColor = !comboBox.MetroForm.UseDeactivatedStyle
                    ? MetroDesignManager.Theme.ControlText.BackColor
                    : MetroDesignManager.Theme.DeactivatedControlText.BackColor;
            }
            TextRenderer.DrawText(e.Graphics, Text, comboBox.Font, new Point(indent, textVerticalPosition), foreColor);
        }

        if (!string.IsNullOrEmpty(Subtitle))
        {
            string subtitle = Subtitle;
            Size subtitleSize = TextRenderer.MeasureText(subtitle, comboBox.Font);
            // An overlong subtitle is shortened to 16 characters and measured again so right
            // alignment uses the new width.
            if (subtitleSize.Width + textSize.Width > comboBox.Width)
            {
                subtitle = subtitle.Shorten(16);
                subtitleSize = TextRenderer.MeasureText(subtitle, comboBox.Font);
            }
            Color subtitleColor = SubtitleColor.Equals(Color.Empty) ? SystemColors.HotTrack : SubtitleColor;
            if (SubtitleColor.Equals(Color.Empty) && comboBox.MetroForm != null && MetroDesignManager.Theme != null)
            {
                subtitleColor = !comboBox.MetroForm.UseDeactivatedStyle
                    ? MetroDesignManager.Theme.Accent.Light3
                    : MetroDesignManager.Theme.DeactivatedSubtitleText.Light3;
            }
            // The subtitle is right-aligned 24 px short of the combo box edge, which leaves room
            // for the drop-down arrow.
            TextRenderer.DrawText(e.Graphics, subtitle, comboBox.Font, new Point(comboBox.Width - 24 - subtitleSize.Width,
                e.Bounds.Top + 2), subtitleColor);
        }
    }

    /// <summary>
    /// Draws the selected item.
    /// </summary>
    public override void DrawSelectedItem(PaintEventArgs e, MetroComboBox comboBox)
    {
        Size textSize = TextRenderer.MeasureText(Text, comboBox.Font);

        // The selected text starts 3 px in, or after the processed image plus a 2 px gap when
        // images are shown for the selection.
        int imageWidth = 3;
        if (_Image != null && comboBox._ShowImageForSelectedItem)
        {
            imageWidth += _Image.Width + 2;
            e.Graphics.DrawImage(_ImageProcessed, 4, 3, _Image.Width, _Image.Height);
        }

        Color foreColor = ForeColor.Equals(Color.Empty) ? SystemColors.ControlText : ForeColor;
        if (ForeColor.Equals(Color.Empty) && comboBox.MetroForm != null && MetroDesignManager.Theme != null)
        {
            foreColor = !comboBox.MetroForm.UseDeactivatedStyle
                ? MetroDesignManager.Theme.ControlText.BackColor
                : MetroDesignManager.Theme.DeactivatedControlText.Light2;
        }
        TextRenderer.DrawText(e.Graphics, Text, comboBox.Font, new Point(imageWidth, comboBox.Height / 2 - textSize.Height / 2), foreColor);

        // The subtitle of the selected item is only drawn when the combo box allows it and the
        // subtitle has content.
        if (!comboBox.ShowSubtitleForSelectedItem || string.IsNullOrEmpty(Subtitle))
        {
            return;
        }

        string subtitle = Subtitle;
        Size subtitleSize = TextRenderer.MeasureText(subtitle, comboBox.Font);
        if (subtitleSize.Width + textSize.Width > comboBox.Width)
        {
            subtitle = subtitle.Shorten(16);
            subtitleSize = TextRenderer.MeasureText(subtitle, comboBox.Font);
        }
        Color subtitleColor = SubtitleColor.Equals(Color.Empty) ? SystemColors.HotTrack : SubtitleColor;
        if (SubtitleColor.Equals(Color.Empty) && comboBox.MetroForm != null && MetroDesignManager.Theme != null)
        {
            subtitleColor = !comboBox.MetroForm.UseDeactivatedStyle
                ? MetroDesignManager.Theme.Accent.Light5
                : MetroDesignManager.Theme.DeactivatedSubtitleText.Light5;
        }
        TextRenderer.DrawText(e.Graphics, subtitle, comboBox.Font, new Point(comboBox.Width - 22 - subtitleSize.Width,
            comboBox.Height / 2 - subtitleSize.Height / 2), subtitleColor);
    }

    /// <summary>
    /// Measures the element.
    /// </summary>
    public override int Measure(MeasureItemEventArgs e, MetroComboBox comboBox)
    {
        // The item height is the text height plus 4 px; the subtitle and image do not affect it.
        return TextRenderer.MeasureText(Text, comboBox.Font).Height + 4;
    }

    #endregion Methods
}
