/*
 * Class-level attribute that holds three alphabetical-sort flags; by default fields are not sorted
 * alphabetically, while categories and tabs are.
 */
using System;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SortOptionsAttribute : Attribute
    {
        /// <summary>
        /// The parameters run fields, categories, tabs while the body assigns categories first; the
        /// order does not matter because each flag is stored independently.
        /// </summary>
        public SortOptionsAttribute(bool sortFieldsAlphabetically = false, bool sortCategoriesAlphabetically = true, bool sortTabsAlphabetically = true) 
        {
            this.SortCategoriesAlphabetically = sortCategoriesAlphabetically;
            this.SortFieldsAlphabetically = sortFieldsAlphabetically;
            this.SortTabsAlphabetically = sortTabsAlphabetically;
        }

        public bool SortFieldsAlphabetically
        {
            get;
            set;
        }
        public bool SortCategoriesAlphabetically
        {
            get;
            set;
        }

        public bool SortTabsAlphabetically
        {
            get;
            set;
        }
    }
}
