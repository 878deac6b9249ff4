using System.ComponentModel;
using System.Windows.Forms;

using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Components.UserIdle;
using Velberex.Windows.Forms.Controls.Material;

namespace Velberex;

/// <summary>
/// Options for Windows
/// </summary>
public class WindowsOptions : Options
{
	#region *** Constructors ***

	public WindowsOptions()
	{
	}

	#endregion

	#region *** Events ***

	/// <summary>
	/// Event.
	/// </summary>
	public event EventHandler? RenderStyleChanged;

	/// <summary>
	/// Handles calling the event delegate for the RenderStyleChanged event, if there are any subscribers.
	/// Override this method to handle the event without attaching a delegate. This is the preferred technique
	/// for handling the event in a derived class.
	/// <para>NOTE: When overriding OnRenderStyleChanged in a derived class, be sure to call the base class's OnRenderStyleChanged method so registered delegates receive the event.</para>
	/// </summary>
	/// <param name="e">Provides data for the event</param>
	protected virtual void OnRenderStyleChanged(RenderStyleChangedEventArgs e)
	{
		// Launch the event to those awaiting.
		RenderStyleChanged?.Invoke(this, e);
	}

	/// <summary>
	/// Event.
	/// </summary>
	public event EventHandler? MaterialManagerChanged;

