/*
 * Class-level attribute, repeatable once per tab, that stores a tab name with an optional sort
 * order, an image reference and a visibility rule given as a property name and value; it only
 * holds these settings.
 */
namespace Velberex
{

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TabOptionsAttribute : Attribute
    {
        //Tab name and order.
        public TabOptionsAttribute(string tabName, int sortOrder = 0)
        {
            // TabImageRef, VisibilityProperty and VisibilityPropertyValue stay null and
            // VisibilityTabInsertIndex stays 0 with this constructor.
            SortOrder = sortOrder;
            TabName = tabName;
        }

        //Tab name and image
        public TabOptionsAttribute(string tabName, string tabImageRef)
        {
            // SortOrder and VisibilityTabInsertIndex stay 0, not -1, since the -1 default exists
            // only on the third constructor's parameter.
            TabName = tabName;
            TabImageRef = tabImageRef;
        }

        //Tab name, order and visibility.
        public TabOptionsAttribute(string tabName, int sortOrder, string visibilityProperty, string visibilityPropertyValue, int visibilityTabInsertIndex = -1, string tabImageRef = null)
        {
            SortOrder = sortOrder;
            TabName = tabName;
            VisibilityProperty = visibilityProperty;
            VisibilityPropertyValue = visibilityPropertyValue;
            VisibilityTabInsertIndex = visibilityTabInsertIndex;
            TabImageRef = tabImageRef;
        }
        public string TabName
        {
            get;
            set;
        }

        public string TabImageRef
        {
            get;
            set;
        }

        public int SortOrder
        {
            get;
            set;
        }

        public string VisibilityProperty
        {
            get;
            set;
        }

        public string VisibilityPropertyValue
        {
            get;
            set;
        }

        public int VisibilityTabInsertIndex
        {
            get;
            set;
        }
    }
}
