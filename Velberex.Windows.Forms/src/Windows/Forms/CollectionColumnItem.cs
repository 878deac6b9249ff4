/*
 * Describes one column of a collection list and uses reflection to read that column's value from
 * an item, through a property, a field or the item's own text.
 */
using System.Reflection;

namespace Velberex.Windows.Forms
{
	class CollectionColumnItem
	{
		#region Fields
		public string DisplayName;
		public bool IsProperty = true;
		public int SortOrder;
		public int Width;
		public bool IsToString;

		public SortDataType SortDataType;

		public PropertyInfo Property;
		public FieldInfo Field;

		public ColumnFormatterAttribute Formatter;
		#endregion Fields

		#region Functions
		public Type GetVariableType()
		{
			if (IsProperty)
			{
				return Property.PropertyType;
			}
			else
			{
				return Field.FieldType;
			}
		}

		/// <summary>
		/// IsToString takes precedence over IsProperty, and only the member that IsProperty selects
		/// (Property or Field) needs to be set.
		/// </summary>
		public object GetValue(object item)
		{
			if (IsToString)
			{
				return item.ToString();
			}
			else if (IsProperty)
			{
				return Property.GetValue(item, null);
			}
			else
			{
				return Field.GetValue(item);
			}
		}
		#endregion Functions

	}
}
