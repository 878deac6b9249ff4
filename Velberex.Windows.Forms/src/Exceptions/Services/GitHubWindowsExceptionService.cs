/*
 * Passes repository owner, name and API key to GitHubExceptionService without adding behavior.
 */
namespace Velberex.Exceptions.Services;

public class GitHubWindowsExceptionService : GitHubExceptionService
{
    public GitHubWindowsExceptionService( string repositoryOwner, string repositoryName, string apiKey )
        : base( repositoryOwner, repositoryName, apiKey ) { }
}
