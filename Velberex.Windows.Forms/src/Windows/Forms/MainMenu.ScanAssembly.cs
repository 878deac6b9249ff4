using System.Reflection;

namespace Velberex.Windows.Forms;

public partial class MainMenu
{
    /// <summary>
    /// Creates one instance of every concrete <see cref="MenuItem"/> type in the assembly that has a
    /// public parameterless constructor, gives it its default shortcut and adds it to
    /// <see cref="MenuItems"/> under its identifier. An assembly is scanned once; an identifier
    /// that is already taken keeps its first item.
    /// </summary>
    private void ScanAssembly(Assembly assembly)
    {
        if (!this.scanned.Add(assembly))
        {
            return;
        }

        foreach (Type type in assembly.GetTypes())
        {
            if (type.IsAbstract || !typeof(MenuItem).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) is null)
            {
                continue;
            }

            MenuItem item = (MenuItem)Activator.CreateInstance(type)!;
            if (this.MenuItems.ContainsKey(item.Identifier))
            {
                continue;
            }

            item.Shortcut = item.DefaultShortcut;
            this.MenuItems.Add(item.Identifier, item);
        }
    }
}
