using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Event data for a field edit; all four values are set once in the constructor and are
	/// read-only afterwards. The property info and values are typed as object, so handlers must
	/// cast them.
	/// </summary>
	public class ObjectEditorControlFieldChangedEventArgs : EventArgs
	{
		public ObjectEditorControlFieldChangedEventArgs(object fieldPropertyInfo, object selectedObject, object oldValue, object newValue)
		{
			FieldPropertyInfo = fieldPropertyInfo;
			NewValue = newValue;
			OldValue = oldValue;
			SelectedObject = selectedObject;
		}
		/// <summary>
		/// Gets the property info object
		/// </summary>
		public object FieldPropertyInfo { get; }
		/// <summary>
		/// Gets the object instance the field belongs to
		/// </summary>
		public object SelectedObject { get; }
		/// <summary>
		/// Gets the original field value
		/// </summary>
		public object OldValue { get; }
		/// <summary>
		/// Gets the new field value
		/// </summary>
		public object NewValue { get; }
	}
}
