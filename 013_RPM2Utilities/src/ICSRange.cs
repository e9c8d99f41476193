using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of ICS range.
    /// </summary>
    public enum ICSRange
    {
        /// <summary>
        /// Enumerated value for negative range.
        /// </summary>
        [Description("-80 to -110")] NegativeRange = 0,

        /// <summary>
        /// Enumerated value for first positive range.
        /// </summary>
        [Description("80 to 10")] PositiveRange1 = 1,

        /// <summary>
        /// Enumerated value for second positive range.
        /// </summary>
        [Description("100 to 220")] PositiveRange2 = 2,

        /// <summary>
        /// Enumerated value for third positive range.
        /// </summary>
        [Description("100 to 300")] PositiveRange3 = 3,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("Bearing")] Bearing = 4,
        [Description("Bpm")] Bpm = 5,
        [Description("dbz")] dbz = 6,
        [Description("dbz RT")] dbzRT = 7,
        [Description("doa HR")] doaHR = 8,
        [Description("Fahrenheit")] Fahrenheit = 9,
        [Description("Feet")] Feet = 10,
        [Description("RH")] RH = 11,
    }
}
