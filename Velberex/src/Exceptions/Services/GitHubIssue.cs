using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Velberex.Exceptions.Services;

/// <summary>
/// <para>
/// Represents a GitHub "issue" for submission via an exception report.<br />
/// If all that is wanted (or required) is to be able to submit a title and description then the provided constructors should suffice; to
/// achieve this it is highly recommended to use the collection initialiser syntax provided by the C# language:
/// </para>
/// <code>
/// var issue = new GitHubIssue
/// {
///   title = "Issue Title",
///   body = "The description/body of the ticket/issue"
/// };
/// </code>
/// <para>
/// Note the use of lower-case properties instead of Pascal case; this is to make C# code snippets like the above so much simpler and less
/// distinctive to what is actually sent online as a JSON string essentially.
/// </para>
/// <para>
/// The <see href="https://docs.github.com/en/rest/issues/issues?apiVersion=2022-11-28#create-an-issue">GitHub documentation for this class</see>
/// lists the class requirements; note that it states that for the class to be usable, the consuming user must have write access to the
/// designated repository.
/// </para>
/// </summary>
[DebuggerDisplay("Title: {title}, Body: {body}")]
[Serializable]
public class GitHubIssue
{
  /// <summary>
  /// Creates a new <see cref="GitHubIssue"/> instance.
  /// </summary>
  /// <param name="title">
  /// The text title to use for the new GitHub ticket/issue.
  /// </param>
  /// <param name="body">
  /// The (optional) body/description of the issue; this can be <see langword="null"/>, <see cref="string.Empty"/> or consist only of
  /// white-space characters, if so desired.
  /// </param>
  public GitHubIssue(string title, string body)
  {
    // No checks; the title may be null here and only matters when the issue is serialized.
    this.title = title;
    this.body = body;
  }
  /// <summary>
  /// Creates a new <see cref="GitHubIssue"/> instance, with an empty <see cref="body"/> string ready to be set at a future date, as required.
  /// </summary>
  /// <param name="title">
  /// The value to use for the <see cref="title"/> property of this class.
  /// </param>
  public GitHubIssue(string title) => this.title = title;
  /// <summary>
  /// Creates a new <see cref="GitHubIssue"/> instance without a title specified; this can then be set later as desired.
  /// </summary>
  public GitHubIssue() { }
  /// <summary>
  /// Gets or sets the <see langword="string"/> containing the title of the issue.
  /// </summary>
  [DefaultValue(null)]
  [Category("")]
  [Description("The title of the issue.")]
  [Browsable(true)]
  [JsonName("title")]
  public string title { get; set; }
  /// <summary>
  /// Gets or sets the <see langword="string"/> containing the contents of the issue. Optional.
  /// This can be <see langword="null"/>, <see cref="string.Empty"/> or contain only white-space characters (but it must be declared).
  /// </summary>
  [DefaultValue(null)]
  [Category("")]
  [Description("The contents of the issue. Optional.")]
  [Browsable(true)]
  [JsonName("body")]
  public string body { get; set; }
  /// <summary>
  /// Gets or sets a <see cref="string"/> collection containing the logins for Users to assign to this issue. Optional.
  /// </summary>
  [DefaultValue(null)]
  [Category("")]
  [Description("Logins for Users to assign to this issue. Optional.")]
  [Browsable(true)]
  [JsonName("assignees")]
  public List<string> assignees { get; set; }
  /// <summary>
  /// Gets or sets the <see langword="string"/> number of the milestone to associate this issue with. Only users with push access can set the
  /// milestone for new issues. The milestone is silently dropped otherwise. Optional.
  /// </summary>
  [DefaultValue(null)]
  [Category("")]
  [Description("The number of the milestone to associate this issue with. Only users with push access can set the milestone for new issues. The milestone is silently dropped otherwise. Optional.")]
  [Browsable(true)]
  [JsonName("milestones")]
  public string milestones { get; set; }
  /// <summary>
  /// Gets or sets a <see cref="string"/> collection containing the labels to associate with this issue. Only users with push access can set
  /// labels for new issues. Labels are silently dropped otherwise. Optional.
  /// </summary>
  [DefaultValue(null)]
  [Category("")]
  [Description("The Labels to associate with this issue. Only users with push access can set labels for new issues. Labels are silently dropped otherwise. Optional.")]
  [Browsable(true)]
  [JsonName("labels")]
  public List<string> labels { get; set; }

  /// <summary>
  /// Adds one or more assignee names to the existing <see cref="assignees"/> collection.
  /// The assignees are ignored if the submitter doesn't have permission to add assignees.
  /// See <see href="https://docs.github.com/en/rest/issues/assignees?apiVersion=2022-11-28">GitHub API Documentation</see>
  /// for more information.
  /// </summary>
  /// <param name="assignees">
  /// One or more <see cref="string"/> objects to add to the <see cref="assignees"/> collection.
  /// </param>
  public void AddAssignee(params string[] assignees)
  {
    // Creates the list on first use because the property starts out null; later calls append, so
    // duplicates are kept.
    this.assignees ??= new();
    this.assignees.AddRange(assignees);
  }

  /// <summary>
  /// Adds one or more labels to the existing <see cref="labels"/> collection.
  /// The labels are ignored if the submitter doesn't have permission to add labels.
  /// To set <see cref="labels"/>, the submitter need "push" access.
  /// </summary>
  /// <param name="labels">
  /// One or more <see cref="string"/> objects to add to the <see cref="labels"/> collection.
  /// </param>
  public void AddLabels(params string[] labels)
  {
    // Same lazy creation as assignees; repeated calls add duplicate labels.
    this.labels ??= new();
    this.labels.AddRange(labels);
  }

  /// <summary>
  /// Creates the Markdown formatted header for an exception report, with an optional post-fix.
  /// </summary>
  /// <param name="extraInformation">
  /// An optional string to include after the main header; if specified this is placed after the header as its own paragraph.
  /// </param>
  /// <returns>
  /// The header as a single <see cref="string"/>, in Markdown format.
  /// </returns>
  public static string CreateMarkdownHeader(string extraInformation = null)
    => $"_This report has been created by the [Velberex Application Framework](https://github.com/IxveMex/Velberex-Framework) on which the [{Framework.Instance.Information.Name}]({Framework.Instance.Paths.ApplicationUrl}) application has been built.{Environment.NewLine}" +
       $"This report has been submitted with the user's express permission._{(extraInformation.Populated() ? Environment.NewLine + Environment.NewLine + extraInformation : "")}";
}