	/// <summary>
	/// Handles calling the event delegate for the MaterialManagerChanged event, if there are any subscribers.
	/// Override this method to handle the event without attaching a delegate. This is the preferred technique
	/// for handling the event in a derived class.
	/// <para>NOTE: When overriding OnMaterialManagerChanged in a derived class, be sure to call the base class's OnMaterialManagerChanged method so registered delegates receive the event.</para>
	/// </summary>
	protected virtual void OnMaterialManagerChanged()
	{
		// Launch the event to those awaiting.
		MaterialManagerChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Event.
	/// </summary>
	public event EventHandler? BoostPriorityOnIdleChanged;

	/// <summary>
	/// Handles calling the event delegate for the BoostPriorityOnIdleChanged event, if there are any subscribers.
	/// Override this method to handle the event without attaching a delegate. This is the preferred technique
	/// for handling the event in a derived class.
	/// <para>NOTE: When overriding OnBoostPriorityOnIdleChanged in a derived class, be sure to call the base class's OnBoostPriorityOnIdleChanged method so registered delegates receive the event.</para>
	/// </summary>
	protected virtual void OnBoostPriorityOnIdleChanged()
	{
		// Launch the event to those awaiting.
		BoostPriorityOnIdleChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Event.
	/// </summary>
	public event EventHandler? ResourceBiasChanged;

	/// <summary>
	/// Handles calling the event delegate for the ResourceBiasChanged event, if there are any subscribers.
	/// Override this method to handle the event without attaching a delegate. This is the preferred technique
	/// for handling the event in a derived class.
	/// <para>NOTE: When overriding OnResourceBiasChanged in a derived class, be sure to call the base class's OnResourceBiasChanged method so registered delegates receive the event.</para>
	/// </summary>
	protected virtual void OnResourceBiasChanged()
	{
		// Launch the event to those awaiting.
		ResourceBiasChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Event.
	/// </summary>
	public event EventHandler? AllowUserToModifyResourceBiasChanged;

	/// <summary>
	/// Handles calling the event delegate for the AllowUserToModifyResourceBiasChanged event, if there are any subscribers.
	/// Override this method to handle the event without attaching a delegate. This is the preferred technique
	/// for handling the event in a derived class.
	/// <para>NOTE: When overriding OnAllowUserToModifyResourceBiasChanged in a derived class, be sure to call the base class's OnAllowUserToModifyResourceBiasChanged method so registered delegates receive the event.</para>
	/// </summary>
	protected virtual void OnAllowUserToModifyResourceBiasChanged()
	{
		// Launch the event to those awaiting.
		AllowUserToModifyResourceBiasChanged?.Invoke(this, EventArgs.Empty);
	}


	#endregion

	#region *** Properties ***

	/// <summary>
	/// Active when a Windows Framework application is to enable visual styles.
	/// </summary>
	[DefaultValue(true)]
	public bool EnableVisualStyles { get; set; } = true;

	/// <summary>
	/// Active when a Windows Framework application is to use compatible text rendering.
	/// </summary>
	[DefaultValue(false)]
	public bool EnableCompatibleFontRendering { get; set; }

	/// <summary>
	/// Gets or sets the rendering style that visual elements should be drawn in.
	/// </summary>
	/// <value>The RenderStyle enumeration value.</value>
	[Category("Appearance"), DefaultValue(typeof(RenderStyle), "Unspecified"),
	 Description("Determines the rendering style that visual elements should be drawn in.")]
	public RenderStyle RenderStyle
	{
		get { return _RenderStyle; }
		set
		{
			// Assigning the same style raises no event.
			if (_RenderStyle != value)
			{
				// Construct the event's argument class.
				RenderStyleChangedEventArgs e = new RenderStyleChangedEventArgs(_RenderStyle, value);

				// The event args capture the old style before this assignment overwrites it.
				_RenderStyle = value;

				// Initiate the event launch.
				OnRenderStyleChanged(e);
			}
		}
	}

	/// <summary>
	/// One MaterialManager per options instance; it is read-only and cannot be replaced.
	/// </summary>
	private readonly MaterialManager _MaterialManager = new();

	/// <summary>
	/// The MaterialManager is taken care of automatically. To access custom theming, use the .Renderer.Theme property.
	/// </summary>
	[Browsable(true), Category("Behavior"), Description("The MaterialManager that handles all visual aspects of the application.")]
	public MaterialManager MaterialManager
	{
		get { return _MaterialManager; }
	}

	public bool IsMaterialThemeActive
	{
		get
		{
			// True only when Material style is chosen and a renderer with a theme is present.
			return
				(RenderStyle == RenderStyle.Material &&
				 MaterialManager.Renderer != null &&
				 MaterialManager.Renderer.Theme != null);
		}
	}

	private TimeSpan _UserIdleInterval = TimeSpan.Zero;

	/// <summary>
	/// Gets or sets a value indicating how long the Framework.User should be idle for before the Framework
	/// raises an event this fact. This can be useful if you want to, say, save user data after they've left
	/// the application on their own when no other events have occurred, etc.
	/// </summary>
	/// <value>A TimeSpan structure with a value greater than zero.</value>
	public TimeSpan UserIdleInterval
	{
		get { return _UserIdleInterval; }
		set
		{
			// Zero or negative disables idle detection and disposes the watcher; positive creates
			// it on first use.
			_UserIdleInterval = value;

			// Handle the value given.
			if (_UserIdleInterval.TotalMilliseconds > 0)
			{
				if (userIdle == null)
				{
					// The new watcher takes the current boost setting, so BoostPriorityOnIdle set
					// earlier still applies.
					userIdle = new UserIdle()
					{
						BoostPriorityOnIdle = _BoostPriorityOnIdle
					};

					userIdle.UserIdled += UserIdle_UserIdled;
					userIdle.UserWake += UserIdle_UserWake;
				}

				// Disabling before changing Duration and then re-enabling restarts detection with
				// the new interval.
				userIdle.Enabled = false;
				userIdle.Duration = _UserIdleInterval;
				userIdle.Enabled = true;
			}
			else
			{
				if (userIdle != null)
				{
					// Handlers are detached before Dispose so no idle or wake event arrives after
					// the watcher is released.
					userIdle.Enabled = false;
					userIdle.UserIdled -= UserIdle_UserIdled;
					userIdle.UserWake -= UserIdle_UserWake;
					userIdle.Dispose();
					userIdle = null;
				}
			}
		}
	}

	private bool _BoostPriorityOnIdle = false;

	/// <summary>
	/// Gets or sets a value indicating whether the check duration should be halved (from one second to half a second)
	/// when the user has become idle so the application can be more responsible to the detection of their presence.
	/// </summary>
	/// <value>True if prioritised, false if not.</value>
	[Category("Behavior"), DefaultValue(false), Description("Determines whether the check duration should be halved (from one second to half a second) when the user has become idle so the application can be more responsible to the detection of their presence.")]
	public bool BoostPriorityOnIdle
	{
		get { return _BoostPriorityOnIdle; }
		set
		{
			// Only a real change is pushed to the watcher and raises the event.
			if (_BoostPriorityOnIdle != value)
			{
				_BoostPriorityOnIdle = value;

				if (userIdle != null)
				{
					userIdle.BoostPriorityOnIdle = _BoostPriorityOnIdle;
				}

				OnBoostPriorityOnIdleChanged();
			}
		}
	}

	private FrameworkResourceBias _ResourceBias = FrameworkResourceBias.Performance;

	/// <summary>
	/// Gets or sets the resource bias the framework should use to construct and lay out controls. Default: Performance
	/// </summary>
	[Browsable(true), DefaultValue(typeof(FrameworkResourceBias), nameof(FrameworkResourceBias.Performance))]
	[Category("Behavior"), Description("How the framework should bias its resource usage. Default: Performance")]
	public FrameworkResourceBias ResourceBias
	{
		get
		{
			return _ResourceBias;
		}
		set
		{
			// Reassigning the same bias does not reapply cache settings or raise the event.
			if (_ResourceBias == value)
			{
				return;
			}

			// Set the value
			_ResourceBias = value;

			// Handle the bias's impact on the application.
			applyResourceBias();

			// Raise the event.
			OnResourceBiasChanged();
		}
	}

	/// <summary>
	/// This attribute is placed above the XML doc comment.
	/// </summary>
	[DefaultValue(true)]
	/// <summary>
	/// Gets or sets whether the Metrics should be saved to disk. Generally this only happens during
	/// .Shutdown()
	/// </summary>
	public bool AllowSaveMetrics { get; set; } = true;

	private bool _AllowUserToModifyResourceBias = true;

	/// <summary>
	/// True to allow the user to manually change the ResourceBias (primarily in Developer Tools\Diagnostics) or false to disable.
	/// </summary>
	[Browsable(true), DefaultValue(true)]
	[Category("Behavior"), Description("Whether the user can manually change the ResourceBias property via the Diagnostics form. Default: True")]
	public bool AllowUserToModifyResourceBias
	{
		get
		{
			return _AllowUserToModifyResourceBias;
		}
		set
		{
			if (_AllowUserToModifyResourceBias == value)
			{
				return;
			}

			// Set the value
			_AllowUserToModifyResourceBias = value;

			// Raise the event.
			OnAllowUserToModifyResourceBiasChanged();
		}
	}

	/// One of the many properties available, providing control over how the Forms Framework behaves.
	[Browsable(false)]
	[Ignore]
	[System.Text.Json.Serialization.JsonIgnore]
	public SafeModeOptions SafeMode { get; } = new();

	#endregion

	#region Default High-DPI State of the Application

	/// <summary>
	/// Gets or sets the High DPI mode of the application. Default: SystemAware
	/// </summary>
	[DefaultValue(HighDpiMode.SystemAware)]
	public HighDpiMode DpiMode { get; set; } = HighDpiMode.SystemAware;

	#endregion

	private void UserIdle_UserIdled(object? sender, UserIdleEventArgs e)
	{
		#region Contracts

		// Idle notifications require the framework instance; without it this throws.
		ThrowIf.Object.IsNull(WindowsFramework.Instance);

		#endregion

		// Inform the framework.
		WindowsFramework.Instance!.OnUserIdleChanged();
	}

	private void UserIdle_UserWake(object? sender, UserWakeEventArgs e)
	{
		#region Contracts

		// Wake notifications require the framework instance; without it this throws.
		ThrowIf.Object.IsNull(WindowsFramework.Instance);

		#endregion

		// Inform the framework.
		WindowsFramework.Instance!.OnUserWakeChanged(e.IdleDuration);
	}

	private void applyResourceBias()
	{
		// Cache sizes: Memory 32, LowMemory 0 (no cache), Performance and any other value 256.
		if(_ResourceBias == FrameworkResourceBias.Memory)
		{
			// Allow more images to stay in the GDI+ cache to conserve memory.
			DrawingCache.SetCacheSize(32);
		}
		else if(_ResourceBias == FrameworkResourceBias.LowMemory)
		{
			// Disable the GDI+ cache entirely.
			DrawingCache.SetCacheSize(0);
		}
		else // Performance
		{
			// Allow more images to stay in the GDI+ cache so we don't need to do
			// much reconstruction or drawing from first principles.
			DrawingCache.SetCacheSize(256);
		}

		// Leverage caching aggressively when performance is desired, and vice versa.
		IconographyCache.CacheBase64Images = (_ResourceBias != FrameworkResourceBias.LowMemory);
		// Composited images and PNGs are cached in every mode except LowMemory.
		IconographyCache.CacheCompositedImages = (_ResourceBias != FrameworkResourceBias.LowMemory);
		IconographyCache.CachePNGs = (_ResourceBias != FrameworkResourceBias.LowMemory);
		// SVG caching is limited to Performance, so Memory mode also skips it.
		IconographyCache.CacheSVGs = (_ResourceBias == FrameworkResourceBias.Performance);

	}

	private RenderStyle _RenderStyle;

	private UserIdle? userIdle;
}
