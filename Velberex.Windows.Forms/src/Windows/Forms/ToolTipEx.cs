using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A <see cref="ToolTip"/> that gives each control a title, a subtitle, an image and a watermark
/// besides its text, drawn (when <see cref="ToolTip.OwnerDraw"/> is set) on a gradient with a border.
/// </summary>
[ProvideProperty("TTEXTitle", typeof(Control))]
[ProvideProperty("TTEXSubTitle", typeof(Control))]
[ProvideProperty("TTEXImage", typeof(Control))]
[ProvideProperty("TTEXWatermarkImage", typeof(Control))]
[ProvideProperty("TTEXWatermark", typeof(Control))]
[ProvideProperty("TTEXWatermarkAlignment", typeof(Control))]
public class ToolTipEx : ToolTip
{
	/// <summary>
	/// Gap in pixels around the tip's edge and between the image and the text column. Half of it
	/// separates the header from the text.
	/// </summary>
	private const int MARGIN = 8;
	/// <summary>
	/// Text wraps at this many pixels. Its height is not limited, so long text makes a taller tip
	/// rather than being cut off.
	/// </summary>
	private const int MAXIMUM_TEXT_WIDTH = 400;

	/// <summary>
	/// What a control's tip shows besides its text.
	/// </summary>
	private sealed class TipDetails
	{
		public string Title;
		public string SubTitle;
		public string Image;
		public string WatermarkImage;
		public ToolTipExWatermarkType Watermark;
		/// <summary>
		/// This default must stay the same as the getter's fallback and the DefaultValue attribute
		/// below, or the designer will serialize values that are really unchanged.
		/// </summary>
		public ContentAlignment WatermarkAlignment = ContentAlignment.BottomRight;
	}

	/// <summary>
	/// A control gets an entry only when one of its setters runs. The getters never add entries.
	/// </summary>
	private readonly Dictionary<Control, TipDetails> details = new();

	/// <summary>
	/// Both constructors hook the same pair of handlers. Popup sizes the window and Draw paints it,
	/// but Draw is raised only when OwnerDraw is set.
	/// </summary>
	public ToolTipEx()
	{
		Popup += ToolTipEx_Popup;
		Draw += ToolTipEx_Draw;
	}

	public ToolTipEx(IContainer container) : base(container)
	{
		Popup += ToolTipEx_Popup;
		Draw += ToolTipEx_Draw;
	}

	#region Colours
	[Category("Appearance")]
	[DefaultValue(typeof(Color), "White")]
	[Description("The colour at the top of the gradient behind an owner-drawn tip.")]
	public Color StartColor { get; set; } = Color.White;

	[Category("Appearance")]
	[DefaultValue(typeof(Color), "Gainsboro")]
	[Description("The colour at the bottom of the gradient behind an owner-drawn tip.")]
	public Color EndColor { get; set; } = Color.Gainsboro;

	[Category("Appearance")]
	[DefaultValue(typeof(Color), "DarkGray")]
	[Description("The colour of the border of an owner-drawn tip.")]
	public Color BorderColor { get; set; } = Color.DarkGray;

	[Category("Appearance")]
	[DefaultValue(typeof(Color), "HotTrack")]
	[Description("The colour of the subtitle of an owner-drawn tip.")]
	public Color SubtitleColor { get; set; } = SystemColors.HotTrack;
	#endregion

	#region Extender properties
	/// <summary>
	/// With create false, an unknown control gives null, so the getters return their defaults. A
	/// null control gives null even with create true, so a setter called with null throws
	/// NullReferenceException.
	/// </summary>
	private TipDetails GetDetails(Control control, bool create)
	{
		if (control == null)
		{
			return null;
		}

		if (!details.TryGetValue(control, out TipDetails tip) && create)
		{
			tip = new TipDetails();
			details.Add(control, tip);
		}

		return tip;
	}

	/// <summary>
	/// Sets the text, title and subtitle of a control's tip.
	/// </summary>
	public void SetToolTip(Control control, string caption, string title, string subtitle)
	{
		SetToolTip(control, caption);
		SetTTEXTitle(control, title);
		SetTTEXSubTitle(control, subtitle);
	}

	[DefaultValue(null)]
	[Category("ToolTipEx")]
	[Description("The title of the tip.")]
	public string GetTTEXTitle(Control control) => GetDetails(control, false)?.Title;

	public void SetTTEXTitle(Control control, string value) => GetDetails(control, true).Title = value;

	[DefaultValue(null)]
	[Category("ToolTipEx")]
	[Description("The subtitle shown beside the title of the tip.")]
	public string GetTTEXSubTitle(Control control) => GetDetails(control, false)?.SubTitle;

	public void SetTTEXSubTitle(Control control, string value) => GetDetails(control, true).SubTitle = value;

	[DefaultValue(null)]
	[Category("ToolTipEx")]
	[Description("The ImageRef of the image shown at the left of the tip.")]
	public string GetTTEXImage(Control control) => GetDetails(control, false)?.Image;

