using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Velberex.Windows.Forms;

/// <summary>
/// Drives one shared 0-to-1 progress value, TargetColorsInterval, on a Windows Forms timer for
/// every ColorSequence keyed by an enum value. Each tick advances the value, calls AnimationUpdate,
/// then invalidates Control. Disposing this instance also disposes Control.
/// </summary>
public class AnimationSequence : IDisposable
{
	/// <summary>
	/// Enum keys compare by type and by value, so values of different enum types never collide even
	/// when their numbers match.
	/// </summary>
	public Dictionary<Enum, ColorSequence> Sequences { get; init; } = new Dictionary<Enum, ColorSequence>();
	public Timer AnimationTimer { get; init; } = new Timer(); // Timer for the first animation loop
	public Control Control { get; init; }
	/// <summary>
	/// Progress of the current run. AnimateColorSequences sets it to 0, each tick raises it, and
	/// the last tick clamps it to exactly 1.
	/// </summary>
	public float TargetColorsInterval { get; set; }
	public Action<AnimationSequence>? AnimationUpdate;

	/// <summary>
	/// Initializes the <see cref="AnimationSequence"/> component for manipulating multiple, named color sequences for a specific, unique type of <see cref="Enum"></see>.
	/// </summary>
	/// <param name="control">The <see cref="Control"/> to invalidate during the animation ticks.</param>
	/// <param name="animationUpdateAction">The method to invoke on the <see cref="Control"/> during the animation ticks.</param>
	public AnimationSequence(Control control, Action<AnimationSequence> animationUpdateAction)
	{
		Control = control;
		this.AnimationUpdate = animationUpdateAction;
		// The timer is created stopped, and only AnimateColorSequences starts it. Without a
		// renderer the interval falls back to 6 milliseconds.
		AnimationTimer = new Timer()
		{
			Interval = WindowsFramework.Instance != null && WindowsFramework.Instance.Options.MaterialManager.Renderer != null ? WindowsFramework.Instance.Options.MaterialManager.Renderer.AnimationTimer : 6
		};
		AnimationTimer.Tick += tmrAnimation_Tick;
	}

	/// <summary>
	/// Called upon any tick of the timer (which occur very frequently), when enabled (initiated when a color sequence is animated).
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
	private void tmrAnimation_Tick(object? sender, EventArgs e)
	{
		// If the framework or renderer is gone, the timer stops with no final update or
		// invalidate, so the progress stays wherever it was.
		if (WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null)
		{
			AnimationTimer.Enabled = false;
			return;
		}

		// Calc the interval
		this.TargetColorsInterval += WindowsFramework.Instance.Options.MaterialManager.Renderer.AnimationInterval;

		// Check for the end of the animation (a single run which goes from 0 to 1); an animation can be looped continually, but this is the run from start to finish)
		if (TargetColorsInterval >= 1)
		{
			// This tick still runs AnimationUpdate and the invalidate below, so the control draws
			// the end state. Example: a step of 0.3 gives 0.3, 0.6, 0.9, then 1.2 clamped to 1,
			// which is four ticks in all.
			AnimationTimer.Enabled = false; // Disable to stop the animation
			TargetColorsInterval = 1; // Ensure the last run 'lands' on the 1.00 (100%) mark precisely
		}

		// Invoke any specific next-tick action for the control
		if (AnimationUpdate != null)
			AnimationUpdate.Invoke(this);

		// Invalidate the control associated with this demonstration
		Control.Invalidate();
	}

	/// <summary>
	/// Adds an <see cref="ColorSequence"/> to an <see cref="Enum"/> to manage the transition of the <see cref="Control" />'s color for the given state.
	/// </summary>
	/// <param name="id">The identifier of the color sequence.</param>
	/// <param name="endColor">The end color.</param>
	/// <param name="startColor">The start color; if <see langword="null" />, it will use the value assigned to <see cref="ColorSequence.CurrentColor"/>.</param>
	/// <param name="currentColor">The current color; if <see langword="null" />, it will use the value assigned to <see cref="ColorSequence.StartColor"/>.</param>
	/// <param name="supressAnimating">if set to <see langword="true" />, <see cref="AnimateColorSequences" /> will not be called when the <see cref="ColorSequence" />
	/// is added. If this is set, the caller must call <see cref="AnimateColorSequences" /> to ensure the <see cref="ColorSequence" />'s are animating; otherwise, when
	/// the <see cref="Control" /> is invalidated or redrawn (via <see cref="AnimationUpdate" />), the colors will not reflect in their final states.</param>
	/// <returns>The <see cref="ColorSequence" />.</returns>
	/// <exception cref="InvalidOperationException"></exception>
	public ColorSequence AddColorSequence(Enum id, Color endColor,
		Color? startColor = null, Color? currentColor = null, bool supressAnimating = false)
	{
		// Check if a color sequence already exists, making it invalid (one should never have two colors for the same enum type/value)
		if (Sequences.ContainsKey(id))
			throw new InvalidOperationException($"A {nameof(ColorSequence)} with an ID of {id} already exists within the {nameof(Sequences)} collection. Either specify a unique identifier for the sequence or update it via {nameof(UpdateColorSequence)}.");

		// Create a new color transitioning container
		ColorSequence colorSequence = new (this)
		{
			EndColor = endColor
		};

		// Check if a start color has been specified, in no which case it will animate from the CurrentColor to the EndColor
		if (startColor.HasValue)
			colorSequence.StartColor = startColor.Value;

		// Check if a current color has been specified, in no which case it will inherit the StartColor
		if (currentColor.HasValue)
			colorSequence.CurrentColor = currentColor.Value;

		// Add it to our sequence
		this.Sequences.Add(id, colorSequence);

		// By default, the color sequences always re-animate - there are times when this is not a good idea at all (e.g. adding at the time of construction)
		if (!supressAnimating)
			AnimateColorSequences();

		return colorSequence;
	}

