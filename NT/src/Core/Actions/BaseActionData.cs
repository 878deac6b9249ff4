using NT.Core.Events;

namespace NT.Core.Actions;

/// <summary>Provides events triggering for the Action system.</summary>
public class BaseActionData
{
    #region Constructor(s)

    /// <summary>A new instance of BaseActionData.</summary>
    /// <param name="baseEvent">The BaseEvent that was raised, and is responsible for triggering the Action(s).</param>
    /// <param name="eventArgs">The BaseEventArgs argument for the EventTriggered event.</param>
    public BaseActionData(BaseEvent baseEvent, EventTriggeredArgs eventArgs)
    {
        BaseEvent = baseEvent;
        EventArgs = eventArgs;
    }

    /// <summary>
    /// Used for a manual run; there is no triggering event, so BaseEvent and EventArgs stay null.
    /// </summary>
    public BaseActionData(BaseAction action)
    {
        // Holds exactly the one action being run by the user.
        Actions = new() { action };
        UserInvoked = true;
    }

    #endregion

    #region Properties

    public BaseEvent? BaseEvent { get; }
    public EventTriggeredArgs? EventArgs { get; }
    public bool UserInvoked { get; }
    public List<BaseAction>? Actions { get; }

    #endregion
}
