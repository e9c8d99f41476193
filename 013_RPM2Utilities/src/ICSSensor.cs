using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of ICS sensors. The values are explicit, from 0 through 6, so they stay stable
    /// if members are reordered; the names and descriptions match the corresponding members of
    /// FeatureSpecificStatusEnum, but the numbers do not, so convert between the two by name and
    /// not by cast.
    /// </summary>
    public enum ICSSensor
    {
        /// <summary>
        /// LMR Signal
        /// </summary>
        [Description("LMR RF Signal")]
        LMRRFSignal = 0,

        /// <summary>
        /// LTE Signal
        /// </summary>
        [Description("LTE RF Signal")]
        LTERFSignal = 1,

        /// <summary>
        /// Battery Signal
        /// </summary>
        [Description("Battery")]
        BatteryLevel = 2,

        /// <summary>
        /// Internal Temperature Signal
        /// </summary>
        [Description("Internal Temp")]
        InternalTemp = 3,

        /// <summary>
        /// External Temperature Signal
        /// </summary>
        [Description("External Temp")]
        ExternalTemp = 4,

        /// <summary>
        /// ESM Temperature Signal
        /// </summary>
        [Description("ESM Temp")]
        ESMTemp = 5,

        /// <summary>
        /// GPS Signal
        /// </summary>
        [Description("GPS Signal")]
        GPSSignal = 6,
    }
}
