/*
 * Debounces a recurring signal: each Beat restarts a Windows Forms timer, and only when Interval
 * milliseconds pass with no further Beat does the tick handler stop the timer and raise Pulsed
 * once. Trigger runs that same handler at once, and Stop cancels a pending countdown without
 * raising anything. InitializeComponent must run before Interval is set, because the setter reads
 * and writes the timer; both constructors call it first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Components.Pulse
{
	#region Event Args

	public class PulsedEventArgs : EventArgs
	{
		public static readonly PulsedEventArgs Empty = new PulsedEventArgs();
	}

	#endregion

	[Description("Provides a mechanism to only trigger a time-based event if it hasn't been pulsed within a certain interval of time.")]
	[DefaultProperty("Interval")]
	[DefaultEvent("Pulsed")]
	[ToolboxBitmap(typeof(Pulse), "Pulse.png")]
	public class Pulse : Component
	{
		#region Event Delegates

		public delegate void PulsedEventHandler(object sender, PulsedEventArgs e);

		#endregion

		#region Events

		public event PulsedEventHandler Pulsed;

		protected void OnPulsed()
		{
			if (Pulsed != null)
			{
				Pulsed(this, new PulsedEventArgs());
			}
		}

		public event EventHandler IntervalChanged;

		protected virtual void OnIntervalChanged()
		{
			if (IntervalChanged != null)
			{
				IntervalChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Properties

		private int _Interval = 1000;
		[Browsable(true)]
		[DefaultValue(1000)]
		[Category("Behavior")]
		[Description("How long, in milliseconds, must have elapsed since the last Beat before the pulse is triggered (1000 = 1 second). Default: 1000")]
		public int Interval
		{
			get { return _Interval; }
			set
			{
				// Values below 1 are rejected before any timer state changes, so a failed set
				// leaves the countdown as it was.
				ThrowIf.Value.IsLowerThan(value, 1, nameof(Interval), $"Value must be a positive integer in the range of 1 - {int.MaxValue}.");
				// Setting Interval never starts an idle pulse: after Stop, setting 500 leaves the
				// timer disabled, while a running countdown restarts with the new length.
				bool wasRunning = tmrInterval.Enabled;
				tmrInterval.Enabled = false;
				_Interval = value;
				tmrInterval.Interval = _Interval;
				OnIntervalChanged();
				if (wasRunning)
					tmrInterval.Enabled = true;
			}
		}

		#endregion

		#region Private/Internal Methods

		private void tmrInterval_Tick(object sender, EventArgs e)
		{
			// Disabling first makes each countdown raise Pulsed only once; a handler can call Beat
			// to start another.
			tmrInterval.Enabled = false;
			OnPulsed();
		}

		#endregion

		#region Public Methods

		public void Beat()
		{
			tmrInterval.Restart();
		}

		public void Trigger()
		{
			// Raises Pulsed synchronously and cancels any pending countdown, since the handler
			// disables the timer.
			tmrInterval_Tick(this, EventArgs.Empty);
		}

		public void Stop()
		{
			tmrInterval.Enabled = false;
		}

		#endregion

		#region Constructors

		public Pulse(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public Pulse()
			: base()
		{
			InitializeComponent();
		}

		#endregion

		#region Component Designer generated code

		private IContainer components;
		private System.Windows.Forms.Timer tmrInterval;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			tmrInterval = new System.Windows.Forms.Timer(components);
			//
			// tmrInterval
			//
			tmrInterval.Interval = 1000;
			tmrInterval.Tick += new EventHandler(tmrInterval_Tick);
		}
		#endregion
	}
}
