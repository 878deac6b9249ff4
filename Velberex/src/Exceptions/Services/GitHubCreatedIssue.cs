/*
 * Declares the public class GitHubCreatedIssue, which has no members.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Nodes;

namespace Velberex.Exceptions.Services;

public class GitHubCreatedIssue
{
}
