using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Defines installed glyphs from Windows 8/10 font.
	/// </summary>
	/// <remarks>
	/// References:
	/// https://learn.microsoft.com/en-us/windows/apps/design/style/segoe-ui-symbol-font?redirectedfrom=MSDN
	/// https://winaero.com/windows-toolbar-shows-missing-icons-instead-of-system-icons/
	/// </remarks>
	public class Glyphs
	{
		/// <summary>
		/// Strings for the window caption buttons, drawn with the symbol font.
		/// </summary>
		public class Window
		{
			/// <summary>
			/// The close Window button glyph.
			/// </summary>
			public const string BUTTON_CLOSE = "r";
			/// <summary>
			/// The minimize Window button glyph.
			/// </summary>
			public const string BUTTON_MINIMIZE = "0";
			/// <summary>
			/// The maximize Window button glyph.
			/// </summary>
			public const string BUTTON_MAXIMIZE = "1";
			/// <summary>
			/// The restore Window button glyph.
			/// </summary>
			public const string BUTTON_RESTORE = "2";
			/// <summary>
			/// The help Window button glyph.
			/// </summary>
			public const string BUTTON_HELP = "s";
			/// <summary>
			/// The Window arrow dropdown (ShowDropDown menu >) glyph.
			/// </summary>
			public const string BUTTON_DROPDOWN = "6";
		}

		/// <summary>
		/// BUTTON_DROPDOWN and NAV_DOWN share the same character.
		/// </summary>
		public class Other
		{
			public const string SPIDER = "!";
			public const string WEB = "\"";

			public const string SUNGLASSES = "$";

			/// <summary>
			/// The speech bubble glyph.
			/// </summary>
			public const string SPEECH_BUBBLE = "(";

			/// <summary>
			/// A left navigation arrow glyph.
			/// </summary>
			public const string NAV_LEFT = "3";
			/// <summary>
			/// The right navigation arrow glyph.
			/// </summary>
			public const string NAV_RIGHT = "4";

			/// <summary>
			/// An up navigation arrow glyph.
			/// </summary>
			public const string NAV_UP = "5";
			/// <summary>
			/// The down navigation arrow glyph.
			/// </summary>
			public const string NAV_DOWN = "6";
			
			/// <summary>
			/// The pause media playback glyph.
			/// </summary>
			public const string MEDIA_PAUSE = ";";
			
			/// <summary>
			/// The "stop" media playback glyph.
			/// </summary>
			public const string MEDIA_STOP = "<";
			
			/// <summary>
			/// Media recording glyph.
			/// </summary>
			public const string MEDIA_RECORD = "=";

			/// <summary>
			/// The "i" document information glyph.
			/// </summary>
			public const string MISC_INFORMATION = "i";
			/// <summary>
			/// A check mark glyph.
			/// </summary>
			public const string MISC_CHECKMARK = "a";
		}
	}
}
