/*
 * Raises Complete when the user commits edited text, either by pressing Enter or, when
 * CompleteOnLostFocus is on, by leaving the control after changing it. Both paths compare Text
 * with originalValue, which is captured when the control gains focus and moved forward by an Enter
 * commit. With InterceptArrowKeys on, Up and Down are reported through ArrowKeyDown. Options can
 * limit typed characters to digits, the current culture's separators and negative sign, and
 * optionally hex letters. DelayedInput only creates or tears down a Pulse and its handler
 * subscription.
 */
using Velberex.Windows.Forms.Components.Pulse;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Media;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
	[DefaultEvent("TextChanged")]
	public partial class TextBoxEx : TextBox
	{
		/// <summary>
		/// Text as of the last focus gain or Enter commit; Complete fires only when Text differs
		/// from it.
		/// </summary>
		private string originalValue;

		[Description("This event fires when the user has entered text and hit enter.")]
		public event EventHandler Complete;
		protected void OnComplete()
		{
			Complete?.Invoke(this, EventArgs.Empty);
		}

		[Description("This event fires when InterceptArrowKeys is True and an arrow key has been pressed.")]
		public event EventHandler<ArrowKeyDownEventArgs> ArrowKeyDown;
		protected void OnArrowKeyDown(Keys key)
		{
			ArrowKeyDown?.Invoke(this, new ArrowKeyDownEventArgs(key));
		}

		public event EventHandler OptionsChanged;
		protected virtual void OnOptionsChanged()
		{
			OptionsChanged?.Invoke(this, EventArgs.Empty);
		}

		private TextBoxExOptions _Options;
		[DefaultValue(typeof(TextBoxExOptions), "None")]
		[Browsable(true)]
		[Category("Behavior")]
		[Description("The options to apply to the TextBox.")]
		public TextBoxExOptions Options
		{
			get => _Options;
			set
			{
				// Equal values return early, so OptionsChanged is raised only on a real change;
				// the other option setters follow the same pattern.
				if (_Options == value)
					return;
				_Options = value;
				OnOptionsChanged();
			}
		}

		public event EventHandler CompleteOnLostFocusChanged;
		protected virtual void OnCompleteOnLostFocusChanged()
		{
			CompleteOnLostFocusChanged?.Invoke(this, EventArgs.Empty);
		}

		private bool _CompleteOnLostFocus = true;
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Behavior")]
		[Description("Determines whether the Complete event fires when the focus is lost.")]
		public bool CompleteOnLostFocus
		{
			get => _CompleteOnLostFocus;
			set
			{
				if (_CompleteOnLostFocus == value)
					return;
				_CompleteOnLostFocus = value;
				OnCompleteOnLostFocusChanged();
			}
		}

		public event EventHandler InterceptArrowKeysChanged;
		protected virtual void OnInterceptArrowKeysChanged()
		{
			InterceptArrowKeysChanged?.Invoke(this, EventArgs.Empty);
		}

		private bool _InterceptArrowKeys;
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("whether keyboard arrow keys should be intercepted and bubbled up to the parent control. Default: False")]
		public bool InterceptArrowKeys
		{
			get => _InterceptArrowKeys;
			set
			{
				if (_InterceptArrowKeys == value)
					return;
				_InterceptArrowKeys = value;
				OnInterceptArrowKeysChanged();
			}
		}

		private bool delayedInput;

		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("[summary]")]
		public bool DelayedInput
		{
			get => delayedInput;
			// There is no early return, but the null checks make repeated sets harmless: true
			// creates and subscribes one Pulse, and false stops, unsubscribes and disposes it.
			set
			{
				delayedInput = value;
				if (delayedInput)
				{
					if (pulse is null)
					{
						pulse = new Pulse();
						pulse.Pulsed += Pulse_Pulsed;
					}
				}
				else
				{
					if (pulse is not null)
					{
						pulse.Stop();
						pulse.Pulsed -= Pulse_Pulsed;
						pulse.Dispose();
						pulse = null;
					}
				}
			}
		}

		private Pulse pulse;

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			originalValue = this.Text;
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			// Enter moves originalValue forward, so text committed with Enter and not edited again
			// does not raise Complete a second time here.
			if (CompleteOnLostFocus && originalValue != this.Text)
			{
				OnComplete();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Only Up and Down are caught. Handled is set before base.OnKeyDown runs, so KeyDown
			// subscribers already see these keys as handled.
			if (_InterceptArrowKeys)
			{
				switch (e.KeyCode)
				{
					case Keys.Up:
						OnArrowKeyDown(Keys.Up);
						e.Handled = true;
						break;
					case Keys.Down:
						OnArrowKeyDown(Keys.Down);
						e.Handled = true;
						break;
				}
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// Enter is always marked handled, even when Text is unchanged, and it skips the
			// character filtering below.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				if (originalValue != this.Text)
				{
					originalValue = this.Text;
					OnComplete();
				}
				return;
			}

			NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
			string decimalSeparator = numberFormat.NumberDecimalSeparator;
			string groupSeparator = numberFormat.NumberGroupSeparator;
			string negativeSign = numberFormat.NegativeSign;
			// The separators and the sign are strings, so a key can match only one that is a
			// single character; in en-US, for example, '.', ',' and '-' pass.
			string key = e.KeyChar.ToString();

			if (Options.HasFlag(TextBoxExOptions.DecimalsOnly) || Options.HasFlag(TextBoxExOptions.DecimalsAndHexadecimalsOnly))
			{
				// let the decimal separator through.
				if (!char.IsDigit(e.KeyChar) && !key.Equals(decimalSeparator) && !key.Equals(groupSeparator) && !key.Equals(negativeSign) && e.KeyChar != 0x8) // backspace key
				{
					// allow between A through F
					if (!Options.HasFlag(TextBoxExOptions.DecimalsAndHexadecimalsOnly) || (e.KeyChar < 0x61 || e.KeyChar > 0x66) && (e.KeyChar < 0x41 || e.KeyChar > 0x46)) // Upper and lower
					{
						// This is reached for a character that is not a digit, separator, sign or
						// backspace and, in hex mode, not a–f or A–F. Because && binds tighter
						// than || above, 'g' is rejected in both modes, while 'B' passes only in
						// hex mode. Holding Ctrl or Alt lets the character through.
						if ((ModifierKeys & (Keys.Control | Keys.Alt)) == Keys.None)
						{
							// swallow the key
							e.Handled = true;
							// The beep plays only on Win32NT platforms.
							if (SystemSounds.Beep is not null && Environment.OSVersion.Platform == PlatformID.Win32NT)
							{
								SystemSounds.Beep.Play();
							}
						}
					}
				}
			}
		}

		private void Pulse_Pulsed(object sender, PulsedEventArgs e)
		{

		}
	}
}
