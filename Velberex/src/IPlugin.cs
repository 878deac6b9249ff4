using System.Diagnostics;

namespace Velberex;

public interface IPlugin {
	/// <summary>
	/// Must be unique among loaded plugins, compared case-insensitively. It also names the settings
	/// file, "&lt;Identifier&gt;.json".
	/// </summary>
	string Identifier { get; }

	string Name { get; }

	/// <summary>
	/// The plugin's version, usually the file version of the plugin's DLL
	/// (<c>FileVersionInfo.GetVersionInfo( GetType().Assembly.Location ).FileVersion</c>).
	/// </summary>
	string Version { get; }

	string Category { get; }

	/// <summary>
	/// Null when the plugin has no image.
	/// </summary>
	string? ImageRef { get; }

	UrlRef? Website { get; }

	/// <summary>
	/// When called, the IPlugin implementation should execute its own intialised and return a result.
	/// </summary>
	/// <param name="framework">An instance of the main Framework class</param>
	/// <param name="pluginSettings">A PluginSettings object if one has been specified in SettingsType, or the user had at least once configured the plugin (so the settings file already exists)</param>
	/// <returns>A PluginInitializationResult object, specifying whether the initialisation succeeded or not</returns>
	PluginInitializationResult Initialize( IFramework framework, PluginSettings? pluginSettings );

	/// <summary>Use this to specify a custom PluginSettings-derived object, for Framework to provide you with an initialised instance of it via Setup().</summary>
	PluginSettings? Settings { get; }

	/// <summary>If Settings is populated, specify the type for that PluginSettings-derived object here.</summary>
	Type? SettingsType { get; }
}
