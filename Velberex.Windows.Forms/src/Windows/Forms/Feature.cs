/*
 * Named feature paired with the FeatureEditions value at which it counts as available.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace Velberex.Windows.Forms
{
    [DebuggerDisplay("{Name}: {IsAvailable}")]
    public class Feature
    { 
        /// <summary>
        /// This holds a FeatureEditions value rather than a bool, and every new instance starts at
        /// Freeware.
        /// </summary>
        [Browsable(true), DefaultValue(FeatureEditions.Freeware), Description("Determines whether the feature is available. Default: True")]
        public FeatureEditions IsAvailable { get; set; } = FeatureEditions.Freeware;

        public Feature(string name, bool isAvailable) 
        {
            Name = name;
        }

        public Feature(string name)
        {
            Name = name;
        }

        [Browsable(true), DefaultValue(null), Description("The name of the feature.")]
        public string Name { get; set; }
    }
}
