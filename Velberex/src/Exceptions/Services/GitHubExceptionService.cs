using System.Collections;
using System.ComponentModel;

namespace Velberex.Exceptions.Services;

/// <summary>
/// <para>
/// This class takes a collection of <see cref="ExceptionItem"/> instances, as well as further information about the application and its
/// environment, and creates <see cref="GitHubIssue"/> markdown instances that can then be submitted to a GitHub code repository for public
/// viewing.<br />
/// This class requires a valid GitHub account, as well as a valid repository to submit the issues to, with the correct GitHub API token (key)
/// in order for it to function.
/// </para>
/// <para>
/// Since exception reports are generally of an extremely sensitive, personal and private nature, it is imperative that the application user be
/// given a choice as to what is eventually submitted. Hence the resulting exception report markdown is shown to the application user through
/// the default exception display form; see the <see cref="ApplicationExceptionInformation.FormType"/> property for more information.
/// </para>
/// <para>
/// To this end, the <see cref="Framework.Exception"/> method, when called, returns a <see cref="ExceptionResult"/> enum value; this is simply a
/// signal for the application so that it can get its affairs in order and exit. The <see cref="PrepareReport(ExceptionContainer, ReportOptions)"/>
/// method returns a string value; this value is simply the JSON that the application can then deal with as it sees fit.
/// </para>
/// </summary>
public class GitHubExceptionService : IExceptionService
{
  /// <summary>
  /// Set only by PrepareReport before it builds the markdown; GenerateApplicationLogMarkdown reads
  /// it, so calling the generators directly uses whatever options the last PrepareReport call left,
  /// or None if it has never run.
  /// </summary>
  private ReportOptions reportOptions;

  /// <summary>
  /// Creates a new <see cref="GitHubExceptionService"/> instance that knows how to create and format exception reports as GitHub issues, and
  /// then submit this issue directly to a specified GitHub repository to which a valid API key has been provided for authentication with
  /// permission to write new issues.
  /// </summary>
  /// <param name="repositoryOwner">
  /// The owner account of the GitHub repository, such as Microsoft, GitHub etc.
  /// </param>
  /// <param name="repositoryName">
  /// The name of the repository, that has already been created under the specified account, to post new issues to.
  /// </param>
  /// <param name="apiKey">
  /// The API key for the specified repository owner account, used for authentication with the GitHub API to post new issues.
  /// </param>
  public GitHubExceptionService(string repositoryOwner, string repositoryName, string apiKey)
  {
    // No checks here; PrepareReport rejects an empty owner or name later, and SubmitReport sends
    // whatever ApiKey holds without checking it.
    RepositoryOwner = repositoryOwner;
    RepositoryName = repositoryName;
    ApiKey = apiKey;
  }
  /// <summary>
  /// Gets or sets the scheme for the "Authorization" HTTP header; this tells the server delivery mechanism exactly how to authenticate the
  /// user (resident on this machine) to the server. The default value is "Bearer", as is expected by the GitHub API, which is what the other
  /// default initialised properties seek to create; namely the end points for the GitHub API.
  /// </summary>
  public string ApiKeyHeader { get; init; } = "Bearer";
  /// <summary>
  /// Gets or sets the GitHub repository owner account name; for example, this could be "Microsoft", "GitHub" or similar.
  /// </summary>
  public string RepositoryOwner { get; set; }

  /// <summary>
  /// Gets or sets the GitHub repository name; note that the repository name must be created first, through the GitHub website, before
  /// attempting to submit any issues.
  /// </summary>
  public string RepositoryName { get; set; }

  /// <summary>
  /// Gets or sets the API key for the GitHub repository owner account; this is required for authentication when accessing the GitHub servers
  /// via the API <see href="https://docs.github.com/en/rest">declared as RESTful API</see>.
  /// </summary>
  public string ApiKey { get; set; }

  /// <summary>
  /// Gets or sets the GitHub label collection to associate with new submitted exception report issues. This is optional, but can be useful
  /// for project maintainance.
  /// </summary>
  [DefaultValue(null)]
  [Description("The Github labels to assign to new exception report submissions. Optional.")]
  [Browsable(true)]
  public List<string> Labels { get; set; } = new();

