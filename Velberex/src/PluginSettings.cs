/*
 * Settings object that knows its owning plugin container and load origin.
 */
namespace Velberex;

public class PluginSettings : SerializableObject {
	[Ignore]
	public PluginContainer? Parent { get; internal set; }

	[Ignore]
	public bool LoadedFromDisk { get; internal set; }
}
