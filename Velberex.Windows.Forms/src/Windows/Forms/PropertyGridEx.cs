/*
 * Shows objects in a property grid that can be switched into a read-only mode without changing the
 * objects themselves. When read-only, each selected object is replaced in the grid by a
 * ReadOnlyObjectWrapper, whose type description hands out PropertyDescriptorReadOnly descriptors.
 * Their converters are TypeConverterReadOnly, so the properties of expanded sub-objects are
 * wrapped the same way. SelectedObjectsUnwrapped keeps the caller's original objects, captured
 * whenever the selection changes from outside, and is used to restore them when read-only mode is
 * turned off. The ignoreChange flag lets UpdateControl assign wrapped or restored objects without
 * that assignment being recorded as a new selection.
 */
namespace Velberex.Windows.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

/// <summary>Displays the properties of an object in a visual property grid.</summary>
[ToolboxBitmap(typeof(PropertyGridEx), "ToolboxBitmaps." + nameof(PropertyGridEx) + ".png")]
public class PropertyGridEx : PropertyGrid
{
  private bool memberIsReadOnly;
  private bool ignoreChange; // used as a flag to prevent property SelectedObjects to be set twice

  /// <summary>
  /// Gets the current <see cref="PropertyGrid.SelectedObject">selected object.</see>
  /// </summary>
  [Browsable(false)]
  public object UnwrappedSelectedObject
  {
    get
    {
      // In read-only mode SelectedObject is a wrapper, so the first original object is returned
      // instead, or null when nothing is selected.
      if (memberIsReadOnly)
      {
        if (SelectedObjectsUnwrapped != null && SelectedObjectsUnwrapped.Count > 0)
          return SelectedObjectsUnwrapped[0];

        return null;
      }

      return SelectedObject;
    }
  }

  /// <summary>
  /// Gets an array of objects for which this <see cref="PropertyGridEx"/> is currently displaying properties.
  /// </summary>
  [Browsable(false)]
  public System.Collections.ObjectModel.ReadOnlyCollection<object> SelectedObjectsUnwrapped { get; private set; }

  /// <summary>
  /// Gets or sets whether or not the property grid is in read only mode.
  /// </summary>
  [Category(nameof(CategoryAttribute.Appearance))]
  [DefaultValue(false)]
  [Description("Whether or not the property grid is in read only mode.")]
  public bool IsReadOnly
  {
    get => memberIsReadOnly;
    set
    {
      memberIsReadOnly = value;
      UpdateControl();
    }
  }

  /// <summary>
  /// Raises the <see cref="PropertyGrid.SelectedObjectsChanged"/> event.
  /// </summary>
  /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
  protected override void OnSelectedObjectsChanged(EventArgs e)
  {
    // Assignments made by UpdateControl land here. Returning early keeps SelectedObjectsUnwrapped
    // holding the originals rather than the wrappers, and it also skips raising the event for
    // those internal assignments.
    if (ignoreChange)
      return;

    base.OnSelectedObjectsChanged(e);

    // Snapshot of the caller's objects, taken before UpdateControl may replace the grid's
    // selection with wrappers.
    SelectedObjectsUnwrapped = new System.Collections.ObjectModel.ReadOnlyCollection<object>(SelectedObjects);

    UpdateControl();
  }

  /// <summary>
  /// Does nothing until a selection has been made, so setting IsReadOnly first only stores the
  /// flag, and the wrapping happens on the first selection change.
  /// </summary>
  private void UpdateControl()
  {
    if (SelectedObjectsUnwrapped != null)
    {
      ignoreChange = true;

      // Wraps whatever the grid currently shows, one wrapper per object and in the same order.
      if (memberIsReadOnly)
      {
        var lstObjects = new List<object>();

        foreach (var tempObj in SelectedObjects)
          lstObjects.Add(new ReadOnlyObjectWrapper(tempObj));

        SelectedObjects = lstObjects.ToArray();
      }
      else if (SelectedObjectsUnwrapped != null)
      {
        // Rebuilds the array from the saved originals, putting them back in the grid in place of
        // any wrappers.
        var lstObjects = new List<object>();

        foreach (var tempObj in SelectedObjectsUnwrapped)
          lstObjects.Add(tempObj);

        SelectedObjects = lstObjects.ToArray();
      }

      ignoreChange = false;
    }
  }
}
/// <summary>
/// Stands in for an object's own converter. Every member forwards to the stored converter except
/// GetProperties, which turns each child descriptor into a read-only one, so expanded sub-objects
/// are shown as read-only too.
/// </summary>
internal class TypeConverterReadOnly : TypeConverter
{
  private TypeConverter converter; // store the original converter

  public TypeConverterReadOnly(TypeConverter converter)
  {
    this.converter = converter;
  }

  public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
  {
    var oldCollection = converter.GetProperties(context, value, attributes);
    var lstDescriptors = new List<PropertyDescriptor>();

    foreach (PropertyDescriptor tempDescriptor in oldCollection)
      lstDescriptors.Add(new PropertyDescriptorReadOnly(tempDescriptor));

    return new System.ComponentModel.PropertyDescriptorCollection(lstDescriptors.ToArray());
  }

  public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
  {
    return converter.GetCreateInstanceSupported(context);
  }

  public override bool GetPropertiesSupported(ITypeDescriptorContext context)
  {
    return converter.GetPropertiesSupported(context);
  }

