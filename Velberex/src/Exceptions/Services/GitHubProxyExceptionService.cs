namespace Velberex.Exceptions.Services;

/// <summary>
/// <para>
/// This gets around the problem of needing an API key to hard-coded somewhere to submit GitHub issues by having a proxy web-accessible script
/// that handles it. Since these scripts can be protected by frequency and username and password protection to prevent overuse, it is deemed
/// a much safer option than having to distribute API keys.<br />
/// The PHP script doesn't have to issue its own key; it can simply pass on the specified unique information from the proxsy, undergo its own
/// checks, protections and protocols etc., before delivering the exception report to GitHub.
/// </para>
/// <para>
/// The proxy script delivers its own dynamically generated responses to inform Velberex Framework and the user on how the request went, and if
/// any problems were encountered then solutions will be provided in the response to assist with it.
/// </para>
/// </summary>
public class GitHubProxyExceptionService : GitHubExceptionService
{
  /// <summary>
  /// These names must match what the proxy script reads; renaming any of them breaks requests to
  /// the script.
  /// </summary>
  public const string HTTP_HEADER_USER_AGENT = "Velberex.Framework";
  public const string HTTP_HEADER_REPO_OWNER = "HFW-RepositoryOwner";
  public const string HTTP_HEADER_REPO_NAME = "HFW-RepositoryName";
  public const string HTTP_HEADER_USER_ID = "HFW-UserId";
  public const string HTTP_HEADER_REPORT_ID = "HFW-ReportId";
  public const string HTTP_HEADER_CHECKSUM = "HFW-CRC";
  /// <summary>
  /// The script must prove who it is by submitting a valid key, as defined within the proxy script by the ALLOWLIST_AUTH_TOKENS setting
  /// value. This is the value for this setting.
  /// </summary>
  public string ScriptRepositoryToken { get; init; } = "<script-repository-token>";
  /// <summary>
  /// Creates a new <see cref="GitHubProxyExceptionService"/> object that can handle HTTP requests for creating new GitHub ticket/issue
  /// reports to a pre-existing GitHub repository, through a local proxy script executing on a web server.
  /// </summary>
  /// <param name="repositoryOwner">
  /// The GitHub repository owner; this can be his/her account name or the account name of an organisation.
  /// </param>
  /// <param name="repositoryName">
  /// The name of the GitHub repository to post the issues to.
  /// </param>
  /// <param name="scriptAuthToken">
  /// The SCRIPT_AUTH_TOKEN; this is the value that the proxy script will be expecting so that it can fetch the GitHub API key it needs to
  /// succesfully submit the exception report. 
  /// </param>
  /// <param name="userId">
  /// The anonymous user identifier (an email address, a username, a website login or a hash of the device ID, in order of preference) is
  /// essentially a query parameter to send the user identification string, as required by the proxy script. For more information on this,
  /// see the proxy script values for the HOME_REPO_OPTIONAL and/or HOME_REPO_REQUIRED.<br />
  /// This library doesn't (for the moment) provide a method of accessing the device ID, but you can use the
  /// <see cref="Velberex.Environment.Fingerprint"/> property to get a unique hardware signature on Windows. If you don't care about tracking
  /// where the exception is coming from then set this value to <see cref="Environment.MachineName"/>; or if you do then use whatever other
  /// method of user identification you are using.
  /// </param>
  /// <exception cref="ArgumentNullException">
  /// If the <paramref name="scriptAuthToken"/> parameter is <see langword="null"/>, empty or consists only of white-space characters;
  /// If the <paramref name="userId"/> parameter is <see langword="null"/>, empty or consists only of white-space characters.
  /// </exception>
  public GitHubProxyExceptionService(string repositoryOwner, string repositoryName, string scriptAuthToken, string userId)
    : base(repositoryOwner, repositoryName, null/* Not needed by this class */)
  {
    // Both values are checked before ScriptUrl is resolved, so a missing token fails first.
    ThrowIf.Value.IsNullOrEmpty(scriptAuthToken, nameof(scriptAuthToken), "The value cannot be null or empty; it is required so we can authenticate ourself to the proxy script.");
    ThrowIf.Value.IsNullOrEmpty(userId, nameof(userId), "The value cannot be null or empty; it is required to identify the user for maintainence purposes.");

    // ScriptUrl is init-only, but an object initializer runs only after the constructor, so here
    // it is always still empty and is filled from Paths.ExceptionUrl. An initializer may still
    // set it afterwards, so a missing script URL is left for SubmitReport to refuse.
    if (!ScriptUrl.Populated())
    {
      var exceptionUrl = Framework.Instance.Paths.ExceptionUrl;
      if (exceptionUrl.HasValue)
        ScriptUrl = (string)exceptionUrl.Value;
    }

    // ApiKey stays null in this class; the script token is used in its place as the authorization
    // credential.
    this.ScriptAuthToken = scriptAuthToken;
    this.UserId = userId;
  }

