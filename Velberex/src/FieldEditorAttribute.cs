/*
 * Attribute naming an editor type for a type or member, given either as a Type or as a string
 * resolved lazily when FieldEditorType is first read; a successful lookup is cached in the backing
 * field.
 */
using System.Reflection;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class FieldEditorAttribute : Attribute
    {
        private Type _FieldEditorType;


        public FieldEditorAttribute(Type fieldEditorType)
        {
            this.FieldEditorType = fieldEditorType;
        }

        public FieldEditorAttribute(string fieldEditorTypeName)
        {
            this.FieldEditorTypeName = fieldEditorTypeName;
        }

        public Type FieldEditorType
        {
            get
            {
                // The string must be an assembly name, a comma, then a full type name: "Tools,
                // Tools.ColorEditor" loads Tools and looks up Tools.ColorEditor in it. Without a
                // comma, parts[1] throws IndexOutOfRangeException.
                if (_FieldEditorType == null)
                {
                    var parts = FieldEditorTypeName.Split(',');
                    var assemblyName = parts[0].Trim();
                    var typeName = parts[1].Trim();
                    var assembly = Assembly.Load(assemblyName);
                    if (assembly != null)
                    {
                        _FieldEditorType = assembly.GetType(typeName);
                    }
                }
                return _FieldEditorType;
            }
            set
            {
                _FieldEditorType = value;
            }
        }

        public string FieldEditorTypeName
        {
            get; set;
        }
    }
}
