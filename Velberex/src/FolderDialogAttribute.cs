/*-------------------------------------------------------------------------
 *
 * FolderDialog attributes
 *
 * Defined the description of the folder browse dialog
 *
 *--------------------------------------------------------------------------*/

using System;


namespace Velberex
{
    /// <summary>
    /// Settings for a folder browse dialog on a property or field. Description and RootFolder each
    /// have a public flag that their setter raises, marking the value as explicitly given rather
    /// than left at its default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class FolderDialogAttribute : Attribute
    {

        private string memberDescription;
        public bool descriptionSet;
        /// <summary>
        /// Holds default(Environment.SpecialFolder) until assigned; rootFolderSet tells that
        /// default apart from an explicit choice of the same member.
        /// </summary>
        private Environment.SpecialFolder memberRootFolder;
        public bool rootFolderSet;

        public bool ShowNewFolderButton { get; set; } = true;
        public bool TextBoxEnabled { get; set; } = true;

        /// <summary>
        /// Leaves both flags false and ShowNewFolderButton and TextBoxEnabled true.
        /// </summary>
        public FolderDialogAttribute() { }
        public FolderDialogAttribute(string description)
        {
            // This assignment goes through the property setter, so descriptionSet becomes true
            // even for a null description.
            Description = description;
        }

        public FolderDialogAttribute(string description, Environment.SpecialFolder rootFolder)
        {
            Description = description;
            RootFolder = rootFolder;
        }

        public FolderDialogAttribute(string description, Environment.SpecialFolder rootFolder,
        bool showNewFolderbutton, bool textBoxEnabled)
        {
            Description = description;
            RootFolder = rootFolder;
            ShowNewFolderButton = showNewFolderbutton;
            TextBoxEnabled = textBoxEnabled;

        }

        /// <summary>
        /// Only TextBoxEnabled is stored; Description and RootFolder stay unset, with their flags
        /// false.
        /// </summary>
        public FolderDialogAttribute(bool textBoxEnabled)
        {
            TextBoxEnabled = textBoxEnabled;
        }

        public string Description
        {
            get
            {
                return memberDescription;
            }
            set
            {
                memberDescription = value;
                descriptionSet = true;
            }
        }

        public Environment.SpecialFolder RootFolder
        {
            get
            {
                return memberRootFolder;
            }
            set
            {
                memberRootFolder = value;
                rootFolderSet = true;
            }
        }

    }
}
