using System.ComponentModel;

namespace RPM2_Utilities
{
    #region GlobalEnums

    /// <summary>
    /// Connection type to use to communicate with a radio
    /// </summary>
    public enum RadioConnType
    {
        /// <summary>
        /// No explicit values are given, so the order sets the numbers. USB is 0 and NONE is 5, and
        /// inserting a member shifts every later one.
        /// </summary>
        USB,
        COM,
        BlueTooth,
        WIFI,
        File,
        NONE,
    };

    /// <summary>
    /// Read Persoinality functions button Remove all, remove and cancel values
    /// </summary>
    public enum ReadPersonalityFuncs
    {
        ClickedRemoveAll,
        ClickedRemove,
        ClickedActivate,
        ClickedReadSelected,
        ClickedCancel,
    }

    /// <summary>
    /// Different types of operations that can be performed with a radio
    /// </summary>
    public enum RadioOperationType
    {
        /// <summary>
        /// The numbering starts at 1, so the default value 0 is not a named operation.
        /// </summary>
        Read = 0x01,
        Write = 0x02,
        LoadCode = 0x03,
        VA = 0x04,
        FeatureData = 0x05,
        SplashScreen = 0x06,
        UserProfile = 0x07,
        ExtractEvtLog = 0x08

    }

    /// <summary>
    /// Types of radios
    /// </summary>
    public enum Radios
    {
        /// <summary>
        /// ID_None is -1, which keeps it apart from every real model code, all of which are
        /// positive.
        /// </summary>
        [Description("None")]
        ID_None = -1,
        /// <summary>
        /// This entry is written in decimal while its neighbours are hex, and 409 equals 0x199. So
        /// ID_XL200_Radio_OLD and ID_XL185P_Radio share one value and are aliases. Converting that
        /// value to a name or label can return either member.
        /// </summary>
        [Description("XL-200-OLD")]
        ID_XL200_Radio_OLD = 409,
        [Description("M5300")]
        ID_M5300_Radio = 0x75,
        [Description("M7300")]
        ID_M7300_Radio = 0x74,
        [Description("P5300 Scan")]
        ID_P5300_SCAN_Radio = 0x73,
        [Description("P5300 System")]
        ID_P5300_SYS_Radio = 0x72,
        [Description("P5400 Scan")]
        ID_P5400_SCAN = 0x77,
        [Description("P5400 System")]
        ID_P5400_SYS_Radio = 0x76,
        [Description("P5500 Scan")]
        ID_P5500_SCAN_Radio = 0x80,
        [Description("P5500 System")]
        ID_P5500_SYS_Radio = 0x7F,
        [Description("P7300 Scan")]
        ID_P7300_SCAN_Radio = 0x7C,
        [Description("P7300 System")]
        ID_P7300_SYS_Radio = 0x7B,
        [Description("XG-25M")]
        ID_XG25M_Radio = 0x87,
        [Description("XG-25P Scan")]
        ID_XG25_SCAN_Radio = 0x85,
        [Description("XG-25P System")]
        ID_XG25_SYS_Radio = 0x84,
        [Description("XG-75P Scan")]
        ID_XG75_SCAN_Radio = 0x82,
        [Description("XG-75P System")]
        ID_XG75_SYS_Radio = 0x81,
        [Description("XG-75Pe System")]
        ID_XG75PE_SYS_Radio = 0x89,
        [Description("XG-75Pe Scan")]
        ID_XG75PE_SCAN_Radio = 0x90,
        [Description("XG-75M")]
        ID_XG75M_Radio = 0x88,
        [Description("XG-15P System")]
        ID_XG15_SYS_Radio = 0x95,
        [Description("XG-100 Portable")]
        ID_XG100P_Radio = 0x7E,
        [Description("Unity XG-100 Mobile/CH 721")]
        ID_XG100M_CH721_Radio = 0x7D,
        [Description("Unity XG-100 Mobile/CH 100")]
        ID_XG100M_CH100_Radio = 0x83,
        [Description("XL-200P")]
        ID_XL200_Radio = 0x92,
        [Description("XL-200M")]
        ID_XL200M_Radio = 0x99,
        [Description("XL-200M-OLD")]
        ID_XL200M_Radio_OLD = 0x98,
        [Description("XL-CH200")]
        ID_XLCH200_Radio = 0x97,
        /// <summary>
        /// 0x199 is 409, the same as ID_XL200_Radio_OLD.
        /// </summary>
        [Description("XL-185P")]
        ID_XL185P_Radio = 0x199,


        /// <summary>
        /// The NoRFDSP codes 0x109, 0x110 and 0x111 are hex, so they are 265, 272 and 273 and are
        /// not consecutive.
        /// </summary>
        [Description("XL-200P NoRFDSP")]
        ID_XL200P_NoRFDSP_Radio = 0x109,
        [Description("XL-200M NoRFDSP")]
        ID_XL200M_NoRFDSP_Radio = 0x110,
        [Description("XL-200CH NoRFDSP")]
        ID_XL200CH_NoRFDSP_Radio = 0x111,

