using System.Runtime.CompilerServices;

// TextBox.PlaceholderText arrived in .NET 5; net48 and Mono lack it. The extension lives in the
// namespace of TextBox so every designer that sets it binds here as it would to the member.
namespace System.Windows.Forms;

/// <summary>
/// Gives <see cref="TextBox"/> the <c>PlaceholderText</c> of .NET 5+: a grey cue shown while the
/// box is empty and not focused.
/// </summary>
public static class TextBoxPlaceholderExtensions
{
	private static readonly ConditionalWeakTable<TextBox, Label> cues = new();

	extension(TextBox textBox)
	{
		/// <summary>
		/// The cue text shown while the text box is empty and not focused.
		/// </summary>
		public string PlaceholderText
		{
			get => cues.TryGetValue(textBox, out Label cue) ? cue.Text : "";
			set
			{
				if (!cues.TryGetValue(textBox, out Label cue))
				{
					// The cue is a label inside the text box, so it is drawn over the empty box by
					// every WinForms implementation; clicking it focuses the box.
					cue = new Label
					{
						AutoSize = false,
						BackColor = Color.Transparent,
						ForeColor = SystemColors.GrayText,
						Cursor = Cursors.IBeam,
						Location = new Point(1, 1),
						UseMnemonic = false
					};
					cue.Click += (_, _) => textBox.Focus();
					cues.Add(textBox, cue);
					textBox.Controls.Add(cue);
					textBox.TextChanged += (_, _) => UpdateCue(textBox, cue);
					textBox.GotFocus += (_, _) => UpdateCue(textBox, cue);
					textBox.LostFocus += (_, _) => UpdateCue(textBox, cue);
					textBox.Resize += (_, _) => UpdateCue(textBox, cue);
					textBox.FontChanged += (_, _) => UpdateCue(textBox, cue);
				}

				cue.Text = value ?? "";
				UpdateCue(textBox, cue);
			}
		}
	}

	private static void UpdateCue(TextBox textBox, Label cue)
	{
		cue.Font = textBox.Font;
		cue.Size = new Size(Math.Max(textBox.ClientSize.Width - 2, 0), Math.Max(textBox.ClientSize.Height - 2, 0));
		cue.TextAlign = textBox.TextAlign == HorizontalAlignment.Right ? ContentAlignment.TopRight : textBox.TextAlign == HorizontalAlignment.Center ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;
		cue.Visible = cue.Text.Length > 0 && textBox.TextLength == 0 && !textBox.Focused;
	}
}
