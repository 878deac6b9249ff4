using System.ComponentModel;
using System.Runtime;

namespace Velberex;

/// <summary>
/// Priority 0 is the lowest value among the subobjects shown here (Statistics 400, Plugins 1000).
/// The profile root has to be set before any JIT compilation happens.
/// </summary>
public class Pgo : FrameworkSubObject {
	public override int InitializationPriority => 0;

	public override int ShutdownPriority => 800;

	/// <summary>Profile-guided code optimisation profile name that's used for framework speedups. If no profile is found for this name, or it's left empty/null, the feature will be disabled. Default: "Default".</summary>
	[DefaultValue("Default")]
	public string ProfileName { get; set; } = "Default";

	public bool IsEnabled => !string.IsNullOrEmpty( ProfileName );

	/// <summary>
	/// Example: ProfileName "Default" gives DataDirectory + "Default.pgo". Its directory becomes
	/// the profile root and its name becomes the profile.
	/// </summary>
	public FileRef ProfileFile => Framework.Paths.DataDirectory + ProfileName + ".pgo";

	public override bool Initialize() {
		// PGO disabled?
		if( !IsEnabled || Framework.Instance.InitializationOptions.HasFlag( InitializationOptions.SelfContained ) || ProfileFile.IsEmpty || !ProfileName.Populated() )
			return true;

		/* From MSDN:
		 * "Call ProfileOptimization.SetProfileRoot before JIT occurs. This method will ignore any
		 * attempts to set the profile folder after code has been compiled."
		 * So the Pgo subobject needs a higher InitializationPriority than any other subobject. */
		ProfileOptimization.SetProfileRoot( ProfileFile.Directory );
		// Must come after SetProfileRoot, because StartProfile writes into that root.
		ProfileOptimization.StartProfile( ProfileFile.Name );

		return true;
	}
}
