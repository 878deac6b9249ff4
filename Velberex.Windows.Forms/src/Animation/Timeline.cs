/*
 * Declares a class with only a public parameterless constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Animation;

public class Timeline
{
    public Timeline()
    {
    }
}
