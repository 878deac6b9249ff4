namespace Velberex;

/// <summary>
/// Event arguments for a change in the render style of the application.
/// </summary>
public class RenderStyleChangedEventArgs : EventArgs
{
	#region *** Constructors ***

	/// <summary>
	/// Creates a new instance of the RenderStyleChangedEventArgs class that details the new render style.
	/// </summary>
	/// <param name="oldStyle"></param>
	/// <param name="newStyle"></param>
	public RenderStyleChangedEventArgs(RenderStyle oldStyle, RenderStyle newStyle)
	{
		// Both styles are captured at construction so handlers can compare them.
		OldStyle = oldStyle;
		NewStyle = newStyle;
	}

	#endregion

	#region *** Properties ***

	/// <summary>
	/// init-only, so handlers cannot change the values.
	/// </summary>
	public RenderStyle OldStyle { get; init; }
	public RenderStyle NewStyle { get; init; }

	#endregion
}
