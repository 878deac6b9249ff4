using System;

using Velberex;
using Velberex.Update;
using Velberex.Windows.Forms;
using Velberex.Exceptions;
using Velberex.Exceptions.Services;
using Velberex.Update.UpdaterServices;

using NT.Settings;
using NT.Core;
using NT.Core.Events;
using NT.Core.Network;

using FT = Velberex.FeatureEditions;
using static Velberex.Windows.Forms.WindowsFramework;

namespace NT {
	/// <summary>The main program class for Network Trigger.</summary>
	public static class Program {
		internal static readonly WindowsFramework<AppPaths, AppSettings> App = new();

		/// <summary>Initialization options to use in the <code>Main</code> method.</summary>
		internal static InitializationOptions appInitOptions = InitializationOptions.None;

		public const String APPLICATION_NAME = "Network Trigger";

		/// <summary>The main entry point for the application.</summary>
		[STAThread]
		public static void Main() {
			// Setup
			App.Information.Company = "Sam Porter";
			App.Information.Logo = "Flash";
			App.Information.Edition = Velberex.Edition.User;
			App.Options.RenderStyle = RenderStyle.System;
			App.Plugins.Mode = PluginMode.NetworkObjectModelExtensions;
			App.Channels.Enabled = true;
			App.Documentation.OnlineUrl = App.Paths.Documentation;

			setupExceptionHandler();
			setupUpdateChecking();
			populateEditions();

			// Setup the edition settings
			Edition.Initialize();

			// Initialize common application functionality
			App.Initialize(appInitOptions);

			// Initialize GUI colours
			Common.Gui.Initialize();
			Common.Gui.UpdateAccentColour();

			// Scan for any sound files
			Common.Sounds.Scan(); // Always available

			// Initialize the system tray icon
			SystemTray.Initialize();

			// Setup our events and actions from their configs
			EventPool.Initialize();
			EventPool.PruneExcessEvents(); // So that users can't be cheeky and modify the config on the fly
			EventPool.HydrateEventConfigs();
			ActionPool.Initialize();
			ActionPool.PruneExcessActions(); // So that users can't be cheeky and modify the config on the fly
			ActionPool.HydrateActionConfigs();

			// Setup Velberex to start minimised if needed
			App.Options.StartMinimisedWithWindows = App.Settings!.Startup.StartWithWindowsMinimised;

			Common.Forms.MainForm = new NT.Forms.Main();
			App.Run(Common.Forms.MainForm);

			WakeListener.Shutdown();
			PingListener.Shutdown();
			Edition.Shutdown();
		} // Main()

		/// <summary>Sets up the updater service.</summary>
		private static void setupUpdateChecking() {
			App.Update.UpdaterService = new UpdateCatalogUpdaterService();
			// An update catalog given on the command line ("updateurl=<url>") is used instead of AppPaths.UpdateUrl.
			App.Update.UpdateCatalogUrl = App.CommandLine.GetValue<string?>("updateurl");
		} // setupUpdateChecking()

		/// <summary>Associates an exception handler service with our framework instance.</summary>
		private static void setupExceptionHandler() {
			// The key element for identifying unique users - hashed if framework info is unavailable
			String userId = (WindowsFramework.Instance != null) ?
				WindowsFramework.Instance!.User.UserIdentifier :
				Cryptography.Hash(Environment.UserName, HashAlgorithm.Sha256);

#if !DEBUG
			App.Exceptions.Service = new GitHubProxyWindowsExceptionService(
				App.Paths!.GithubRepositoryOwner,
				App.Paths!.GithubRepositoryName,
				"<EXCEPTION_SERVICE_SECRET>",
				userId
			) {
				ScriptRepositoryToken = "<SCRIPT_REPOSITORY_TOKEN>"
			};
#endif

			App.Exceptions.CaptureMode = CaptureMode.All;
		} // setupExceptionHandler()


		/// <summary>Populates the features that are available in the all the editions that we offer, for the default About box so that we don't have to keep maintaining separate ones for different editions.</summary>
		private static void populateEditions() {
			App.Information.AddEditionFeature(FT.Free,       "1 Event");
			App.Information.AddEditionFeature(FT.Free,       "2 Actions");
			App.Information.AddEditionFeature(FT.User | FT.Enterprise, "Unlimited Events");
			App.Information.AddEditionFeature(FT.User | FT.Enterprise, "Unlimited Actions");
			App.Information.AddEditionFeature(FT.User | FT.Enterprise, "Event Monitor");
			App.Information.AddEditionFeature(FT.Enterprise, "Priority Support");
			App.Information.AddEditionFeature(FT.Enterprise, "Home & Business Use");
		} // populateEditions()
	} // Program
} // NT
