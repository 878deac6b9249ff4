/*
 * Captures an exception and its inner-exception chain, together with framework, system,
 * environment and application information objects and a copy of the framework's additional data.
 * FromException builds the container and fills Exceptions in order.
 */
using Velberex.Exceptions.Information;

namespace Velberex.Exceptions;

public class ExceptionContainer
{
    public FrameworkExceptionInformation FrameworkInformation { get; } = new();

    public SystemExceptionInformation SystemInformation { get; } = new();

    public EnvironmentExceptionInformation EnvironmentInformation { get; } = new();

    public List<ExceptionItem> Exceptions { get; init; } = new();

    public Dictionary<string, string> AdditionalInformation { get; set; } = new();

    public ApplicationExceptionInformation ApplicationInformation { get; } = new();

    public ExceptionContainer()
    {
        // Copies the framework's AdditionalData into a new dictionary, so later AddAdditionalData
        // calls don't change this container.
        AdditionalInformation = new(Framework.Instance.Exceptions.AdditionalData);
    }

    [DefaultValue(null)]
    public string UserComments { get; set; }

    public static ExceptionContainer FromException(Exception exception)
    {
        var container = new ExceptionContainer();

        var e = exception;
        // Walks the InnerException chain outermost first, so A wrapping B wrapping C gives
        // Exceptions [A, B, C], and a null argument leaves the list empty.
        while (e != null)
        {
            container.Exceptions.Add(ExceptionItem.FromException(e));
            e = e.InnerException;
        }

        return container;
    }
}