        [Description("Jaguar Board")]
        ID_JAGUAR_BOARD_Radio = 0x5E,
        [Description("Jaguar 700")]
        ID_JAGUAR_700_Radio = 0x58,
        [Description("Jaguar 700 Scan")]
        ID_JAGUAR_700_SCAN_Radio = 0x59,
        [Description("Jaguar 725M")]
        ID_JAGUAR_725M_Radio = 0x5C,
        [Description("Jaguar 725M TU")]
        ID_JAGUAR_725M_TU_Radio = 0x5D,
        [Description("P5100 Select")]
        ID_P5100_SELECT_Radio = 0x69,
        [Description("P5100 Scan")]
        ID_P5100_SCAN_Radio = 0x6A,
        [Description("P5100 System")]
        ID_P5100_SYSTEM = 0x6B,
        [Description("P5200 System")]
        ID_P5200_SYS_Radio = 0x78,
        [Description("P5200 Scan")]
        ID_P5200_SCAN_Radio = 0x79,
        [Description("P5200 Select")]
        ID_P5200_SELECT_Radio = 0x7A,
        [Description("P7100 System")]
        ID_P7100_Radio = 0x65,
        [Description("P7100 Scan")]
        ID_P7100_SCAN_Radio = 0x66,
        [Description("M7100")]
        ID_M7100_Radio = 0x67,
        [Description("P7100 Select")]
        ID_P7100_SELECT_Radio = 0x68,
        [Description("P7200 System")]
        ID_P7200_Radio = 0x6E,
        [Description("P7200 Scan")]
        ID_P7200_SCAN_Radio = 0x6F,
        [Description("M7200")]
        ID_M7200_Radio = 0x70,
        [Description("P7200 Select")]
        ID_P7200_SELECT_Radio = 0x71,
        [Description("Radio02")]
        ID_RADIO02_Radio = 0xC7,
    }

    /// <summary>
    /// Implicit values from 0 in the order listed. The Description is the label shown to the user.
    /// </summary>
    public enum SerialTunnelModeType
    {
        [Description("Static")]
        STNL_STATIC,
        [Description("NiST")]
        STNL_NIST,
        [Description("CiST")]
        STNL_CIST
    }

    /// <summary>
    /// ESM_RADIO is 2 and is a separate value, not a flag combination of RADIO (0) and ESM (1).
    /// </summary>
    public enum SelectionModeType
    {
        [Description("Radio")]
        RADIO,
        [Description("ESM")]
        ESM,
        [Description("Radio and ESM both")]
        ESM_RADIO
    }

    public enum RecentTab
    {
        /// <summary>
        /// None is 0, so a default-initialised field reads as None.
        /// </summary>
        None,
        Personality,
        VoiceAnnunciation,
        UserProfile
    }

    /// <summary>
    /// Possible user operation after VAC file change is detected before write
    /// </summary>
    public enum VACFileChangeMode
    {
        Update,
        Clear,
        Cancel
    }

	/// <summary>
	/// Values are implicit from 0, and the Description text explains what each one refers to.
	/// </summary>
	public enum RadioViewEnum
	{
		[Description("Grid row multiple/single selection")]
		RowSelectionType,
		[Description("Selected radio")]
		RowSelection
	}

    /// <summary>
    /// The values are implicit, so each name's number depends on its position. Insert new members
    /// at the end if these numbers are ever stored or compared.
    /// </summary>
    public enum RPMDataType
    {
        ZoneLimitedGridView,
        ZoneDetailedGridView,
        NoZones,
        CustomScanGridView,
        CustomScanChannelDetailedGridView,
        Systems,
        ConventionalSystem,
        P25ConventionalSystem,
        TrunkSystem,
        Sets,
        TrunkFrequencySet,
        ConventionalFrequencySet,
        P25ConventionalFrequencySet,
        DefaultChannelIDENSet,
        P25GroupSet,
        PhoneCallSet,
        IndividualCallSet,
        EDACSGroupSet,
        EdacsIpGroupSet,
        DTMFOptions,
        AccessoryDeviceOptions,
        MandownOptions,
        AlertOptions,
        BluetoothSettings,
        ClockSettings,
        BatterySettings,
        NetworkConfiguration,
        DataOptions,
        P25OTAROptions,
        P25VROptions,
        P25Networks,
        P25WanListGridViewModel,
        PowerUpOptions,
        ScanOptions,
        ConvEmerHomeChanOptions,
        SupervisoryOptions,
        KeyNamesListOptions,
        MACROKeysOptions,
        SystemScanOptions,
        SignalingOptions,
        SirenAndLightsOptions,
        DisplaySettingsOptions,
        GPSSettings,
        ProgrammableStatusIcons,
        StatusMessageOptions,
        StealthModeOptions,
        SecurityPolicy,
        Type99Decode,
        TimerOptions,
        ProScan,
        RadioTextLinkMessages,
        ProgrammableSwitchesOptions,
        EmergencyCheckInTimerOptions,
        ControlUnitKeypadOptions
    }

    /// <summary>
    /// This order is not the order of increasing severity. Error is 0 and Fatal is 5, so comparing
    /// the numbers does not rank how severe a message is.
    /// </summary>
    public enum RPMLogType
    {
        Error,
        Info,
        Warning,
        Debug,
        Trace,
        Fatal
    }
    #endregion
}