  /// <summary>
  /// Gets or sets the names of users to assign to new submitted exception report issues. This is optional, but can be useful for project
  /// maintainance.
  /// </summary>
  [DefaultValue(null)]
  [Description("The users to assign to new exception report submissions. Optional.")]
  [Browsable(true)]
  public List<string> Assignees { get; set; } = new();

  /// <summary>
  /// Gets the name of the exception service; namely "GitHub".
  /// </summary>
  public string Name { get; } = "GitHub";

  /// <summary>
  /// Converts an <see cref="ExceptionContainer"/> collection composed of one or more <see cref="Exception"/> instances to a markdown string,
  /// ready for posting to a GitHub issue.
  /// </summary>
  /// <param name="data">
  /// The <see cref="ExceptionContainer"/> to delevop an exception report Markdown string from.
  /// </param>
  /// <returns>
  /// A <see cref="GitHubIssue"/> instance that contains all of the exception information, application and environmental information and user
  /// comments, created using the <see href="https://www.markdownguide.org/getting-started/">Markdown</see> and
  /// <see href="https://docs.github.com/en/get-started/writing-on-github/getting-started-with-writing-and-formatting-on-github/basic-writing-and-formatting-syntax">
  /// GitHub Markdown</see> formatting languages; this is designed to export as clean and easily readable text and formatting.
  /// </returns>
  public virtual GitHubIssue ExceptionContainerToMarkdown(ExceptionContainer data)
  {
    // Builds the issue body in a fixed order: header, exceptions, associated information,
    // application, log, framework, system, environment, then user feedback.
    var sb = new System.Text.StringBuilder();
    // The exception...
    sb.AppendLine(GitHubIssue.CreateMarkdownHeader());
    sb.AppendLine();
    // Each section is wrapped in a collapsible details block so the issue stays short until a
    // reader expands it.
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Exceptions</summary>");
    sb.AppendLine("");
    {
      // The counter numbers the headings only when there is more than one exception; a single
      // exception gets a plain "Exception" heading.
      var count = 0;
      foreach (var eItem in data.Exceptions)
      {
        count++;
        sb.AppendLine(data.Exceptions.Count == 1 ? "## Exception" : $"## Exception {count}");
        sb.AppendLine(GenerateExceptionToMarkdown(eItem));
      }
    }
    
    sb.AppendLine("</details>");
    sb.AppendLine();

    // The Exception Associated Information Collection (optional)...
    sb.AppendLine(RemoveSensitiveInformation(GenerateExceptionAssociatedInformationMarkdown(data)));

    //The Application Information...
    sb.AppendLine(RemoveSensitiveInformation(GenerateApplicationInformationMarkdown(data)));

    // The Application Log, if it exists...
    sb.AppendLine(RemoveSensitiveInformation(GenerateApplicationLogMarkdown()));

    // Framework Information...
    sb.AppendLine(RemoveSensitiveInformation(GenerateFrameworkInformationMarkdown(data)));

    // System Information...
    sb.AppendLine(RemoveSensitiveInformation(GenerateSystemInformationMarkdown(data)));

    // The Environment Information...
    sb.AppendLine(RemoveSensitiveInformation(GenerateEnvironmentInformationMarkdown(data)));

    // The User Feedback...
    sb.AppendLine(RemoveSensitiveInformation(GenerateUserFeedbackMarkdown(data)));

    // Takes the title from the first exception only, so Exceptions must hold at least one item;
    // PrepareReport ensures this, direct callers must. A trailing full stop is trimmed, so "Bad
    // value." becomes "Exception Report: Bad value".
    return new GitHubIssue()
    {
      title = "Exception Report: " + data.Exceptions[0].Message.TrimEnd('.'),
      body = sb.ToString()
    };
  }

