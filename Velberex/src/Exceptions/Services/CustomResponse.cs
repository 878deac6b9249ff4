using System;
using System.Diagnostics;

namespace Velberex.Exceptions.Services;

/// <summary>
/// An encapsulation of the PHP proxy script responses, not the GitHub API itself.
/// </summary>
/// <remarks>
/// A status code of 405 returns: <para/>
/// 'hfwMessage=For your security, this script supports POST requests only.' <para/>
/// 'hfwSolution=However, you can follow the instructions on the documentation to understand the basics of this script.' <para/>
/// 'hfwMoreInfoUrl='<para/>
/// 
/// <para/>
/// A status code of 200 returns: <para/>
/// 'hfwMessage=For your security, this script doesn't allow connections from a browser.' <para/>
/// 'hfwSolution=However, you can use a platform like <see href="https://test.globeapp.dev/#/new/js">Globe</see> or <see href="https://requestly.io/tools/http-client/">Requestly</see> to test this script with its documentation.' <para/>
/// 'hfwMoreInfoUrl='<para/>
/// 
/// <para/>
/// A status code of 200 returns: <para/>
/// 'hfwMessage={$message}'. The '{$message}' is a normal script activity message, include information about an error or success of the operation. <para/>
/// 'hfwSolution=' is usually empty, unless there is a solution to the result message provided.<para/>
/// 'hfMoreInfoUrl=' is empty normally, unless it is successful submittal URL.
/// </remarks>
[DebuggerDisplay("StatusCode: {hfwStatusCode}, Message: {hfwMessage}, Solution: {hfwSolution}, MoreInfoUrl: {hfwMoreInfoUrl}")]
public class CustomResponse
{
  /// <summary>
  /// The names here must match the proxy script's JSON keys exactly; Decode also looks for these
  /// literal keys.
  /// </summary>
  [JsonName("hfwStatusCode")]
  public int hfwStatusCode { get; set; }
  [JsonName("hfwMessage")]
  public string hfwMessage { get; set; }
  [JsonName("hfwSolution")]
  public string hfwSolution { get; set; }
  [JsonName("hfwMoreInfoUrl")]
  public string hfwMoreInfoUrl { get; set; }

  /// <summary>
  /// Attemps to decode the specified string value, from a script that issues responses in the JSON format provided by the PHP proxy script.
  /// </summary>
  /// <param name="response">
  /// The string response from the server which is supposedly a JSON string from the PHP proxy script.
  /// </param>
  /// <returns>
  /// A <see cref="CustomResponse"/> containing the decoded values of the JSON response, or <see langword="null"/> if the specified
  /// string could not be decoded as such.
  /// </returns>
  public static CustomResponse Decode(string response)
  {
    // The Contains checks are a cheap filter, so responses that are clearly not from the script,
    // such as a plain GitHub error, return null without a parse attempt.
    if (!response.Populated())
      return null;

    if (!response.Contains("\"hfwStatusCode\":", StringComparison.OrdinalIgnoreCase))
      return null;

    // The message and solution keys must be followed by a string value; the URL key alone only
    // needs to be present, so it may hold any value.
    if (!response.Contains("\"hfwMessage\":\"", StringComparison.OrdinalIgnoreCase))
      return null;

    if (!response.Contains("\"hfwSolution\":\"", StringComparison.OrdinalIgnoreCase))
      return null;

    if (!response.Contains("\"hfwMoreInfoUrl\"", StringComparison.OrdinalIgnoreCase))
      return null;

    // Any parse failure is swallowed and reported as null, the same result as the failed checks
    // above.
    try { return Json.Deserialize<CustomResponse>(response, new JsonParameters { UseExtensions = false }); } catch (Exception) { }
    return null;
  }
}
