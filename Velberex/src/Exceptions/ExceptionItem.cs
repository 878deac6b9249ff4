/*
 * Turns one exception into a plain record of its stack trace, source, message and data dictionary.
 * It also keeps a TargetSite summary of the method that threw it.
 */
using System.Collections;

namespace Velberex.Exceptions;

[DebuggerDisplay("Exception: {Message}")]
public class ExceptionItem
{
    public string StackTrace { get; set; }
    public string Source { get; set; }
    public TargetSite TargetSite { get; init; }

    [DefaultValue(null)]
    public IDictionary DataItems { get; set; }
    public string Message { get; private set; }

    /// <summary>
    /// Message has a private setter, so this factory is the only place it is assigned.
    /// </summary>
    public static ExceptionItem FromException(Exception ex)
    {
        var item = new ExceptionItem()
        { 
            StackTrace = ex.StackTrace,
            Source = ex.Source,
            TargetSite = new(ex.TargetSite),
            Message = ex.Message,
            DataItems = ex.Data
        };

        return item;
    }
}

public class TargetSite
{
    public TargetSite(System.Reflection.MethodBase methodBase)
    {
        // The MethodBase can be null, such as for an exception that was never thrown, and then
        // Name, MemberType and ModuleName all stay null.
        if (methodBase != null)
        {
            Name = methodBase.Name;
            MemberType = methodBase.MemberType;
            ModuleName = methodBase.Module.Name;
        }
    }
    public string Name { get; init; }
    public MemberTypes? MemberType { get; init; }
    public string ModuleName { get; init; }
}
