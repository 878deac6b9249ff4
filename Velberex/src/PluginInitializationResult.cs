using System.Diagnostics;

namespace Velberex;

[DebuggerDisplay( "Success: {Success}, ErrorMessage: {ErrorMessage}" )]
public class PluginInitializationResult {
	/// <summary>
	/// One shared instance serves every success. That is possible because its properties are
	/// init-only.
	/// </summary>
	static readonly PluginInitializationResult successResult = new();

	public static PluginInitializationResult SuccessResult => successResult;

	/// <summary>
	/// Always gives Success false with the given message.
	/// </summary>
	public static PluginInitializationResult FailedResult( string error ) {
		return new PluginInitializationResult( error );
	}

	/// <summary>If successful, create an instance with only success == true.</summary>
	public PluginInitializationResult() {
		Success = true;
	}

	/// <summary>If failed, create an instance by passing your reasons and setting success = false.</summary>
	public PluginInitializationResult( string errorMessage ) {
		ErrorMessage = errorMessage;
		Success = false;
	}

	public bool Success { get; init; }

	public string? ErrorMessage { get; init; }
}
