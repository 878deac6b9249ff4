/*
 * Attribute that stores one integer sort position for a property or field, 0 when the argument is
 * omitted.
 */
using System;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute(int sortOrder = 0)
        {
            this.SortOrder = sortOrder;
        }
        public int SortOrder { get; set; }
    }
}
