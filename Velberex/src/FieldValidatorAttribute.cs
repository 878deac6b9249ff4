/*
 * Attribute pairing a property or field with a FieldValidator subclass; Validate creates a fresh
 * validator on each call and hands it the member's reflection object, the value before edit and
 * the requested value.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class FieldValidatorAttribute : Attribute
    {
        public FieldValidatorAttribute(Type fieldValidatorType)
        {
            this.FieldValidatorType = fieldValidatorType;
        }

        public Type FieldValidatorType
        {
            get;
            set;
        }

        public FieldValidator GetValidator()
        {
            return (Activator.CreateInstance(FieldValidatorType) as FieldValidator);
        }

        public string Validate(ObjectStructureItem item, object selectedObject, object requestedValue, System.Collections.IList allCllectionItems)
        {
            var fv = this.GetValidator();
            // A type that is not a FieldValidator makes the as-cast yield null, so validation
            // returns null without running anything.
            if (fv == null)
            {
                return null;
            }
            var reflectionItem = item.IsProperty ? (object)item.Property : item.Field;
            return fv.Validate(reflectionItem, selectedObject, item.ValueBeforeEdit, requestedValue, allCllectionItems);
        }
    }
}