  /// <summary>
  /// Formats one exception as markdown. Unlike the later sections, this output is not passed
  /// through RemoveSensitiveInformation, so machine, user and domain names in messages or stack
  /// traces stay as they are.
  /// </summary>
  public virtual string GenerateExceptionToMarkdown(ExceptionItem eItem)
  {
    var sb = new System.Text.StringBuilder();
    // The Message...
    sb.AppendLine("### MESSAGE");
    sb.Append("- ");
    sb.AppendLine(eItem.Message);
    sb.AppendLine();
    // The Source...
    sb.AppendLine("### SOURCE");
    sb.Append("- ");
    sb.AppendLine(eItem.Source);
    sb.AppendLine();
    // The Target Site...
    sb.AppendLine("### TARGET SITE");
    // A missing target site shows as "Not available" rather than failing; inside, a null Name or
    // ModuleName falls back to "<unknown>".
    if (eItem.TargetSite != null)
    {
      // The back-tick wrapping of Name depends on ModuleName being populated, not on Name itself.
      sb.AppendMarkdownHeaderValueLine("Name", eItem.TargetSite.Name ?? "<unknown>", eItem.TargetSite.ModuleName.Populated() ? '`' : null, 0);
      sb.AppendMarkdownHeaderValueLine("Module Name", eItem.TargetSite.ModuleName ?? "<unknown>", eItem.TargetSite.ModuleName.Populated() ? '`' : null, 0);
      sb.AppendMarkdownHeaderValueLine("Member Type", eItem.TargetSite.MemberType?.ToString() ?? "<unknown>", null, 0);
    }
    else
      sb.AppendMarkdownValueLine("*Not available*");
    
    // The exception data-items collection, if it has any data items...
    if (eItem.DataItems?.Count > 0)
    {
      sb.AppendLine();
      sb.AppendLine("### DATA ITEMS");
      // Each data entry is written with ToString on key and value; a null value is shown as
      // "<null>".
      foreach (DictionaryEntry dataEntry in eItem.DataItems)
        sb.AppendMarkdownHeaderValueLine(dataEntry.Key.ToString(), dataEntry.Value?.ToString() ?? "<null>", null, 0);
      
      sb.AppendLine();
    }

    // The stack trace...
    sb.AppendLine("### STACK TRACE");
    // Every stack trace line becomes its own bullet, trimmed of the leading indentation.
    if (eItem.StackTrace != null)
    {
      foreach (var line in eItem.StackTrace.SplitLines())
      {
        sb.Append("- ");
        sb.AppendLine(line.Trim());
      }
    }
    else
      sb.AppendMarkdownValueLine("Not available.");

    return sb.ToString();
  }

  public virtual string GenerateExceptionAssociatedInformationMarkdown(ExceptionContainer data)
  {
    // With no associated information the section is replaced by a bare newline, so nothing empty
    // appears in the issue.
    if (!data.AdditionalInformation.Populated())
      return Environment.NewLine;

    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Exceptions - Associated Information</summary>");
    sb.AppendLine();
    foreach (var item in data.AdditionalInformation)
      sb.AppendMarkdownHeaderValueLine(item.Key, item.Value, '`', 0);

    sb.AppendLine("</details>");
    sb.AppendLine();
    
    return sb.ToString();
  }

