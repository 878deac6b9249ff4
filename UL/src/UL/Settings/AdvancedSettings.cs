/*
 * Holds advanced settings described with component-model attributes for display and editing. At
 * present it only has the update-check interval, whose setter clamps every assigned value into a
 * fixed range.
 */
using System.ComponentModel;

namespace UL.Settings;


public class AdvancedSettings
{
    /// <summary>
    /// Starts at 7, matching the DefaultValue attribute, so a fresh instance already holds the
    /// default without a setter call.
    /// </summary>
    private int updateCheckFrequencyInDays = 7;

    [Category(@"Startup")]
    [Description(@"How often to check for updates to the application, in days. Default: 7")]
    [DefaultValue(7)]
    public int UpdateCheckFrequencyInDays { get => updateCheckFrequencyInDays;
                                            // Stores the value first and then clamps it into
                                            // 1..1825: for example 0 or -5 becomes 1, 3000 becomes
                                            // 1825, and 30 is kept as is.
                                            set
                                            {
                                                updateCheckFrequencyInDays = value;

                                                if (updateCheckFrequencyInDays <= 0)
                                                {   // Minimum of 1 day
                                                    updateCheckFrequencyInDays = 1;
                                                }
                                                else if (updateCheckFrequencyInDays > 1825)
                                                {   // Five Years in days (ahem - Leap Years...)
                                                    updateCheckFrequencyInDays = 1825;
                                                }
                                            }
                                        }
}
