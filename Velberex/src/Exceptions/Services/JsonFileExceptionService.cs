/*
 * Serializes an exception container to JSON and writes that text to the file in FileName.
 * PrepareReport produces the body that SubmitReport then writes. FileName must be set before
 * SubmitReport, which checks it before writing. Serialization and write failures come back as
 * tuple values rather than exceptions.
 */
namespace Velberex.Exceptions.Services;

public class JsonFileExceptionService : IExceptionService
{
    #region IExceptionService Implementation

    string IExceptionService.Name { get; } = "Log";

    (bool Success, string? ErrorMessage) IExceptionService.Initialize()
    {
        return (true, null);
    }

    public (bool Success, string? ErrorMessage, string? Body) PrepareReport(
        ExceptionContainer data,
        ReportOptions options = ReportOptions.None
    )
    {
        string? serialized = null;
        string? errorMessage = null;

        try
        {
            serialized = Json.Serialize(data, new JsonParameters { UseExtensions = false });
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
        }

        // Success is derived from whether an error message was captured.
        return (string.IsNullOrEmpty(errorMessage), errorMessage, serialized);
    }

    public (bool Success, string? ErrorType, string? ErrorMessage, string? ServerResponse) SubmitReport(string data)
    {
        ThrowIf.Value.IsNull(FileName, nameof(FileName));

        try
        {
            FileName.WriteAllText(data);
        }
        catch (Exception e)
        {
            // Unwraps one level of AggregateException, so the reported type and message are the
            // inner exception's; for example, a wrapped IOException reports "IOException".
            return e is AggregateException { InnerException: not null } ex
                ? (false, ex.InnerException.GetType().Name, ex.InnerException.Message, null)
                : (false, e.GetType().Name, e.Message, null);
        }

        return (true, null, null, null);
    }

    void IExceptionService.Shutdown()
    {
        // Not implemented.
    }

    #endregion

    #region Properties

    public FileRef FileName { get; set; }

    #endregion
}
