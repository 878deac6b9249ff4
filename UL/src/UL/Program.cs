/*
 * Starts the Windows Forms application through one shared framework instance. It first sets
 * identity and rendering options, then wires exception reporting and update checking, all before
 * App.Initialize is called. After that it initialises the GUI helpers, creates the main form,
 * stores it in Common.Forms, and hands it to App.Run.
 */
using Velberex;
using Velberex.Exceptions;
using Velberex.Exceptions.Services;
using Velberex.Update.UpdaterServices;
using Velberex.Windows.Forms;
using UninstallList;
using UL.Common;
using UL.Settings;

namespace UL;

public static class Program
{
    /// <summary>
    /// The single framework instance, typed with this application's paths and settings; every
    /// startup step below goes through it.
    /// </summary>
    internal static readonly WindowsFramework<AppPaths, AppSettings> App = new();
    internal static InitializationOptions appInitOptions = InitializationOptions.None;

    [STAThread]
    public static void Main()
    {
        App.Information.Company = "Alex Reed";
        App.Information.Logo = @"BoxSoftware";
        App.Information.Edition = Edition.Beta;

        App.Options.RenderStyle = RenderStyle.Modern;

        setupExceptionHandler();
        setupUpdateChecking();

        App.Initialize();

        Common.Gui.Initialize();
        Common.Gui.UpdateAccentColour();

        // Stored in Common.Forms before App.Run so other code can reach the main form once the
        // message loop is running.
        Common.Forms.MainForm = new Forms.Main();
        App.Run(Common.Forms.MainForm);
    }

    private static void setupUpdateChecking()
    {
        App.Update.UpdaterService = new UpdateCatalogUpdaterService();
    }

    private static void setupExceptionHandler()
    {
        // Uses the framework's user identifier when an instance already exists, otherwise a
        // SHA-256 hash of the Windows user name, so the plain name is not handed to the service.
        string? userIdentifier = WindowsFramework.Instance?.User.UserIdentifier
            ?? Cryptography.Hash(Environment.UserName, HashAlgorithm.Sha256);
        App.Exceptions.Service = new GitHubProxyWindowsExceptionService(
                                                App.Paths.GithubRepositoryOwner,
                                                App.Paths.GithubRepositoryName,
                                                @"<exception-service-secret>",
                                                userIdentifier)
        {
            ScriptRepositoryToken = @"<script-repository-token>",
        };

        // Both flags are combined, so a captured exception raises a UI alert and is also handled
        // locally.
        App.Exceptions.CaptureMode = CaptureMode.ShowUiAlert | CaptureMode.Local;
    }
}
