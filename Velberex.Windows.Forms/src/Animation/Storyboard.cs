/*
 * Holds a settable list of animations that share the target type T.
 */
namespace Velberex.Animation;

public class Storyboard<T>
{
    public Storyboard()
    {
    }

    public List<BaseAnimation<T>> Animations { get; set; }

    public void Update()
    {
    }
}
