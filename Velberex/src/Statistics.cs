using System.ComponentModel;

namespace Velberex;

/// <summary>
/// Persists launch count and durations between runs. It loads at priority 400 and saves at shutdown
/// priority 900.
/// </summary>
public class Statistics : FrameworkSubObject {
	public override int InitializationPriority => 400;

	public override int ShutdownPriority => 900;

	public int LaunchCount { get; private set; }

	public DateTime LastLaunched { get; private set; } = DateTime.Now;

	public DateTime LastExited { get; private set; } = DateTime.Now;

	public TimeSpan LastDuration { get; private set; }

	public TimeSpan TotalDuration { get; private set; }

	/* Helper properties */

	[Ignore]
	public bool IsFirstLaunch => LaunchCount == 0;

	[Ignore]
	public bool StartedWithWindows { get; internal set; }

	[Ignore]
	public bool TrackStatistics { get; set; } = true;

	/// <summary>Total time taken for this build of the framework to start up from the moment the object was created.</summary>
	public TimeSpan FrameworkStartupDuration { get; protected internal set; }

	/// <summary>
	/// Use for storing your own custom statistics in the same stats file. This can be a simple universal key->value store, but is meant more as a bucket of strings that can be parsed later.
	/// NOTE: Every value is stored as a string.
	/// </summary>
	[DefaultValue( null )]
	public Dictionary<string, string>? CustomStats { get; private set; } = [];

	/// <summary>
	/// Measured from LastLaunched, which Initialize sets to the current time after loading.
	/// </summary>
	public TimeSpan GetSessionDuration() {
		return DateTime.Now - LastLaunched;
	}

	#region Lifecycle

	public override bool Initialize() {
		if( !Load() )
			// This is not an error. A non-existent stats file likely means this is the first launch also.
			Framework.Instance.Log.Write( "Couldn't load statistics file: " + (Framework.Paths.StatisticsFile.ToString() ?? "<null>"), LogSeverity.Debug );

		// Load runs first so the stored count is incremented, e.g. 4 becomes 5. On a first launch
		// the count goes from 0 to 1, so IsFirstLaunch is true only before Initialize.
		LaunchCount++;
		LastLaunched = DateTime.Now;
		return true;
	}

	public override void Shutdown() {
		if( !TrackStatistics )
			return;

		LastExited = DateTime.Now;
		// Example: launched 10:00 and exited 10:30 adds 30 minutes to TotalDuration.
		LastDuration = DateTime.Now - LastLaunched;
		TotalDuration += LastDuration;
		Save();
	}

	#endregion

	public bool Load() {
		// With tracking off, nothing is read and the defaults stay.
		if( !TrackStatistics || !Framework.Paths.StatisticsFile.Exists )
			return false;

		try {
			Json.DeserializeFill( this, Framework.Paths.StatisticsFile.ReadAllText() );

			// Persisted automatically even if nothing's there so the user can explore how it's meant to be used.
			CustomStats ??= [];
		} catch( Exception ex ) {
			Framework.Log.Write( "Error loading statistics from disk: " + ex.Message, LogSeverity.Warning );
			return false;
		}

		return true;
	}

	public bool Save() {
		// Self-contained runs never write the file but still report success. Durations are still
		// updated in memory.
		if( !TrackStatistics || Framework.Instance.InitializationOptions.HasFlag( InitializationOptions.SelfContained ) )
			return true;

		try {
			// Keep CustomStats = null in the serialised stats file
			if( !CustomStats.Populated() )
				CustomStats = null;

			Framework.Paths.StatisticsFile.WriteAllText( Json.Serialize( this ) );

			// Persisted automatically even if nothing's there so the user can explore how it's meant to be used.
			CustomStats ??= [];
			return true;
		} catch( Exception ex ) {
			Framework.Log.Write( "Error saving statistics to disk: " + ex.Message, LogSeverity.Warning );
			return false;
		}
	}
}
