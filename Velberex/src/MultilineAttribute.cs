/*
 * Attribute that holds text-box settings for a property or field: height, tab and return handling,
 * word wrap, scroll bars, typewriter text and read-only, all plain stored values.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class MultilineAttribute : Attribute
    {
        public int Height { get; set; } = 100;
        public bool AcceptsReturn { get; set; } = true;


        /// <summary>
        /// The parameter defaults match the initializers for Height and AcceptsReturn, giving 100
        /// and true; scrollBars defaults to None, and acceptsTab, typewriterText and readOnly to
        /// false.
        /// </summary>
        public MultilineAttribute(int height = 100, bool acceptsTab = false, bool acceptsReturn = true, bool wordWrap = true, ScrollBars scrollBars = ScrollBars.None, bool typewriterText = false, bool readOnly = false)
        {
            Height = height;
            AcceptsTab = acceptsTab;
            AcceptsReturn = acceptsReturn;
            TypewriterText = typewriterText;
            Scrollbars = scrollBars;
            WordWrap = wordWrap;
            ReadOnly = readOnly;
        }

        public bool AcceptsTab
        {
            get;
            set;
        }

        public bool TypewriterText
        {
            get;
            set;
        }

        public bool WordWrap
        {
            get;
            set;
        }

        public ScrollBars Scrollbars
        {
            get;
            set;
        }

        public bool ReadOnly
        {
            get;
            set;
        }
    }
}
