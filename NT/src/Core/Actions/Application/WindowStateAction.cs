using NT.Core.Events;
using NT.Forms.Editors;
using Velberex;
using Velberex.Win32;
using static Velberex.Win32.Constants;
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace NT.Core.Actions.Application
{
	/// <summary>
	/// Exposes an action that allows the state of a window to be changed.
	/// </summary>
	public class WindowStateAction : BaseAction
	{

		#region Metadata Properties

		/// <summary>
		/// Gets the name of the action.
		/// </summary>
		[Ignore]
		public override string Name { get; } = "Window State";
		/// <summary>
		/// Gets the GUID/UUID of the action.
		/// </summary>
		[Ignore]
		public override string Guid { get; } = "40BADDBE-22BA-4830-9D2F-DFD0E4C4EC90";
		/// <summary>
		/// Gets the category of the action.
		/// </summary>
		[Ignore]
		public override string Category { get; } = "Application";
		/// <summary>
		/// Gets the image used to represent the action.
		/// </summary>
		[Ignore]
		public override ImageRef Image { get; } = "Window";
		/// <summary>
		/// Gets the description of the action.
		/// </summary>
		[Ignore]
		public override string Description { get; } = "Set the state or position of an application's window.";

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
		private WindowStateActionEditor settingsEditor;
		/// <summary>
		/// Gets the editor used to configure the action settings.
		/// </summary>
		[Ignore]
		public override BaseSettingsEditor SettingsEditor
		{
			get
			{
				// The editor is created once and keeps the settings instance it was built with;
				// replacing Settings afterwards leaves this editor bound to the old object.
				if (this.settingsEditor == null)
				{
					settingsEditor = new WindowStateActionEditor((WindowStateActionSettings)this.Settings);
				}

				return this.settingsEditor;
			}
		}

		#endregion



		#region Settings

		private WindowStateActionSettings? settings;
		/// <summary>
		/// Gets or sets the settings object for the action.
		/// </summary>
		public override BaseActionSettings Settings
		{
			get
			{
				// Settings are created on first access with Parent set to this action.
				if (this.settings == null)
				{
					settings = new WindowStateActionSettings()
					{
						Parent = this,
					};
				}

				return this.settings;
			}
			set => this.settings = (WindowStateActionSettings)value;
		}

		#endregion



		#region Execution

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="data">Optional data provided by the event class.</param>
		public override async Task<(bool, string?)> Execute(BaseActionData data)
		{
			// Checks the backing field, so settings never read through the property count as
			// missing.
			if (this.settings == null)
			{
				return (false, "Settings object appears to be null.");
			}

			if (!this.settings.WindowTitle.Populated())
			{
				return (false, "No Window Title specified.");
			}

			// FindWindow with a null class name matches on the exact title only; if several
			// windows share it, only the one returned here is changed.
			var windowHandle = User32.UnsafeNativeMethods.FindWindow(null, this.settings.WindowTitle);
			// A zero handle means no window with that title was found.
			if (windowHandle.Equals(IntPtr.Zero))
			{
				return (false, "Couldn't find a window with the specified Window Title.");
			}

			if (this.settings.ActionToPerform == WindowState.PositionWindow)
			{
				// Both Location and Size must be set before positioning, because SetWindowPos
				// moves and resizes the window in a single call.
				if (this.settings.Position_Location == null)
				{
					return (false, "Action set to Position, but no Location has been specified.");
				}

				if (this.settings.Position_Size == null)
				{
					return (false, "Action set to Position, but no Size has been specified.");
				}

				// Passing zero as the insert-after handle with no flags also changes the window's
				// Z-order, placing it at the top.
				bool result = User32.UnsafeNativeMethods.SetWindowPos(windowHandle, IntPtr.Zero, this.settings.Position_Location.Value.X, this.settings.Position_Location.Value.Y, this.settings.Position_Size.Value.Width, this.settings.Position_Size.Value.Height, SetWindowPosFlags.None);
				return (result, result ? null : "Couldn't set window location/position.");
			}
			else if (this.settings.ActionToPerform == WindowState.MinimiseWindow)
			{
				bool result = User32.MinimiseWindow(windowHandle);
				return (result, result ? null : "Couldn't minimise window.");
			}
			else if (this.settings.ActionToPerform == WindowState.MaximiseWindow)
			{
				bool result = User32.MaximiseWindow(windowHandle);
				return (result, result ? null : "Couldn't maximise window.");
			}

			// Any ActionToPerform value other than the three handled above is reported as a
			// failure rather than ignored.
			return (false, $"Unknown Action: {this.settings.ActionToPerform}");
		}

		#endregion



	}

}
