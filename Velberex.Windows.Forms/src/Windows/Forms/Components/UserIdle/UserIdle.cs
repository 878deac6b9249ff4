using Velberex.Win32.Structures;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Timer = System.Windows.Forms.Timer;

namespace Velberex.Windows.Forms.Components.UserIdle;

[DefaultProperty(nameof(Duration))]
[DefaultEvent(nameof(UserIdled))]
public class UserIdle : Component
{
	/// <summary>
	/// The normal check interval in milliseconds; the wake path resets the timer to this value.
	/// </summary>
	private const int CHECK_INTERVAL = 1000;
	private DateTime startIdle;
	private int lastInputTime;
	private LastInputInfo lastInputInformation;
	/// <summary>
	/// The default five minutes matches the DefaultValue on Duration.
	/// </summary>
	private TimeSpan _Duration = new(0, 5, 0);
	private bool _Enabled;
	private bool _BoostPriorityOnIdle ;
	private bool _IsUserIdle;

	/// <summary>
	/// Initializes a new instance of the UserIdle class.
	/// </summary>
	public UserIdle()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Initializes a new instance of the UserIdle class given a container, which is the System.ComponentModel.Container.
	/// </summary>
	/// <param name="container">A container that is the System.ComponentModel.Container</param>
	public UserIdle(IContainer container)
	{
		// The component is added to the container before the timer is created.
		container.Add(this);

		InitializeComponent();
	}

	#region Properties

	/// <summary>
	/// Occurs when the user has become idle.
	/// </summary>
	public event EventHandler<UserIdleEventArgs>? UserIdled;

	/// <summary>
	/// Raises the UserIdled event.
	/// </summary>
	protected void OnUserIdleChanged()
	{
		UserIdled?.Invoke(this, new UserIdleEventArgs());
	}

	/// <summary>
	/// Occurs when the user has woken up after being idle.
	/// </summary>
	public event EventHandler<UserWakeEventArgs>? UserWake;

	/// <summary>
	/// Raises the UserWake event.
	/// </summary>
	/// <param name="idleDuration">A timespan object that represents the duration of the time the user was idle.</param>
	protected void OnUserWakeChanged(TimeSpan idleDuration)
	{
		UserWake?.Invoke(this, new UserWakeEventArgs(idleDuration));
	}

	/// <summary>
	/// Occurs when the Enabled property value changes.
	/// </summary>
	public event EventHandler? EnabledChanged;

