namespace System.Diagnostics;

/// <summary>
/// Leaves the marked method out of stack traces (.NET 6+; PolySharp can't emit it here because a referenced package holds an internal copy).
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Struct, Inherited = false)]
internal sealed class StackTraceHiddenAttribute : Attribute
{
}
