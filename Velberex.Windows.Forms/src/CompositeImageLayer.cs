/*
 * Holds one image layer of a composite icon: an image key plus position, scale, colour, rotation,
 * flip and clip settings, each with a neutral default. Layers move as text of the form
 * "key:effects", where each effect is a letter followed by a number. GetEffectsString and ToString
 * write that text, and Parse and the implicit string conversion read it back. Render turns the
 * settings into pixels: it asks IconographyCache.GetImage for a bitmap sized from the surface and
 * the scale. It then draws it directly when every effect is neutral and through DrawImageProcessed
 * otherwise.
 */
using System;
using System.Drawing;
using System.Text;

namespace Velberex
{
	public class CompositeImageLayer
	{
		/// <summary>
		/// Scale is a percentage of the render surface; 100 is the default, and GetEffectsString
		/// leaves it out at that value.
		/// </summary>
		public float Scale { get; set; } = 100f;
		/// <summary>
		/// The defaults (1 for the multipliers, 0 for rotation and clips) are exactly the values
		/// GetEffectsString skips and Render's keepSimple test treats as no effect.
		/// </summary>
		private float _Saturation = 1f;
		private float _Opacity = 1f;
		private float _Brightness = 1f;
		private float _Rotation = 0f;
		private float _ClipTop = 0f;
		private float _ClipBottom = 0f;
		private float _ClipLeft = 0f;
		private float _ClipRight = 0f;

		public CompositeImageLayer()
		{

		}