  public virtual string GenerateApplicationInformationMarkdown(ExceptionContainer data)
  {
    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Application Information</summary>");
    sb.AppendLine();

    var info = data.ApplicationInformation;

    sb.AppendMarkdownHeaderValueLine("Command Line", info.CommandLine, null, 0);
    sb.AppendMarkdownHeaderValueLine("Is Portable", info.IsPortable.ToYesNo(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Launch Count", info.LaunchCount.ToString(), null, 0);
    // A missing release date shows as "<unknown>" instead of an empty value.
    sb.AppendMarkdownHeaderValueLine("Release Date", info.ReleaseDate.HasValue ? info.ReleaseDate.ToString() : "<unknown>", null, 0);
    // TotalDuration and Uptime are taken as seconds; for example 3725 is shown as 01:02:05.
    sb.AppendMarkdownHeaderValueLine("Total Duration", TimeSpan.FromSeconds(info.TotalDuration).ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Uptime", TimeSpan.FromSeconds(info.Uptime).ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Version", info.Version.ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Version, File", info.FileVersion.ToString(), null, 0);
    
    sb.AppendLine("</details>");
    sb.AppendLine();

    return sb.ToString();
  }

  public virtual string GenerateApplicationLogMarkdown()
  {
    // If we don't want to bother adding these details then just return nothing...
    if (!reportOptions.HasFlag(ReportOptions.IncludeAppLog))
      return Environment.NewLine;
    
    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Application Log</summary>");
    sb.AppendLine();
    // Reads the log from the framework singleton rather than from the container, so it reflects
    // the log as it stands when the report is built.
    foreach (var item in Framework.Instance.Log.Items)
      sb.AppendLine(item.ToMarkdownString());

    sb.AppendLine("</details>");
    sb.AppendLine();

    return sb.ToString();
  }

  public virtual string GenerateEnvironmentInformationMarkdown(ExceptionContainer data)
  {
    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Environment Information</summary>");
    sb.AppendLine();

    var info = data.EnvironmentInformation;
    sb.AppendMarkdownHeaderValueLine("CLR Version", info.ClrVersion.ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Culture", info.Culture, null, 0);

    sb.AppendLine("</details>");
    sb.AppendLine();

    return sb.ToString();
  }

  public virtual string GenerateSystemInformationMarkdown(ExceptionContainer data)
  {
    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>System Information</summary>");
    sb.AppendLine();

    var info = data.SystemInformation;
    sb.AppendMarkdownHeaderValueLine("ID", info.Id, null, 0);
    sb.AppendMarkdownHeaderValueLine("Has Shutdown Started", info.HasShutdownStarted.ToYesNo(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Operating System", info.OperatingSystem, null, 0);
    sb.AppendMarkdownHeaderValueLine("Operating System is 64-BIT", info.OperatingSystemIs64Bit.ToYesNo(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Processor Count", info.ProcessorCount.ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("System PageSize", info.SystemPageSize.ToFriendlyFilesize(), null, 0);
    sb.AppendMarkdownHeaderValueLine("System Directory", info.SystemDirectory, '`', 0);
    sb.AppendMarkdownHeaderValueLine("User Interactive", info.UserInteractive.ToYesNo(), null, 0);

    sb.AppendMarkdownHeaderValueLine("Memory Load", $"{info.MemoryLoadPercent}%", null, 0);

    sb.AppendLine("- **Memory**, formatted");
    sb.AppendMarkdownHeaderValueLine("Total Installed", info.TotalInstalledMemory.ToFriendlyFilesize(), null, 1);
    // The first figure comes from the "Available" property but is labelled "used", so the label
    // reads the other way round from the property names.
    sb.AppendMarkdownHeaderValueLine("Physical", $"{info.AvailablePhysicalMemory.ToFriendlyFilesize()} used of {info.TotalPhysicalMemory.ToFriendlyFilesize()}", null, 1);
    sb.AppendMarkdownHeaderValueLine("Virtual", $"{info.AvailableVirtualMemory.ToFriendlyFilesize()} used of {info.TotalVirtualMemory.ToFriendlyFilesize()}", null, 1);

    sb.AppendLine("</details>");
    sb.AppendLine();

    return sb.ToString();
  }

  public virtual string GenerateFrameworkInformationMarkdown(ExceptionContainer data)
  {
    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>Velberex Framework</summary>");
    sb.AppendLine();

    var info = data.FrameworkInformation;
    sb.AppendMarkdownHeaderValueLine("PGO Enabled", info.PgoEnabled.ToYesNo(), null, 0);
    sb.AppendMarkdownHeaderValueLine("PGO Profile Name", info.PgoProfileName, '`', 0);
    sb.AppendMarkdownHeaderValueLine("PGO Profile File", info.PgoProfileFile, '`', 0);
    sb.AppendMarkdownHeaderValueLine("PGO Profile File Size", info.PgoProfileFileSize.ToFriendlyFilesize(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Priority Class", info.PriorityClass.ToString(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Requires Priority Boost", info.RequiresPriorityBoost.ToYesNo(), null, 0);
    sb.AppendMarkdownHeaderValueLine("Single Instance", info.SingleInstance.ToYesNo(), null, 0);
    sb.AppendLine("- **Loaded Assemblies**");
    foreach (var assembly in info.LoadedAssemblies)
    {
      var parts = assembly.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
      sb.Append("  - ");
      
      // Three parts is taken as name, version and token. Only the text after "=" is kept, and the
      // whole part is kept when there is no single "=".
      if (parts.Length == 3)
      {
        var versionParts = parts[1].Split('=').Select(p => p.Trim()).ToArray();
        var keyParts = parts[2].Split('=').Select(p => p.Trim()).ToArray();
        sb.Append('`')
          .Append(parts[0])
          .Append("`, Version=`")
          .Append(versionParts.Length == 2 ? versionParts[1] : parts[1])
          .Append("`, PublicKeyToken=`")
          .Append(keyParts.Length == 2 ? keyParts[1] : parts[2])
          .AppendLine("`");
      }
      else if (parts.Length == 2)
      {
        var versionParts = parts[1].Split('=').Select(p => p.Trim()).ToArray();
        sb.Append('`')
          .Append(parts[0])
          .Append("`, Version=`")
          .Append(versionParts.Length == 2 ? versionParts[1] : parts[1])
          .AppendLine("`");
      }
      else
      {
        // Any other shape is written as a single code span unchanged, so unusual names still
        // appear.
        sb.Append('`')
          .Append(assembly)
          .AppendLine("`");
      }
    }
    // Unlike the other sections, no blank line follows the closing tag;
    // ExceptionContainerToMarkdown adds one through AppendLine.
    sb.AppendLine("</details>");

    return sb.ToString();
  }

  public virtual string GenerateUserFeedbackMarkdown(ExceptionContainer data)
  {
    // Empty or missing comments leave only a newline, so no feedback section appears.
    if (!data.UserComments.Populated())
      return Environment.NewLine;

    var sb = new System.Text.StringBuilder();
    sb.AppendLine("<details>");
    sb.AppendLine("  <summary>User Feedback</summary>");
    sb.AppendLine();
    foreach (var line in data.UserComments.SplitLines())
    {
      // Each comment line is quoted so the user's text stands apart from the generated report.
      sb.Append("> ");
      sb.AppendLine(line);
    }
    sb.AppendLine();
    sb.AppendLine("</details>");
    sb.AppendLine();
    
    return sb.ToString();
  }

  /// <summary>
  /// Masks the current machine, user and domain names wherever they appear, ignoring case. They are
  /// replaced in that order, so a user name that contains the machine name is masked only partly.
  /// </summary>
  public string RemoveSensitiveInformation(string value)
  {
    var result = value;
    var machineName = Environment.MachineName;
    var userName = Environment.UserName;
    var domainName = Environment.UserDomainName;

    // Skipped when a name is empty, because Replace does not accept an empty string to search for.
    if (machineName.Populated())
      result = result.Replace(machineName, "MachineName", StringComparison.CurrentCultureIgnoreCase);

    if (userName.Populated())
      result = result.Replace(userName, "UserName", StringComparison.CurrentCultureIgnoreCase);

    if (domainName.Populated())
      result = result.Replace(domainName, "DomainName", StringComparison.CurrentCultureIgnoreCase);

    return result;
  }

  (bool Success, string ErrorMessage) IExceptionService.Initialize() => (true, null);

  /// <summary>
  /// Creates a JSON string, ready for submittal to the GitHub API, from the specified exceptions and other technical information.
  /// </summary>
  /// <param name="data">
  /// The entire exception information collection.
  /// </param>
  /// <param name="options">
  /// Optional submittal options; these flags can be combined (other than <see cref="ReportOptions.None"/>) to modify how the report is
  /// created. These options are available so that the program doesn't have to include the log or other bloated technical information if
  /// desired, for example.
  /// </param>
  /// <returns>
  /// <para>
  /// A tuple with a <see cref="bool"/> value indicating whether the operation succeeded or not, with the operation working on the supplied
  /// <see cref="ExceptionContainer"/> object to create an exception report.
  /// </para>
  /// <para>
  /// An error message follows the boolean success indicator as the second value in the tuple, followed by the issue JSON created from the
  /// exception container used to create the exception report markdown.
  /// </para>
  /// </returns>
  /// <exception cref="ArgumentNullException">
  /// If the <paramref name="data"/> parameter is <see langword="null"/> or is empty (it doesn't affect the operation, but it makes no
  /// sense to run this without providing any exception information); or
  /// If the <see cref="RepositoryOwner"/> property is <see langword="null"/> or empty; or
  /// If the <see cref="RepositoryName"/> property is <see langword="null"/> or empty.
  /// </exception>
  public virtual (bool Success, string ErrorMessage, string Body) PrepareReport(ExceptionContainer data, ReportOptions options = ReportOptions.None)
  {
    // Checks everything before any work so a bad call fails with an ArgumentNullException instead
    // of an index or format error further on.
    ThrowIf.Value.IsNull(data, nameof(data));
    ThrowIf.Value.IsZero(data.Exceptions.Count, "data.Exceptions.Count", "There are no exceptions.");
    ThrowIf.Value.IsNullOrEmpty(RepositoryOwner, nameof(RepositoryOwner), "An account name needs to be specified.");
    ThrowIf.Value.IsNullOrEmpty(RepositoryName, nameof(RepositoryName), "The name of the repository needs to be specified.");

    // Must be set before ExceptionContainerToMarkdown, which reads it through
    // GenerateApplicationLogMarkdown.
    this.reportOptions = options; // Save this change...
    var issue = ExceptionContainerToMarkdown(data);
    // Assignees and labels are added only when populated, so empty lists are not added to the
    // issue.
    if (Assignees.Populated<string>())
      issue.AddAssignee(Assignees.ToArray());
    if (Labels.Populated())
      issue.AddLabels(Labels.ToArray());
    // UseExtensions is turned off so the JSON holds only the issue fields the API expects, not the
    // serializer's type metadata.
    var json = Json.Serialize(issue, new JsonParameters() { UseExtensions = false });
    return (true, null, json);
  }

  /// <summary>
  /// Submits JSON data, from a previously created exception report, to GitHub for resolution.
  /// </summary>
  /// <param name="data">
  /// The <see langword="string"/> containing JSON data to submit to GitHub. If this is <see langword="null"/>, empty, or consists only of
  /// white-space characters then the submittal fails without contacting GitHub.
  /// </param>
  public virtual (bool Success, string ErrorType, string ErrorMessage, string ServerResponse) SubmitReport(string data)
  {
    // Returns early without any network call when there is nothing to send.
    if (!data.Populated())
      return (false, null, "Data appears to be null and doesn't contain any exception information.", null);

    var requestUri = (UrlRef)$"https://api.github.com/repos/{RepositoryOwner}/{RepositoryName}/issues";
    // A new client for each call, disposed at the end; the headers below apply only to this single
    // request.
    using var httpClient = new System.Net.Http.HttpClient();
    httpClient.DefaultRequestHeaders.Accept.Clear();
    // The GitHub API rejects requests that carry no User-Agent header.
    httpClient.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("Velberex.Framework", Framework.Instance.Information.VelberexVersion.ToString()));
    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/vnd.github+json"));
    // The scheme comes from ApiKeyHeader ("Bearer" by default), followed by the key.
    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(ApiKeyHeader, ApiKey);
    var content = new System.Net.Http.StringContent(data, System.Text.Encoding.UTF8, "application/vnd.github+json");
    System.Net.Http.HttpResponseMessage response;
    try
    {
      // Blocks on the async call; failures arrive wrapped in an AggregateException, so the inner
      // exception is unwrapped to report the real cause.
      response = httpClient.PostAsync((string)requestUri, content).Result;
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
      // Reads the body even on failure status codes so the server's explanation can be returned to
      // the caller.
      responseResult = response.Content.ReadAsStringAsync().Result;
    }
    catch (Exception ex)
    {
      if (ex.InnerException != null && ex is System.AggregateException)
        return (false, ex.InnerException.GetType().Name, ex.InnerException.Message, null);
      else
        return (false, ex.GetType().Name, ex.Message, null);
    }

    // GitHub answers 410 Gone when the repository has issues turned off, so that case gets a
    // clearer message. Any status other than 201 Created is a failure and returns the raw response
    // body.
    if (response.StatusCode == System.Net.HttpStatusCode.Gone)
      return (false, null, $"The {this.RepositoryName} repository doesn't have the Issues feature enabled.", responseResult);
    else if (response.StatusCode != System.Net.HttpStatusCode.Created)
      return (false, null, responseResult, responseResult);
    else
      return (true, null, null, responseResult);
  }

  void IExceptionService.Shutdown() { }
}
