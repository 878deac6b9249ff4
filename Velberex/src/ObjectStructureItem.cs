using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Velberex
{
    /// An item within the object structure
    public class ObjectStructureItem
    {
        #region Constructor

        #endregion

        #region Public Properties

        /// The property represented (if applicable)
        public PropertyInfo Property;

        /// The field represented (if applicable)
        public FieldInfo Field;

        /// The name of the property or field
        public string Name;

        /// The display name
        public string DisplayName;

        /// Whether or not this is a password field
        public bool IsPassword;

        /// Minimum value of a number
        public decimal MinValue;

        /// Mazimum value of a number
        public decimal MaxValue = Int32.MaxValue;

        /// The mapped type
        public ObjectStructureItemType MappedType;

        /// Whether or not this should be enabled
        public bool Enabled = true;

        /// The sort order of this item within its group
        public int SortOrder;

        /// Whether or not this item represents a flags enumeration
        public bool IsFlags;
        
        /// Whether or not this item represents a character
        public bool IsChar;

        /// Whether or not this item represents a string array
        public bool IsStringArray;

        /// True if collections will expand to fill space
        public bool IsSpringy;

        /// Whether or not this represents a field that will be focused
        /// when the dialog is shown.
        public bool Focused;

        /// Multiline
        public MultilineAttribute Multiline;

        /// Length range
        public LengthRangeAttribute LengthRange;

        /// Collection column - formatting that collections editors will use in details view
        public CollectionColumnAttribute CollectionColumn;

        /// Collection editor settings
        public CollectionEditorSettingsAttribute CollectionEditorSettings;

        /// Column formatter
        public ColumnFormatterAttribute ColumnFormatter;

        /// Numeric range
        public NumericRangeAttribute NumericRange;

        /// Invalid characters
        public InvalidCharactersAttribute InvalidCharacters;

        /// Editor width
        public EditorWidthAttribute EditorWidth;

        /// Editor height
        public EditorHeightAttribute EditorHeight;

        /// The date range.
        public DateRangeAttribute DateRange;

        /// Additional information
        public AdditionalInformationAttribute AdditionalInformation;

        /// The tool tip text.
        public ToolTipAttribute ToolTip;

        /// The control that shows additional information
        public IDisposable AdditionalInformationControl;

        /// The custom editor (if the mapped type is custom)
        public FieldEditorAttribute FieldEditor;

        /// The accelerator key to jump into the property
        public AcceleratorAttribute Accelerator;

        public FieldValidatorAttribute FieldValidator;

        public DropDownAttribute DropDown;

        /// Presets
        public List<PresetAttribute> Presets { get; set; } = new List<PresetAttribute>();

        /// The category
        public string Category = "default";

        /// The tab
        public string Tab = "General";

        /// The current value
        public object Value;

        /// The value before editing
        public object ValueBeforeEdit;

        /// The original value
        public object OriginalValue;

        /// Variable to determine if currently being edited
        public bool Editing = false;


        public List<string> DropDownOptions = new List<string>();

        /// The control being used to edit the item
        public IDisposable EditControl;

        /// The label being used
        public IDisposable LabelControl;

        /// User provided - use to implement clean up
        public Action<IDisposable> CleanUp;

        #endregion

        /// <summary>
        /// Declared type of the represented member; IsProperty decides whether Property or Field
        /// must be set.
        /// </summary>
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
        /// Runs the user clean-up once on the edit control, then drops control references without
        /// disposing them.
        /// </summary>
        public void Destroy()
        {
            if (CleanUp != null && EditControl != null)
            {
                CleanUp(EditControl);
                // Cleared so a second Destroy does not run the clean-up again.
                CleanUp = null;
            }

            if (EditControl != null)
            {
                EditControl = null;
            }

            if (LabelControl != null)
            {
                LabelControl = null;
            }

            if (AdditionalInformationControl != null)
            {
                AdditionalInformationControl = null;
            }
        }

        /// <summary>
        /// Selects which of Property or Field GetVariableType reads; defaults to property.
        /// </summary>
        public bool IsProperty = true;
    }
}
