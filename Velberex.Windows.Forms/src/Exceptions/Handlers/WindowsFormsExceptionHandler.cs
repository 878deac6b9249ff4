/*
 * Hooks unhandled exceptions as set by the framework's CaptureMode flags. AppDomain exceptions and
 * Windows Forms thread exceptions are each hooked only if their flag is set. When one arrives, the
 * handler logs every exception in its inner chain at fatal severity and then passes it to the
 * configured exception service. Initialize attaches the handlers and Shutdown detaches them.
 * Processing either shows an interactive viewer dialog or prepares and submits a report with no
 * user input, depending on SubmissionMode.
 */
using System.Windows.Forms;

using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Framework.Exceptions;

namespace Velberex.Exceptions.Handlers;

public class WindowsFormsExceptionHandler : IExceptionHandler
{
    string IExceptionHandler.Name { get; }

    /// <summary>
    /// Kept so that Shutdown can unsubscribe the same delegate instances that Initialize attached;
    /// each stays null when its capture flag is off.
    /// </summary>
    private UnhandledExceptionEventHandler? unhandledExceptionEventHandler;
    private ThreadExceptionEventHandler? threadExceptionEventHandler;

    ( bool Success, string? ErrorMessage ) IExceptionHandler.Initialize()
    {
        // Disabled still reports success, so startup goes on with no hooks attached.
        if( Framework.Instance.Exceptions.CaptureMode is CaptureMode.Disabled )
        {
            Framework.Instance.Log.Write( $"{nameof(Exceptions)}.{nameof(Exceptions.CaptureMode)} is set to {Framework.Instance.Exceptions.CaptureMode}; skipping error handling." );
            return ( true, null );
        }

        // CaptureMode is read as flags, so either hook, both or neither can be attached; for
        // example a mode holding only CaptureUnhandledThreadExceptions skips this block and
        // attaches the ThreadException handler alone.
        if( Framework.Instance.Exceptions.CaptureMode.HasFlag( CaptureMode.CaptureUnhandledDomainExceptions ) )
        {
            this.unhandledExceptionEventHandler = new UnhandledExceptionEventHandler( this.CaptureDomainException );
            AppDomain.CurrentDomain.UnhandledException += this.unhandledExceptionEventHandler;
        }

        if( Framework.Instance.Exceptions.CaptureMode.HasFlag( CaptureMode.CaptureUnhandledThreadExceptions ) )
        {
            this.threadExceptionEventHandler = new ThreadExceptionEventHandler( this.CaptureThreadException );
            Application.ThreadException += this.threadExceptionEventHandler;
            // CatchException sends exceptions from Windows Forms UI threads to the ThreadException
            // event. Windows Forms accepts this setting only before the first window is created,
            // so Initialize has to run before any form is shown.
            Application.SetUnhandledExceptionMode( UnhandledExceptionMode.CatchException );
        }

        return ( true, null );
    }

    void IExceptionHandler.Shutdown()
    {
        // The flags are read again here instead of checking the stored delegates, so what gets
        // removed follows whatever CaptureMode holds at shutdown.
        if( Framework.Instance.Exceptions.CaptureMode.HasFlag( CaptureMode.CaptureUnhandledDomainExceptions ) )
            AppDomain.CurrentDomain.UnhandledException -= this.unhandledExceptionEventHandler;

        if( Framework.Instance.Exceptions.CaptureMode.HasFlag( CaptureMode.CaptureUnhandledThreadExceptions ) )
            Application.ThreadException -= this.threadExceptionEventHandler;
    }

    #region Capture

    private void CaptureDomainException( object sender, UnhandledExceptionEventArgs e )
    {
        // ExceptionObject is typed object and may hold a value that is not an Exception. Such
        // values, and null, raise an alert and are neither logged nor processed.
        if( e.ExceptionObject is not Exception )
        {
            Alerts.Error( "An exception occurred but the type of Exception is unknown!" );
            return;
        }

        if( e.ExceptionObject is not null )
        {
            WindowsFramework.Instance.Log.Write( "=========== CaptureDomainException ===========", LogSeverity.Fatal, nameof(WindowsFormsExceptionHandler) );
            dumpExceptionsToLog( ( (Exception)e.ExceptionObject ) );
        }

        this.ProcessException( (Exception)e.ExceptionObject );
    }

