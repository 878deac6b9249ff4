/*
 * Registers main-window commands on top of the base Commands set, and runs each command either on
 * the UI thread or through the base class. Initialize fills the command table before base
 * Initialize runs, and PopulateFrameworkCommands does nothing while Enabled is false.
 * ExecuteInContext logs an error and returns a failed result for a command with no Action. It
 * marshals MainThreadSafeDelegate commands through the main form when one exists, and otherwise
 * hands the command to the base.
 */
using Velberex.Windows.Forms;
using System.Windows.Forms;

namespace Velberex;

/// <summary>
/// WindowsCommands extends the Commands framework and adds Windows-specific details, particularly with the
/// ability to invoke the specified command as a safe delegate.
/// </summary>
public class WindowsCommands : Commands
{
	#region *** Constructors ***

	public WindowsCommands()
	{
	}

	#endregion

	#region *** Public Implementations ***

	/// <see cref="Commands.PopulateFrameworkCommands"/>
	public override void PopulateFrameworkCommands()
	{
		// When disabled, the base framework commands are skipped too, not just the Windows ones.
		if (!Enabled)
		{
			return;
		}

		base.PopulateFrameworkCommands();

		AddCommand("Application.MainWindow.BringToFront",
			 () =>
			 {
				 WindowsFramework.Instance.Forms.MainForm.Show();
				 WindowsFramework.Instance.Forms.MainForm.BringToFront();

				 return CommandResult.Successful;
			 });

		AddCommand("Application.MainWindow.Minimise",
			 () =>
			 {
				 WindowsFramework.Instance.Forms.MainForm.WindowState = FormWindowState.Minimized;

				 return CommandResult.Successful;
			 });

		AddCommand("Application.MainWindow.Hide",
			 () =>
			 {
				 WindowsFramework.Instance.Forms.HideMainForm();

				 return CommandResult.Successful;
			 });

		AddCommand("Application.MainWindow.Show",
			 () =>
			 {
				 WindowsFramework.Instance.Forms.ShowMainForm();

				 return CommandResult.Successful;
			 });

		AddCommand("Application.AlreadyRunning",
			 () =>
			 {
				 Win32.User32.ForceSetForegroundWindow(WindowsFramework.Instance.Forms.MainForm.Handle);

				 return CommandResult.Successful;
			 });
	}

	/// <see cref="Commands.ExecuteInContext(Commands.Command)"/>
	protected override CommandResult ExecuteInContext(Command command)
	{
		if (command.Action == null)
		{
			string message = $"The '{command.Identifier ?? "<no_identifier>"}' commands has an empty Action body.";

			Framework.Log.Write(message, LogSeverity.Error);

			return new (false, message);
		}

		// With no main form yet, even main-thread commands fall through to base execution.
		if (command.Context == ExecutionContext.MainThreadSafeDelegate &&
			WindowsFramework.Instance?.Forms.MainForm != null)
		{
			// Invoke blocks until the delegate completes on the form's thread and returns its
			// result as object, hence the cast.
			return (CommandResult)WindowsFramework.Instance.Forms.MainForm.Invoke(command.Action);
		}

		return base.ExecuteInContext(command);
	}

	/// <see cref="Commands.Initialize"/>
	public override bool Initialize()
	{
		PopulateFrameworkCommands();

		return base.Initialize();
	}

	/// <see cref="Commands.Shutdown"/>
	public override void Shutdown()
	{
		base.Shutdown();
	}

	#endregion
}
