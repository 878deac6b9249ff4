namespace Velberex;

/// <summary>
/// The name and description of an easing function, with its <see cref="Velberex.Easing"/> value and its float and double functions.
/// </summary>
public class EasingInfo
{
    public EasingInfo(string name, string description, Easing easing, EasingF functionF, EasingD functionD)
    {
        Name = name;
        Description = description;
        Easing = easing;
        FunctionF = functionF;
        FunctionD = functionD;
    }

    public string Name { get; }

    public string Description { get; }

    public Easing Easing { get; }

    public EasingF FunctionF { get; }

    public EasingD FunctionD { get; }
}
