namespace Velberex
{
  /// <summary>
  /// Information about which machine/user is using the program.
  /// </summary>
  public class User : FrameworkSubObject
  {
    /// <summary>
    /// Gets the anonymous user identifier.
    /// </summary>
    public string? UserIdentifier { get; }
    /// <summary>
    /// Gets the anonymous machine identifier.
    /// </summary>
    public string? MachineIdentifier { get; }

    /// <summary>
    /// Both identifiers are hashes of the names, never the raw names. The same user or machine name
    /// always gives the same identifier across runs.
    /// </summary>
    public User()
    {
      UserIdentifier = Cryptography.Hash(Environment.UserName, HashAlgorithm.SHA256);
      MachineIdentifier = Cryptography.Hash(Environment.MachineName, HashAlgorithm.SHA256);
    }
  }
}
