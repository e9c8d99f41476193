using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Feature specific status enum
    /// </summary>
    public enum FeatureSpecificStatusEnum
    {
        /// <summary>
        /// Push To Talk code
        /// </summary>
        [Description("PTT")]
        PTT,

        /// <summary>
        /// Push Idle To Reply code
        /// </summary>
        [Description("PAR")]
        PAR,

        /// <summary>
        /// No Response code
        /// </summary>
        [Description("No Response")]
        NoResponse,

        /// <summary>
        /// Emergency Declare code
        /// </summary>
        [Description("Emergency Declare")]
        EmergencyDeclare,

        /// <summary>
        /// Emergency Clear code
        /// </summary>
        [Description("Emergency Clear")]
        EmergencyClear,

        /// <summary>
        /// Radio Check Response code
        /// </summary>
        [Description("Radio Check Response")]
        RadioCheckResponse,

        /// <summary>
        /// Nominal code
        /// </summary>
        [Description("Nominal")]
        Nominal,

        /// <summary>
        /// Warning code
        /// </summary>
        [Description("Warning")]
        Warning,

        /// <summary>
        /// Critical code
        /// </summary>
        [Description("Critical")]
        Critical,

        /// <summary>
        /// Unavailable code
        /// </summary>
        [Description("Unavailable")]
        Unavailable,

        /// <summary>
        /// In Emergency code
        /// </summary>
        [Description("In Emergency")]
        InEmergency,

        /// <summary>
        /// On code
        /// </summary>
        [Description("On")]
        On,

        /// <summary>
        /// Off code
        /// </summary>
        [Description("Off")]
        Off,

        /// <summary>
        /// LMR RF Signal.
        /// </summary>
        [Description("LMR RF Signal")]
        LMRRFSignal,

        /// <summary>
        /// LTE RF Signal.
        /// </summary>
        [Description("LTE RF Signal")]
        LTERFSignal,

        /// <summary>
        /// Battery
        /// </summary>
        [Description("Battery")]
        BatteryLevel,

        /// <summary>
        /// Internal Temp
        /// </summary>
        [Description("Internal Temp")]
        InternalTemp,

        /// <summary>
        /// External Temp
        /// </summary>
        [Description("External Temp")]
        ExternalTemp,

        /// <summary>
        /// ESM Temp
        /// </summary>
        [Description("ESM Temp")]
        ESMTemp
    }
}
