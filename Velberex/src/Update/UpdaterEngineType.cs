/*
 * Enumerations shared by the updater for catalog options, change kinds, comparisons, OS
 * identification, text formatting and validation outcomes.
 */
using System.Security.AccessControl;

namespace Velberex.Update
{
    public enum CatalogOptions
    {
        /// <summary>
        /// 0 &lt;&lt; 0 is simply 0.
        /// </summary>
        None            = 0 << 0,
    }

    public enum ChangeType
    {
        Added           = 1,
        Removed         = 2,
        Fixed           = 3,
        Other           = 4,
        None            = 5,
        /// <summary>
        /// Generic and None share the value 5, so they compare equal.
        /// </summary>
        Generic         = None,
        Custom          = 6,
        /// <summary>
        /// CustomSection and Custom share the value 6.
        /// </summary>
        CustomSection   = Custom
    }

    public enum OperatorComparison
    {
        Equals          = 0 << 0,
        NotEquals       = 1 << 0,
        LessThan        = 1 << 1,
        /// <summary>
        /// The values run 0, 1, 2, 3; the enum is not marked [Flags].
        /// </summary>
        GreaterThan     = 3,
    }

    /// <summary>
    /// Values follow declaration order from 0, so Windows11 is 20, above every server entry, and
    /// numeric order is not release order.
    /// </summary>
    public enum OsVersionIdentifier
    {
        WindowsNT31,
        WindowsNT35,
        WindowsNT351,

        WindowsNT4,
        Windows95,
        Windows98,
        WindowsME,
        Windows2000,
        WindowsXP,
        WindowsVista,
        Windows7,
        Windows8,
        Windows81,
        Windows10,
        WindowsServer2003,
        WindowsServer2003R2,
        WindowsServer2008,
        WindowsServer2008R2,
        WindowsServer2012,
        WindowsServer2012R2,

        Windows11,
    }

    public enum TextFormatting
    {
        Plain,
        RichText
    }

    public enum ValidateResult
    {
        OK,
        Warning,
        Error
    }
}
