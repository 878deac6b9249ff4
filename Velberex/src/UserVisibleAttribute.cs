/*
 * Attaches a label, link text, tooltip and display priority to a property or field shown to users;
 * Paths.CompanyUrl carries one with a label and tooltip.
 */
using System;
 
namespace Velberex;

/// <summary>Indicates that properties should be visible in a <cref="Framework.StartupInformationForm"></cref>, if sufficiently privileged.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class UserVisibleAttribute: Attribute
{
        /// <summary>
        /// Each argument is assigned only when supplied, so omitted ones leave the property null or
        /// 0.
        /// </summary>
        public UserVisibleAttribute(string label = null, string linkText = null, string toolTipText = null, int priority = 0)
        {
            if(label != null)
                Label = label;

            if(linkText != null)
                LinkText = linkText;

            if(toolTipText != null)
                ToolTipText = toolTipText;

            if(priority != default)
                Priority = priority;
        }

        #region Serialised Members

        public string Label { get; init; }
        public string LinkText { get; init; }
        public string ToolTipText { get; init; }
        public int Priority { get; init; }

        #endregion
}
