using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Velberex
{
	/// <summary>
	/// Drawing helpers for images: resizing, effects (opacity, saturation, brightness, rotation,
	/// flips, clipping) and conversion to an icon.
	/// </summary>
	public static class ImageExtensions
	{
		/// <summary>
		/// Makes an icon from the image through an icon handle. An ICO stream with PNG entries is
		/// not used, as Mono's icon reader rejects it. Returns null for a null image.
		/// </summary>
		public static Icon ToIcon(this Image image)
		{
			if (image == null)
			{
				return null;
			}
			if (image is Bitmap bitmap)
			{
				return Icon.FromHandle(bitmap.GetHicon());
			}
			using (var copy = new Bitmap(image))
			{
				return Icon.FromHandle(copy.GetHicon());
			}
		}

		/// <summary>
		/// True once the image has been disposed. A null image is not a disposed one.
		/// </summary>
		public static bool IsDisposed(this Image image)
		{
			if (image == null)
			{
				return false;
			}
			try
			{
				// A disposed image has no native image left, and reading its size throws.
				return image.Width < 0;
			}
			catch (ArgumentException)
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a new 32-bit ARGB image of the given size; the source is left as it is. For a
		/// null source it returns null when allowNull is set, otherwise a transparent image of that
		/// size.
		/// </summary>
		public static Image ResizeImage(this Image image, int width, int height, InterpolationMode interpolationMode, bool allowNull = true)
		{
			if (image == null && allowNull)
			{
				return null;
			}
			var resized = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			if (image == null)
			{
				return resized;
			}
			using (var gfx = Graphics.FromImage(resized))
			using (var attributes = new ImageAttributes())
			{
				gfx.CompositingMode = CompositingMode.SourceCopy;
				gfx.CompositingQuality = CompositingQuality.HighQuality;
				gfx.InterpolationMode = interpolationMode;
				gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
				// Mirrored edges keep the interpolation from pulling transparent pixels in at the
				// border.
				attributes.SetWrapMode(WrapMode.TileFlipXY);
				gfx.DrawImage(image, new Rectangle(0, 0, width, height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
			return resized;
		}

		/// <summary>
		/// Returns a new image of the same size with the effects applied; 1 leaves each effect as
		/// it is (see <see cref="DrawImageProcessed"/>).
		/// </summary>
		public static Image Process(this Image image, float opacity, float saturation, float brightness, PixelFormat pixelFormat)
		{
			var processed = new Bitmap(image.Width, image.Height, pixelFormat);
			using (var gfx = Graphics.FromImage(processed))
			{
				gfx.Clear(Color.Transparent);
				gfx.DrawImageProcessed(image, 0, 0, opacity, saturation, brightness, 0f, false, false, 0f, 0f, 0f, 0f);
			}
			return processed;
		}

		/// <summary>
		/// Draws the image at its own pixel size with its top-left corner at x, y, whatever its
		/// resolution.
		/// </summary>
		public static void DrawImageExact(this Graphics gfx, Image image, float x, float y)
		{
			gfx.DrawImage(image, new RectangleF(x, y, image.Width, image.Height), new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Draws the image at its own pixel size at x, y with effects. Opacity runs from 0
		/// (invisible) to 1; saturation from 0 (grey) through 1 (unchanged) to 2; brightness from 0
		/// (black) through 1 (unchanged) to 2 (white). Rotation is in degrees clockwise and, like
		/// the flips, turns the image about its centre. The clip values are pixels cut off each
		/// side of the drawn area, so clipLeft 4 hides the four leftmost columns.
		/// </summary>
		public static void DrawImageProcessed(this Graphics gfx, Image image, float x, float y, float opacity, float saturation, float brightness, float rotation, bool flipX, bool flipY, float clipTop, float clipBottom, float clipLeft, float clipRight)
		{
			float width = image.Width;
			float height = image.Height;
			var visible = new RectangleF(x + clipLeft, y + clipTop, width - clipLeft - clipRight, height - clipTop - clipBottom);
			if (visible.Width <= 0f || visible.Height <= 0f || opacity <= 0f)
			{
				return;
			}
			var state = gfx.Save();
			try
			{
				gfx.SetClip(visible, CombineMode.Intersect);
				gfx.TranslateTransform(x + width / 2f, y + height / 2f);
				if (rotation != 0f)
				{
					gfx.RotateTransform(rotation);
				}
				if (flipX || flipY)
				{
					gfx.ScaleTransform(flipX ? -1f : 1f, flipY ? -1f : 1f);
				}
				gfx.TranslateTransform(-width / 2f, -height / 2f);
				using (var attributes = new ImageAttributes())
				{
					attributes.SetColorMatrix(GetColorMatrix(opacity, saturation, brightness));
					gfx.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, width, height, GraphicsUnit.Pixel, attributes);
				}
			}
			finally
			{
				gfx.Restore(state);
			}
		}

		/// <summary>
		/// Saturation mixes each colour with its luminance; brightness below 1 scales the colour
		/// towards black and above 1 mixes it towards white; opacity scales alpha.
		/// </summary>
		private static ColorMatrix GetColorMatrix(float opacity, float saturation, float brightness)
		{
			const float red = 0.3086f;
			const float green = 0.6094f;
			const float blue = 0.0820f;
			float grey = 1f - saturation;
			float scale = brightness <= 1f ? brightness : 2f - brightness;
			float offset = brightness <= 1f ? 0f : brightness - 1f;
			return new ColorMatrix(new[]
			{
				new[] { (grey * red + saturation) * scale, grey * red * scale, grey * red * scale, 0f, 0f },
				new[] { grey * green * scale, (grey * green + saturation) * scale, grey * green * scale, 0f, 0f },
				new[] { grey * blue * scale, grey * blue * scale, (grey * blue + saturation) * scale, 0f, 0f },
				new[] { 0f, 0f, 0f, opacity, 0f },
				new[] { offset, offset, offset, 0f, 1f },
			});
		}

		/// <summary>
		/// Loads an image file into memory without keeping the file open or locked. Returns null
		/// when the file cannot be read or is not an image.
		/// </summary>
		public static Image SafeLoadImage(string fileName)
		{
			try
			{
				using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
				using (var image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch
			{
				return null;
			}
		}
	}
}
