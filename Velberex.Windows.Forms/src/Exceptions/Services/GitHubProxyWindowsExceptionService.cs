/*
 * Builds the Windows-specific parts of an exception report as Markdown. Each part sits in a
 * collapsible HTML details block with a summary title: application state with open forms,
 * environment settings with displays, and system settings with memory. Every override casts its
 * container to WindowsExceptionContainer, so any other container type throws InvalidCastException.
 * The level argument of AppendMarkdownHeaderValueLine nests a line under the bullet before it. The
 * constructor passes its four arguments to GitHubProxyExceptionService unchanged.
 */
using System.Text;

using Velberex.Exceptions.Information;

namespace Velberex.Exceptions.Services;

public class GitHubProxyWindowsExceptionService : GitHubProxyExceptionService
{
    public GitHubProxyWindowsExceptionService( string repositoryOwner,
                                               string repositoryName,
                                               string scriptAuthToken,
                                               string userId )
        : base( repositoryOwner, repositoryName, scriptAuthToken, userId ) { }

    public override string GenerateApplicationInformationMarkdown( ExceptionContainer baseData )
    {
        WindowsExceptionContainer data = (WindowsExceptionContainer)baseData;

        StringBuilder sb = new StringBuilder();

        sb.AppendLine( "<details>" );
        sb.AppendLine( "  <summary>Application Information</summary>" );
        sb.AppendLine();

        WindowsApplicationInformation info = data.ApplicationInformation;
        sb.AppendMarkdownHeaderValueLine( "Command Line", info.CommandLine ?? "-" );
        sb.AppendMarkdownHeaderValueLine( "Is Portable", info.IsPortable.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Launch Count", info.LaunchCount.ToString() );
        // ReleaseDate is nullable; a missing date prints as a dash.
        sb.AppendMarkdownHeaderValueLine( "Release Date", info.ReleaseDate.HasValue ? info.ReleaseDate.ToString() : "-" );
        // TotalDuration and Uptime are read as seconds; for example 3725 prints as 01:02:05.
        sb.AppendMarkdownHeaderValueLine( "Total Duration", TimeSpan.FromSeconds( info.TotalDuration ).ToString() );
        sb.AppendMarkdownHeaderValueLine( "Uptime", TimeSpan.FromSeconds( info.Uptime ).ToString() );
        sb.AppendMarkdownHeaderValueLine( "Version", info.Version.ToString() );
        sb.AppendMarkdownHeaderValueLine( "Version, File", info.FileVersion.ToString() );

        // The Open Forms list is written only when Populated accepts it; otherwise the section
        // ends after the version lines.
        if( info.OpenForms.Populated() )
        {
            sb.AppendLine( "- **Open Forms**" );

            foreach( Form form in info.OpenForms )
            {
                sb.Append( "  - " );

                // A disposed form gets only a literal {disposed} line (the doubled braces escape
                // the interpolation), still marked active if it is the active form, and no detail
                // lines.
                if( form.IsDisposed )
                {
                    sb.AppendLine( $"{{disposed}}{( info.ActiveForm == form ? " _active_" : "" )}" );
                }
                else
                {
                    sb.Append( '`' );
                    sb.Append( form.Name );
                    sb.Append( '`' );

                    // ActiveForm is compared by reference, so only that exact form instance is
                    // marked _active_.
                    if( info.ActiveForm == form )
                        sb.AppendLine( " _active_" );
                    else
                        sb.AppendLine();

                    // Level 2 nests these details under the form's bullet, which itself sits under
                    // Open Forms.
                    sb.AppendMarkdownHeaderValueLine( "Location", $"{form.Location.X}, {form.Location.Y}", level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "Font", $"`{form.Font.Name}` @ {form.Font.Size} {form.Font.Style}{( form.Font.IsSystemFont ? " (SystemFont)" : "" )}", level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "Size", $"{form.Size.Width}x{form.Size.Height}", level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "Text", form.Text, '`', level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "TopMost", form.TopMost.ToYesNo(), level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "Visible", form.Visible.ToYesNo(), level: 2 );
                    sb.AppendMarkdownHeaderValueLine( "WindowState", form.WindowState.ToString(), level: 2 );
                }
            }
        }

        sb.AppendLine();
        sb.AppendLine( "</details>" );
        sb.AppendLine();

        return sb.ToString();
    }

    public override string GenerateEnvironmentInformationMarkdown( ExceptionContainer baseData )
    {
        WindowsExceptionContainer data = (WindowsExceptionContainer)baseData;

        StringBuilder sb = new StringBuilder();

        sb.AppendLine( "<details>" );
        sb.AppendLine( "  <summary>Environment Information</summary>" );
        sb.AppendLine();

        WindowsEnvironmentExceptionInformation info = data.EnvironmentInformation;
        sb.AppendMarkdownHeaderValueLine( "CLR Version", info.ClrVersion.ToString() );
        sb.AppendMarkdownHeaderValueLine( "Culture", info.Culture );

        // The UI culture line is written only when its text differs from Culture, ignoring case.
        if( !info.Culture.Equals( info.UiCulture, StringComparison.CurrentCultureIgnoreCase ) )
            sb.AppendMarkdownHeaderValueLine( "Culture, UI", info.UiCulture );

        // DisplaysToString puts every display on this one line.
        sb.AppendMarkdownHeaderValueLine( "Displays", info.DisplaysToString() );
        sb.AppendMarkdownHeaderValueLine( "Input Language", info.InputLanguage );
        sb.AppendMarkdownHeaderValueLine( "Keyboard Layout ID", info.KeyboardLayoutId.ToString() );
        sb.AppendMarkdownHeaderValueLine( "Visual Styles", info.VisualStyles.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Visual Styles State", info.VisualStyleState.ToString() );

        sb.AppendLine( "</details>" );
        sb.AppendLine();

        return sb.ToString();
    }

    public override string GenerateSystemInformationMarkdown( ExceptionContainer baseData )
    {
        WindowsExceptionContainer data = (WindowsExceptionContainer)baseData;

        StringBuilder sb = new StringBuilder();

        sb.AppendLine( "<details>" );
        sb.AppendLine( "  <summary>System Information</summary>" );
        sb.AppendLine();

        WindowsSystemExceptionInformation info = data.SystemInformation;

        sb.AppendMarkdownHeaderValueLine( "ID", info.Id );
        sb.AppendMarkdownHeaderValueLine( "Boot Mode", info.BootMode.ToString() );
        sb.AppendMarkdownHeaderValueLine( "Battery Charge Status", info.BatteryChargeStatus.ToString() );
        sb.AppendMarkdownHeaderValueLine( "Debug OS", info.DebugOS.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Secure OS", info.Secure.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "High Contrast", info.HighContrast.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Show Sounds", info.ShowSounds.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "UI Effects", info.UiEffectsEnabled.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "User Interactive", info.UserInteractive.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Operating System", info.OperatingSystem );
        sb.AppendMarkdownHeaderValueLine( "Operating System is 64-BIT", info.OperatingSystemIs64Bit.ToYesNo() );
        sb.AppendMarkdownHeaderValueLine( "Processor Count", info.ProcessorCount.ToString() );
        sb.AppendMarkdownHeaderValueLine( "System PageSize", info.SystemPageSize.ToString() );
        sb.AppendMarkdownHeaderValueLine( "System Directory", info.SystemDirectory, '`' );
        sb.AppendMarkdownHeaderValueLine( "Has Shutdown Started", info.HasShutdownStarted.ToYesNo() );

        // MemoryLoadPercent gets a percent sign. The level 1 lines below sit under the Memory
        // bullet and format each figure with ToFriendlyFilesize.
        sb.AppendMarkdownHeaderValueLine( "Memory Load", $"{info.MemoryLoadPercent}%" );
        sb.AppendLine( "- **Memory**, formatted" );
        sb.AppendMarkdownHeaderValueLine( "Total Installed", info.TotalInstalledMemory.ToFriendlyFilesize(), level: 1 );
        sb.AppendMarkdownHeaderValueLine( "Physical", info.AvailablePhysicalMemory.ToFriendlyFilesize() + " used of " + info.TotalPhysicalMemory.ToFriendlyFilesize(), level: 1 );
        sb.AppendMarkdownHeaderValueLine( "Virtual", info.AvailableVirtualMemory.ToFriendlyFilesize() + " used of " + info.TotalVirtualMemory.ToFriendlyFilesize(), level: 1 );

        sb.AppendLine( "</details>" );
        sb.AppendLine();

        return sb.ToString();
    }
}
