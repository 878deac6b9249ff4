using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;

namespace Velberex
{
	/// <summary>
	/// An icon built from layers drawn on top of each other at one size, written in the notation
	/// "size;layer;layer…". The size is "48" for 48x48 or "24,16" for 24 wide and 16 high; each layer
	/// is a <see cref="CompositeImageLayer"/> in its "key:effects" form, drawn first to last. Example:
	/// "16;HardDrive:C.1,O.2" is a 16x16 greyed, faint hard drive.
	/// </summary>
	public class CompositeImage
	{
		/// <summary>
		/// The layers in drawing order; the first is drawn at the bottom.
		/// </summary>
		public List<CompositeImageLayer> layers = new List<CompositeImageLayer>();

		public CompositeImage()
		{

		}

		/// <summary>
		/// A square image of the given size with no layers yet.
		/// </summary>
		public CompositeImage(int size)
		{
			Size = new Size(size, size);
		}

		/// <summary>
		/// Reads a notation. A notation that does not parse leaves the image empty: no layers and
		/// a zero size, which callers test for instead of catching an exception.
		/// </summary>
		public CompositeImage(string notation)
		{
			if (!Load(notation))
			{
				Size = Size.Empty;
				layers.Clear();
			}
		}

		public Size Size { get; set; }
		public int Width => Size.Width;
		public int Height => Size.Height;

		public void AddLayer(CompositeImageLayer layer)
		{
			layers.Add(layer);
		}

		/// <summary>
		/// Renders at <see cref="Size"/> in 32-bit ARGB. See <see cref="Render(PixelFormat)"/>.
		/// </summary>
		public Image Render()
		{
			return Render(PixelFormat.Format32bppArgb);
		}

		/// <summary>
		/// Draws every layer, first to last, onto a new transparent bitmap of <see cref="Size"/>
		/// that the caller owns. A layer whose key names no icon draws nothing, so an unknown name
		/// gives a transparent image. Returns null when the size is zero or negative, as there is
		/// no bitmap of that size.
		/// </summary>
		public Image Render(PixelFormat pixelFormat)
		{
			if (Width < 1 || Height < 1)
			{
				return null;
			}
			var bitmap = new Bitmap(Width, Height, pixelFormat);
			using (var gfx = Graphics.FromImage(bitmap))
			{
				gfx.Clear(Color.Transparent);
				gfx.CompositingMode = CompositingMode.SourceOver;
				gfx.CompositingQuality = CompositingQuality.HighQuality;
				gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
				gfx.SmoothingMode = SmoothingMode.HighQuality;
				gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
				foreach (var layer in layers)
				{
					layer?.Render(Width, Height, gfx);
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Writes the notation back: "48;PciCard" for a 48x48 image with one plain layer. Effects
		/// are written in the layer's own order, so "512;Information:O0.1,C0" comes back as
		/// "512;Information:C0,O.1".
		/// </summary>
		public override string ToString()
		{
			var notation = new StringBuilder();
			if (Width > 0 && Height > 0)
			{
				notation.Append(Width == Height ? Width.ToString(CultureInfo.InvariantCulture) : $"{Width.ToString(CultureInfo.InvariantCulture)},{Height.ToString(CultureInfo.InvariantCulture)}");
			}
			foreach (var layer in layers)
			{
				if (layer == null)
				{
					continue;
				}
				if (notation.Length > 0)
				{
					notation.Append(';');
				}
				notation.Append(layer.ToString());
			}
			return notation.ToString();
		}

		/// <summary>
		/// Returns null for empty input, for a first part that is not a size of at least 1x1, and
		/// for a layer that does not parse. A size alone, such as "32", is an image with no layers.
		/// </summary>
		public static CompositeImage Parse(string notation)
		{
			var image = new CompositeImage();
			return image.Load(notation) ? image : null;
		}

		private bool Load(string notation)
		{
			if (notation.NotPopulated())
			{
				return false;
			}
			var parts = notation.Split(';', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return false;
			}
			var sizeParts = parts[0].Split(',');
			if (sizeParts.Length > 2
				|| !int.TryParse(sizeParts[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var width)
				|| width < 1)
			{
				return false;
			}
			var height = width;
			if (sizeParts.Length == 2 && (!int.TryParse(sizeParts[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out height) || height < 1))
			{
				return false;
			}
			Size = new Size(width, height);
			for (int i = 1; i < parts.Length; i++)
			{
				if (parts[i].Trim().Length == 0)
				{
					continue;
				}
				CompositeImageLayer layer;
				try
				{
					layer = CompositeImageLayer.Parse(parts[i].Trim());
				}
				catch (IndexOutOfRangeException)
				{
					// "Key:" with nothing after the colon.
					return false;
				}
				if (layer == null)
				{
					return false;
				}
				layers.Add(layer);
			}
			return true;
		}

		public static implicit operator CompositeImage(string notation)
		{
			return Parse(notation);
		}

		/// <summary>
		/// Renders a new image, so each conversion shows the layers as they are at that moment.
		/// </summary>
		public static implicit operator Image(CompositeImage image)
		{
			return image?.Render();
		}
	}
}