	/// <summary>
	/// Updates the color sequence for an <see cref="Enum"/>.
	/// </summary>
	/// <param name="id">The identifier of the color sequence.</param>
	/// <param name="endColor">The end color.</param>
	/// <param name="startColor">The start color; if <see langword="null" />, it will use the value assigned to <see cref="ColorSequence.CurrentColor"/>.</param>
	/// <param name="animationAction">The animation callback action.</param>
	/// <param name="restartAnimations">If set to <see langword="true" /> calls <see cref="AnimateColorSequences" /> which stops any current animations and
	/// restarts animationg of all sequences.</param>
	/// <param name="forceUpdate">if set to <c>true</c> calls <see cref="AnimateColorSequences" /> regardless of whether the colors have changed.</param>
	/// <exception cref="InvalidOperationException">Throws an exception if the id doesn't exist. Make sure it has been added with <see cref="AddColorSequence" />.</exception>
	public void UpdateColorSequence(Enum id, Color endColor,
		Color? startColor = null, Action<ColorSequence>? animationAction = null, bool restartAnimations = true, bool forceUpdate = false)
	{
		// Get the color sequence; the enum is used as our unique id for tracking our sequences
		if (!this.Sequences.TryGetValue(id, out ColorSequence? sequence))
			throw new InvalidOperationException($"A {nameof(ColorSequence)} with the ID of {id} does not exist within the {nameof(Sequences)} collection; ensure it has been previously added with {nameof(AddColorSequence)} and the specified ID matches.");

		// Update the colors which are used based on the current state of the material before the transition
		sequence.StartColor = startColor ?? sequence.CurrentColor;
		// Once both colours are set, their ToArgb values are compared, so a named colour and an
		// equal ARGB colour count as unchanged and do not restart the run. With restartAnimations
		// false, the colours change without a restart unless forceUpdate is set.
		sequence.EndColor = endColor;

		// Reset the timer to zero, update the interval, and restart the timer
		if (forceUpdate || (sequence.StartColor.ToArgb() != sequence.EndColor.ToArgb() && restartAnimations))
			AnimateColorSequences();

	}

	/// <summary>
	/// Animates the color sequences.
	/// </summary>
	public void AnimateColorSequences()
	{
		// All sequences share this one progress value, so starting any sequence restarts every
		// sequence's run from 0.
		this.TargetColorsInterval = 0;   // Reset in case this is a re-start
		AnimationTimer.Enabled = false;  // Disable and then re-enable (as opposed to the .Stop()) in case this is a re-animation call while currently transitioning, to assure a complete transition
		// The interval is re-read on every start, so a change to the renderer's timer setting
		// takes effect on the next run.
		AnimationTimer.Interval = WindowsFramework.IsMaterialRendererAvailable ? WindowsFramework.Instance.Options.MaterialManager.Renderer.AnimationTimer : 6;
		AnimationTimer.Enabled = true;   // Start or Re-Start the animation timer
	}

	#region IDisposable Support
	/// <summary>
	/// Makes every Dispose call after the first do nothing.
	/// </summary>
	private bool disposedValue;

	/// <summary>
	/// Releases the unmanaged resources used by this instance of <see cref="AnimationSequence"/> and optionally releases the managed resources.<br />
	/// If called with <see langword="true" />, this also disposes any child objects associated with the animation sequence, including <see cref="AnimationTimer"/> and <see cref="Control"/> (if it's still available).
	/// </summary>
	/// <param name="disposing"></param>
	protected virtual void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			// The Tick handler is detached before the timer is disposed. Control is disposed as
			// well, so the caller must not use it afterwards.
			if (disposing)
			{
				// Dispose our timer(s)
				if (AnimationTimer != null)
				{
					AnimationTimer.Enabled = false;
					AnimationTimer.Tick -= tmrAnimation_Tick;
					AnimationTimer.Dispose();
				}

				// Dispose the control if it's still available
				if (this.Control.IsAvailable())
					this.Control.Dispose();
			}

			disposedValue = true;
		}
	}

	/// <summary>
	/// Releases all resources used by this instance of <see cref="AnimationSequence"/> and releases all managed resources.<br />
	/// This also disposes any child objects associated with the animation sequence, including <see cref="AnimationTimer"/> and <see cref="Control"/> (if it's still available).
	/// </summary>
	public void Dispose()
	{
		// Do not change this code. Put cleanup code in Dispose(bool disposing) above.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
}
