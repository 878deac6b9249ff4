namespace Velberex;

/// <summary>
/// The arguments the process was started with. A switch may be written bare or behind '-', '--' or '/' ("safemode",
/// "-safemode"); a value follows its name after '=' or ':' ("-delay=500").
/// </summary>
/// <remarks>The arguments are read when the object is built, so they are ready before any sub-object initialises.</remarks>
public class CommandLine : FrameworkSubObject
{
    private readonly string[] arguments = Environment.GetCommandLineArgs().Skip(1).ToArray();

    /// <summary>The arguments as one string, as they were given.</summary>
    public string RawArguments => string.Join(" ", arguments);

    /// <summary>Whether any of the given switches is present.</summary>
    public bool Contains(params string[] names)
        => arguments.Any(a => names.Any(n => Name(a).Equals(n.TrimStart('-', '/'), StringComparison.OrdinalIgnoreCase)));

    /// <summary>Gets the value given for <paramref name="name"/>, or <paramref name="defaultValue"/> when it is absent or can't be converted.</summary>
    public T GetValue<T>(string name, T defaultValue = default!)
    {
        foreach (string argument in arguments)
        {
            int separator = argument.IndexOfAny(new[] { '=', ':' });
            if (separator < 0 || !Name(argument).Equals(name, StringComparison.OrdinalIgnoreCase)) continue;

            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(argument.Substring(separator + 1))!;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        return defaultValue;
    }

    private static string Name(string argument)
    {
        int separator = argument.IndexOfAny(new[] { '=', ':' });
        return (separator < 0 ? argument : argument.Substring(0, separator)).TrimStart('-', '/');
    }
}