  /// <summary>
  /// Gets or sets the URL of the proxy exception script top handle our exception report creation and delivery to GitHub. This can be left
  /// declared as <see langword="null"/>, in which case it'll default to the <see cref="PathsService.ExceptionUrl"/> value.
  /// </summary>
  public string ScriptUrl { get; init; }
  /// <summary>
  /// Gets or sets the SCRIPT_AUTH_TOKEN; this is the value that the proxy script will be expecting so that it can fetch the GitHub API key it
  /// needs to succesfully submit the exception report. 
  /// </summary>
  public string ScriptAuthToken { get; init; }
  /// <summary>
  /// The anonymous user identifier (an email address, a username, a website login or a hash of the device ID, in order of preference) is
  /// essentially a query parameter to send the user identification string, as required by the proxy script. For more information on this,
  /// see the proxy script values for the HOME_REPO_OPTIONAL and/or HOME_REPO_REQUIRED.<br />
  /// This library doesn't (for the moment) provide a method of accessing the device ID, but you can use the
  /// <see cref="Velberex.Environment.Fingerprint"/> property to get a unique hardware signature on Windows. If you don't care about tracking
  /// where the exception is coming from then set this value to <see cref="Environment.MachineName"/>; or if you do then use whatever other
  /// method of user identification you are using.
  /// </summary>
  public string UserId { get; set; }
  /// <summary>
  /// Submits a GitHub exception report, as prepared by the specified <see cref="ExceptionContainer"/> instance, to its configured repository,
  /// synchronously; this makes a <see cref="HttpClient"/> HTTP POST request to the proxy script and then waits for the response; technically
  /// the HTTP request is asynchronous from an I/O perspective, but our current thread cannot continue until it receives a response.
  /// </summary>
  /// <param name="data">
  /// A <see langword="string"/> containing a JSON encoded <see cref="GitHubIssue"/> instance of the exception report, as provided previously
  /// by the <see cref="GitHubExceptionService.PrepareReport(ExceptionContainer, ReportOptions)"/> method.
  /// </param>
  /// <returns>
  /// A bool result indicating whether the operation succeeded or not, and the response provided back by the proxy script (or a locally
  /// generated error if the request failed).
  /// </returns>
  /// <exception cref="ArgumentNullException">
  /// If the <see cref="ScriptUrl"/> value is <see langword="null"/> or empty; or
  /// If the <see cref="ScriptAuthToken"/> value is <see langword="null"/> or empty; or
  /// If the <see cref="ScriptRepositoryToken"/> value is <see langword="null"/> or empty.
  /// </exception>
  public override (bool Success, string ErrorType, string ErrorMessage, string ServerResponse) SubmitReport(string data)
  {
    // Re-check all our parameters and inital setup just to allow for this method being called before this class is used by the exception
    // service...
    ThrowIf.Value.IsNullOrEmpty(ScriptUrl, nameof(ScriptUrl), "The full URL of the script that will be handling our GitHub request needs to be specified.");
    // These checks run again on every submit because the init-only properties can be changed by an
    // initializer after the constructor ran.
    ThrowIf.Value.IsNullOrEmpty(ScriptAuthToken, nameof(ScriptAuthToken), "The authentication token contained within the script needs to be specified; this is the SCRIPT_AUTH_TOKEN value.");
    ThrowIf.Value.IsNullOrEmpty(ScriptRepositoryToken, nameof(ScriptRepositoryToken), "The ScriptRepositoryToken value hasn't been set; this must have a value and must match the ALLOWLIST_REPO_NAMES value within the ScriptUrl script.");

    // This helps prove to the script that we're valid...
    var checkText = ScriptRepositoryToken + "," + ScriptUrl + "," + RepositoryOwner + "," + RepositoryName + "," + ScriptRepositoryToken;
    // A SHA-1 of the repository token, script URL, owner, name and token again, joined by commas.
    // The script can build the same string from its own settings and compare, so a change in any
    // field or in the order makes the check fail.
    var checksum = Cryptography.Hash(checkText, HashAlgorithm.SHA1);
    using var httpClient = new System.Net.Http.HttpClient();
    httpClient.DefaultRequestHeaders.Accept.Clear();
    // The trailing comments name the proxy setting each header is checked against.
    httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue(HTTP_HEADER_USER_AGENT, Framework.Instance.Information.VelberexVersion.ToString())); //ALLOWLIST_HTTP_USER_AGENTS
    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/vnd.github+json"));
    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(ApiKeyHeader, ScriptAuthToken); // ALLOWLIST_AUTH_TOKENS
    httpClient.DefaultRequestHeaders.Add(HTTP_HEADER_REPO_OWNER, RepositoryOwner); //ALLOWLIST_REPO_OWNERS
    httpClient.DefaultRequestHeaders.Add(HTTP_HEADER_REPO_NAME, RepositoryName); //ALLOWLIST_REPO_NAMES
    httpClient.DefaultRequestHeaders.Add(HTTP_HEADER_USER_ID, UserId); //HOME_REPO_OPTIONAL OR HOME_REPO_REQUIRED
    // A new GUID for every submission, so each report has its own ID.
    httpClient.DefaultRequestHeaders.Add(HTTP_HEADER_REPORT_ID, Guid.NewGuid().ToString()); //THROTTLE_KEY_PER_USER
    // Lowercased so the hex text matches regardless of the case the hash helper returns.
    httpClient.DefaultRequestHeaders.Add(HTTP_HEADER_CHECKSUM, checksum.ToLower());
    var content = new System.Net.Http.StringContent(data, System.Text.Encoding.UTF8, "application/vnd.github+json");
    System.Net.Http.HttpResponseMessage response;
    try
    {
      // Posts to the script, not to the GitHub API; the script forwards the issue.
      response = httpClient.PostAsync(ScriptUrl, content).Result;
    }
    catch (Exception ex)
    {
      if (ex.InnerException != null && ex is System.AggregateException)
        return (false, ex.InnerException.GetType().Name, ex.InnerException.Message, null);
      else
        return (false, ex.GetType().Name, ex.Message, null);
    }

    string responseResult;
    try
    {
      // The body is kept even on failure because the script puts its explanation there.
      responseResult = response.Content.ReadAsStringAsync().Result;
    }
    catch (Exception ex)
    {
      if (ex.InnerException != null && ex is System.AggregateException)
        return (false, ex.InnerException.GetType().Name, ex.InnerException.Message, null);
      else
        return (false, ex.GetType().Name, ex.Message, null);
    }

    // Since we doing our own stuff this simple check is enough to know if it worked...
    return (response.StatusCode == System.Net.HttpStatusCode.Created, null, null, responseResult);
  }
}