	/// <summary>
	/// Raises the EnabledChanged event.
	/// </summary>
	protected virtual void OnEnabledChanged()
	{
		EnabledChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Gets or sets a value that determines whether the component raises the user idle and wake events.
	/// </summary>
	[Category("Behavior"), DefaultValue(false)]
	[Description("Determines whether the component raises user idle and wake events.")]
	public bool Enabled
	{
		get => _Enabled;
		set
		{
			if(_Enabled != value)
			{
				_Enabled = value;

				// In design mode the timer never runs, but EnabledChanged is still raised.
				if(!DesignMode)
					tmrIdleCheck.Enabled = value;

				OnEnabledChanged();
			}
		}
	}

	/// <summary>
	/// Fires when the value of the Duration property changes.
	/// </summary>
	public event EventHandler? DurationChanged;

	/// <summary>
	/// Raises the DurationChanged event.
	/// </summary>
	protected virtual void OnDurationChanged()
	{
		DurationChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Gets or sets a timespan object that represents the time duration that will elapse before the user idle event is raised.
	/// </summary>
	[Category("Behavior"), DefaultValue(typeof(TimeSpan), "00:5:00")]
	[Description("Determines the duration at which to raise the user idle event if the user has been idle for this period of time. Default is five minutes.")]
	public TimeSpan Duration
	{
		get => _Duration;
		set
		{
			_Duration = value;
			tmrIdleCheck.Stop();

			// The timer is restarted only when the component is enabled, not in design mode, and
			// Duration is positive; a zero or negative duration leaves it stopped.
			if(_Enabled && !DesignMode && _Duration.TotalMilliseconds > 0.0)
				tmrIdleCheck.Start();

			OnDurationChanged();
		}
	}

	/// <summary>
	/// Occurs when the value of the BoostPriorityOnIdle property has changed.
	/// </summary>
	public event EventHandler? BoostPriorityOnIdleChanged;

	/// <summary>
	/// Raises the BoostPriorityOnIdleChanged event.
	/// </summary>
	protected virtual void OnBoostPriorityOnIdleChanged()
	{
		BoostPriorityOnIdleChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Gets or sets a value that determines whether the check duration should be halved (from one second to half a second) when the user has become idle so the application can be more responsible to the detection of their presence.
	/// </summary>
	[Category("Behavior"), DefaultValue(false)]
	[Description("Determines whether the check duration should be halved (from one second to half a second) when the user has become idle so the application can be more responsible to the detection of their presence.")]
	public bool BoostPriorityOnIdle
	{
		get => _BoostPriorityOnIdle;
		set
		{
			if(_BoostPriorityOnIdle != value)
			{
				_BoostPriorityOnIdle = value;
				OnBoostPriorityOnIdleChanged();
			}
		}
	}

	/// <summary>
	/// Occurs when the value of the IsUserIdle property has changed.
	/// </summary>
	public event EventHandler? IsUserIdleChanged;

	/// <summary>
	/// Raises the IsUserIdleChanged event.
	/// </summary>
	protected virtual void OnIsUserIdleChanged()
	{
		IsUserIdleChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Gets a value indicating whether the user is currently idle.
	/// </summary>
	[Category("Behavior"), DefaultValue(false)]
	[Description("whether the user is currently idle.")]
	public bool IsUserIdle
	{
		get => _IsUserIdle;
		private set
		{
			if(_IsUserIdle != value)
			{
				_IsUserIdle = value;
				OnIsUserIdleChanged();
			}
		}
	}
	#endregion

	private void tmrIdleCheck_Tick(object sender, EventArgs e)
	{
		// Idle means no input for longer than Duration; IsUserIdle changes first and the idle
		// event is raised after it.
		if(GetIdleTime() > _Duration.TotalMilliseconds)
		{
			if(!_IsUserIdle)
			{
				IsUserIdle = true;
				// The idle start is the moment the tick detects idleness, so the reported idle
				// duration leaves out the Duration period that passed before.
				startIdle = DateTime.Now;
				// With boost on, the check interval is halved when the user goes idle, for example
				// from 1000 ms to 500 ms, so their return is noticed sooner.
				TimerExtensions.Restart(tmrIdleCheck, _BoostPriorityOnIdle ? tmrIdleCheck.Interval / 2 : tmrIdleCheck.Interval);
				OnUserIdleChanged();
			}
		}
		else if(_IsUserIdle)
		{
			IsUserIdle = false;
			// On return the interval goes back to the fixed one second, undoing any boost.
			tmrIdleCheck.Interval = CHECK_INTERVAL;
			OnUserWakeChanged(DateTime.Now - startIdle);
		}
	}

	public int GetIdleTime()
	{
		lastInputInformation.cbSize = Marshal.SizeOf<LastInputInfo>(lastInputInformation);

		if(Win32.User32.UnsafeNativeMethods.GetLastInputInfo(ref lastInputInformation))
		{
			// Any new input time counts as activity: the value is remembered and zero is returned,
			// so idle time is measured only from a stable last-input tick.
			if(lastInputInformation.dwTime != lastInputTime)
			{
				lastInputTime = lastInputInformation.dwTime;
				return 0;
			}

			// Elapsed milliseconds from the last input to now; with last input at tick 10 000 and
			// now 70 000 the result is 60 000.
			return Environment.TickCount - lastInputInformation.dwTime;
		}

		// If the native call fails, an idle time of zero is returned, so the user is treated as
		// active.
		return 0;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Disposing the container also disposes the idle timer it owns.
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code
	private IContainer? components;
	private Timer? tmrIdleCheck;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		tmrIdleCheck = new Timer(components)
		{
			Interval = CHECK_INTERVAL
		};
		tmrIdleCheck.Tick += tmrIdleCheck_Tick;
	}
	#endregion
}

/// <summary>
/// Provides data for the UserIdled event.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Advanced)]
public class UserIdleEventArgs
{
}

/// <summary>
/// Provides data for the UserWake event.
/// </summary>
[DebuggerDisplay("Idle Duration: {IdleDuration}")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
public class UserWakeEventArgs : EventArgs
{
	public UserWakeEventArgs(TimeSpan idleDuration)
	{
		IdleDuration = idleDuration;
	}

	public TimeSpan IdleDuration { get; }
}
