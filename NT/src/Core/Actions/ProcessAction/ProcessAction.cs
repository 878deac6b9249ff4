using NT.Core.Events;
using NT.Forms.Editors;
using Velberex;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace NT.Core.Actions.ProcessAction
{
	/// <summary>
	/// Exposes an action that allows an executable process to be launched.
	/// </summary>
	public class ProcessAction : BaseAction
	{

		#region Metadata Properties

		/// <summary>
		/// Gets the name of the action.
		/// </summary>
		[Ignore]
		public override string Name { get; } = "Process";
		/// <summary>
		/// Gets the GUID/UUID of the action.
		/// </summary>
		[Ignore]
		public override string Guid { get; } = "A3D54E15-7E0E-4E74-81A5-02071BDECA8A";
		/// <summary>
		/// Gets the category of the action.
		/// </summary>
		[Ignore]
		public override string Category { get; } = "Filesystem";
		/// <summary>
		/// Gets the image used to represent the action.
		/// </summary>
		[Ignore]
		public override ImageRef Image { get; } = "Window";
		/// <summary>
		/// Gets the description of the action.
		/// </summary>
		[Ignore]
		public override string Description { get; } = "Starts an application, optionally allowing it to be stopped if already running.";

		#endregion



		#region Other Properties

		/// <summary>
		/// Gets the supported options for the action.
		/// </summary>
		[Ignore]
		public override ActionOptions Options { get; } = ActionOptions.AllowManualRun;

		#endregion



		#region Editors

		/// <summary>
		/// Gets the editor used to configure the action settings.
		/// </summary>
		[Ignore]
		public override SettingsEditorType EditorType => SettingsEditorType.Custom;
		private ProcessActionEditor settingsEditor;
		/// <summary>
		/// Gets the editor used to configure the action settings.
		/// </summary>
		[Ignore]
		public override BaseSettingsEditor SettingsEditor
		{
			get
			{
				// The editor is created once, on first access, and bound to the current settings
				// object.
				if (this.settingsEditor == null)
				{
					settingsEditor = new ProcessActionEditor((ProcessActionSettings)this.Settings);
				}

				return this.settingsEditor;
			}
		}

		#endregion



		#region Settings

		private ProcessActionSettings? settings;
		/// <summary>
		/// Gets or sets the settings object for the action.
		/// </summary>
		public override BaseActionSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					settings = new ProcessActionSettings()
					{
						Parent = this,
					};
				}

				return this.settings;
			}
			set => this.settings = (ProcessActionSettings)value;
		}

		#endregion



		#region Execution

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="data">Optional data provided by the event class.</param>
		public override async Task<(bool, string?)> Execute(BaseActionData data)
		{
			// Execute reads the backing field, not the Settings property, so an action whose
			// settings were never read or assigned fails here instead of running with fresh
			// defaults.
			if (this.settings == null)
			{
				return (false, "Settings object appears to be null. Erm.");
			}

			// Closing is skipped entirely when no process name is set, even if
			// TerminateIfAlreadyRunning is on.
			if (this.settings.TerminateIfAlreadyRunning && this.settings.ProcessName.Populated())
			{
				var runningProcesses = Process.GetProcessesByName(this.settings.ProcessName);
				if (runningProcesses.Populated())
				{
					data.BaseEvent?.WriteHistory($"[Action] Action {this.Name} has found {runningProcesses.Length} already-running process(es) matching {this.settings.ProcessName}; terminating.", HistoryItemSeverity.Information);

					foreach (var process in runningProcesses)
					{
						try
						{
							// A polite close needs a main window; processes without one, or any
							// process when ForceTerminate is set, go to Kill instead.
							if (!this.settings.ForceTerminate && !process.MainWindowHandle.Equals(IntPtr.Zero))
							{
								try
								{
									// CloseMainWindow only posts a close request, so the process
									// may still be running when the loop moves on unless
									// WaitForTermination is set.
									process.CloseMainWindow();
									if (this.settings.WaitForTermination)
									{
										// WaitForExitAsync has no timeout here, so a process that
										// ignores the close request stalls the action until it
										// exits.
										await process.WaitForExitAsync();
									}
								}
								catch (Exception)
								{
									data.BaseEvent?.WriteHistory($"[Action] Action {this.Name} couldn't politely close the window for the {this.settings.ProcessName} process. Try enabling the Force Terminate option.", HistoryItemSeverity.Warning);
								}
							}
							else
							{
								try
								{
									// When ForceTerminateProcessTree is true, child processes are
									// killed along with this one.
									process.Kill(this.settings.ForceTerminateProcessTree);
									if (this.settings.WaitForTermination)
									{
										await process.WaitForExitAsync();
									}
								}
								catch (Exception)
								{
									data.BaseEvent?.WriteHistory($"[Action] Action {this.Name} couldn't politely close the window for the {this.settings.ProcessName} process.", HistoryItemSeverity.Error);
								}
							}
						}
						catch (Exception ex)
						{
							// A failure on one process is logged and the loop continues with the
							// rest.
							data.BaseEvent?.WriteHistory($"[Action] Error closing process {process.ProcessName}: {ex.Message}", HistoryItemSeverity.Error);
						}
					}
				}
			}

			// With no executable set, the action only performs the optional termination and
			// reports success.
			if (this.settings.Executable.Populated())
			{
				FileRef fileRef = this.settings.Executable;
				if (!fileRef.Exists)
				{
					string msg = $"The file doesn't appear to exist on disk: {fileRef}";
					// A missing file is logged at Information severity but still returns failure
					// to the caller.
					data.BaseEvent?.WriteHistory($"[Action] {msg}", HistoryItemSeverity.Information);
					return (false, msg);
				}

				try
				{
					// ShellExecute runs on a thread-pool thread so the launch does not block the
					// caller.
					var result = await Task.Run(() => fileRef.ShellExecute(this.settings.Arguments, true));
					data.BaseEvent?.WriteHistory($"[Action] Executed '{fileRef.Name}'. Result was {result.Item1}.{(result.Item3 != null ? $" Error Message: {result.Item3}" : "")}", HistoryItemSeverity.Information);

					// Item1 is the success flag and Item3 the error message returned by
					// ShellExecute; Item2 is not used.
					return (result.Item1, result.Item3);
				}
				catch (Exception ex)
				{
					string msg = $"Error launching executable '{this.settings.Executable}': {ex.Message}";
					data.BaseEvent?.WriteHistory(msg, HistoryItemSeverity.Error);
					return (false, msg);
				}
			}

			// Reached only when no executable is configured.
			return (true, null);
		}

		#endregion



	}

}