	public void SetTTEXImage(Control control, string value) => GetDetails(control, true).Image = value;

	[DefaultValue(null)]
	[Category("ToolTipEx")]
	[Description("The ImageRef of an image drawn faintly behind the tip; it replaces the watermark type.")]
	public string GetTTEXWatermarkImage(Control control) => GetDetails(control, false)?.WatermarkImage;

	public void SetTTEXWatermarkImage(Control control, string value) => GetDetails(control, true).WatermarkImage = value;

	[DefaultValue(typeof(ToolTipExWatermarkType), "None")]
	[Category("ToolTipEx")]
	[Description("A standard image drawn faintly behind the tip.")]
	public ToolTipExWatermarkType GetTTEXWatermark(Control control) => GetDetails(control, false)?.Watermark ?? ToolTipExWatermarkType.None;

	public void SetTTEXWatermark(Control control, ToolTipExWatermarkType value) => GetDetails(control, true).Watermark = value;

	[DefaultValue(typeof(ContentAlignment), "BottomRight")]
	[Category("ToolTipEx")]
	[Description("Where the watermark is drawn within the tip.")]
	public ContentAlignment GetTTEXWatermarkAlignment(Control control) => GetDetails(control, false)?.WatermarkAlignment ?? ContentAlignment.BottomRight;

	public void SetTTEXWatermarkAlignment(Control control, ContentAlignment value) => GetDetails(control, true).WatermarkAlignment = value;
	#endregion

	#region Drawing
	private static Image GetImage(string imageRef)
	{
		return string.IsNullOrEmpty(imageRef) ? null : IconographyCache.GetCompositedImage(imageRef);
	}

	private static Image GetWatermark(TipDetails tip)
	{
		// A watermark image, when set, takes precedence over the watermark type.
		if (!string.IsNullOrEmpty(tip.WatermarkImage))
		{
			return GetImage(tip.WatermarkImage);
		}

		// None and any unlisted type give no watermark.
		return tip.Watermark switch
		{
			ToolTipExWatermarkType.Info => SystemIcons.Information.ToBitmap(),
			ToolTipExWatermarkType.Error => SystemIcons.Error.ToBitmap(),
			ToolTipExWatermarkType.Question => SystemIcons.Question.ToBitmap(),
			ToolTipExWatermarkType.Warning => SystemIcons.Warning.ToBitmap(),
			ToolTipExWatermarkType.Redo => GetImage("32;RotateRight"),
			_ => null
		};
	}

	/// <summary>
	/// MessageBoxFont can be null, so this falls back to the control default font.
	/// </summary>
	private static Font TextFont => SystemFonts.MessageBoxFont ?? Control.DefaultFont;

	/// <summary>
	/// Lays out a tip: the image at the left, the title (bold) with the subtitle beside it, and the
	/// text below.
	/// </summary>
	private Size Layout(Control control, string text, out Rectangle imageBounds, out Rectangle titleBounds, out Rectangle subtitleBounds, out Rectangle textBounds)
	{
		// A control with no details is laid out as plain text with the default settings.
		TipDetails tip = GetDetails(control, false) ?? new TipDetails();
		Image image = GetImage(tip.Image);
		int left = MARGIN;
		imageBounds = Rectangle.Empty;
		if (image != null)
		{
			imageBounds = new Rectangle(MARGIN, MARGIN, image.Width, image.Height);
			// The text column starts past the image. For example, a 32-pixel image gives left = 8
			// + 32 + 8 = 48.
			left += image.Width + MARGIN;
		}

		TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
		int top = MARGIN;
		titleBounds = subtitleBounds = Rectangle.Empty;
		if (!string.IsNullOrEmpty(tip.Title))
		{
			using var bold = new Font(TextFont, FontStyle.Bold);
			// Size.Empty measures the title on a single unwrapped line.
			titleBounds = new Rectangle(new Point(left, top), TextRenderer.MeasureText(tip.Title, bold, Size.Empty, flags));
		}

		if (!string.IsNullOrEmpty(tip.SubTitle))
		{
			// The subtitle follows the title on the same line. With no title, it starts at the
			// text column.
			int x = titleBounds.IsEmpty ? left : titleBounds.Right + MARGIN;
			subtitleBounds = new Rectangle(new Point(x, top), TextRenderer.MeasureText(tip.SubTitle, TextFont, Size.Empty, flags));
		}

		int headerHeight = Math.Max(titleBounds.Height, subtitleBounds.Height);
		if (headerHeight > 0)
		{
			// The header is as tall as the taller of the title and subtitle. For example, a
			// 15-pixel header moves the text to 8 + 15 + 4 = 27.
			top += headerHeight + MARGIN / 2;
		}

		textBounds = Rectangle.Empty;
		if (!string.IsNullOrEmpty(text))
		{
			textBounds = new Rectangle(new Point(left, top), TextRenderer.MeasureText(text, TextFont, new Size(MAXIMUM_TEXT_WIDTH, int.MaxValue), flags | TextFormatFlags.WordBreak));
			top += textBounds.Height;
		}
		else if (headerHeight > 0)
		{
			// When nothing follows the header, this takes back the half-margin gap so the bottom
			// padding is not doubled.
			top -= MARGIN / 2;
		}

		// The Right of an empty rectangle is 0, so absent parts never widen the tip.
		int right = Math.Max(Math.Max(titleBounds.Right, subtitleBounds.Right), Math.Max(textBounds.Right, imageBounds.Right));
		// The image can be taller than the text column.
		int bottom = Math.Max(top, imageBounds.Bottom);
		// Example: a 200x30 text under that header, with no image, gives a right edge of 208 and a
		// bottom of 57, so the size is 216x65.
		return new Size(right + MARGIN, bottom + MARGIN);
	}

