/*
 * Sets up and shuts down the exception handler and service as a framework sub-object. Initialize
 * does nothing when CaptureMode is None. Otherwise it supplies a StandardExceptionHandler and a
 * LogExceptionService where none was assigned, initializes the handler and then the service, and
 * logs a debug summary. Shutdown stops whichever of the two exist, then runs the base shutdown.
 */
namespace Velberex.Exceptions;

public partial class Exceptions : FrameworkSubObject
{
    public override int InitializationPriority => 200;
    public override int ShutdownPriority => 1000;

    [Browsable(true)]
    [JsonIgnore]
    [Category("Exceptions")]
    [Description("The handler that will handle the exceptions.")]
    public virtual IExceptionHandler Handler { get; set; }

    [Browsable(true)]
    [JsonIgnore]
    [Category("Exceptions")]
    [Description("The service endpoint that the exception is submitted to.")]
    public virtual IExceptionService Service { get; set; }

    [Browsable(true)]
    [Category("Exceptions")]
    [Description("Whether the user should be a part of the exception submission process. Default: InteractiveUser")]
    [DefaultValue(SubmissionMode.InteractiveUser)]
    public SubmissionMode SubmissionMode { get; set; }

    [Browsable(true)]
    [Category("Exceptions")]
    [Description("The exception capture mode. Default should be None during development, and All otherwise. Default: None")]
    [DefaultValue(CaptureMode.None)]
    public CaptureMode CaptureMode { get; set; }

    public override bool Initialize()
    {
        // With capture off, Handler and Service can stay null, which is why Shutdown checks each
        // one for null.
        if (CaptureMode == CaptureMode.None)
        {
            Framework.Instance.Log.Write($"{nameof(CaptureMode)} is set to {CaptureMode}. Skipping {nameof(Initialize)}()", LogSeverity.Debug);
            return true;
        }

        if (Handler == null)
        {
            Handler = new Handlers.StandardExceptionHandler();
        }
        if (Service == null)
        {
            Service = new Services.LogExceptionService();
        }

        // The service is initialized even when the handler fails, so both results are available
        // for the log below.
        var handlerResult = Handler.Initialize();
        var serviceResult = Service.Initialize();

        if (handlerResult.Success == true && serviceResult.Success == true)
        {
            Framework.Log.Write("Exception handling systems ready. Handler: " + (Handler.Name ?? "-") + ", Service: " + (Service.Name ?? "-"), LogSeverity.Debug);
        }
        else
        {
            Framework.Log.Write("Exception handling systems encountered an error; details below.", LogSeverity.Debug);
            // Each line reports its own component, so a mixed result shows which one failed and
            // gives its error message.
            Framework.Log.Write($"  {Handler?.Name ?? "-"}" + (handlerResult.Success == false ? $" encountered an initialisation error: {handlerResult.ErrorMessage}" : " handler initialised successfully - no issues."), LogSeverity.Debug);
            Framework.Log.Write($"  {Service?.Name ?? "-"}" + (serviceResult.Success == false ? $" encountered an initialisation error: {serviceResult.ErrorMessage}" : " service initialised successfully - no issues."), LogSeverity.Debug);
        }

        // Returns true whether or not either initialization succeeded; failures are reported only
        // through the debug log.
        return true;
    }

    public override void Shutdown()
    {
        if (Handler != null)
        {
            Handler.Shutdown();
        }
        if (Service != null)
        {
            Service.Shutdown();
        }

        base.Shutdown();
    }
}
