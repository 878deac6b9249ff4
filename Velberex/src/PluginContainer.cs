using System.ComponentModel;
using System.Text.Json.Serialization;
using Velberex;

namespace Velberex;

/// <summary>
/// Couples a loaded plugin with its user-facing switch and start-up outcome; Identifier is copied
/// from the plugin so it can be kept and shown after Plugin itself is excluded from serialization.
/// </summary>
public class PluginContainer
{
	public PluginContainer(IPlugin iplugin, FileRef? file)
	{
		Plugin = iplugin;
		File = file;
	}

	/// <summary>
	/// Leaves Plugin and Identifier unset until assigned.
	/// </summary>
	public PluginContainer() { }


	IPlugin plugin;
	[Ignore]
	public IPlugin Plugin
	{
		get => plugin;
		// Reading Plugin.Identifier here means assigning null throws, so a container always keeps
		// a plugin and its identifier in step.
		internal set { plugin = value; Identifier = Plugin.Identifier; }
	}

	/// <summary>
	/// Gets or sets the enabled state of the plugin.
	/// </summary>
	[Browsable(true)]
	[DefaultValue(true)]
	[Category("")]
	[Description("The enabled state of the plugin. Default: True")]
	public bool Enabled { get; set; } = true;

	[Browsable(true)]
	[DefaultValue(null)]
	[Category("")]
	[Description("The unique identifier of the IPlugin that the PluginContainer represents.")]
	public string Identifier { get; internal set; }

	[Browsable(true)]
	[DefaultValue(null)]
	[Ignore]
	[Category("Behavior")]
	[Description("The result of the plugin's initialisation.")]
	public PluginInitializationResult InitializationResult { get; set; }


	/// <summary>
	/// Gets the reference to the file from which the plugin was loaded into memory (if known).
	/// </summary>
	[Ignore]
	public FileRef? File { get; init; }


	/// <summary>
	/// Gets whether the plugin is enabled and ready for use.
	/// </summary>
	[Browsable(true)]
	[DefaultValue(true)]
	[Ignore]
	[Category("Behavior")]
	[Description("Gets whether the plugin is enabled and ready for use.")]
	public bool IsValid => Enabled && InitializationResult != null && InitializationResult.Success && InitializationResult.ErrorMessage.Populated() == false;


}
