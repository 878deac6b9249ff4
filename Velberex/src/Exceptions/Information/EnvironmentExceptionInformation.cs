// ReSharper disable ConvertToPrimaryConstructor

using System.Threading;

namespace Velberex.Exceptions.Information;

public class EnvironmentExceptionInformation
{
    public EnvironmentExceptionInformation()
    {
        // Reads the culture of whichever thread runs the constructor, formatted as EnglishName
        // (NativeName; DisplayName; Name).
        Culture    = $"{Thread.CurrentThread.CurrentCulture.EnglishName} ({Thread.CurrentThread.CurrentCulture.NativeName}; {Thread.CurrentThread.CurrentCulture.DisplayName}; {Thread.CurrentThread.CurrentCulture.Name})";
        ClrVersion = Environment.Version;
    }

    public String  Culture     { get; init; }
    public Version ClrVersion  { get; init; }
}
