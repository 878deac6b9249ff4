/*
 * Serializable settings with a modified flag that raises IsModifiedChanged whenever it is set.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Velberex;

public class Settings : SerializableObject {
	protected override bool ForceExplicitTypes => true;

	protected override bool ForceGlobalTypeSerialization => true;

	public event EventHandler? IsModifiedChanged;

	protected virtual void OnIsModifiedChanged() {
		IsModifiedChanged?.Invoke( this, EventArgs.Empty );
	}

	[Browsable( false )]
	[DefaultValue( false )]
	[Ignore]
	[JsonIgnore]
	protected internal bool _isModified;

	/// <summary>Use this property to set the Framework-wide modified state and eventing. </summary>
	[Browsable( false )]
	[DefaultValue( false )]
	[Ignore]
	[JsonIgnore]
	public bool IsModified {
		get => _isModified;
		set {
			// The event fires on every assignment, even when the value doesn't change.
			_isModified = value;
			OnIsModifiedChanged();
		}
	}
}
