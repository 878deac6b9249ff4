using Velberex;
using Velberex.Windows.Forms;
using NSA.Core;
using NSA.Settings;

namespace NSA;

/// <summary>
/// The main program class for Nvidia Stock Alerter.
/// </summary>
public static class Program
{
	internal static readonly WindowsFramework<AppPaths, AppSettings> App = new();

	/// <summary>
	/// The main entry point for the application.
	/// </summary>
	[STAThread]
	public static void Main()
	{
		App.Information.Logo = "PciCard";
		App.Options.RenderStyle = RenderStyle.Modern;

		// An update catalog given on the command line ("updateurl=<url>") is used instead of AppPaths.UpdateUrl.
		App.Update.UpdateCatalogUrl = App.CommandLine.GetValue<string?>("updateurl");

		App.Initialize();

		// The tray icon carries the tray menu and lets the main window be hidden to it.
		App.SystemTray.Enabled = true;

		// The lists are ready before the main window fills its drop-downs from them.
		Locales.Load();
		Skus.Load();

		Common.Forms.MainForm = new Forms.Main();
		App.Run(Common.Forms.MainForm);
	}
}
