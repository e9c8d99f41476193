using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of ICS units.
    /// </summary>
    public enum ICSUnit
    {
        /// <summary>
        /// Value of Db
        /// </summary>
        [Description("<x DB")] DBUnit = 0,

        /// <summary>
        /// Unit in Percentage
        /// </summary>
        [Description("<x%")] PercentageUnit = 1,

        /// <summary>
        /// Temperature in degress
        /// </summary>
        [Description(">x Degrees F")] DegreesUnit = 2
    }
}
