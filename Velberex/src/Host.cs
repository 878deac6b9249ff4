namespace Velberex;

/// <summary>
/// Simple shortcut container that exposes the (possibly customised) Framework sub-objects
/// Use via Framework.Instance.Host, e.g. Framework.Instance.Host.Options
/// </summary>
public class Host {
	/// <summary>
	/// Copies the sub-object references once, so Framework.Instance must already exist. Later
	/// replacements on the instance are not seen here.
	/// </summary>
	public Host() {
		ThrowIf.Object.IsNull( Framework.Instance );

		CommandLine = Framework.Instance.CommandLine;
		Options     = Framework.Instance.Options;
		Plugins     = Framework.Instance.Plugins;
		Log         = Framework.Instance.Log;
	}

	public CommandLine CommandLine { get; init; }

	public Options Options { get; init; }

	public Plugins Plugins { get; init; }

	public Log Log { get; init; }
}
