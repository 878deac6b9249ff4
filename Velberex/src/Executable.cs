namespace Velberex;

/// <summary>
/// An executable file with the arguments and working directory it is started with.
/// </summary>
public class Executable
{
    public Executable(string path, string? arguments, string? workingDirectory)
    {
        Path = path;
        Arguments = arguments;
        WorkingDirectory = workingDirectory;
    }

    public string Path { get; }

    public string? Arguments { get; }

    public string? WorkingDirectory { get; }
}
