/*
 * Marks a Paths property whose file or directory Paths.Shutdown deletes.
 */
using System;

namespace Velberex;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class TemporaryAttribute: Attribute
{}
