/*
 * Reports exceptions by writing a one-line summary to the framework log. PrepareReport builds that
 * line and SubmitReport writes whatever text it receives at Error severity. Both always report
 * success.
 */
namespace Velberex.Exceptions.Services;

public class LogExceptionService : IExceptionService
{
    #region IExceptionService Implementation

    public (bool Success, string? ErrorMessage) Initialize()
    {
        return (true, null);
    }

    public (bool Success, string? ErrorMessage, string? Body) PrepareReport(
        ExceptionContainer           data,
        ReportOptions                options = ReportOptions.None
    )
    {
        // Only the first captured exception's message is used; an empty list yields a fixed
        // fallback line.
        var message = data.Exceptions.Count > 0
            ? $"EXCEPTION ENCOUNTERED: {data.Exceptions[0].Message}"
            : "EXCEPTION ENCOUNTERED, but not captured.";

        return (true, null, message);
    }

    public (bool Success, string? ErrorType, string? ErrorMessage, string? ServerResponse) SubmitReport(string data)
    {
        Framework.Instance.Log.Write(data, LogSeverity.Error);

        return (true, null, null, null);
    }

    public void Shutdown()
    {
        // Not implemented.
    }

    #endregion

    public string Name { get; } = "Log";
}
