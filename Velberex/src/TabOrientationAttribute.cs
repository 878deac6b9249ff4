namespace Velberex
{
    /// <summary>
    /// Used on classes to specify the orientation of the names of tabs
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class TabOrientationAttribute : Attribute
    {
        /// <summary>
        /// Applies to classes only, one per class.
        /// </summary>
        public TabOrientationAttribute(TabOrientation orientation)
        {
            Orientation = orientation;
        }

        public TabOrientation Orientation
        {
            get;
            set;
        }
    }
}
