/*
 * Lets the user pick a keyboard shortcut by pressing it while the box has focus, and draws it as
 * text such as "Control + Shift + 1" beside a bullet that turns blue while focused. Each key press
 * goes from OnKeyDown into the Shortcut setter, which filters it through EnsureValidKeys and
 * raises ShortcutChanged and repaints only when the filtered value differs from the stored one.
 * The static helpers split a Keys value into its named flags, join them again, and convert to and
 * from display text using humanTo and its reverse, humanFrom, which the static constructor builds
 * once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
	[Designer(typeof(ShortcutBoxDesigner))]
	public class ShortcutBox : BorderedPanel {
		Image bulletOff;
		Image bulletOn;

		/// <summary>
		/// Display text for keys whose enum names read poorly; Oemplus shows as "Plus" rather than
		/// "+" because HumanStringToKeys splits on '+', so a literal plus could not be read back.
		/// </summary>
		static readonly Dictionary<Keys, string> humanTo = new Dictionary<Keys, string>() {
			{ Keys.D0, "0" },
			{ Keys.D1, "1" },
			{ Keys.D2, "2" },
			{ Keys.D3, "3" },
			{ Keys.D4, "4" },
			{ Keys.D5, "5" },
			{ Keys.D6, "6" },
			{ Keys.D7, "7" },
			{ Keys.D8, "8" },
			{ Keys.D9, "9" },
			{ Keys.OemMinus, "-" },
			{ Keys.Oemplus, "Plus" },
			{ Keys.OemPeriod, "." },
			{ Keys.Divide, "/" },
			{ Keys.OemQuestion, "?" },
			{ Keys.Oem8, "¬" },
			{ Keys.OemSemicolon, ";" },
			{ Keys.OemPipe, "|" },
			{ Keys.Oemcomma, "," },
			{ Keys.OemBackslash, "\\" },
			{ Keys.OemOpenBrackets, "[" },
			{ Keys.OemCloseBrackets, "]" },
			{ Keys.Multiply, "*" },
			{ Keys.Oemtilde, "'" }
		};
		/// <summary>
		/// Reverse lookup of humanTo, used by HumanStringToKeys to turn display text such as "1"
		/// back into Keys.D1.
		/// </summary>
		static readonly Dictionary<string, Keys> humanFrom = new Dictionary<string, Keys>();

		static ShortcutBox() {
			// Add throws on a repeated key, so every display string in humanTo must be unique.
			foreach(KeyValuePair<Keys, string> pair in humanTo) {
				humanFrom.Add(pair.Value, pair.Key);
			}
		}

		public ShortcutBox() {
			bulletOff = Images.BulletGrey;
			bulletOn = Images.BulletBlue;

			this.InitializeComponent();

			this.BorderStyle = BorderedPanelBorderStyle.PixelBorder;
			// Double-buffered user painting avoids flicker on each Refresh, and Selectable
			// together with TabStop lets the box take focus, which it needs in order to receive
			// key presses.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ContainerControl, false);
			SetStyle(ControlStyles.Selectable, true);
			this.TabStop = true;
		}

		public event EventHandler ShortcutChanged;

		protected virtual void OnShortcutChanged() {
			if(ShortcutChanged != null)
				ShortcutChanged(this, EventArgs.Empty);
		}

		[Description("The shortcut to display/edit in the ShortcutBox")]
		[Category("Appearance")]
		[Browsable(true)]
		[DefaultValue(Keys.None)]
		public Keys Shortcut {
			get {
				return _shortcut;
			}
			set {
				// The filter can turn a press into Keys.None: a bare Ctrl press arrives as
				// ControlKey | Control, ControlKey is dropped, only the Control modifier is left,
				// and so the result is None.
				value = EnsureValidKeys(value);
				if(_shortcut != value) {
					_shortcut = value;
					this.OnShortcutChanged();
					this.Refresh();
				}
			}
		}
		Keys _shortcut;

		/// <summary>
		/// The default matches the constructor setting TabStop to true, so the designer writes it
		/// only when changed.
		/// </summary>
		[DefaultValue(true)]
		public new bool TabStop {
			get {
				return base.TabStop;
			}
			set {
				base.TabStop = value;
			}
		}

		bool hasFocus;

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			this.hasFocus = true;
			// The darker border, together with hasFocus picking the blue bullet in OnPaintInner,
			// shows focus; Refresh repaints at once.
			this.PixelBorderColor = SystemColors.ControlDarkDark;
			this.Refresh();
		}

		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus(e);
			this.hasFocus = false;
			this.PixelBorderColor = SystemColors.ControlDark;
			this.Refresh();
		}
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			// Clicking focuses the box so the next key press is captured.
			this.Focus();
		}

		protected override	 void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			// Each press replaces the shortcut with the full KeyData, modifiers included, and the
			// setter does the filtering.
			Shortcut = e.KeyData;
		}

		protected override void OnPaintInner(PaintEventArgs e, Rectangle area) {
			base.OnPaintInner(e, area);

			// The bullet sits 2 px in from the left and is centred vertically: for an area 20 high
			// and an image 16 high, y = area.Y + 10 - 8 = area.Y + 2.
			Image image = (hasFocus ? bulletOn : bulletOff);
			int x = (area.X + 2);
			int y = (area.Y + ((area.Height/2) - (image.Height/2)));
			e.Graphics.DrawImage(image, new Rectangle(x, y, image.Width, image.Height));

			using(StringFormat format = new StringFormat()) {
				using(SolidBrush brush = new SolidBrush(this.ForeColor)) {
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Center;
					// Moves the text rectangle right past the bullet so the string is drawn beside
					// it.
					area.X += (image.Width + x);
					area.Width -= (image.Width + x);
					e.Graphics.DrawString(KeysToHumanString(this.Shortcut), this.Font, brush, area, format);
				}
			}
		}

		/// <summary>
		/// Relies on the flags formatting of Keys: Control | A formats as "A, Control" and parses
		/// back to A and Control. Keys.None formats as "None", so the list then holds one Keys.None
		/// rather than being empty.
		/// </summary>
		public static List<Keys> SplitKeys(Keys keys) {
			List<Keys> list = new List<Keys>();
			string[] split = keys.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if(split == null || split.Length == 0) { return list; }

			for(int i = 0; i < split.Length; i++) {
				Keys key = (Keys)Enum.Parse(typeof(Keys), split[i].Trim());
				if((keys & key) == key) {
					list.Add(key);
				}
			}

			return list;
		}

		public static Keys JoinKeys(List<Keys> keys) {
			// ORs the parts back together; an empty list gives Keys.None.
			Keys value = Keys.None;

			for(int i = 0; i < keys.Count; i++) {
				value |= keys[i];
			}

			return value;
		}

		/// <summary>
		/// Modifiers come first in the fixed order Control, Alt, Shift, followed by the other keys
		/// with humanTo substitutions, so Control | Shift | D1 gives "Control + Shift + 1".
		/// </summary>
		public static string KeysToHumanString(Keys keys) {
			StringCollection list = new StringCollection();

			List<Keys> splitKeys = ShortcutBox.SplitKeys(keys);
			if(splitKeys.Contains(Keys.Control)) {
				splitKeys.Remove(Keys.Control);
				list.Add(Keys.Control.ToString());
			}

			if(splitKeys.Contains(Keys.Alt)) {
				splitKeys.Remove(Keys.Alt);
				list.Add(Keys.Alt.ToString());
			}

			if(splitKeys.Contains(Keys.Shift)) {
				splitKeys.Remove(Keys.Shift);
				list.Add(Keys.Shift.ToString());
			}

			foreach(Keys key in splitKeys) {
				if(humanTo.ContainsKey(key)) {
					list.Add(humanTo[key]);
				}
				else {
					list.Add(key.ToString());
				}
			}

			return string.Join(" + ", list.Cast<string>());
		}

		/// <summary>
		/// Inverse of KeysToHumanString: "Control + Shift + 1" splits on '+' and each part is
		/// trimmed. "1" maps to D1 through humanFrom, and the other parts go through Enum.Parse,
		/// which throws for a part that is neither a humanFrom key nor a Keys name.
		/// </summary>
		public static Keys HumanStringToKeys(string keys) {
			Keys flags = Keys.None;

			string[] strings = keys.Split('+');

			if(strings.Populated() && strings.Length > 0) {
				for(int i = 0; i < strings.Length; i++) {
					string key = strings[i].Trim();
					if(humanFrom.ContainsKey(key)) {
						flags |= humanFrom[key];
					}
					else {
						flags |= (Keys)Enum.Parse(typeof(Keys), key);
					}
				}
			}

			return flags;
		}

		/// <summary>
		/// Removes keys that cannot form a shortcut, then returns Keys.None unless a non-modifier
		/// key is left; Control | Up loses Up, keeps only Control, and so becomes None.
		/// </summary>
		public static Keys EnsureValidKeys(Keys keys) {
			List<Keys> splitKeys = SplitKeys(keys);

			//Get rid of known invalid keys
			List<Keys> invalidKeys = new List<Keys>() {
				Keys.LControlKey,
				Keys.RControlKey,
				Keys.ControlKey,
				Keys.LShiftKey,
				Keys.RShiftKey,
				Keys.ShiftKey,
				Keys.RMenu,
				Keys.LMenu,
				Keys.LWin,
				Keys.RWin,
				Keys.Left,
				Keys.Right,
				Keys.Up,
				Keys.Down,
				Keys.Crsel,
				Keys.EraseEof,
				Keys.Exsel,
				Keys.FinalMode,
				Keys.HanguelMode,
				Keys.IMEAccept,
				Keys.IMEAceept,
				Keys.IMEConvert,
				Keys.IMEModeChange,
				Keys.IMENonconvert,
				Keys.JunjaMode,
				Keys.KanaMode,
				Keys.KanjiMode,
				Keys.HangulMode,
				Keys.KeyCode,
				Keys.LaunchApplication1,
				Keys.LaunchApplication2,
				Keys.LineFeed,
				Keys.Menu,
				Keys.Modifiers,
				Keys.NoName,
				Keys.XButton1,
				Keys.XButton2,
				Keys.OemQuotes,
				Keys.Enter,
				Keys.Return
			};
			splitKeys.RemoveAll(key => invalidKeys.Contains(key));

			//Ensure there's at least one non-modifier key
			List<Keys> modifiers = new List<Keys>() { Keys.Control, Keys.Alt, Keys.Shift };
			List<Keys> nonModifiers = new List<Keys>(splitKeys);
			nonModifiers.RemoveAll(key => modifiers.Contains(key));
			if(nonModifiers.Count == 0) {
				return Keys.None;
			}

			return ShortcutBox.JoinKeys(splitKeys);
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ShortcutBox
			// 
			this.Name = "ShortcutBox";
			this.Size = new System.Drawing.Size(226, 53);
			this.ResumeLayout(false);

		}

		#endregion
	}

	/// <summary>
	/// A plain ControlDesigner makes the designer treat the box as a single control rather than a
	/// container that accepts dropped children.
	/// </summary>
	public class ShortcutBoxDesigner : System.Windows.Forms.Design.ControlDesigner {
	}
}
