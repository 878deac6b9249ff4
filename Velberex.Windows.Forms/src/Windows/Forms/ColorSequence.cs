/*
 * Holds a start, end and current color for one animation, tied to the AnimationSequence given at
 * construction.
 */
namespace Velberex.Windows.Forms;

public class ColorSequence
{
    public ColorSequence(AnimationSequence parent)
    {
        Parent = parent;
    }

    public AnimationSequence Parent { get; init; }
    public Color StartColor { get; set; }
    public Color EndColor { get; set; }
    public Color CurrentColor { get; set; }
}
