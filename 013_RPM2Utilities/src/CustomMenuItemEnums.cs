using System.ComponentModel;

namespace RPM2_Utilities
{
    
    /// <summary>
    /// Enumerated list of day and night modes.
    /// </summary>
    public enum DayNightMode
    {
        /// <summary>
        /// Enumerated value for day mode.
        /// </summary>
        [Description("DAY")]
        DNM_DAY = 0,
        /// <summary>
        /// Enumerated value for night mode.
        /// </summary>
        [Description("NIGHT")]
        DNM_NIGHT,
        /// <summary>
        /// Enumerated value for auto mode.
        /// </summary>
        [Description("AUTO")]
        DNM_AUTO       
    }


    /// <summary>
    /// Enumerated list for menu distance interval.
    /// </summary>
    public enum DistanceInterval
    {
        /// <summary>
        /// Enumerated value for 125 feet.
        /// </summary>
        feet125 = 1,
        /// <summary>
        /// Enumerated value for 250 feet.
        /// </summary>
        feet250,
        /// <summary>
        /// Enumerated value for 500 feet.
        /// </summary>
        feet500,
        /// <summary>
        /// Enumerated value for .25 mile.
        /// </summary>
        mile025,
        /// <summary>
        /// Enumerated value for .5 mile.
        /// </summary>
        mile05,
        /// <summary>
        /// Enumerated value for 1 mile.
        /// </summary>
        mile1,
        /// <summary>
        /// Enumerated value for 2 miles.
        /// </summary>
        miles2,
        /// <summary>
        /// Enumerated value for 4 miles.
        /// </summary>
        miles4,
        /// <summary>
        /// Enumerated value for 6 miles.
        /// </summary>
        miles6,

    }
}
