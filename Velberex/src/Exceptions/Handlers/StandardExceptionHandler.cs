/*
 * Logs and alerts on exceptions that reach the application domain without being caught. Initialize
 * subscribes CaptureDomainException to AppDomain.UnhandledException, and Shutdown removes that
 * subscription. Calling Initialize twice without a Shutdown in between registers the handler
 * twice, which duplicates every report. When the event fires, the handler writes a header, dumps
 * the exception and its inner exceptions to the log, and then raises two alerts. Name is reachable
 * only through the interface.
 */
namespace Velberex.Exceptions.Handlers;

public class StandardExceptionHandler : IExceptionHandler
{
    #region IExceptionHandler Implementation

    string IExceptionHandler.Name { get; } = "Standard";

    (bool Success, string? ErrorMessage) IExceptionHandler.Initialize()
    {
        AppDomain.CurrentDomain.UnhandledException += CaptureDomainException;

        return (true, null);
    }

    void IExceptionHandler.Shutdown()
    {
        AppDomain.CurrentDomain.UnhandledException -= CaptureDomainException;
    }

    #endregion
        
    /// <summary>
    /// ExceptionObject is typed as object, so the cast can yield null. In that case only its
    /// ToString is logged instead of the detailed dump. The alerts are raised in both branches,
    /// after logging.
    /// </summary>
    private void CaptureDomainException(Object sender, UnhandledExceptionEventArgs e)
    {
        Framework.Instance.Log.Write($"CaptureThreadException: ", LogSeverity.Error, nameof(StandardExceptionHandler));

        var exception = e.ExceptionObject as Exception;
        if (exception != null)
        {
            dumpExceptionsToLog(exception);
        }
        else
        {
            Framework.Instance.Log.Write($"  ExceptionObject does not appear to be of type Exception. ToString: {e.ExceptionObject} ", LogSeverity.Error, nameof(StandardExceptionHandler));
        }

        Framework.Instance.Alert("Velberex.Core", "UNHANDLED EXCEPTION: non-UI thread");
        // This second alert carries the object's full ToString, which for an Exception includes
        // type, message and stack trace.
        Framework.Instance.Alert("Velberex.Core", $"  {e.ExceptionObject}");
    }

    /// <summary>
    /// Walks the chain from the outermost exception inward through InnerException, writing seven
    /// lines per level and "-" for any missing member. For an AggregateException only
    /// InnerException is followed, which is its first inner exception.
    /// </summary>
    private static void dumpExceptionsToLog(Exception e)
    {
        for (var ex = e; ex != null; ex = ex.InnerException)
        {
            Framework.Instance.Log.Write($"  Message: {ex.Message ?? "-"}",                         LogSeverity.Error);
            Framework.Instance.Log.Write($"  Source: {ex.Source ?? "-"}",                       LogSeverity.Error);
            Framework.Instance.Log.Write($"  Target Site",                                                                LogSeverity.Error);
            Framework.Instance.Log.Write($"    Name: {ex.TargetSite?.Name ?? "-"}",                                       LogSeverity.Error);
            Framework.Instance.Log.Write($"    Module: {ex.TargetSite?.Module?.Name ?? "-"}",                             LogSeverity.Error);
            Framework.Instance.Log.Write($"    Member: {ex.TargetSite?.MemberType.ToString() ?? "-"}",                    LogSeverity.Error);
            // When a stack trace exists, this line writes the whole exception ToString rather than
            // StackTrace alone; otherwise it writes "-".
            Framework.Instance.Log.Write($"    StackTrace: {(ex.StackTrace?.Length > 0 ? $"{ex}" : "-")}", LogSeverity.Error);
        }
    }
}
