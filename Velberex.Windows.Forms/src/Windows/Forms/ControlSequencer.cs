/*
 * Creates an AnimationSequence for a control after checking that the control is usable, the update
 * action is non-null and the control has no entry yet.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Windows.Forms;

public static class ControlSequencer
{
    public static Dictionary<Control, AnimationSequence> AnimationSequences { get; } = new();

    public static AnimationSequence CreateAnimationSequence([DisallowNull] Control control, Action<AnimationSequence> animationAction)
    {
        ThrowIf.Control.IsNullOrDisposed(control);
        ThrowIf.Value.IsNull(animationAction, nameof(animationAction), "animationAction should specify the code to run for each update of the control's animation.");
        // A control already keyed in the shared AnimationSequences dictionary makes a second call
        // throw rather than build another sequence for it.
        if (AnimationSequences.ContainsKey(control))
        {
            throw new InvalidOperationException("CreateAnimationSequence should only be called once for a control.");
        }
        return new AnimationSequence(control, animationAction);
    }
}
