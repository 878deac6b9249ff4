using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velberex
{
    /// <summary>
    /// Wraps a member's custom attributes, including inherited ones, so the grid can query them by
    /// type.
    /// </summary>
    public class AttributesHelperCollection
    {
        /// <summary>
        /// Represents the custom attributes of the property that is being displayed in the grid.
        /// </summary>
        public object[] Attributes;

        public AttributesHelperCollection(PropertyInfo property)
        {
            Attributes = property.GetCustomAttributes(true);
        }

        public AttributesHelperCollection(FieldInfo field)
        {
            Attributes = field.GetCustomAttributes(true);
        }

        public AttributesHelperCollection(object[] attributes)
        {
            Attributes = attributes;
        }

        /// <summary>
        /// Returns a list of all attributes that are of type T.
        /// </summary>
        public List<T> GetAttributes<T>() where T : Attribute
        {
            List<T> attributes = new List<T>();

            // Attributes may be null when built from the array constructor; this returns an empty
            // list.
            if (Attributes != null)
            {
                foreach (object attribute in Attributes)
                {
                    if (attribute is T)
                    {
                        attributes.Add(attribute as T);
                    }
                }
            }

            return attributes;
        }

        /// <summary>
        /// Returns the first attribute of type T, or null if one wasn't found.
        /// </summary>
        public T GetFirstAttribute<T>() where T : Attribute
        {
            List<T> attributes = GetAttributes<T>();
            if (attributes.Count > 0)
            {
                return attributes[0];
            }

            // With several matches, which one comes first follows the order reflection returned.
            return null;
        }
    }
}