    private void CaptureThreadException( object sender, ThreadExceptionEventArgs e )
    {
        Exception ex = e.Exception;

        WindowsFramework.Instance.Log.Write( "=========== CaptureThreadException ===========", LogSeverity.Fatal, nameof(WindowsFormsExceptionHandler) );
        dumpExceptionsToLog( ex );

        this.ProcessException( ex );
    }

    /// <summary>
    /// Writes one block per exception, starting at the outer one and following InnerException until
    /// it is null; missing values print as a dash.
    /// </summary>
    private static void dumpExceptionsToLog( Exception e )
    {
        Exception? curEx = e;

        while( curEx != null )
        {
            WindowsFramework.Instance.Log.Write( "  Message: " + ( curEx.Message ?? "-" ), LogSeverity.Fatal );
            WindowsFramework.Instance.Log.Write( "  Source: " + ( curEx.Source ?? "-" ), LogSeverity.Fatal );
            WindowsFramework.Instance.Log.Write( "  Target Site", LogSeverity.Fatal );
            WindowsFramework.Instance.Log.Write( "    Name: " + ( curEx.TargetSite?.Name ?? "-" ), LogSeverity.Fatal );
            WindowsFramework.Instance.Log.Write( "    Module: " + ( curEx.TargetSite?.Module?.Name ?? "-" ), LogSeverity.Fatal );
            WindowsFramework.Instance.Log.Write( "    Member: " + ( curEx.TargetSite?.MemberType.ToString() ?? "-" ), LogSeverity.Fatal );
            // Exception.ToString includes type, message, stack trace and inner exceptions, so
            // deeper levels of the chain also show up inside this outer entry.
            WindowsFramework.Instance.Log.Write( "    StackTrace: " + ( curEx.StackTrace?.Length > 0 ? curEx.ToString() : "-" ), LogSeverity.Fatal );

            curEx = curEx.InnerException;
        }
    }

    /// <summary>
    /// Both capture handlers call this and discard the returned tuple.
    /// </summary>
    private ( bool Success, string? ReportId, string? Message, string? Url ) ProcessException( Exception ex )
    {
        // Without a service nothing can be prepared or submitted, so the user is warned and a
        // failure tuple carrying the same message is returned.
        if( WindowsFramework.Instance is null || WindowsFramework.Instance.Exceptions.Service is null )
        {
            string message = "Caught an exception but there isn't a Service specified, and so cannot be handled. Please notify the author of this as it means exception reports can never be submitted.";
            Alerts.Exclamation( message );
            return ( false, null, message, null );
        }

        WindowsExceptionContainer ec = WindowsExceptionContainer.FromException( ex );

        // In interactive mode the viewer dialog handles submission. Its SubmissionResult is
        // evaluated for the return before the using declaration disposes the dialog.
        if( WindowsFramework.Instance.Exceptions.SubmissionMode == SubmissionMode.Interactive )
        {
            using ExceptionViewer ss = new ExceptionViewer( ec );
            ss.ShowDialog();
            return ss.SubmissionResult;
        }
        else
        {
            // Submission happens only when preparation succeeded and its Body passes Populated;
            // otherwise the preparation error becomes the returned message.
            var prepareResult = WindowsFramework.Instance.Exceptions.Service.PrepareReport( ec );

            if( prepareResult.Success && prepareResult.Body.Populated() )
                return WindowsFramework.Instance.Exceptions.Service.SubmitReport( prepareResult.Body );
            else
                return ( false, null, "Report preparation failed: " + prepareResult.ErrorMessage, null );
        }
    }

    #endregion
}
