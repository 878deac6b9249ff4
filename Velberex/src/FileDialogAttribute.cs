/*-------------------------------------------------------------------------
 *
 * FileDialog attribute
 *
 * Defines which file dialog to show for the property.
 *
 *--------------------------------------------------------------------------*/

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velberex
{
    /// <summary>
    /// Settings for a file dialog on a property or field. CheckFileExists and AddExtension each
    /// pair a private value with a public flag that the setter raises, so code reading the
    /// attribute can tell an explicitly assigned value from the default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class FileDialogAttribute : Attribute
    {
        /// <summary>
        /// Backing value for AddExtension, false until the setter runs.
        /// </summary>
        private bool memberAddExtension;
        /// <summary>
        /// Raised by the AddExtension setter even when false is assigned; nothing in this class
        /// lowers it again.
        /// </summary>
        public bool addExtensionSet;

        public string Title
        {
            get;
            set;
        } = "Please select a file";

        public bool TextBoxEnabled { get; set; } = true;

        /// <summary>
        /// Backing value for CheckFileExists; it starts true, so an untouched attribute reports
        /// true while checkFileExistsSet stays false.
        /// </summary>
        bool memberCheckFileExists = true;
        public bool checkFileExistsSet = false;

        public FileDialogAttribute() { }

        /// <summary>
        /// Stores the CommonFilter flags as given; Filter is not derived from them here, and
        /// GetCommonFilter performs that expansion separately.
        /// </summary>
        public FileDialogAttribute(string title, CommonFilter commonFilter)
        {
            this.Title = title;
            this.CommonFilter = commonFilter;
        }

        public CommonFilter CommonFilter
        {
            get;
            set;
        }

        public string Filter
        {
            get;
            set;
        }

        public bool IsSaveDialog
        {
            get;
            set;
        }

        public bool Multiselect
        {
            get;
            set;
        }

        public string DefaultExtension
        {
            get;
            set;
        }

        public bool CheckFileExists
        {
            get
            {
                return memberCheckFileExists;
            }
            set
            {
                memberCheckFileExists = value;
                // Raised even when the assigned value equals the initial true, so the flag records
                // assignment, not change.
                checkFileExistsSet = true;
            }
        }

        public bool AddExtension
        {
            get
            {
                return memberAddExtension;
            }
            set
            {
                memberAddExtension = value;
                addExtensionSet = true;
            }
        }

        /// <summary>
        /// Builds a WinForms filter string by collecting one entry per matching flag, in the fixed
        /// order of the checks below, and joining the entries with '|'; two matched entries A and B
        /// become "A|B", keeping each entry's own description|pattern pairs in sequence.
        /// </summary>
        public static string GetCommonFilter(CommonFilter filter)
        {
            var list = new List<String>();
            // HasFlag is true when every bit of the tested flag is set in filter, so a combined
            // argument adds each entry whose bits it covers.
            if (filter.HasFlag(CommonFilter.SupportedImages))
            {
                // This one entry holds five description|pattern pairs, so this flag alone adds
                // five choices to the dialog.
                list.Add("Supported Image Files|*.jpg;*.png;*.bmp;*.jpeg;*.gif|JPEG Files (*.jpg, *.jpeg)|*.jpg;*.jpeg|Portable Network Graphics Files (*.png)|*.png|Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format Files (*.gif)|*.gif");
            }
            if (filter.HasFlag(CommonFilter.TextFiles))
            {
                list.Add("Text Files (*.txt)|*.txt;*.text");
            }
            if (filter.HasFlag(CommonFilter.CommaSeparatedValues))
            {
                list.Add("Comma Separated Values (*.csv)|*.csv");
            }
            if (filter.HasFlag(CommonFilter.WordDocuments))
            {
                list.Add("Word Documents (*.doc)|*.doc;*.docx");
            }
            if (filter.HasFlag(CommonFilter.Icons))
            {
                list.Add("Icon Files (*.ico)|*.ico;*.icon");
            }
            if (filter.HasFlag(CommonFilter.Executables))
            {
                list.Add("Executables (*.exe)|*.exe;*.com");
            }
            if (filter.HasFlag(CommonFilter.BatchFiles))
            {
                list.Add("Batch Files (*.bat)|*.bat");
            }
            if (filter.HasFlag(CommonFilter.LogFiles))
            {
                list.Add("Log Files (*.log)|*.log");
            }
            if (filter.HasFlag(CommonFilter.ZipArchives))
            {
                list.Add("Zip Archives (*.zip)|*.zip");
            }
            if (filter.HasFlag(CommonFilter.XmlFiles))
            {
                list.Add("Xml Files (*.xml)|*.xml");
            }
            if (filter.HasFlag(CommonFilter.MovieFiles))
            {
                list.Add("Movie Files (*.avi)|*.avi;*.mpg;*.mpeg;*.mkv;*.divx;*.xvid;*.acc;*.mov;*.wmv;*.qt");
            }
            if (filter.HasFlag(CommonFilter.DynamicLinkLibaries))
            {
                list.Add("Dynamic Link Libraries (*.dll)|*.dll");
            }
            if (filter.HasFlag(CommonFilter.RarArchives))
            {
                list.Add("Rar Archives (*.rar)|*.rar");
            }
            if (filter.HasFlag(CommonFilter.Zip7Archives))
            {
                list.Add("7Zip Archives (*.7z)|*.7z");
            }
            if (filter.HasFlag(CommonFilter.ConfigFiles))
            {
                list.Add("Config Files (*.cfg)|*.cfg");
            }
            if (filter.HasFlag(CommonFilter.IniFiles))
            {
                list.Add("Ini Files (*.ini)|*.ini");
            }
            if (filter.HasFlag(CommonFilter.DatFiles))
            {
                list.Add("Dat Files (*.dat)|*.dat");
            }
            if (filter.HasFlag(CommonFilter.WaveFiles))
            {
                list.Add("Wave Sound Files (*.wav)|*.wav;*.wave;*.reff");
            }
            if (filter.HasFlag(CommonFilter.Mp3Files))
            {
                list.Add("MPEG-Layer 3 Files (*.mp3)|*.mp3;*.mpeg3");
            }
            // Checked independently of WaveFiles and Mp3Files, so an argument matching all three
            // yields three separate sound entries.
            if (filter.HasFlag(CommonFilter.WaveAndMp3Files))
            {
                list.Add("Sound Files (*.mp3, *.wav)|*.mp3;*.mpeg3;*.wav;*.wave;*.reff");
            }
            if (filter.HasFlag(CommonFilter.AllFiles))
            {
                list.Add("All Files (*.*)|*");
            }
            // When no flag matches, the result is an empty string rather than null.
            if (list.Count > 0)
            {
                return string.Join("|", list.ToArray());
            }
            return "";
        }
    }
}