	private void ToolTipEx_Popup(object sender, PopupEventArgs e)
	{
		// ToolTipTitle is shared by every control. It is reset to "" so the title of the control
		// shown before does not carry over.
		if (!OwnerDraw)
		{
			// The standard tip shows the control's title in its own title line.
			ToolTipTitle = GetDetails(e.AssociatedControl, false)?.Title ?? "";
			return;
		}

		// The window must be sized by the same Layout that Draw uses, or the drawn parts will be
		// clipped.
		e.ToolTipSize = Layout(e.AssociatedControl, GetToolTip(e.AssociatedControl), out _, out _, out _, out _);
	}

	private void ToolTipEx_Draw(object sender, DrawToolTipEventArgs e)
	{
		Graphics g = e.Graphics;
		Rectangle bounds = e.Bounds;
		// The layout is computed again here rather than kept from Popup. Both calls must receive
		// the same text to agree.
		Layout(e.AssociatedControl, e.ToolTipText, out Rectangle imageBounds, out Rectangle titleBounds, out Rectangle subtitleBounds, out Rectangle textBounds);
		TipDetails tip = GetDetails(e.AssociatedControl, false) ?? new TipDetails();

		// Paint order matters: the background first, then the watermark, image and text, and the
		// border last so nothing covers it.
		using (var background = new LinearGradientBrush(bounds, StartColor, EndColor, LinearGradientMode.Vertical))
		{
			g.FillRectangle(background, bounds);
		}

		Image watermark = GetWatermark(tip);
		if (watermark != null)
		{
			Rectangle place = Align(bounds, watermark.Size, tip.WatermarkAlignment);
			using var attributes = new System.Drawing.Imaging.ImageAttributes();
			// Matrix33 scales alpha, so the watermark is drawn at 15% opacity.
			attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix { Matrix33 = 0.15f });
			g.DrawImage(watermark, place, 0, 0, watermark.Width, watermark.Height, GraphicsUnit.Pixel, attributes);
		}

		Image image = GetImage(tip.Image);
		if (image != null)
		{
			g.DrawImage(image, imageBounds);
		}

		TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
		if (!titleBounds.IsEmpty)
		{
			using var bold = new Font(TextFont, FontStyle.Bold);
			TextRenderer.DrawText(g, tip.Title, bold, titleBounds, ForeColor, flags);
		}

		if (!subtitleBounds.IsEmpty)
		{
			TextRenderer.DrawText(g, tip.SubTitle, TextFont, subtitleBounds, SubtitleColor, flags);
		}

		if (!textBounds.IsEmpty)
		{
			TextRenderer.DrawText(g, e.ToolTipText, TextFont, textBounds, ForeColor, flags | TextFormatFlags.WordBreak);
		}

		using (var border = new Pen(BorderColor))
		{
			// A 1-pixel pen draws one pixel past the given width and height, so subtracting 1
			// keeps the right and bottom edges inside the window.
			g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
	}

	/// <summary>
	/// Places an image of the given size inside bounds, inset 2 pixels from the chosen edges. For
	/// example, a 32x32 BottomRight watermark in 216x65 lands at (182, 31).
	/// </summary>
	private static Rectangle Align(Rectangle bounds, Size size, ContentAlignment alignment)
	{
		int x = alignment switch
		{
			ContentAlignment.TopLeft or ContentAlignment.MiddleLeft or ContentAlignment.BottomLeft => bounds.Left + 2,
			ContentAlignment.TopCenter or ContentAlignment.MiddleCenter or ContentAlignment.BottomCenter => bounds.Left + (bounds.Width - size.Width) / 2,
			_ => bounds.Right - size.Width - 2
		};
		int y = alignment switch
		{
			ContentAlignment.TopLeft or ContentAlignment.TopCenter or ContentAlignment.TopRight => bounds.Top + 2,
			ContentAlignment.MiddleLeft or ContentAlignment.MiddleCenter or ContentAlignment.MiddleRight => bounds.Top + (bounds.Height - size.Height) / 2,
			_ => bounds.Bottom - size.Height - 2
		};
		return new Rectangle(new Point(x, y), size);
	}
	#endregion
}
