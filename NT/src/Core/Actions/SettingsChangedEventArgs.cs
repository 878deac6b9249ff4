namespace NT.Core.Actions;

/// <summary>Provides data for the SettingsChanged event of BaseActionSettings objects.</summary>
public class SettingsChangedEventArgs : EventArgs
{
    public SettingsChangedEventArgs(BaseAction? parent)
    {
        BaseAction = parent;
    }

    #region Properties

    public BaseAction? BaseAction { get; }

    #endregion
}
