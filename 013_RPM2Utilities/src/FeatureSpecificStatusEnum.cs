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
        ESMTemp,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("1001 Please Call Home")] _1001PleaseCallHome = 19,
        [Description("1019")] _1019 = 20,
        [Description("Analog")] Analog = 21,
        [Description("APCO25 Disable Status")] APCO25DisableStatus = 22,
        [Description("Audio Scrambling")] AudioScrambling = 23,
        [Description("Bus Comm")] BusComm = 24,
        [Description("Channel Select Mode")] ChannelSelectMode = 25,
        [Description("DES")] DES = 26,
        [Description("DMR Crossmode")] DMRCrossmode = 27,
        [Description("DMR Disable Status")] DMRDisableStatus = 28,
        [Description("DMR Main")] DMRMain = 29,
        [Description("Encrypt")] Encrypt = 30,
        [Description("HSDB")] HSDB = 31,
        [Description("Listen In")] ListenIn = 32,
        [Description("NXDN Disable Status")] NXDNDisableStatus = 33,
        [Description("P25")] P25 = 34,
        [Description("Phone")] Phone = 35,
        [Description("PL DPL")] PL_DPL = 36,
        [Description("Quick Access")] QuickAccess = 37,
        [Description("Talk Permit Tone")] TalkPermitTone = 38,
        [Description("Voip")] Voip = 39,
    }
}
