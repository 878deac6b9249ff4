/*
 * When Mode is not Disabled, Initialize prepares the plugins folders, hooks assembly resolution,
 * loads every Plugin.*.dll below the plugins directory and wraps each instantiable IPlugin type in
 * a PluginContainer in LoadedPlugins. In LoadInstantiateSetup mode it then runs SetupPlugins,
 * which gets each plugin's settings from LoadPluginSettings and calls the plugin's Initialize,
 * counting successes. GetPluginByIdentifier is what rejects duplicate identifiers during loading,
 * and AppDomain_AssemblyResolve serves plugin dependencies from resolverPaths.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

namespace Velberex;

[DebuggerDisplay( "Plugins: {LoadedPlugins.Count.ToString()}" )]
public class Plugins : FrameworkSubObject, IEnumerable<PluginContainer> {
	public const int INITIALIZATION_PRIORITY = 1000;

	public override int InitializationPriority => INITIALIZATION_PRIORITY;

	[DefaultValue( typeof( PluginMode ), "Disabled" )]
	public PluginMode Mode { get; set; }

	readonly List<string> resolverPaths = [];

	public List<PluginContainer> LoadedPlugins { get; set; } = [];

	public override bool Initialize() {
		ThrowIf.Object.IsNull( Framework );

		if( Mode == PluginMode.Disabled )
			return true;

		// The settings directory is only created when creating the plugins directory reports true.
		if( Framework.Paths.PluginsDirectory.Create() )
			Framework.Paths.PluginsSettingsDirectory.Create();

		// A missing plugins directory is only a warning; Initialize still reports success.
		if( !Framework.Paths.PluginsDirectory.Exists ) {
			Framework.Log.Write( $"The Plugins directory does not appear to exist: {Framework.Paths.PluginsDirectory}. Plugin scanning aborted.", LogSeverity.Warning );
			return true;
		}

		// The handler is attached before any plugin assembly loads, so dependencies those
		// assemblies reference can be found through resolverPaths.
		AppDomain.CurrentDomain.AssemblyResolve += AppDomain_AssemblyResolve;

		resolverPaths.Add( Framework.Paths.PluginsDirectory );

		// The search is recursive, but the resolver only probes the top-level plugins directory.
		foreach( FileRef pluginFile in Framework.Paths.PluginsDirectory.EnumerateFiles( "Plugin.*.dll", SearchOption.AllDirectories ) ) {
			// Ignore generated XmlSerializer files
			if( pluginFile.Name.Contains( ".xmlserializers.dll", StringComparison.OrdinalIgnoreCase ) )
				continue;

			bool isVerifiedPlugin = false;

			Type[] pluginTypes;
			try {
				// Any failure here, including GetTypes being unable to load one of the types,
				// skips the whole file.
				Assembly assembly = Assembly.LoadFile( pluginFile );
				pluginTypes = assembly.GetTypes();
			} catch( Exception ex ) {
				Framework.Log.Write( $"Error loading or getting types from '{pluginFile}' plugin assembly: {ex.Message}", LogSeverity.Error );
				continue;
			}

			foreach( Type type in pluginTypes ) {
				isVerifiedPlugin = false;

				// GetInterfaces also returns interfaces inherited from base types, so indirect
				// IPlugin implementations match too.
				List<Type> interfaces = new( type.GetInterfaces() );
				if( !interfaces.Contains( typeof( IPlugin ) ) )
					continue;

				try {
					// Create an instance
					if( Activator.CreateInstance( type ) is IPlugin plugin ) {
						PluginContainer? existingPlugin = GetPluginByIdentifier( plugin.Identifier );
						// Matching ignores case, so "Notes" and "notes" clash; the throw lands in
						// the catch below, so the later plugin is skipped and the earlier one is
						// kept.
						ThrowIf.Value.IsNotNull( existingPlugin, nameof( existingPlugin ), $"The '{plugin.Name}' ({pluginFile.Name}) plugin has an identifier that is already being used by the '{existingPlugin?.Plugin.Name ?? "- unknown plugin -"}' ({existingPlugin?.File?.Name ?? "- unknown file -"}) plugin. Identifier: {plugin.Identifier}" );

						PluginContainer container = new( plugin, pluginFile );

						isVerifiedPlugin = true;
						LoadedPlugins.Add( container );

						Framework.Log.Write( $"Instantiated plugin {plugin.Name} [{plugin.Version}; {plugin.Identifier}] from {pluginFile.Name}.", LogSeverity.Debug );
					}
				} catch( Exception exc ) {
					Framework.Log.Write( $"Error instantiating plugin: {pluginFile.Name}, Error: {exc.Message}.", LogSeverity.Error );
				}

				// It mentions plugin in the filename, but doesn't contain an actual supported IPlugin implementation
				if( !isVerifiedPlugin )
					Framework.Log.Write( $"The {pluginFile.Name} plugin has a filename naming style that suggests it's a supported plugin, but it doesn't contain an actual IPlugin implementation.", LogSeverity.Warning );
			}
		}

		// In the other enabled modes, plugins stay instantiated but uninitialised until
		// SetupPlugins is called.
		if( Mode == PluginMode.LoadInstantiateSetup )
			SetupPlugins();

		return true;
	}

	/// <summary>
	/// Returns how many plugins initialised successfully; disabled plugins, plugins whose settings
	/// fail to load, and plugins that throw or report failure are skipped and not counted.
	/// </summary>
	public int SetupPlugins() {
		ThrowIf.Object.IsNull( Framework );

		int setupSuccessCounter = 0;

		foreach( PluginContainer plugin in LoadedPlugins ) {
			PluginSettings? pluginSettings;
			try {
				pluginSettings = LoadPluginSettings( plugin );
			} catch( Exception ex ) {
				Framework.Log.Write( $"Error loading settings for {plugin.Plugin.Name}: {ex.Message}", LogSeverity.Warning );
				continue; // to next plugin
			}
			// Plugins with no settings object are never skipped here, because the null comparison
			// is not false.
			if( pluginSettings?.Parent?.Enabled == false )
				continue;

			try {
				plugin.InitializationResult = plugin.Plugin.Initialize( Framework, pluginSettings );
			} catch( Exception ex ) {
				Framework.Log.Write( $"Error during {plugin.Plugin.Name}'s Initialize(): {ex.Message}", LogSeverity.Warning );
				continue; // to next plugin
			}

			// A self-reported failure is logged at debug level, while exceptions above are logged
			// as warnings.
			if( !plugin.IsValid ) {
				Framework.Log.Write( $"Plugin {plugin.Plugin.Name} completed its Initialize(), but with a self-reported error: {plugin.InitializationResult?.ErrorMessage ?? "- unknown error -"}", LogSeverity.Debug );
				continue;
			}

			Framework.Log.Write( $"Plugin {plugin.Plugin.Name} initialised successfully.", LogSeverity.Debug );
			setupSuccessCounter++;
		}

		return setupSuccessCounter;
	}

	public override void Shutdown() {
	}

	/// <summary>Loads the PluginSettings object for a specific PluginContainer, and connects it to that container's .Settings</summary>
	public PluginSettings? LoadPluginSettings( PluginContainer container ) {
		ThrowIf.Object.IsNull( Framework );

		// Plugins that declare no SettingsType receive null settings.
		if( container.Plugin.SettingsType == null )
			return null;

		// The settings file is named by identifier, e.g. identifier "Notes" gives Notes.json in
		// the plugins settings directory.
		FileRef settingsFile = Framework.Paths.PluginsSettingsDirectory + container.Identifier + ".json";

		object? rawObject = Activator.CreateInstance( container.Plugin.SettingsType );
		if( rawObject == null )
			return null; // Error, couldn't create object of specified type

		// A SettingsType that doesn't derive from PluginSettings throws here; SetupPlugins catches
		// that and skips the plugin.
		PluginSettings? settings = (PluginSettings) rawObject;
		if( settings == null )
			return null;

		// A failed or throwing Load still returns a fresh settings object, so the plugin gets its
		// defaults with LoadedFromDisk false.
		if( settingsFile.Exists ) {
			try {
				if( settings.Load( settingsFile ) ) {
					settings.LoadedFromDisk = true;
				}
			} catch( Exception ) {
				settings.LoadedFromDisk = false;
			}
		} else {
			settings.LoadedFromDisk = false;
		}

		// File is set even when nothing was read, so the object points at its expected path.
		settings.Parent = container;
		settings.File = settingsFile;

		return settings;
	}

	Assembly? AppDomain_AssemblyResolve( object? sender, ResolveEventArgs e ) {
		// Satellite resource assemblies are left to the default resolution.
		if( e.Name.Contains( ".resources,", StringComparison.OrdinalIgnoreCase ) )
			return null;

		string assemblyName = e.Name.Contains( ", " ) ? e.Name.Substring( 0, e.Name.IndexOf( ',' ) ) : e.Name;
		assemblyName += ".dll";

		foreach( string path in resolverPaths ) {
			string probePath = Path.Combine( path, assemblyName );
			if( probePath.ExistsOnDisk() ) {
				try {
					// A load failure is logged and the next path is tried; returning null leaves
					// resolution to fail normally.
					return Assembly.LoadFrom( probePath );
				} catch( Exception ex ) {
					Framework.Log.Write( $"Error loading resolved assembly '{probePath}'. Error: {ex.Message}", LogSeverity.Error );
				}
			}
		}

		return null;
	}

	/// <summary>Finds and returns a loaded plugin by its identifier string</summary>
	public PluginContainer? GetPluginByIdentifier( string identifier ) {
		foreach( PluginContainer plugin in LoadedPlugins ) {
			// The first case-insensitive match is returned.
			if( string.Equals( plugin.Identifier, identifier, StringComparison.OrdinalIgnoreCase ) )
				return plugin;
		}

		return null;
	}

	#region IEnumerable

	public IEnumerator<PluginContainer> GetEnumerator() {
		// This walks the live list, so changing LoadedPlugins while enumerating throws.
		foreach( PluginContainer plugin in LoadedPlugins ) {
			yield return plugin;
		}
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}

	#endregion
}
