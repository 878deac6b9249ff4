using System;
using System.Windows.Forms;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class AcceleratorAttribute : Attribute
    {
        public AcceleratorAttribute(char accelerator)
        {
            Accelerator = accelerator;
        }

        /// <summary>
        /// The accelerator letter to use. This will be case insensitive always.
        /// </summary>
        public char Accelerator { get; set; }

        /// <summary>
        /// Inserts '&amp;' before the first case-insensitive match so WinForms underlines that
        /// letter; a label without the letter comes back unchanged. For "Name" with 'm' the result
        /// is "Na&amp;me".
        /// </summary>
        public string ApplyAccelerator(string label)
        {
            if (string.IsNullOrWhiteSpace(label) || Accelerator == '\0')
            {
                return label;
            }

            string text = label.ToLower();

            char accelerator = Accelerator.ToString().ToLower()[0];

            int firstAcceleratorIndex = text.IndexOf(accelerator);
            if (firstAcceleratorIndex > -1)
            {
                // Slices the original label with an index found in the lowercased copy, so casing
                // is kept; this assumes lowercasing kept the length.
                string start = label.Substring(0, firstAcceleratorIndex);
                string end = label.Substring(firstAcceleratorIndex);
                return start + "&" + end;
            }

            return label;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class AdditionalInformationAttribute : Attribute
    {
        public AdditionalInformationAttribute(string information, AdditionalInformationLocation location = AdditionalInformationLocation.Below, int height = 0, bool italic = false, AdditionalInformationColor textColor = AdditionalInformationColor.SystemText)
        {
            Information = information;
            Height = height;
            Location = location;
            Italic = italic;
            TextColor = textColor;
        }

        /// <summary>
        /// The information to display
        /// </summary>
        public string Information { get; set; }

        /// <summary>
        /// The location to display additional information for a property/field, relatively to the label
        /// </summary>
        public AdditionalInformationLocation Location { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Italic font?
        /// </summary>
        public bool Italic { get; set; }

        /// <summary>
        /// The color of the text
        /// </summary>
        public AdditionalInformationColor TextColor { get; set; }
    }

    /// <summary>
    /// AllowMultiple lets a class and its bases each set options for different categories.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CategoryOptionsAttribute : Attribute
    {
        /// <summary>
        /// Determines if the group box should be displayed or not.
        /// </summary>
        public bool ShowGroupBox { get; set; } = true;

        public CategoryOptionsAttribute(string category, bool showGroupBox = true, int sortOrder = 0)
        {
            ShowGroupBox = showGroupBox;
            SortOrder = sortOrder;
            Category = category;
        }

        /// <summary>
        /// The category to apply to the class. 
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Defines the sort order. If a class inherits from another, the highest value will be used, otherwise this value will be used.
        /// </summary>
        public int SortOrder { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CollectionColumnAttribute : Attribute
    {
        public CollectionColumnAttribute()
        {
        }

        public CollectionColumnAttribute(int width, int sortOrder, string name)
        {
            Name = name;
            Width = width;
            SortOrder = sortOrder;
        }

        public CollectionColumnAttribute(int width, int sortOrder, string name, SortDataType sortDataType)
        {
            Name = name;
            Width = width;
            SortDataType = sortDataType;
            SortOrder = sortOrder;
        }

        public CollectionColumnAttribute(int width, int sortOrder)
        {
            Width = width;
            SortOrder = sortOrder;
        }

        /// <summary>
        /// Override for the name of the column.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 150 is the width used when only the parameterless constructor is used.
        /// </summary>
        public int Width { get; set; } = 150;

        public int SortOrder { get; set; }

        public SortDataType SortDataType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CollectionEditorSettingsAttribute : Attribute
    {
        public CollectionEditorSettingsAttribute()
        {
        }

        public CollectionEditorSettingsAttribute(bool editInline, string titleText, int panelWidth, bool panelFixed)
        {
            EditInline = editInline;
            EditInlineTitleText = titleText;
            EditInlinePanelWidth = panelWidth;
            EditInlinePanelFixed = panelFixed;
        }

        /// <summary>
        /// Determines if an object in the collection should be edited inline.
        /// </summary>
        public bool EditInline { get; set; }

        /// <summary>
        /// If EditInline is true, the title text to display above the object editor.
        /// </summary>
        public string EditInlineTitleText { get; set; } = "Edit Object";

        /// <summary>
        /// If EditInline is true, the width of the edit inline panel. Similar to a sidebar.
        /// </summary>
        public int EditInlinePanelWidth { get; set; } = 250;

        /// <summary>
        /// If EditInline is true, should the panel resize with the form, or be fixed and not change?
        /// (true indicates that the panel width will be fixed and not change)
        /// </summary>
        public bool EditInlinePanelFixed { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class CollectionOptionsAttribute : Attribute
    {
        /// <summary>
        /// These Set flags record whether a property was assigned explicitly, so the caller can
        /// tell a real false or default from an untouched one.
        /// </summary>
        public bool allowColumnReorderSet = false;
        public bool columnSortingOptionsSet = false;

        public CollectionOptionsAttribute()
        {
        }

        public CollectionOptionsAttribute(string defaultItemImageRef)
        {
            DefaultItemImageRef = defaultItemImageRef;
        }

        /// <summary>
        /// The default image to show if ShowImageAsColumn is true and no image was found
        /// </summary>
        public string DefaultItemImageRef { get; set; }

        private bool memberAllowColumnReorder = true;

        /// <summary>
        /// Allow reordering the columns through user input?
        /// </summary>
        public bool AllowColumnReorder
        {
            get
            {
                return memberAllowColumnReorder;
            }
            set
            {
                memberAllowColumnReorder = value;
                allowColumnReorderSet = true;
            }
        }

        /// <summary>
        /// If specified, instead of halting the loading of the collection editor control with an error of failing to interpret the set directly, the json will be deserialized into the set. 
        /// </summary>
        public string JsonFile { get; set; }

        private ColumnSortingOptions memberColumnSortingOptions = ColumnSortingOptions.NoSorting;

        /// <summary>
        /// The sorting options to provide. By default, NoSorting is acceptable, which doesn't give the user the option to automatically order objects by a given column.
        /// </summary>
        public ColumnSortingOptions ColumnSortingOptions
        {
            get
            {
                return memberColumnSortingOptions;
            }
            set
            {
                memberColumnSortingOptions = value;
                columnSortingOptionsSet = true;
            }
        }

        public bool defaultSortedColumnOrderSet = false;
        private SortOrder memberDefaultSortedColumnOrder;

        /// <summary>
        /// The default sorted column order. If not set, the layout of the property grid defines it.
        /// </summary>
        public SortOrder DefaultSortedColumnOrder
        {
            get
            { return memberDefaultSortedColumnOrder; }
            set
            {
                memberDefaultSortedColumnOrder = value;
                defaultSortedColumnOrderSet = true;
            }
        }

        public bool defaultSortedColumnIndexSet = false;
        /// <summary>
        /// Setting this to 0 explicitly still marks it as set, unlike leaving it alone.
        /// </summary>
        private int memberDefaultSortedColumnIndex = 0;

        /// <summary>
        /// The index of the default sorted column. If not set, will be 0.
        /// </summary>
        public int DefaultSortedColumnIndex
        {
            get { return memberDefaultSortedColumnIndex; }
            set
            {
                memberDefaultSortedColumnIndex = value;
                defaultSortedColumnIndexSet = true;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ColumnFormatterAttribute : Attribute
    {
        private ColumnFormatter formatter = null;

        public ColumnFormatterAttribute(Type columnFormatterType)
        {
            ColumnFormatterType = columnFormatterType;
        }

        public Type ColumnFormatterType { get; set; }

        public string Format(object item, object rootObject)
        {
            if (formatter == null)
            {
                // Created once on first use and cached per attribute instance; the type must have
                // a parameterless constructor and derive from ColumnFormatter.
                formatter = Activator.CreateInstance(ColumnFormatterType) as ColumnFormatter;
            }

            return formatter.Format(item, rootObject);
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DateRangeAttribute : Attribute
    {
        private string memberMinimumString;
        private string memberMaximumString;

        public DateRangeAttribute(string minimum, string maximum, DateTimePickerFormat format = DateTimePickerFormat.Long, string customFormat = null)
        {
            memberMaximumString = maximum;
            memberMinimumString = minimum;
            CustomFormat = customFormat;
            Format = format;
        }

        public DateTimePickerFormat Format { get; set; }

        public string CustomFormat { get; set; }

        public DateTime Minimum
        {
            get
            {
                // The literal "current", in any case, means the time at each read, so the limit
                // moves with the clock; anything else goes through DateTime.Parse with the current
                // culture and throws if it can't be parsed.
                DateTime time = DateTime.Now;
                if (memberMinimumString.ToLower() != "current")
                {
                    time = DateTime.Parse(memberMinimumString);
                }

                return time;
            }
        }

        public DateTime Maximum
        {
            get
            {
                DateTime time = DateTime.Now;
                if (memberMaximumString.ToLower() != "current")
                {
                    time = DateTime.Parse(memberMaximumString);
                }

                return time;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DiamondObjectEditorSettingsAttribute : Attribute
    {
        /// <summary>
        /// Internal setters: outside this assembly these values come only from the constructors.
        /// </summary>
        public string ButtonText { get; internal set; } = "Edit Properties...";

        public int ButtonWidth { get; internal set; } = 124;

        public DiamondObjectEditorSettingsAttribute()
        {
        }

        public DiamondObjectEditorSettingsAttribute(string buttonText, int buttonWidth)
        {
            ButtonText = buttonText;
            ButtonWidth = buttonWidth;
        }

        public DiamondObjectEditorSettingsAttribute(string buttonText, int buttonWidth, string imageRef)
        {
            ButtonText = buttonText;
            ButtonWidth = buttonWidth;
            ImageRef = imageRef;
        }

        public string ImageRef { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DisplayTextAttribute : Attribute
    {
        public DisplayTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DropDownAttribute : Attribute
    {
        public DropDownAttribute(string methodName, bool isComboBoxEditable)
        {
            IsComboBoxEditable = isComboBoxEditable;
            MethodName = methodName;
        }

        public string MethodName { get; set; }

        public bool IsComboBoxEditable { get; set; }
    }
}
