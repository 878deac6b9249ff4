/*
 * Attribute naming the tab that a property or field belongs to; only the name string is stored,
 * with no checks.
 */
using System;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class TabAttribute : Attribute
    {
        public TabAttribute(string tabName)
        {
            TabName = tabName;
        }

        public string TabName
        {
            get;
            set;
        }
    }
}
