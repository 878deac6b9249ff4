using System.Drawing;

namespace Velberex;

/// <summary>
/// Information specifically for Windows.
/// </summary>
public class WindowsInformation : Information
{
	#region *** Constructors ***

	public WindowsInformation()
	{
	}

	#endregion

	#region *** Properties ***

	/// <summary>
	/// Gets or sets the ImageRef to the application's logo
	/// </summary>
	/// <value>A valid URL ImageRef</value>
	public ImageRef? Logo
	{
		get { return logo; }
		set
		{
			// The value is stored before validation, so a rejected logo remains set after the
			// exception.
			logo = value;

			// Validation renders the reference at 16x16; a null logo also fails here and throws.
			if (IconographyCache.GetImage(logo, 16, 16) == null)
			{
				throw new System.InvalidOperationException("The specified Logo ImageRef notation doesn't specify a valid image. Do not include any prefixed sizing information. An example of correct usage is: Flash");
			}
		}
	}

	#endregion

	#region *** Public Methods ***

	/// <summary>
	/// Gets the Image - at the specified size - of the application logo.
	/// </summary>
	/// <param name="width">16</param>
	/// <param name="height">16</param>
	/// <param name="cacheImage">True</param>
	/// <returns>Image</returns>
	public System.Drawing.Image? GetLogo(int width = 16,
										 int height = 16,
										 bool cacheImage = true)
	{
		if (logo == null)
		{
			return null;
		}

		return IconographyCache.GetImage(Logo, width, height, cacheImage);
	}

	/// <summary>
	/// Gets the logo as an Icon
	/// </summary>
	/// <param name="width">16</param>
	/// <param name="height">16</param>
	/// <returns>Icon or null</returns>
	public System.Drawing.Icon? GetLogoAsIcon(int width = 16, int height = 16)
	{
		// Requests a cached image, so repeated icon calls reuse the same bitmap.
		Image? img = GetLogo(width, height, cacheImage: true);

		if (img == null)
		{
			return null;
		}

		return img.ToIcon();
	}

	/// <summary>
	/// Gets the application logo as an Icon
	/// </summary>
	/// <returns></returns>
	public System.Drawing.Icon? GetLogoAsIcon()
	{
		if (logo == null)
		{
			return null;
		}

		// Get the logo image, dynamically sized at 32 square.
		ImageRef image = logo.Value;
		// Ignores any size on the reference and forces a 32 square, independent of the sized
		// overload.
		image = image.Resize(32);

		return image.GetIcon();
	}

	#endregion

	private ImageRef? logo;
}
