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
        [Description(">x Degrees F")] DegreesUnit = 2,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("Dbz")] Dbz = 3,
        [Description("First Letter")] FirstLetter = 4,
        [Description("Percent")] Percent = 5,
        [Description("Relative")] Relative = 6,
        [Description("Second Letter")] SecondLetter = 7,
        [Description("Third Letter")] ThirdLetter = 8,
    }
}