  public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
  {
    return converter.GetStandardValues(context);
  }

  public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
  {
    return converter.GetStandardValuesExclusive(context);
  }

  public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
  {
    return converter.GetStandardValuesSupported(context);
  }

  public override bool IsValid(ITypeDescriptorContext context, object value)
  {
    return converter.IsValid(context, value);
  }

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
  {
    return converter.CanConvertFrom(context, sourceType);
  }

  public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
  {
    return converter.CanConvertTo(context, destinationType);
  }

  public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
  {
    return converter.ConvertFrom(context, culture, value);
  }

  public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
  {
    return converter.ConvertTo(context, culture, value, destinationType);
  }

  public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
  {
    return converter.CreateInstance(context, propertyValues);
  }
}
internal class PropertyDescriptorReadOnly : PropertyDescriptor
{
  private UITypeEditor editor; // no editing of the property value
  private PropertyDescriptor propertyDescriptor;
  private TypeConverterReadOnly typeConverter;

  /// <summary>
  /// The base constructor copies the wrapped descriptor's name and attributes, so the grid lists
  /// the property under its usual name and category.
  /// </summary>
  public PropertyDescriptorReadOnly(PropertyDescriptor propertyDescriptor)
    : base(propertyDescriptor)
  {
    // A plain UITypeEditor reports no edit style, so the grid offers no drop-down or dialog button
    // for the value.
    editor = new UITypeEditor();
    this.propertyDescriptor = propertyDescriptor;
    typeConverter = new TypeConverterReadOnly(propertyDescriptor.Converter);
  }

  /// <summary>
  /// The grid reads this flag to show the value as not editable.
  /// </summary>
  public override bool IsReadOnly => true;

  public override object GetEditor(Type editorBaseType)
  {
    return editor;
  }

  public override bool CanResetValue(object component)
  {
    return propertyDescriptor.CanResetValue(component);
  }

  public override Type ComponentType => propertyDescriptor.ComponentType;

  /// <summary>
  /// Wrapping the converter carries the read-only rule down into nested properties when the grid
  /// expands them.
  /// </summary>
  public override TypeConverter Converter => typeConverter;

  public override object GetValue(object component)
  {
    return propertyDescriptor.GetValue(component);
  }

  public override Type PropertyType => propertyDescriptor.PropertyType;

  public override void ResetValue(object component)
  {
    propertyDescriptor.ResetValue(component);
  }

  public override void SetValue(object component, object value)
  {
    propertyDescriptor.SetValue(component, value);
  }

  public override bool ShouldSerializeValue(object component)
  {
    return propertyDescriptor.ShouldSerializeValue(component);
  }
}
/// <summary>
/// Presents one object to the grid under its own type description. Everything is forwarded to the
/// backing object except the converter and the attribute-filtered property list, which are swapped
/// for read-only versions.
/// </summary>
internal class ReadOnlyObjectWrapper : ICustomTypeDescriptor
{
  private object backingObject;
  private TypeConverterReadOnly typeConverter;

  public ReadOnlyObjectWrapper(object backingObject)
  {
    // The converter is looked up from the object itself, so whatever converter applies to it is
    // kept and only wrapped.
    var oldConverter = TypeDescriptor.GetConverter(backingObject);
    typeConverter = new TypeConverterReadOnly(oldConverter);

    this.backingObject = backingObject;
  }

  public System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
  {
    var oldCollection = TypeDescriptor.GetProperties(backingObject, attributes);
    var lstDescriptors = new List<PropertyDescriptor>();

    foreach (PropertyDescriptor tempDescriptor in oldCollection)
      lstDescriptors.Add(new PropertyDescriptorReadOnly(tempDescriptor));

    return new System.ComponentModel.PropertyDescriptorCollection(lstDescriptors.ToArray());
  }

  public string GetClassName()
  {
    return TypeDescriptor.GetClassName(backingObject);
  }

  public string GetComponentName()
  {
    return TypeDescriptor.GetComponentName(backingObject);
  }

  public System.ComponentModel.AttributeCollection GetAttributes()
  {
    return TypeDescriptor.GetAttributes(backingObject);
  }

  public TypeConverter GetConverter()
  {
    return typeConverter;
  }

  /// <summary>
  /// Descriptors receive the backing object as their component, so GetValue reads from the real
  /// object rather than from this wrapper.
  /// </summary>
  public object GetPropertyOwner(PropertyDescriptor descriptor)
  {
    return backingObject;
  }

  public PropertyDescriptor GetDefaultProperty()
  {
    return TypeDescriptor.GetDefaultProperty(backingObject);
  }

  public EventDescriptor GetDefaultEvent()
  {
    return TypeDescriptor.GetDefaultEvent(backingObject);
  }

  public EventDescriptorCollection GetEvents()
  {
    return TypeDescriptor.GetEvents(backingObject);
  }

  public object GetEditor(Type editorBaseType)
  {
    return TypeDescriptor.GetEditor(backingObject, editorBaseType);
  }

  public EventDescriptorCollection GetEvents(Attribute[] attributes)
  {
    return TypeDescriptor.GetEvents(backingObject, attributes);
  }

  /// <summary>
  /// Unlike the overload that takes attributes, this returns the backing object's descriptors as
  /// they are, without read-only wrapping.
  /// </summary>
  public System.ComponentModel.PropertyDescriptorCollection GetProperties()
  {
    return TypeDescriptor.GetProperties(backingObject);
  }
}
