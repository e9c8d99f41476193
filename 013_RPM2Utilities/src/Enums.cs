using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Each member pairs an on and off state of one radio feature; the Description text is the
    /// phrase used for that event, so keep the wording and the ON/OFF pairs together when adding
    /// members.
    /// </summary>
    public enum VATogglingKeyEvents
    {
        [Description("ENCRYPTION ON")]
        ENCRYPTIONON,

        [Description("ENCRYPTION OFF")]
        ENCRYPTIONOFF,

        [Description("MONITOR ON")]
        MONITORON,

        [Description("MONITOR OFF")]
        MONITOROFF,

        [Description("NC ON")]
        NCON,

        [Description("NC OFF")]
        NCOFF,

        [Description("SCAN ON")]
        SCANON,

        [Description("SCAN OFF")]
        SCANOFF,

        [Description("TALKAROUND ON")]
        TALKAROUNDON,

        [Description("TALKAROUND OFF")]
        TALKAROUNDOFF,

        [Description("TX DISABLED ON")]
        TXDISABLEDON,

        [Description("TX DISABLED OFF")]
        TXDISABLEDOFF,

        [Description("ECHO REDUCTION ON")]
        ECHOREDUCTIONON,

        [Description("ECHO REDUCTION OFF")]
        ECHOREDUCTIONOFF,
    }

    /// <summary>
    /// None is the first member and so the default value (zero) of any unset field of this type.
    /// </summary>
    public enum VRMobileOptionsConfig
    {
        None,
        EVRS,
        AVRS
    }

    /// <summary>
    /// Members without an explicit value are numbered by declaration order from zero, so inserting
    /// or reordering members shifts every later value; append new screens at the end if the numbers
    /// are stored or compared anywhere.
    /// </summary>
    public enum ViewModelEnum
    {
        /// <summary>
        /// This member and Import have no Description, so a lookup of their Description attribute
        /// finds none and must fall back to another text such as the member name.
        /// </summary>
        PersonlaityMainView,

        Import,

        [Description("Write Personality")]
        WritePersonality,

        [Description("Systems")]
        Systems,

        /// <summary>
        /// The paired "Default ... System GridView" members name the grid shown by default for that
        /// system type, kept separate from the plain list entries.
        /// </summary>
        [Description("BeOn")] BeOnSystems,

        [Description("MCPTT")] MCPTTSystems,

        [Description("Default MCPTT System GridView")] DefaultMCPTTSystemGridView,

        [Description("Conventional")] ConvSystems,

        [Description("Default BeON System GridView")] DefaultBeOnSystemGridView,

        [Description("EDACS")] EDACSSystems,

        [Description("P25 Conventional")] P25ConvSystems,

        [Description("P25 Trunked System")] P25TrunkedSystems,

        [Description("Detailed BeOn")] BeOnSystemDetailView,

        [Description("Detailed MCPTT")] MCPTTSystemDetailView,

        [Description("Detailed Conventional")] ConvSystemDetailView,

        [Description("Detailed P25 Conventional")] P25ConvSystemDetailView,

        [Description("Detailed Trunked")] TrunkSystemDetailsView,

        [Description("Detailed P25 Trunked")] P25TrunkSystemDetailsView,

        [Description("Detailed Trunked Extended")] TrunkSystemExtDetailsView,

        [Description("EDACS Detailed")] EDACSSystemDetailsView,

        [Description("EDACS IP Detailed")] EDACSIPSystemDetailsView,

        [Description("EDACSIPSystems")] EDACSIPSystems,
        [Description("Sets")] Sets,
        [Description("NoSetsOrSystems")] NoSetsOrSystems,

        /// <summary>
        /// Several members share one Description (grid view and its empty "No" counterpart, for
        /// example), so a Description does not identify a single member; map from member to text,
        /// not from text back to member.
        /// </summary>
        [Description("Trunked Frequency")] TFSetsGridView,

        [Description("Trunked Frequency")] NoTrunkFreqSet,

        [Description("Sets")] NoSets,

        [Description("Deatailed Trunked Frequency")] TrunkFrequencyDetailedPageViewModel,

        [Description("Conventional Frequency")] CTFSetsGridView,

        [Description("Conventional Frequency")] NoConventionalFrequencySet,

        [Description("DefaultChannelIDEN Frequency")]
        NoDefaultChannelIDENFrequencySet,

        [Description("P25 Conventional Frequency")]
        P25CTFSetsGridView,

        [Description("P25 Conventional Frequency")]
        NoP25ConventionalFrequencySet,

        [Description("Default Channel IDEN Frequency")]
        DefaultChannelIDENSetsGridView,

        [Description("P25 Group")] P25GroupSetsGridView,

        [Description("P25 Group")] NoP25GroupSetsGridView,

        [Description("Detailed P25 Group Set")]
        P25GroupSetDetailedPageView,

        [Description("Detailed EDACS Group Set")]
        EDACSGroupSetDetailedPageView,

        [Description("EDACS Group")] EDACSGroupSetsGridView,

        [Description("NO EDACS Group")] NoEDACSGroupSetsGridView,

        [Description("EDACSIP Group")] EdacsIpGroupSetGridView,

        [Description("EDACSIP Group")] NoEdacsIpGroupSetsGridView,

        [Description("EDACSIP Group Detailed page View")] EdacsIpGroupSetDetailedPageView,

        [Description("Detailed Conventional Frequency")]
        ConvFrequencyDetailedPageViewModel,

        [Description("Detailed P25Conventional Frequency")]
        P25ConvFrequencyDetailedPageViewModel,

        [Description("Detailed  DefaultChannelIDEN Frequency")]
        DefaultChannelIDENDetailedPageViewModel,

        [Description("Phone Call Set Grid")] PhoneCallSetGridView,

        [Description("No Phone Calls Grid")] NoPhoneCallSetGridView,

        [Description("Detailed Phone Call Set")]
        PhoneCallSetDetailedPageView,

        [Description("Individual Call")] IndividualCallSetGridView,

        [Description("No Individual Call")] NoIndividualCallSet,

        [Description("Detailed Individual Call Set")]
        IndividualCallSetDetailedPageView,

        [Description("Override")] OverrideScreenView,

        [Description("Options")] Options,

        [Description("AccessoryDeviceOptions")]
        AccessoryDeviceOptions,

        [Description("MandownOptions")] MandownOptions,

        [Description("AgencyDataOptions")] AgencyDataOptions,

        [Description("AgencyDataOptionsIP")] AgencyDataOptionsIP,

        [Description("AlertOptions")] AlertOptions,

        [Description("Audio Settings")] AudioSettings,

        [Description("Bluetooth Settings")] BluetoothSettings,

        [Description("ClockSettings")] ClockSettings,

        /// <summary>
        /// The Description texts of this member and the next are crossed: NetworkConfiguration
        /// reads "BatterySettings" and BatterySettings reads "NetworkConfiguration", so anything
        /// looked up by Description resolves to the other member.
        /// </summary>
        [Description("BatterySettings")] NetworkConfiguration,

        [Description("NetworkConfiguration")] BatterySettings,

        [Description("DataOptions")] DataOptions,

        [Description("DesktopOptions")] DesktopOptions,

        [Description("DTMFOptions")] DTMFOptions,

        [Description("eData Configurations")]
        eDataConfigurations,

        [Description("eData Configurations")]
        NoeDataConfigurations,

        [Description("ExternalSpeakerOptions")]
        ExternalSpeakerOptions,

        [Description("ExternalIOOptions")]
        ExternalIOOptions,

        [Description("P25 OTAR Options")]
        P25OTAROptions,

        [Description("P25 Vehicular Repeater Options")]
        P25VROptions,

        [Description("PowerUpOptions")]
        PowerUpOptions,


        [Description("General")] GeneralOptions,
        [Description("GPSSettings")] GPSSettings,

        [Description("PortableRadioOptions")]
        PortableRadioOptions,

        [Description("ProgrammableStatusIcons")]
        ProgrammableStatusIcons,

        [Description("ScanOptions")] ScanOptions,


        [Description("ConvEmerHomeChanOptions")]
        ConvEmerHomeChanOptions,

        [Description("SupervisoryOptions")]
        SupervisoryOptions,

        [Description("NetworkOptions")] NetworkOptions,

        [Description("KeyNamesListOptions")]
        KeyNamesListOptions,

        [Description("KeypadOptions")] KeypadOptions,

        [Description("MACROKeysOptions")]
        MACROKeysOptions,

        [Description("PortableRadioKeyPads")]
        PortableRadioKeyPads,

        [Description("VoiceAnnunciation")]
        VoiceAnnunciation,

        [Description("VRMobileOptions")] VRMobileOptions,

        [Description("Programmable Menu")]
        CustomProgrammableMenu,

        [Description("SystemScanOptions")]
        SystemScanOptions,

        [Description("SignalingOptions")]
        SignalingOptions,

        [Description("SirenAndLightsOptions")]
        SirenAndLightsOptions,

        [Description("DisplaySettingsOptions")]
        DisplaySettingsOptions,

        [Description("StatusMessageOptions")]
        StatusMessageOptions,

        [Description("StealthModeOptions")]
        StealthModeOptions,

        [Description("SecurityPolicy")] SecurityPolicy,

        [Description("Type99 Decode")] Type99Decode,

        [Description("TimerOptions")] TimerOptions,

        [Description("ProgrammableOptions")]
        ProgrammableOptions,

        [Description("ProgrammablePhoneCallOptions")]
        ProgrammablePhoneCallOptions,

        [Description("ProgrammableIndividualCallOptions")]
        ProgrammableIndividualCallOptions,

        [Description("ProgrammableMenusOptions")]
        ProgrammableMenusOptions,

        [Description("PortableRadioKnobOptions")]
        PortableRadioKnobOptions,

        [Description("ProScanOptions")] ProScan,

        [Description("DiagnosticOptions")]
        Diagnostic,

        [Description("DigitalVoiceOptions")]
        DigitalVoice,

        [Description("AnalogVehicularRepeaterOptions")]
        AnalogVehicularRepeater,

        [Description("SystemGroupKeysOptions")]
        SystemGroupKeysOptions,

        [Description("ToneEncode")] ToneEncode,

        [Description("RadioTextLinkMessages")]
        RadioTextLinkMessages,

        [Description("XL200PortableOptions")]
        XL200PortableOptions,

        [Description("UnityXG100MobileOptions")]
        UnityXG100MobileOptions,

        [Description("EclipseProgrammableButtonOptions")]
        EclipseProgrammableButtonOptions,

        [Description("ProgrammableSwitchesOptions")]
        ProgrammableSwitchesOptions,


        [Description("WirelessLANConfigOptions")]
        WLANConfigOptions,

        [Description("RouterConfigOptions")]
        RouterConfigOptions,

        [Description("APNConfigOptions")]
        APNConfigOptions,

        /// <summary>
        /// GridView, SysGridView and NoGridView all read "GridView", so a caption built from the
        /// Description cannot tell them apart.
        /// </summary>
        [Description("GridView")] GridView,

        [Description("GridView")] SysGridView,

        [Description("GridView")] NoGridView,

        [Description("ZoneLimitedGridView")]
        ZoneLimitedGridView,

        [Description("ZoneGridView")] ZoneDetailedGridView,

        [Description("NoZones")] NoZones,

        [Description("CustomScanGridView")]
        CustomScanGridView,

        [Description("CustomScanChannelDetailedGridView")]
        CustomScanChannelDetailedGridView,

        [Description("ControlUnitKeypadOptions")]
        ControlUnitKeypadOptions,

        [Description("MobileProgrammableButtons")]
        MobileProgrammableButtons,

        /// <summary>
        /// Shares its Description with MobileProgrammableButtons, so both appear under the same
        /// caption while remaining distinct screens.
        /// </summary>
        [Description("MobileProgrammableButtons")]
        MobileNewScrProgrammableButtons, 

        [Description("Lists")] Lists,

        [Description("P25 Wide Area Network List")]
        NoP25WANList,

        [Description("P25 Wide Area Network")] NoP25Networks,

        [Description("P25 Wide Area Network")] P25Networks,

        [Description("P25 Wide Area Network List Grid")]
        P25WanListGridViewModel,

        [Description("NoSiteList")] NoSiteList,

        [Description("SiteListOption")] SiteListOption,

        [Description("SiteListDetailedPage")] SiteListDetailedPage,

        [Description("NoUserAliasList")] NoUserAliasList,

        [Description("User Alias List")] UserAliasList,

        [Description("User Alias")] UserAlias,

        [Description("UserAliasListDetailedPage")] UserAliasListDetailedPage,

        [Description("EmergencyCheckInTimerOptions")]
        EmergencyCheckInTimer,

        [Description("Self Check Options")]
        SelfCheckOptions,

        [Description("Hazard Mode Options")]
        HazardModeOptions,

        [Description("Incident Command Options")]
        IncidentCommandOptions,

        [Description("Incident Command Options Appliance Table")]
        IncidentCommandOptionsApplianceTable,

        [Description("Incident Command Options Seat Table")]
        IncidentCommandOptionsSeatTable,

        /// <summary>
        /// Event logging and the video settings entry below follow the same pattern as the other
        /// options screens: one member per screen with its caption in Description.
        /// </summary>
        [Description("Event Logging")]
            EventLogOptions,

        // Video Configuration Options
        [Description("Video Settings")]
        VideoSettingOptions,
        [Description("Zone/Group Keys")]
        ZoneGroupKeysOptions
    }


    /// <summary>
    /// Actions that a grid or list screen can offer; Import here is a separate type from
    /// ViewModelEnum.Import, so the two never compare equal despite the shared name.
    /// </summary>
    public enum ViewModelFunctionalityEnum
    {
        Print,

        Import,

        Export,

        Delete,

        /// <summary>
        /// GridToggle and ListToggle switch the same data between the grid and list layouts listed
        /// in ViewScreenType.
        /// </summary>
        GridToggle,

        ListToggle
    }

    /// <summary>
    /// Detailed and limited layouts come in plain and "Sys" pairs; the Sys forms are the
    /// system-level variants of the same two layouts.
    /// </summary>
    public enum ViewScreenType
    {
        IndexDetailedView,

        IndexLimitedView,

        IndexSysDetailedView,

        IndexSysLimitedView,

        IndexDetailedListView,

        IndexDetailedGridView
    }

    /// <summary>
    /// Members carry explicit numeric values rather than declaration order, so reordering or
    /// inserting members does not change any stored value; a new model needs its own unused number,
    /// and the values do not follow list order (for example XG-75PE Scan is 144 while XG-75PE
    /// System is 137).
    /// </summary>
    public enum VirtualRadios
    {
        [Description("XG-25M")]
        ID_XG25M_Radio = 135,

        [Description("XG-25P Scan")]
        ID_XG25_SCAN_Radio = 133,

        [Description("XG-25P System")]
        ID_XG25_SYS_Radio = 132,

        [Description("XG-75 Scan")]
        ID_XG75_SCAN_Radio = 130,

        [Description("XG-75 System")]
        ID_XG75_SYS_Radio = 129,

        [Description("XG-75PE System")]
        ID_XG75PE_SYS_Radio = 137,

        [Description("XG-75PE Scan")]
        ID_XG75PE_SCAN_Radio = 144,

        [Description("XG-75M")]
        ID_XG75M_Radio = 136,


        [Description("XG-15 System")]
        ID_XG15_SYS_Radio = 149,


        /// <summary>
        /// The two XG-100 Mobile entries differ only by control head, so they are separate models
        /// with their own identifiers (125 and 131).
        /// </summary>
        [Description("Unity XG-100 Mobile/CH 721")]
        ID_XG100M_CH721_Radio = 125,

        [Description("Unity XG-100 Mobile/CH 100")]
        ID_XG100M_CH100_Radio = 131,

        [Description("XL-Portable")]
        ID_XL200_Radio = 146,

        [Description("XL-Mobile")]

        ID_XL200M_Radio = 153,

        /// <summary>
        /// The NoRFDSP models sit in a higher number range (265 and 272) than the other models (125
        /// to 153), so code that assumes all identifiers fit in one byte would not hold for these
        /// two.
        /// </summary>
        [Description("XL-200P NoRFDSP")]
        ID_XL200P_NoRFDSP_Radio = 265,

        [Description("XL-200M NoRFDSP")]
        ID_XL200M_NoRFDSP_Radio = 272

    }

}