		public string Key { get; set; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Saturation
		{
			get
			{
				return _Saturation;
			}
			set
			{
				// Each setter below passes the value through Clamp with its own bounds: 0–2 for
				// saturation and brightness, 0–1 for opacity, 0–360 for rotation and 0–100 for the
				// clips. Parse assigns through these setters, so parsed text is bounded the same
				// way.
				_Saturation = value.Clamp(0f, 2f);
			}
		}
		public float Opacity
		{
			get
			{
				return _Opacity;
			}
			set
			{
				_Opacity = value.Clamp(0f, 1f);
			}
		}
		public float Brightness
		{
			get
			{
				return _Brightness;
			}
			set
			{
				_Brightness = value.Clamp(0f, 2f);
			}
		}
		public float Rotation
		{
			get
			{
				return _Rotation;
			}
			set
			{
				_Rotation = value.Clamp(0f, 360f);
			}
		}
		public bool FlipX { get; set; }
		public bool FlipY { get; set; }
		public float ClipTop
		{
			get
			{
				return _ClipTop;
			}
			set
			{
				_ClipTop = value.Clamp(0f, 100f);
			}
		}
		public float ClipBottom
		{
			get
			{
				return _ClipBottom;
			}
			set
			{
				_ClipBottom = value.Clamp(0f, 100f);
			}
		}
		public float ClipLeft
		{
			get
			{
				return _ClipLeft;
			}
			set
			{
				_ClipLeft = value.Clamp(0f, 100f);
			}
		}
		public float ClipRight
		{
			get
			{
				return _ClipRight;
			}
			set
			{
				_ClipRight = value.Clamp(0f, 100f);
			}
		}

		[Ignore]
		public bool IsKeyBase64Image
		{
			get
			{
				// A null or empty Key must return before StartsWith is called on it.
				if (Key.NotPopulated())
				{
					return false;
				}
				// A leading '!' marks Key as inline base64 image data rather than an icon name;
				// IconographyCache.GetImage branches on the same marker.
				return Key.StartsWith('!');
			}
		}
		[Ignore]
		public Image Base64Image
		{
			get
			{
				if (!IsKeyBase64Image)
				{
					return null;
				}
				// Key[1..] drops the '!' marker before decoding.
				var base64 = new Base64(Key[1..]);
				// A decode failure is swallowed, so a malformed key yields null rather than an
				// exception.
				try
				{
					return base64.ToImage();
				}
				catch
				{
				}
				return null;
			}
			set
			{
				// Key is emptied first, so both a null value and a failed conversion leave the
				// layer with no image instead of the previous one.
				Key = "";
				if (value == null)
				{
					return;
				}
				try
				{
					var base64 = (Base64)value;
					Key = '!' + base64.EncodedData;
				}
				catch
				{
				}
			}
		}

		public CompositeImageLayer Copy()
		{
			return this.ShallowDuplicate();
		}
		public void CopyTo(CompositeImageLayer layer)
		{
			this.ShallowCopyTo(layer);
		}
		/// <summary>
		/// Emits comma-separated letter-plus-number tokens in the fixed order X, Y, S, C, O, B, A,
		/// F, L, R, U, D, and only for values that differ from their defaults. The flags let a
		/// caller omit position or scale. For example, X=10, Scale=50 and Opacity=0.5 give
		/// "X10,S50,O.5".
		/// </summary>
		public string GetEffectsString(bool x = true, bool y = true, bool scale = true)
		{
			var effectsStringBuilder = new StringBuilder();
			if (x && X != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("X");
				// The "#.##" format yields an empty string for values that round to zero, such as
				// 0.001, so IfNotPopulated supplies "0" and the token becomes "X0".
				effectsStringBuilder.Append(X.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (y && Y != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("Y");
				effectsStringBuilder.Append(Y.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (scale && Scale != 100f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("S");
				// Scale keeps three decimals where the other values keep two.
				effectsStringBuilder.Append(Scale.ToStringInvariant("#.###").IfNotPopulated("0"));
			}
			if (Saturation != 1f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("C");
				effectsStringBuilder.Append(Saturation.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (Opacity != 1f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("O");
				effectsStringBuilder.Append(Opacity.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (Brightness != 1f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("B");
				effectsStringBuilder.Append(Brightness.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (Rotation != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("A");
				effectsStringBuilder.Append(Rotation.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (FlipX || FlipY)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				// The F digit is a bit mask: 1 means FlipX, 2 means FlipY and 3 means both, which
				// Parse decodes the same way.
				effectsStringBuilder.Append("F");
				if (FlipX && FlipY)
				{
					effectsStringBuilder.Append("3");
				}
				else if (FlipX)
				{
					effectsStringBuilder.Append("1");
				}
				else if (FlipY)
				{
					effectsStringBuilder.Append("2");
				}
			}
			// The clip tokens use L, R, U and D for left, right, top and bottom, in that order.
			if (_ClipLeft != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("L");
				effectsStringBuilder.Append(_ClipLeft.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (_ClipRight != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("R");
				effectsStringBuilder.Append(_ClipRight.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (_ClipTop != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("U");
				effectsStringBuilder.Append(_ClipTop.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			if (_ClipBottom != 0f)
			{
				if (effectsStringBuilder.Length > 0)
				{
					effectsStringBuilder.Append(",");
				}
				effectsStringBuilder.Append("D");
				effectsStringBuilder.Append(_ClipBottom.ToStringInvariant("#.##").IfNotPopulated("0"));
			}
			return effectsStringBuilder.ToString();
		}
		public void Render(int surfaceWidth, int surfaceHeight, Graphics gfx)
		{
			float scale = Scale / 100f;
			// Both sizes are truncated to whole pixels, and the layer is skipped when either falls
			// below 1. For example, a 32-pixel surface at Scale 50 gives a 16×16 request, which
			// GetImage serves from the 16-pixel PNG path.
			int width = (int)(surfaceWidth * scale);
			if (width < 1)
			{
				return;
			}
			int height = (int)(surfaceHeight * scale);
			if (height < 1)
			{
				return;
			}
			float surfaceActualWidth = width;
			float surfaceActualHeight = height;

			var image = IconographyCache.GetImage(Key, width, height, true);
			if (image == null)
			{
				return;
			}

			// X and Y are percentages of the scaled image size, not of the surface: with X=50 and
			// a width of 16, the layer draws at x=8.
			var imageX = X / 100f;
			var imageY = Y / 100f;
			// When every effect is at its default, the plain DrawImageExact path is used.
			var keepSimple = (_Brightness == 1f && _Opacity == 1f && _Rotation == 0f && _Saturation == 1f && !FlipX && !FlipY && _ClipLeft == 0f && _ClipRight == 0f && _ClipTop == 0f && _ClipBottom == 0f);
			
			float x = surfaceActualWidth * imageX;
			float y = surfaceActualHeight * imageY;

			if (keepSimple)
			{
				gfx.DrawImageExact(image, x, y);
				return;
			}

			// Clip percentages become pixel amounts of the returned image's own width and height.
			float clipLeft = Maths.PercentageOf(_ClipLeft, image.Width);
			float clipRight = Maths.PercentageOf(_ClipRight, image.Width);
			float clipTop = Maths.PercentageOf(_ClipTop, image.Height);
			float clipBottom = Maths.PercentageOf(_ClipBottom, image.Height);

			gfx.DrawImageProcessed(image, x, y, _Opacity, _Saturation, _Brightness, _Rotation, FlipX, FlipY, clipTop, clipBottom, clipLeft, clipRight);
		}
		/// <summary>
		/// Produces the bare Key, or "Key:effects" when any effect is set, which Parse reads back.
		/// </summary>
		public override string ToString()
		{
			var effectsString = GetEffectsString();
			return Key + (effectsString.Length > 0 ? ":" + effectsString : "");
		}

		public static CompositeImageLayer Parse(string value)
		{
			if (value.NotPopulated())
			{
				return null;
			}
			var layer = new CompositeImageLayer();
			// Semicolons are trimmed from both ends before splitting at the first ':'.
			value = value.Trim(';');
			var segmentOne = value.SplitAtFirst(':');
			if (segmentOne.found)
			{
				var effectsString = segmentOne.text2.Trim();
				// An empty text after ':' yields no effects.
				var first = effectsString.Length > 0 ? effectsString[0] : '\0';
				// A leading digit, '-' or '.' selects the positional form "X,Y,Scale". For
				// example, "star:10,20,50" sets X=10, Y=20 and Scale=50; any other part count
				// returns null.
				if (char.IsDigit(first) || first == '-' || first == '.')
				{
					var effectsStringSplit = effectsString.Split(',');
					if (effectsStringSplit.Length != 3)
					{
						// X,Y,Scale
						return null;
					}
					// The positional form reads X and Y with To<int>, while the letter form uses
					// To<float>.
					layer.X = effectsStringSplit[0].To<int>();
					layer.Y = effectsStringSplit[1].To<int>();
					layer.Scale = effectsStringSplit[2].To<float>(100);
				}
				else
				{
					var effects = effectsString.Split(',');
					if (effects.Populated())
					{
						for (int i = 0; i < effects.Length; i++)
						{
							var effect = effects[i];
							if (effect.Length <= 0)
							{
								continue;
							}
							// Effect letters are case-insensitive. Letters with no case, including
							// E, P, Q, T, V and W, change nothing because the switch has no
							// default.
							var indicator = char.ToUpper(effect[0]);
							switch (indicator)
							{
								case 'X':
									layer.X = effect[1..].To<float>();
									break;
								case 'Y':
									layer.Y = effect[1..].To<float>();
									break;
								case 'S':
									layer.Scale = effect[1..].To<float>(100);
									break;
								case 'C':
									layer.Saturation = effect[1..].To<float>(1f);
									break;
								case 'O':
									layer.Opacity = effect[1..].To<float>(1f);
									break;
								case 'B':
									layer.Brightness = effect[1..].To<float>(1f);
									break;
								case 'A':
									layer.Rotation = effect[1..].To<float>(0f);
									break;
								case 'F':
									// For example, "F3" sets both flips, "F1" only FlipX, and "F0"
									// or an unreadable digit clears both.
									var flipRaw = effect[1..].To<int>(0);
									layer.FlipX = (flipRaw == 1 || flipRaw == 3);
									layer.FlipY = (flipRaw == 2 || flipRaw == 3);
									break;
								case 'L':
									layer.ClipLeft = effect[1..].To<float>(0);
									break;
								case 'R':
									layer.ClipRight = effect[1..].To<float>(0);
									break;
								case 'U':
									layer.ClipTop = effect[1..].To<float>(0);
									break;
								case 'D':
									layer.ClipBottom = effect[1..].To<float>(0);
									break;
								case 'E':
								case 'P':
								case 'Q':
								case 'T':
								case 'V':
								case 'W':
									break;
							}
						}
					}
				}
			}
			// Key is the text before the first ':', or the whole trimmed value when there is no
			// ':'.
			layer.Key = segmentOne.text1;
			return layer;
		}

		/// <summary>
		/// Lets a string be assigned where a layer is expected; a null or empty string gives a null
		/// layer.
		/// </summary>
		public static implicit operator CompositeImageLayer(string value)
		{
			return CompositeImageLayer.Parse(value);
		}
	}
}
