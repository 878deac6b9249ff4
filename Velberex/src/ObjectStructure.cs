/*
 * Builds an editor layout model from an object's public instance properties and fields by
 * reflection. FromObject creates the instance with an optional type-name lookup for custom
 * editors, then calls PopulateFromObject. PopulateFromObject clears any earlier layout, reads
 * class-level attributes into the option properties, and turns each member into an
 * ObjectStructureItem. For each item, ExtrapolateType maps the member's type to an
 * ObjectStructureItemType. ReadAttributes then applies the member's attributes and can drop the
 * member. AddItem files the item into a tab, and the tab files it into a category group. Sort then
 * orders tabs and passes ordering flags down to each tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace Velberex
{
    /// Produces a structure based on an object
    public class ObjectStructure
    {
        #region Constructor

        /// <summary>
        /// With this constructor fieldEditorLocator stays null, so types missing from the fixed
        /// table get no custom editor. Tabs and TabsList stay null until the structure is
        /// populated.
        /// </summary>
        public ObjectStructure()
        {
        }

        /// <summary>
        /// The locator receives a type's full name and returns an editor attribute, or null when it
        /// has none.
        /// </summary>
        internal ObjectStructure(Func<string, FieldEditorAttribute> fieldEditorLocator)
        {
            this.fieldEditorLocator = fieldEditorLocator;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Tabs and TabsList hold the same tab objects. The dictionary gives lookup by name while
        /// items are filed. The list carries display order once Sort has run.
        /// </summary>
        public Dictionary<string, ObjectStructureTab> Tabs { get; set; }
        public List<ObjectStructureTab> TabsList { get; set; }

        /// <summary>
        /// These are read from the selected object's class attributes and are null when the
        /// attribute is absent. TabOrientation is the exception: it falls back to a horizontal
        /// default.
        /// </summary>
        public CollectionOptionsAttribute CollectionOptions { get; set; }
        public EditorDialogFooterAttribute EditorDialogFooter { get; set; }
        public EditorDialogHeaderAttribute EditorDialogHeader { get; set; }
        public EditorDialogIconAttribute EditorDialogIcon { get; set; }
        public EditorDialogObjectEditorAttribute EditorDialogObjectEditor { get; set; }
        public EditorDialogWidthAttribute EditorDialogWidth { get; set; }
        public EditorDialogWindowAttribute EditorDialogWindow { get; set; }
        public TabOrientationAttribute TabOrientation { get; set; }

        /// <summary>
        /// Yields items lazily: tabs in TabsList order, groups in each tab's GroupsList order, then
        /// each group's items. It needs a populated structure, because TabsList is null before
        /// population and after Destroy.
        /// </summary>
        public IEnumerable<ObjectStructureItem> AllItems
        {
            get
            {
                foreach (var tab in TabsList)
                {
                    foreach (var group in tab.GroupsList)
                    {
                        foreach (var item in group.Items)
                        {
                            yield return item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// sortOptions is set only when a non-null object is populated. Sort dereferences it.
        /// </summary>
        internal SortOptionsAttribute sortOptions;
        /// <summary>
        /// The class-level attributes from the last population. AddItem and
        /// ObjectStructureTab.AddItem use them to find the TabOptionsAttribute and
        /// CategoryOptionsAttribute entries that match a tab or category.
        /// </summary>
        AttributesHelperCollection lastClassAttributes;

        private void PopulateFromObject(object selectedObject, ObjectOptions options)
        {
            // Earlier tabs are destroyed first, so the controls they hold are released before the
            // collections are replaced.
            Destroy();

            // New empty collections are created even for a null object, which yields an empty
            // structure with no class options set.
            Tabs = new Dictionary<string, ObjectStructureTab>();
            TabsList = new List<ObjectStructureTab>();
            if (selectedObject != null)
            {
                // Passing true includes attributes inherited from base classes.
                lastClassAttributes = new AttributesHelperCollection(
                    selectedObject.GetType().GetCustomAttributes(true));

                sortOptions = lastClassAttributes.GetFirstAttribute<SortOptionsAttribute>();

                if (sortOptions == null)
                {
                    // Used when the class declares no SortOptionsAttribute. The defaults come from
                    // three fixed flags.
                    sortOptions = new SortOptionsAttribute(false, true, true);
                }

                CollectionOptions = lastClassAttributes.GetFirstAttribute<CollectionOptionsAttribute>();
                EditorDialogFooter = lastClassAttributes.GetFirstAttribute<EditorDialogFooterAttribute>();
                EditorDialogHeader = lastClassAttributes.GetFirstAttribute<EditorDialogHeaderAttribute>();
                EditorDialogIcon = lastClassAttributes.GetFirstAttribute<EditorDialogIconAttribute>();
                EditorDialogObjectEditor = lastClassAttributes.GetFirstAttribute<EditorDialogObjectEditorAttribute>();
                EditorDialogWidth = lastClassAttributes.GetFirstAttribute<EditorDialogWidthAttribute>();
                EditorDialogWindow = lastClassAttributes.GetFirstAttribute<EditorDialogWindowAttribute>();
                TabOrientation = lastClassAttributes.GetFirstAttribute<TabOrientationAttribute>();

                if (TabOrientation == null)
                {
                    TabOrientation = new TabOrientationAttribute(Velberex.TabOrientation.Horizontal);
                }

                Type type = selectedObject.GetType();

                // The options value selects which member kinds are read. Any other value reads
                // neither kind.
                if (options == ObjectOptions.Properties ||
                    options == ObjectOptions.PropertiesAndFields)
                {
                    // Public instance properties of base classes are included by the Instance flag
                    // itself. FlattenHierarchy only affects static members, which are not
                    // requested here.
                    PropertyInfo[] properties = type.GetProperties(
                        BindingFlags.Public |
                        BindingFlags.Instance |
                        BindingFlags.FlattenHierarchy);

                    foreach (PropertyInfo property in properties)
                    {
                        // Write-only properties are skipped because the builder has to read each
                        // value.
                        if (!property.CanRead)
                        {
                            continue;
                        }

                        AttributesHelperCollection attributes = new AttributesHelperCollection(property);
                        // A HiddenAttribute removes the member before its value is read or any
                        // other attribute is applied.
                        if (attributes.GetFirstAttribute<HiddenAttribute>() != null)
                        {
                            continue;
                        }

                        ObjectStructureItem item = new ObjectStructureItem
                        {
                            Enabled = true,
                            IsProperty = true,
                            Property = property,
                            Name = property.Name,
                            Value = property.GetValue(selectedObject, null)
                        };

                        // A snapshot of the value as read when the structure was built.
                        item.OriginalValue = item.Value;

                        // Runs before ReadAttributes, so a FieldEditorAttribute on the member
                        // overrides any type-based mapping.
                        ExtrapolateType(item);

                        // False only when the member has BrowsableAttribute(false). The item is
                        // then never added.
                        if (ReadAttributes(selectedObject, attributes, item))
                        {
                            // Falls back to the member name when neither DisplayNameAttribute nor
                            // DisplayTextAttribute set a label.
                            if (item.DisplayName == null)
                            {
                                item.DisplayName = item.Name;
                            }

                            AddItem(item);
                            // Runs after ReadAttributes, so a property without a setter stays
                            // disabled even when EditorEnabledAttribute resolved to true.
                            if (!property.CanWrite)
                            {
                                item.Enabled = false;
                            }
                        }
                    }
                }

                if (options == ObjectOptions.Fields ||
                    options == ObjectOptions.PropertiesAndFields)
                {
                    FieldInfo[] fields = type.GetFields(
                            BindingFlags.Public |
                            BindingFlags.Instance |
                            BindingFlags.FlattenHierarchy);
                    foreach (FieldInfo field in fields)
                    {
                        // Const and readonly fields are skipped entirely. Read-only properties, by
                        // contrast, are shown disabled.
                        if (field.IsLiteral ||
                            field.IsInitOnly)
                        {
                            continue;
                        }

                        AttributesHelperCollection attributes = new AttributesHelperCollection(field);
                        if (attributes.GetFirstAttribute<HiddenAttribute>() != null)
                        {
                            continue;
                        }

                        ObjectStructureItem item = new ObjectStructureItem();
                        item.Enabled = true;
                        item.IsProperty = false;
                        item.Field = field;
                        item.Name = field.Name;
                        item.Value = field.GetValue(selectedObject);
                        item.OriginalValue = item.Value;

                        ExtrapolateType(item);

                        if (ReadAttributes(selectedObject, attributes, item))
                        {
                            if (item.DisplayName == null)
                            {
                                item.DisplayName = item.Name;
                            }

                            AddItem(item);
                        }
                    }
                }

                // Sorting runs once, after every item has been filed into its tab and group.
                Sort();
            }
        }

        /// <summary>
        /// Checks run in this order: a FieldEditorAttribute on the member's type, enum, the fixed
        /// table of type names, then the locator. A type that matches none of them leaves
        /// MappedType at its default value.
        /// </summary>
        private void ExtrapolateType(ObjectStructureItem item)
        {
            Type variableType = item.GetVariableType();
            // These are the attributes of the member's declared type, not of the member itself.
            AttributesHelperCollection attributes = new AttributesHelperCollection(variableType.GetCustomAttributes(true));

            FieldEditorAttribute fieldEditor =
                attributes.GetFirstAttribute<FieldEditorAttribute>();
            if (fieldEditor != null)
            {
                item.MappedType = ObjectStructureItemType.Custom;
                item.FieldEditor = fieldEditor;
                return;
            }

            if (variableType.IsEnum)
            {
                item.MappedType = ObjectStructureItemType.Enumeration;
                // Flags is detected from a [Flags] attribute on the enum type.
                item.IsFlags =
                    attributes.GetFirstAttribute<FlagsAttribute>() != null;
                return;
            }

            // Matching is by exact full name. An int? member has a System.Nullable`1 full name, so
            // it reaches the default branch and the locator instead of mapping to Int.
            switch (variableType.FullName)
            {
                case "System.String":
                    item.MappedType = ObjectStructureItemType.String;
                    break;
                // String arrays and char share the String mapping. The extra flag tells them
                // apart.
                case "System.String[]":
                    item.MappedType = ObjectStructureItemType.String;
                    item.IsStringArray = true;
                    break;
                case "System.Char":
                    item.MappedType = ObjectStructureItemType.String;
                    item.IsChar = true;
                    break;
                case "System.Int32":
                    item.MappedType = ObjectStructureItemType.Int;
                    break;
                case "System.UInt32":
                    item.MappedType = ObjectStructureItemType.UInt;
                    break;
                case "System.Byte":
                    item.MappedType = ObjectStructureItemType.Byte;
                    break;
                case "System.SByte":
                    item.MappedType = ObjectStructureItemType.SByte;
                    break;
                case "System.Int16":
                    item.MappedType = ObjectStructureItemType.Short;
                    break;
                case "System.UInt16":
                    item.MappedType = ObjectStructureItemType.UShort;
                    break;
                case "System.Single":
                    item.MappedType = ObjectStructureItemType.Float;
                    break;
                case "System.Double":
                    item.MappedType = ObjectStructureItemType.Double;
                    break;
                case "System.Decimal":
                    item.MappedType = ObjectStructureItemType.Decimal;
                    break;
                case "System.Boolean":
                    item.MappedType = ObjectStructureItemType.Boolean;
                    break;
                case "System.DateTime":
                    item.MappedType = ObjectStructureItemType.DateTime;
                    break;
                default:
                    // Example: a Guid member passes "System.Guid" to the locator. A null locator
                    // or a null result leaves the item unmapped.
                    fieldEditor = fieldEditorLocator?.Invoke(variableType.FullName);
                    if (fieldEditor != null)
                    {
                        item.MappedType = ObjectStructureItemType.Custom;
                        item.FieldEditor = fieldEditor;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the text before the last occurrence of upto. "Ns.Type.Method" with "." gives
        /// "Ns.Type". With no occurrence, the whole text comes back.
        /// </summary>
        private static string UptoLast(string text, string upto)
        {
            var i = text.LastIndexOf(upto);
            if (i > -1)
            {
                return text.Substring(0, i);
            }
            else
            {
                return text;
            }
        }

        /// <summary>
        /// Copies the member's attributes onto the item. It returns false only for
        /// BrowsableAttribute(false). Fields assigned before that check stay set on the discarded
        /// item.
        /// </summary>
        private bool ReadAttributes(object selectedObject, AttributesHelperCollection attributes, ObjectStructureItem item)
        {
            TabAttribute tabName = attributes.GetFirstAttribute<TabAttribute>();
            if (tabName != null)
            {
                item.Tab = tabName.TabName;
            }

            SpringyAttribute springy = attributes.GetFirstAttribute<SpringyAttribute>();
            if (springy != null)
            {
                item.IsSpringy = true;
            }

            FieldEditorAttribute fieldEditor = attributes.GetFirstAttribute<FieldEditorAttribute>();
            // A member-level editor replaces whatever ExtrapolateType mapped from the type.
            if (fieldEditor != null)
            {
                item.FieldEditor = fieldEditor;
                item.MappedType = ObjectStructureItemType.Custom;
            }


            BrowsableAttribute browsable = attributes.GetFirstAttribute<BrowsableAttribute>();
            if (browsable != null)
            {
                if (!browsable.Browsable)
                {
                    return false;
                }
            }

            DisplayNameAttribute displayName = attributes.GetFirstAttribute<DisplayNameAttribute>();
            if (displayName != null)
            {
                item.DisplayName = displayName.DisplayName;
            }

            // Read after DisplayNameAttribute, so DisplayTextAttribute's text wins when both are
            // present.
            DisplayTextAttribute displayText = attributes.GetFirstAttribute<DisplayTextAttribute>();
            if (displayText != null)
            {
                item.DisplayName = displayText.Text;
            }

            // Each of these is null when the attribute is absent.
            item.CollectionEditorSettings = attributes.GetFirstAttribute<CollectionEditorSettingsAttribute>();

            item.CollectionColumn = attributes.GetFirstAttribute<CollectionColumnAttribute>();
            item.ColumnFormatter = attributes.GetFirstAttribute<ColumnFormatterAttribute>();
            item.LengthRange = attributes.GetFirstAttribute<LengthRangeAttribute>();
            item.Multiline = attributes.GetFirstAttribute<MultilineAttribute>();
            item.IsPassword = attributes.GetFirstAttribute<PasswordAttribute>() != null;
            item.AdditionalInformation = attributes.GetFirstAttribute<AdditionalInformationAttribute>();
            item.ToolTip = attributes.GetFirstAttribute<ToolTipAttribute>();
            item.EditorWidth = attributes.GetFirstAttribute<EditorWidthAttribute>();
            item.EditorHeight = attributes.GetFirstAttribute<EditorHeightAttribute>();
            item.NumericRange = attributes.GetFirstAttribute<NumericRangeAttribute>();
            item.InvalidCharacters = attributes.GetFirstAttribute<InvalidCharactersAttribute>();
            item.DateRange = attributes.GetFirstAttribute<DateRangeAttribute>();
            item.Accelerator = attributes.GetFirstAttribute<AcceleratorAttribute>();
            item.FieldValidator = attributes.GetFirstAttribute<FieldValidatorAttribute>();
            item.DropDown = attributes.GetFirstAttribute<DropDownAttribute>();

            // Every PresetAttribute is collected, unlike the other attributes, where only the
            // first is taken.
            foreach (var obj in attributes.Attributes)
            {
                if (obj is PresetAttribute)
                {
                    item.Presets.Add(obj as PresetAttribute);
                }
            }

            if (item.DropDown != null)
            {
                // The method is first looked up on the object's own type by name, ignoring case,
                // as static or instance, with any visibility.
                MethodInfo methodInfo = selectedObject.GetType().GetMethod(item.DropDown.MethodName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                if (methodInfo == null)
                {
                    // If that lookup fails, MethodName is treated as a qualified name. For
                    // "Lists.Colors.All", type "Lists.Colors" is resolved through GetType and its
                    // public static method "All" is used.
                    var type = GetType(UptoLast(item.DropDown.MethodName, "."));

                    var parts = item.DropDown.MethodName.Split('.');
                    methodInfo = type?.GetMethod(parts[parts.Length - 1], BindingFlags.Public | BindingFlags.Static);
                }

                if (methodInfo != null) 
                {
                    // The method is called with no arguments; for a static method the target is
                    // ignored. Only an IEnumerable<string> result is used. Anything else leaves
                    // DropDownOptions as its empty list.
                    var result = methodInfo.Invoke(selectedObject, null);
                    if (result is IEnumerable<string>)
                    {
                        item.DropDownOptions = (result as IEnumerable<string>).ToList();
                    }
                }
            }


            FocusAttribute focus = attributes.GetFirstAttribute<FocusAttribute>();
            item.Focused = (focus != null);

            SortOrderAttribute sortorder = attributes.GetFirstAttribute<SortOrderAttribute>();
            CategoryAttribute category = attributes.GetFirstAttribute<CategoryAttribute>();
            EditorEnabledAttribute enabled = attributes.GetFirstAttribute<EditorEnabledAttribute>();

            // EditorEnabledAttribute resolves to either a method's result or a fixed flag. Without
            // the attribute, Enabled keeps the true it was given when the item was created.
            if (enabled != null)
            {
                if (!string.IsNullOrWhiteSpace(enabled.MethodName))
                {
                    MethodInfo methodInfo = selectedObject.GetType().GetMethod(
                       enabled.MethodName,
                       BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                    // The method is invoked twice, once for the bool test and once for the value,
                    // so any side effect runs twice. A non-bool result leaves Enabled unchanged.
                    if (methodInfo != null && methodInfo.Invoke(selectedObject, null) is bool)
                    {
                        item.Enabled = (bool)methodInfo.Invoke(selectedObject, null);
                    }
                }
                else
                {
                    item.Enabled = enabled.Enabled;
                }
            }

            // Without these attributes, SortOrder stays 0 and Category stays "default".
            if (sortorder != null)
            {
                item.SortOrder = sortorder.SortOrder;
            }

            if (category != null)
            {
                item.Category = category.Category;
            }

            return true;
        }

        /// <summary>
        /// Creates the tab the first time its name is seen. If several TabOptionsAttribute entries
        /// match the name, the last one wins. A tab with no match keeps SortOrder 0 and null
        /// Options.
        /// </summary>
        private void AddItem(ObjectStructureItem item)
        {
            if (!Tabs.ContainsKey(item.Tab))
            {
                ObjectStructureTab tab = new ObjectStructureTab();
                tab.TabName = item.Tab;

                var tabsOptions = lastClassAttributes.GetAttributes<TabOptionsAttribute>();

                foreach (var tabOption in tabsOptions)
                {
                    if (tabOption.TabName == item.Tab)
                    {
                        tab.SortOrder = tabOption.SortOrder;
                        tab.Options = tabOption;
                    }
                }

                // The tab is added to both collections together so the list and the dictionary
                // stay in step.
                TabsList.Add(tab);
                Tabs.Add(tab.TabName, tab);
            }

            // The class attributes are passed on so the tab can look up CategoryOptionsAttribute
            // entries for new groups.
            Tabs[item.Tab].AddItem(item, lastClassAttributes);
        }

        /// <summary>
        /// Needs a populated structure, because sortOptions and TabsList must be set. List.Sort is
        /// unstable, so tabs with equal SortOrder may swap places.
        /// </summary>
        public void Sort()
        {
            if (sortOptions.SortTabsAlphabetically)
            {
                // string.CompareTo compares by the current culture.
                TabsList.Sort((a, b) => { return a.TabName.CompareTo(b.TabName); });
            }
            else
            {
                TabsList.Sort((a, b) => { return a.SortOrder.CompareTo(b.SortOrder); });
            }

            // Iterating the dictionary reaches the same tab objects that the list holds.
            foreach (var pair in Tabs)
            {
                pair.Value.Sort(sortOptions.SortCategoriesAlphabetically, sortOptions.SortFieldsAlphabetically);
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// A null object yields empty Tabs and TabsList with no class options read.
        /// </summary>
        public static ObjectStructure FromObject(object obj, ObjectOptions options, Func<string, FieldEditorAttribute> fieldEditorLocator)
        {
            ObjectStructure objectStructure = new ObjectStructure(fieldEditorLocator);
            objectStructure.PopulateFromObject(obj, options);

            return objectStructure;
        }

        #endregion

        /// <summary>
        /// Destroys each tab's groups and controls, then nulls both collections. A second call does
        /// nothing because TabsList is already null. AllItems and Sort need repopulation after
        /// this.
        /// </summary>
        public void Destroy()
        {
            if (TabsList != null)
            {
                foreach (var tab in TabsList)
                {
                    tab.Destroy();
                }
                TabsList = null;
                Tabs = null;   
            }
        }

        private readonly Func<string, FieldEditorAttribute> fieldEditorLocator;

        /// <summary>
        /// Type.GetType is tried first. The type is then searched in each assembly already loaded
        /// into the current AppDomain, and the first match is returned. The result is null when
        /// none has it.
        /// </summary>
        public static Type GetType(string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null) return type;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = a.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
