/*
 * Supplies the application's paths and web addresses by extending the framework's Paths type. It
 * overrides the company, application and exception URLs, and adds a registry-backup folder,
 * website and support links, and the repository owner and name.
 */
using Velberex;


namespace UL;


public class AppPaths : Paths
{
    /// <summary>
    /// Gets the directory where Registry files are backed up to.
    /// </summary>
    public DirectoryRef RegistryBackup
    {
        // Appends the subfolder name to the data directory, with the null-forgiving operator
        // taking DataDirectory as already set whenever this is read.
        get => (DataDirectory! + @"RegistryBackup");
    }

    [UserVisible("Alex Reed", "Click to visit Alex's personal website...")]
    public override UrlRef CompanyUrl => @"https://author.example/";

    public override UrlRef? ApplicationUrl => @"https://software.author.example/?id=uninstalllist";

    public override UrlRef? ExceptionUrl => @"https://exceptions.example/api/github";

    [UserVisible("Website", "Uninstall List", "Visit the Uninstall List website...", 50)]
    public UrlRef WebsiteUrl => @"https://software.author.example/?id=uninstalllist";

    [UserVisible("Support", "GitHub", "Visit the Uninstall List issues area on GitHub...", -3)]
    public UrlRef SupportUrl => @"https://github.com/IxveMex/";

    /// <summary>
    /// Read by Program together with GithubRepositoryName when it builds the exception service.
    /// </summary>
    public string GithubRepositoryOwner => "IxveMex";

    public string GithubRepositoryName => "Uninstall-List";
}
