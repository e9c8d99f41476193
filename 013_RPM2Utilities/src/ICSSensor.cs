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
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("ACC")] ACC = 7,
        [Description("AIR LEVEL")] AIR_LEVEL = 8,
        [Description("ALTITUDE")] ALTITUDE = 9,
        [Description("aoa HR Min")] aoaHRMin = 10,
        [Description("dbz")] dbz = 11,
        [Description("dbz RR")] dbzRR = 12,
        [Description("dbz RT")] dbzRT = 13,
        [Description("DIRECTION")] DIRECTION = 14,
        [Description("doa HR")] doaHR = 15,
        [Description("doa HR Min")] doaHRMin = 16,
        [Description("EE High")] EEHigh = 17,
        [Description("HEART RATE")] HEART_RATE = 18,
        [Description("IE High")] IEHigh = 19,
        [Description("RH")] RH = 20,
        [Description("Sensor1")] Sensor1 = 21,
        [Description("Sensor6")] Sensor6 = 22,
        [Description("TEMPERATURE")] TEMPERATURE = 23,
        [Description("Uhf High")] UhfHigh = 24,
        [Description("Uhf Low")] UhfLow = 25,
        [Description("Vhf High")] VhfHigh = 26,
        [Description("Vhf Low")] VhfLow = 27,
    }
}
