using System.Collections;

namespace Velberex
{
    /// <summary>
    /// Abstract base class for field validators.
    /// To use, inherit this class and add your customized validate function.
    /// Add the validator to a class property or field with the FieldValidatorAttribute attribute.
    /// </summary>
    public abstract class FieldValidator
    {
        /// <summary>
        /// Return null when the value passes, otherwise error text; propertyField is a PropertyInfo
        /// or FieldInfo, and the list may hold every collection item, for duplicate checks.
        /// </summary>
        public abstract string Validate(object propertyField, object selectedObject, object oldValue, object newValue, IList allCllectionItems);
    }
}
