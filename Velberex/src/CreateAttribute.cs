using System;

namespace Velberex;

/// <summary>When decorated on a property or field, the corresponding directory will be created during application initialisation.</summary>
/// <seealso cref="Paths.Initialize"/>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class CreateAttribute: Attribute
{}
