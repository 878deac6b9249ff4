/*
 * Caches icon images for the process, drawn from a 16px PNG package, an SVG library rendered at
 * any size, base64 text marked by a leading '!', composite notations, and raw SVG text. GetImage
 * picks the source from the name and size, and the size-specific getters store their results in
 * one dictionary per source. Callers receive the cached instances themselves, so the getters that
 * check rebuild an entry when they find it disposed. The PNG, SVG, base64 and composite getters
 * and Clear share one lock. Turning a Cache* property off empties that dictionary without
 * disposing its images.
 */
using Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Velberex
{
	public static class IconographyCache
	{
		/// <summary>
		/// Monitor locks are reentrant, so GetImage can hold this lock and then call GetPng16,
		/// which takes it again, without deadlocking.
		/// </summary>
		private static readonly object lockingObject = new object();

		private static readonly SVGLibrary svgLibrary = new SVGLibrary();
		private static readonly PNGPackage pngPackage = new PNGPackage();
		/// <summary>
		/// Keys are icon names compared without regard to case; GetBlankImage also stores its
		/// bitmaps here under keys that begin with "blank:".
		/// </summary>
		internal static Dictionary<string, Image> pngs = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Keys come from GetSvgKey, and the entries include PNGs downscaled below 16px as well as
		/// rendered SVGs.
		/// </summary>
		internal static Dictionary<string, Image> svgs = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
		internal static Dictionary<string, Image> compositedImages = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Uses the default case-sensitive comparer, which matters because base64 text changes
		/// meaning with letter case.
		/// </summary>
		internal static Dictionary<string, Image> base64Images = new Dictionary<string, Image>();
		private static bool cachePNGs = true;
		private static bool cacheSVGs = true;
		private static bool cacheBase64Images = true;
		private static bool cacheCompositedImages = true;

		/// <summary>
		/// Setting false clears only the PNG dictionary with dispose false, so images already
		/// handed out stay usable; setting true does nothing more.
		/// </summary>
		[DefaultValue(true)]
		public static bool CachePNGs { get => cachePNGs; set { cachePNGs = value; if (!cachePNGs) { Clear(false, true, false, false, false, false); } } }
		[DefaultValue(true)]
		public static bool CacheSVGs { get => cacheSVGs; set { cacheSVGs = value; if (!cacheSVGs) { Clear(false, false, true, false, false, false); } } }
		[DefaultValue(true)]
		public static bool CacheBase64Images { get => cacheBase64Images; set { cacheBase64Images = value; if (!cacheBase64Images) { Clear(false, false, false, false, false, true); } } }
		[DefaultValue(true)]
		public static bool CacheCompositedImages { get => cacheCompositedImages; set { cacheCompositedImages = value; if (!cacheCompositedImages) { Clear(false, false, false, true, false, false); } } }
		/// <summary>
		/// With caching off, each call returns a new image from the package. A null result is never
		/// stored, so a missing name is looked up again on every call.
		/// </summary>
		public static Image GetPng16(string name)
		{
			lock (lockingObject)
			{
				if (!CachePNGs)
				{
					return pngPackage.GetImage(name);
				}
				if (pngs.TryGetValue(name, out var png))
				{
					if (png.IsDisposed())
					{
						pngs.Remove(name);
						png = pngPackage.GetImage(name);
						if (png == null)
						{
							return null;
						}
						pngs.Add(name, png);
					}
					return png;
				}
				png = pngPackage.GetImage(name);
				if (png == null)
				{
					return null;
				}
				pngs.Add(name, png);
				return png;
			}
		}
		/// <summary>
		/// For name "abc" at 24x24 the key is "24,24|abc", so each size is cached separately.
		/// </summary>
		private static string GetBase64Key(string name, int width, int height)
		{
			return $"{width},{height}|{name}";
		}
		public static Image GetBase64Image(string name, int width, int height)
		{
			// Strips the '!' marker so that the key and the decoded text both use the bare base64.
			name = name.TrimStart("!");
			lock (lockingObject)
			{
				if (CacheBase64Images)
				{
					var key = GetBase64Key(name, width, height);
					if (base64Images.TryGetValue(key, out var image))
					{
						if (image.IsDisposed())
						{
							base64Images.Remove(key);
							try
							{
								// Only the resized copy is kept, so the decoded original is
								// disposed once resizing is done.
								var img = (Image)(new Base64(name));
								image = img.ResizeImage(width, height, InterpolationMode.Default, allowNull: false);
								img.Dispose();
							}
							catch
							{
							}
							// A decode or resize failure is swallowed above and ends here as a
							// null that is not cached.
							if (image == null)
							{
								return null;
							}
							base64Images.Add(key, image);
						}
						return image;
					}
					try
					{
						var img = (Image)(new Base64(name));
						image = img.ResizeImage(width, height, InterpolationMode.Default, allowNull: false);
						img.Dispose();
					}
					catch
					{
					}
					if (image == null)
					{
						return null;
					}
					base64Images.Add(key, image);
					return image;
				}
				// With caching off, the decoded image comes back at its own size and width and
				// height are not applied.
				try
				{
					return (Image)(new Base64(name));
				}
				catch
				{
				}
				return null;
			}
		}
		public static List<string> GetPngNames()
		{
			lock (lockingObject)
			{
				return pngPackage.GetNames();
			}
		}
		private static string GetSvgKey(string name, int width, int height)
		{
			return $"{width},{height}|{name}";
		}
		/// <summary>
		/// Works like GetPng16, but the key includes the size so that each rendered size gets its
		/// own entry.
		/// </summary>
		public static Image GetSVG(string name, int width, int height)
		{
			lock (lockingObject)
			{
				if (!CacheSVGs)
				{
					return svgLibrary.Render(name, width, height);
				}
				var key = GetSvgKey(name, width, height);
				if (svgs.TryGetValue(key, out var image))
				{
					if (image.IsDisposed())
					{
						svgs.Remove(key);
						image = svgLibrary.Render(name, width, height);
						if (image == null)
						{
							return null;
						}
						svgs.Add(key, image);
					}
					return image;
				}
				image = svgLibrary.Render(name, width, height);
				if (image == null)
				{
					return null;
				}
				svgs.Add(key, image);
				return image;
			}
		}

		public static List<string> GetSvgNames()
		{
			lock (lockingObject)
			{
				return svgLibrary.GetNames();
			}
		}

		public static Image GetImage(string name, Size size)
		{
			return GetImage(name, size.Width, size.Height);
		}
		/// <summary>
		/// Routing examples: "!..." goes to the base64 path; ("home",16,16) goes to GetPng16;
		/// ("home",12,12) is downscaled from the 16px PNG and cached under "12,12|home";
		/// ("home",32,16) has width over 16 and goes to GetSVG. cacheImage only affects the
		/// downscale branch.
		/// </summary>
		public static Image GetImage(string name, int width = 16, int height = 16, bool cacheImage = true)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

			if (name.StartsWith('!'))
			{
				return GetBase64Image(name, width, height);
			}

			if (width == 16 && height == 16)
			{
				return GetPng16(name);
			}

			if (width <= 16 && height <= 16)
			{
				// With SVG caching off, the downscale is redone on every call and never stored.
				if (!CacheSVGs)
				{
					return GetPng16(name).ResizeImage(width, height, InterpolationMode.HighQualityBicubic, allowNull: false);
				}
				var key = GetSvgKey(name, width, height);
				lock (lockingObject)
				{
					if (svgs.TryGetValue(key, out var img))
					{
						return img;
					}
					var png = GetPng16(name);
					if (png == null)
					{
						return null;
					}
					var image = png.ResizeImage(width, height, InterpolationMode.HighQualityBicubic, allowNull: false);
					// A cached 16px PNG is shared with other callers, so only an uncached one is
					// disposed here.
					if (!CachePNGs)
					{
						png.Dispose();
					}
					if (cacheImage)
					{
						// The indexer overwrites an existing key instead of throwing as Add would.
						svgs[key] = image;
					}
					return image;
				}
			}
			else
			{
				return GetSVG(name, width, height);
			}
		}
		/// <summary>
		/// Builds "size;notation", so size 24 and notation "x" give "24;x", which is then converted
		/// to ImageRef. A size below 1 or an empty notation throws.
		/// </summary>
		public static ImageRef GetCompositedImage(string notation, int size)
		{
			Velberex.ThrowIf.Value.IsNullOrEmpty(notation);
			Velberex.ThrowIf.Value.IsLowerThan(size, 1, "size");
			return $"{size};{notation}";
		}
		/// <summary>
		/// The whole notation string is the key, so the same notation at another size leads to
		/// another entry.
		/// </summary>
		public static Image GetCompositedImage(string notation)
		{
			if (notation.NotPopulated())
			{
				return null;
			}
			if (!CacheCompositedImages)
			{
				return ((CompositeImage)notation).Render();
			}
			lock (lockingObject)
			{
				if (compositedImages.TryGetValue(notation, out var img))
				{
					if (img.IsDisposed())
					{
						compositedImages.Remove(notation);
						img = ((CompositeImage)notation).Render();
						compositedImages.Add(notation, img);
					}
				}
				else
				{
					// For "24;blank", the split gives ["24","blank"], so a transparent 24x24
					// bitmap is created and nothing is rendered.
					if (notation.EndsWith(";blank", StringComparison.OrdinalIgnoreCase))
					{
						var split = notation.Split(';', StringSplitOptions.RemoveEmptyEntries);
						if (split.Length > 1 && int.TryParse(split[0], out var size) && size>0)
						{
							img = new Bitmap(size, size, PixelFormat.Format32bppArgb);
						}
					}
					else
					{
						img = ((CompositeImage)notation).Render();
					}
					compositedImages.Add(notation, img);
				}
				return img;
			}
		}
		/// <summary>
		/// These two fields are created together on the first GetRenderedImage call; until then
		/// both rendered-count methods report 0.
		/// </summary>
		private static Dictionary<string, Image> renderedCache;
		private static SVGLibrary svgLib;
		/// <summary>
		/// Caching is off by default, so each call parses the text again and returns a new image.
		/// </summary>
		public static Image GetRenderedImage(string xml, int width = 16, int height = 16, bool cache = false)
		{
			if (svgLib == null)
			{
				svgLib = new SVGLibrary();
				renderedCache = new Dictionary<string, Image>();
			}
			// Entries are keyed by the size and the whole text, as the SVG entries are.
			string cacheKey = (cache ? GetSvgKey(xml, width, height) : null);

			if (cache && renderedCache.TryGetValue(cacheKey, out var img))
			{
				return img;
			}

			// Text that does not start with an XML declaration is treated as raw and converted by
			// UnRawSVG before parsing.
			if (!xml.StartsWith("<?"))
			{
				xml = svgLib.UnRawSVG(xml);
			}

			SvgDocument svgDocument = SvgDocument.FromSvg<SvgDocument>(xml);
			img = svgDocument.Draw(width, height);

			if (cache)
			{
				renderedCache.Add(cacheKey, img);
			}
			return img;
		}
		/// <summary>
		/// A fill of Color.Red at 8x8 gives the key "blank:8:8:-65536"; without a fill the key ends
		/// in "blank:8:8:". The bitmap is shared through the PNG dictionary, so clearing PNGs with
		/// dispose also disposes it.
		/// </summary>
		public static Image GetBlankImage(int width = 16, int height = 16, Color? fillColor = null)
		{
			Velberex.ThrowIf.Value.IsLowerThan(width, 1, "width");
			Velberex.ThrowIf.Value.IsLowerThan(height, 1, "height");
			var key = $"blank:{width}:{height}:{(fillColor.HasValue ? (object)fillColor.Value.ToArgb() : "")}";
			if (!pngs.TryGetValue(key, out var img))
			{
				// Uses premultiplied ARGB, unlike the plain ARGB bitmap made for ";blank"
				// composite notations.
				img = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
				if (fillColor.HasValue)
				{
					using (var gfx = Graphics.FromImage(img))
					{
						gfx.Clear(fillColor.Value);
					}
				}
				pngs.Add(key, img);
			}
			return img;
		}

		public static int GetPngCacheCount()
		{
			return pngs.Count;
		}
		public static int GetSvgCacheCount()
		{
			return svgs.Count;
		}
		public static int GetRenderedCacheCount()
		{
			if (renderedCache == null)
			{
				return 0;
			}
			return renderedCache.Count;
		}
		public static int GetCompositedImagesCacheCount()
		{
			return compositedImages.Count;
		}
		/// <summary>
		/// Returns the same count as GetRenderedCacheCount.
		/// </summary>
		public static int GetRenderedImagesCacheCount()
		{
			return renderedCache?.Count ?? 0;
		}
		public static int GetBase64CacheCount()
		{
			return base64Images.Count;
		}
		/// <summary>
		/// Entries are matched by reference and dropped from four dictionaries, one entry per
		/// dictionary at most; the image is not disposed and renderedCache is not searched.
		/// </summary>
		public static void Remove(Image image)
		{
			var key = GetKeyByValue(svgs, image);
			if (key != null)
			{
				svgs.Remove(key);
			}
			key = GetKeyByValue(pngs, image);
			if (key != null)
			{
				pngs.Remove(key);
			}
			key = GetKeyByValue(compositedImages, image);
			if (key != null)
			{
				compositedImages.Remove(key);
			}
			key = GetKeyByValue(base64Images, image);
			if (key != null)
			{
				base64Images.Remove(key);
			}
		}
		/// <summary>
		/// Each flag selects one dictionary. With dispose true, the default, every cached image in
		/// it is disposed, including ones callers still hold, and the dictionary is replaced with a
		/// new instance.
		/// </summary>
		public static void Clear(bool dispose = true, bool pngs = true, bool svgs = true, bool compositeImages = true, bool renderedImages = true, bool base64Images = true)
		{
			lock (lockingObject)
			{
				if (pngs)
				{
					if (dispose)
					{
						foreach (var kvp in IconographyCache.pngs)
						{
							kvp.Value.Dispose();
						}
					}
					IconographyCache.pngs = new Dictionary<string, Image>();
				}
				if (svgs)
				{
					if (dispose)
					{
						foreach (var kvp in IconographyCache.svgs)
						{
							kvp.Value.Dispose();
						}
					}
					IconographyCache.svgs = new Dictionary<string, Image>();
				}
				if (compositeImages)
				{
					if (dispose)
					{
						foreach (var kvp in IconographyCache.compositedImages)
						{
							kvp.Value.Dispose();
						}
					}
					IconographyCache.compositedImages = new Dictionary<string, Image>();
				}
				if (renderedImages)
				{
					if (dispose && renderedCache != null)
					{
						foreach (var kvp in renderedCache)
						{
							kvp.Value.Dispose();
						}
					}
					// svgLib is not touched, so while it is still null the next GetRenderedImage
					// call replaces this dictionary again.
					IconographyCache.renderedCache = new Dictionary<string, Image>();
				}
				if (base64Images)
				{
					if (dispose)
					{
						foreach (var kvp in IconographyCache.base64Images)
						{
							kvp.Value.Dispose();
						}
					}
					IconographyCache.base64Images = new Dictionary<string, Image>();
				}
			}
		}
		/// <summary>
		/// Image does not override ==, so both ContainsValue and the loop compare references, and
		/// the first matching key is returned.
		/// </summary>
		private static string GetKeyByValue(Dictionary<string, Image> dictionary, Image value)
		{
			if (!dictionary.ContainsValue(value))
			{
				return null;
			}
			foreach (var kvp in dictionary)
			{
				if (kvp.Value == value)
				{
					return kvp.Key;
				}
			}
			return null;
		}
	}
}
