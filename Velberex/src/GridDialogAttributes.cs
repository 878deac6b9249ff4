/*
 * Class- and struct-level attributes that hold settings for an editor dialog: footer button text
 * and gradient colors, header visibility, title, description and image, an icon image, object
 * editor size overrides and spacing, and a dialog width. AllowMultiple = false limits each to one
 * use per type. Each attribute only stores values given through its constructors or named
 * properties and holds no logic or shared state. A type's instance can be read with
 * AttributesHelperCollection.GetFirstAttribute.
 */
using System;
using System.Drawing;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogFooterAttribute : Attribute
    {
        public EditorDialogFooterAttribute(string okButtonText)
        {
            // The "OK" initializer runs first and is then overwritten by the argument, so passing
            // null stores null, not "OK".
            OKButtonText = okButtonText;
        }

        public EditorDialogFooterAttribute(string okButtonText, KnownColor footerStartColor, KnownColor footerEndColor)
        {
            OKButtonText = okButtonText;
            FooterEndColor = footerEndColor;
            FooterStartColor = footerStartColor;
        }

        /// <summary>
        /// Text to display on OK button. Empty indicates OK.
        /// </summary>
        public string OKButtonText { get; set; } = "OK";

        /// <summary>
        /// Stays default(KnownColor), the enum's zero value, unless the three-argument constructor
        /// or a named property sets it.
        /// </summary>
        public KnownColor FooterStartColor { get; set; }

        public KnownColor FooterEndColor { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogHeaderAttribute : Attribute
    {
        /// <summary>
        /// An argument-less use such as [EditorDialogHeader] binds here rather than to the
        /// all-optional constructor. Both leave ShowHeader true and the text and image null.
        /// </summary>
        public EditorDialogHeaderAttribute()
        {

        }

        public EditorDialogHeaderAttribute(bool showHeader = true, string headerTitle = null, string headerDescription = null, string headerImageRef = null)
        {
            HeaderDescription = headerDescription;
            HeaderImageRef = headerImageRef;
            HeaderTitle = headerTitle;
            ShowHeader = showHeader;
        }

        /// <summary>
        /// Colors come first so that they are required, while the remaining header settings stay
        /// optional.
        /// </summary>
        public EditorDialogHeaderAttribute(KnownColor headerStartColor, KnownColor headerEndColor, bool showHeader = true, string headerTitle = null, string headerDescription = null, string headerImageRef = null)
        {
            HeaderDescription = headerDescription;
            HeaderImageRef = headerImageRef;
            HeaderTitle = headerTitle;
            ShowHeader = showHeader;
            HeaderEndColor = headerEndColor;
            HeaderStartColor = headerStartColor;
        }

        public string HeaderTitle { get; set; }

        public string HeaderDescription { get; set; }

        public string HeaderImageRef { get; set; }

        public bool ShowHeader { get; set; } = true;

        public KnownColor HeaderStartColor { get; set; }

        public KnownColor HeaderEndColor { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogIconAttribute : Attribute
    {
        public EditorDialogIconAttribute()
        {

        }

        public EditorDialogIconAttribute(string iconImageRef)
        {
            IconImageRef = iconImageRef;
        }

        public string IconImageRef { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogObjectEditorAttribute : Attribute
    {
        public EditorDialogObjectEditorAttribute()
        {
        }

        /// <summary>
        /// With exactly two int arguments this constructor wins over the five-parameter one,
        /// because it needs no default values filled in. Padding and spacing then keep their
        /// initializers of 8 and 6.
        /// </summary>
        public EditorDialogObjectEditorAttribute(int overrideControlWidth = 0, int overrideControlHeight = 0)
        {
            OverrideControlHeight = overrideControlHeight;
            OverrideControlWidth = overrideControlWidth;
        }

        /// <summary>
        /// Its defaults of 8 and 6 match the property initializers, so leaving them out gives the
        /// same spacing as the shorter constructors.
        /// </summary>
        public EditorDialogObjectEditorAttribute(int overrideControlWidth = 0, int overrideControlHeight = 0, ObjectOptions objectEditorDisplayOptions = ObjectOptions.Properties, int objectEditorEdgePadding = 8, int objectEditorControlSpacing = 6)
        {
            OverrideControlHeight = overrideControlHeight;
            OverrideControlWidth = overrideControlWidth;
            ObjectEditorDisplayOptions = objectEditorDisplayOptions;
            ObjectEditorEdgePadding = objectEditorEdgePadding;
            ObjectEditorControlSpacing = objectEditorControlSpacing;
        }

        public int OverrideControlWidth { get; set; }

        public int OverrideControlHeight { get; set; }

        public int ObjectEditorEdgePadding { get; set; } = 8;

        public int ObjectEditorControlSpacing { get; set; } = 6;

        /// <summary>
        /// Constructors without this parameter leave it at ObjectOptions.Properties, as the one
        /// with it does by default.
        /// </summary>
        public ObjectOptions ObjectEditorDisplayOptions { get; set; } = ObjectOptions.Properties;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogWidthAttribute : Attribute
    {


        /// <summary>
        /// Width has no initializer, so this only constructor must supply it.
        /// </summary>
        public EditorDialogWidthAttribute(int width)
        {
            Width = width;
        }

        public int Width { get; set; }
    }
}
