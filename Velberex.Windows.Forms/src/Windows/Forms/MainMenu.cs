/*
 * Builds the main menu during framework initialisation by scanning assemblies for menu items: this
 * library's assembly, the entry assembly and the assembly of each loaded plugin, each step
 * switchable by a flag. MenuItems maps identifiers to items, and FindMenuItem returns null for
 * unknown identifiers. MainMenuRoot and MainMenuGroup hold a name, a sort order that starts at -1,
 * and their child groups or items by key.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

public partial class MainMenu : FrameworkSubObject
{
    /// <summary>
    /// Gets or sets whether the main menu is enabled.
    /// </summary>
    public bool Enabled { get; set; }
    public MenuStrip? MenuStrip { get; internal set; }

    public Dictionary<string, MenuItem> MenuItems { get; internal set; } = new Dictionary<string, MenuItem>();

    public MenuItem? FindMenuItem(string identifier)
    {
        if (this.MenuItems.TryGetValue(identifier, out MenuItem? item))
        {
            return item;
        }
        return null;
    }

    public bool PopulateDefaultMenuItems { get; set; } = true;

    public bool ScanForEntryAssemblyMenuItems { get; set; } = true;

    public bool ScanPluginsForMenuItems { get; set; } = true;

    public override int InitializationPriority => 5000;

    /// <summary>
    /// The three scans run in a fixed order before the MenuStrip is created. Turning off
    /// PopulateDefaultMenuItems skips this library's own items.
    /// </summary>
    public override bool Initialize()
    {
        base.Initialize();

        if (this.PopulateDefaultMenuItems)
        {
            this.ScanAssembly(typeof(MainMenu).Assembly);
        }
        if (this.ScanForEntryAssemblyMenuItems)
        {
            this.ScanAssembly(Assembly.GetEntryAssembly()!);
        }

        if (this.ScanPluginsForMenuItems)
        { 
            // Plugins are only enumerated when LoadedPlugins has at least one entry; a null
            // LoadedPlugins skips the loop.
            if (this.Framework.Plugins.LoadedPlugins?.Count > 0)
            {
                foreach (PluginContainer plugin in this.Framework.Plugins)
                {
                    ScanAssembly(plugin.Plugin.GetType().Assembly);
                }
            }
        }
        this.MenuStrip = new MenuStrip();
        return true;
    }

    private HashSet<Assembly> scanned = new HashSet<Assembly>();
}


class MainMenuRoot
{
    public string? Name;
    public int SortOrder = -1;
    public Dictionary<string, MainMenuGroup> Groups = new Dictionary<string, MainMenuGroup>();
}

class MainMenuGroup
{
    public string? Name;
    public ToolStripSeparator? Separator;
    public int SortOrder = -1;
    public Dictionary<string, MenuItem> Items = new Dictionary<string, MenuItem>();
}
