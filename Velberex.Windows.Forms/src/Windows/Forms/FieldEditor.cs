using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// The base of the editors that an <see cref="ObjectEditorControl"/> hosts for a field or property
/// of the edited object. The object editor fills the member fields before the editor loads, and
/// writes the value back when <see cref="EditorValueChanged"/> is raised.
/// </summary>
[ToolboxItem(false)]
public class FieldEditor : UserControl
{
    /// <summary>
    /// The value being edited.
    /// </summary>
    protected internal object memberEditorValue;

    /// <summary>
    /// The object that holds the edited field or property.
    /// </summary>
    protected internal object memberEditorObject;

    /// <summary>
    /// The edited member: a FieldInfo or a PropertyInfo.
    /// </summary>
    protected internal object memberEditorPropertyField;

    private ObjectStructureItem memberEditorObjectStructureItem;

    /// <summary>
    /// Raised when the editor changes <see cref="EditorValue"/>.
    /// </summary>
    public event EventHandler EditorValueChanged;

    protected virtual void OnEditorValueChanged()
    {
        EditorValueChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The value being edited; setting it raises <see cref="EditorValueChanged"/>.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object EditorValue
    {
        get => memberEditorValue;
        set
        {
            memberEditorValue = value;
            OnEditorValueChanged();
        }
    }

    /// <summary>
    /// The object that holds the edited field or property.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object EditorObject => memberEditorObject;

    /// <summary>
    /// The edited member: a FieldInfo or a PropertyInfo.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object EditorPropertyField => memberEditorPropertyField;

    /// <summary>
    /// The type of the edited field or property.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Type EditorFieldType => memberEditorPropertyField is FieldInfo fieldInfo ? fieldInfo.FieldType : ((PropertyInfo)memberEditorPropertyField).PropertyType;

    /// <summary>
    /// The structure item describing the edited member.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ObjectStructureItem EditorObjectStructureItem
    {
        get => memberEditorObjectStructureItem;
        set
        {
            memberEditorObjectStructureItem = value;
            OnEditorObjectStructureItemChanged();
        }
    }

    protected virtual void OnEditorObjectStructureItemChanged()
    {
    }

    /// <summary>
    /// The height the editor needs; 0 or less keeps its designed height.
    /// </summary>
    public virtual int RequestCustomHeight()
    {
        return 0;
    }
}
