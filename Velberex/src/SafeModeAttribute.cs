/*
 * Describes a path covered by safe mode with a label and optional description; SafeModeItem pairs
 * that description with the path it marks.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Velberex;

[AttributeUsage(AttributeTargets.Property)]
public class SafeModeAttribute: Attribute
{
        public SafeModeAttribute(string label, string description)
        {
            Label = label;
            // Blank or whitespace-only descriptions are stored as null.
            Description = string.IsNullOrWhiteSpace(description) == false ? description : null;
        }

        #region Serialised Members

        public string Label { get; init; }
        public string Description { get; init; }

        #endregion
}

public class SafeModeItem
{
        public SafeModeItem(SafeModeAttribute attribute, IPath iPath)
        {
            IPath = iPath;
            Label = attribute.Label;
            Description = attribute?.Description;
        }

        /// <summary>
        /// Excluded from JSON serialisation, so only Label and Description are written.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [JsonIgnore]
        [Ignore]
        public IPath IPath { get; set; }

        #region Serialised Members

        [Browsable(true)]
        [DefaultValue(null)]
        public string Label { get; set; }
        [Browsable(true)]
        [DefaultValue(null)]
        public string Description { get; set; }

        #endregion
}
