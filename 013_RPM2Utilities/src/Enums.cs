/*
 * Declares the integer constants the program uses for key toggle events, a three-way option,
 * view-model identifiers, view actions, screen types and radio identifiers, and attaches
 * DescriptionAttribute display texts to many of them. ViewModelEnum is by far the largest: its
 * members up to ZoneGroupKeysOptions take implicit values 0 to 148, and every later member either
 * aliases an earlier member by name or takes a literal number counted upward from 149 to 606.
 * Because many names share one value in that enum, one value can map back to several names and
 * several description texts. The other five enums declare no aliases, and each of their members
 * has its own integer.
 */
using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Seven ON/OFF pairs with implicit values 0 to 13. Each ON member is even and its OFF partner
    /// is the next odd number: ENCRYPTIONON is 0 and ENCRYPTIONOFF is 1, and ECHOREDUCTIONON is 12
    /// and ECHOREDUCTIONOFF is 13. Each Description differs from its member name only by spaces, so
    /// TXDISABLEDON reads "TX DISABLED ON". Inserting or reordering members renumbers everything
    /// after that point and shifts which numbers are even.
    /// </summary>
    public enum VATogglingKeyEvents
    {
        /// <summary>
        /// Value 0 is also default(VATogglingKeyEvents), so a field of this type that was never
        /// assigned reads as ENCRYPTIONON rather than as some empty state.
        /// </summary>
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

        /// <summary>
        /// Last member, value 13; a member added after it without an initializer would get 14.
        /// </summary>
        [Description("ECHO REDUCTION OFF")]
        ECHOREDUCTIONOFF,
    }

    /// <summary>
    /// Three implicit values: None is 0, EVRS is 1 and AVRS is 2. None is the default, so an
    /// unassigned field of this type reads as None. This type is separate from
    /// ViewModelEnum.VRMobileOptions (87), and the two cannot be compared without a cast.
    /// </summary>
    public enum VRMobileOptionsConfig
    {
        None,
        EVRS,
        AVRS
    }

    /// <summary>
    /// Members from PersonlaityMainView to ZoneGroupKeysOptions take implicit values in declaration
    /// order, 0 to 148: Systems is 3, Options is 53, GeneralOptions is 74 and ZoneGroupKeysOptions
    /// is 148. Inserting or removing a member anywhere in that run shifts every later implicit
    /// value by one. Aliases written as "= SomeMember" follow the shift, but the literal numbers
    /// from 149 onward do not. A member appended right after ZoneGroupKeysOptions without an
    /// initializer would therefore take 149, which AccessoryDeviceOpts already holds.
    /// </summary>
    public enum ViewModelEnum
    {
        /// <summary>
        /// Value 0, which is also the default of the type. This member and Import carry no
        /// Description attribute, so a reflection lookup of DescriptionAttribute on either field
        /// returns no attribute.
        /// </summary>
        PersonlaityMainView,

        /// <summary>
        /// Value 1. ViewModelFunctionalityEnum.Import is also 1, but the two belong to different
        /// types and cannot be compared without a cast.
        /// </summary>
        Import,

        [Description("Write Personality")]
        WritePersonality,

        [Description("Systems")]
        Systems,

        [Description("BeOn")] BeOnSystems,

        /// <summary>
        /// Value 5; MCPTT_SYSTEM_VIEW and MCPTTSystem are declared later as aliases with the same
        /// "MCPTT" text, so all three names compare equal.
        /// </summary>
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
        /// <summary>
        /// Sets is 22, and SetsPage later aliases it. NoSets (26) carries the same "Sets" text, so
        /// that text alone does not identify a member.
        /// </summary>
        [Description("Sets")] Sets,
        /// <summary>
        /// Value 23. The Description repeats the member name exactly, with no spaces added.
        /// </summary>
        [Description("NoSetsOrSystems")] NoSetsOrSystems,

        /// <summary>
        /// TFSetsGridView (24), NoTrunkFreqSet (25) and the later TrunkedFrequency (547) all carry
        /// "Trunked Frequency". Turning that text back into a member must therefore choose among
        /// three different values.
        /// </summary>
        [Description("Trunked Frequency")] TFSetsGridView,

        [Description("Trunked Frequency")] NoTrunkFreqSet,

        /// <summary>
        /// Value 26 with the text "Sets", the same text as Sets (22), although the two are
        /// different values.
        /// </summary>
        [Description("Sets")] NoSets,

        [Description("Deatailed Trunked Frequency")] TrunkFrequencyDetailedPageViewModel,

        /// <summary>
        /// CTFSetsGridView (28), NoConventionalFrequencySet (29) and ConventionalFrequency (201)
        /// share the "Conventional Frequency" text while holding three different values.
        /// </summary>
        [Description("Conventional Frequency")] CTFSetsGridView,

        [Description("Conventional Frequency")] NoConventionalFrequencySet,

        [Description("DefaultChannelIDEN Frequency")]
        NoDefaultChannelIDENFrequencySet,

        /// <summary>
        /// P25CTFSetsGridView (31), NoP25ConventionalFrequencySet (32) and P25ConventionalFrequency
        /// (398) share one description across three values.
        /// </summary>
        [Description("P25 Conventional Frequency")]
        P25CTFSetsGridView,

        [Description("P25 Conventional Frequency")]
        NoP25ConventionalFrequencySet,

        [Description("Default Channel IDEN Frequency")]
        DefaultChannelIDENSetsGridView,

        /// <summary>
        /// P25GroupSetsGridView (34), NoP25GroupSetsGridView (35) and P25Group (410) all read "P25
        /// Group" but hold three different values.
        /// </summary>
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

        /// <summary>
        /// Value 52. Options follows at 53, and the block from AccessoryDeviceOptions (54) to
        /// APNConfigOptions (116) continues the count one by one.
        /// </summary>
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

        /// <summary>
        /// Value 61. ClockSettingsViewModel later aliases 61, while ClockingOpts is its own value,
        /// 186, so the two similar names do not compare equal.
        /// </summary>
        [Description("ClockSettings")] ClockSettings,

        /// <summary>
        /// The Description texts of this member and the next match their own names:
        /// NetworkConfiguration reads "NetworkConfiguration" and BatterySettings reads
        /// "BatterySettings".
        /// </summary>
        [Description("NetworkConfiguration")] NetworkConfiguration,

        [Description("BatterySettings")] BatterySettings,

        [Description("DataOptions")] DataOptions,

        [Description("DesktopOptions")] DesktopOptions,

        [Description("DTMFOptions")] DTMFOptions,

        /// <summary>
        /// eDataConfigurations is 67 and NoeDataConfigurations is 68, and both read "eData
        /// Configurations". Six later names alias 67, including ENCRYPTEDDATACONFIGURATIONS and
        /// EncryptedDataSingleChannel.
        /// </summary>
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

        /// <summary>
        /// Value 73. PowerUpOption, PowerupOptions and PowerUpMenu alias it. PowerupOptions differs
        /// from this name only in letter case, which C# treats as a distinct identifier.
        /// PowerUpOpts is a separate value, 461.
        /// </summary>
        [Description("PowerUpOptions")]
        PowerUpOptions,


        /// <summary>
        /// GeneralOptions is 74 and reads only "General". GENERAL, General, GENERAL_OPTIONS,
        /// GeneralViewModel, GeneralOptionsModel, OptionsGeneralVM and View_OptionsGeneralOptions
        /// all alias 74, while GeneralOpts is a separate value, 323.
        /// </summary>
        [Description("General")] GeneralOptions,
        [Description("GPSSettings")] GPSSettings,

        [Description("PortableRadioOptions")]
        PortableRadioOptions,

        [Description("ProgrammableStatusIcons")]
        ProgrammableStatusIcons,

        /// <summary>
        /// Value 78, aliased by eScan, SCAN, Scan, Scan_Options, Perso_OSDScAn and
        /// RPM2_Model_ScanModel. ScanMode is not among them: it aliases SystemScanOptions (89), and
        /// ScanOpts is its own value, 495.
        /// </summary>
        [Description("ScanOptions")] ScanOptions,


        /// <summary>
        /// Value 79, the target of six aliases: ConvEmerHomeChanOption,
        /// ConvEmerHomeChanOptionsViewModel, ConvEmergenyHomeChannel, ConvEmerHomeChanOptionsModel,
        /// CONVENTIONAL_EMERGENCY_HOME_CHANNEL and EmergencyHomeChannel. Seven names thus share 79,
        /// and their description texts are not all the same.
        /// </summary>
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

        /// <summary>
        /// Value 86 carries the most names in this enum: eleven aliases, from eVoiceAnnunciation to
        /// VoiceAnnunciatorOptions, including VAID. Their texts range from "VoiceAnnunciation" to
        /// "VAID", so the text found for 86 depends on which name is reflected.
        /// VoiceAnnunciationProfileSetting (579) and VoiceAnnunciationSettings (580) are separate
        /// values.
        /// </summary>
        [Description("VoiceAnnunciation")]
        VoiceAnnunciation,

        /// <summary>
        /// Value 87, with aliases VR_MOBILE_OPTIONS, VRMobileOptionsViewModel and
        /// ViewModelVRMobile. This member is unrelated to the VRMobileOptionsConfig type declared
        /// above.
        /// </summary>
        [Description("VRMobileOptions")] VRMobileOptions,

        /// <summary>
        /// Value 88, with the text "Programmable Menu". ProgrammableMenu,
        /// CustomProgrammableMenu_Options and custmMenOpts alias 88, but ProgrammableMenus aliases
        /// ProgrammableMenusOptions (101). One letter separates two values there.
        /// </summary>
        [Description("Programmable Menu")]
        CustomProgrammableMenu,

        /// <summary>
        /// Value 89, aliased by eight names: SYSTEM_SCAN_OPTIONS, SystemScanOptionsViewModel,
        /// OPTIONS_CONVENTIONAL_SYSTEM_SCAN, ScanMode, SysScanOpt, SystemScanOpt,
        /// SystemScanOptionSystem and one more Perso_ name. SystemScanOpts is a separate value,
        /// 531.
        /// </summary>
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

        /// <summary>
        /// Value 96; CType99OptsViewModel aliases it. Type99 (560) and T99DecodeVM_Selected (532)
        /// are separate values.
        /// </summary>
        [Description("Type99 Decode")] Type99Decode,

        /// <summary>
        /// Value 97, aliased by TIMER_OPTIONS, TimerOption, NewTimers, OPTION_TIMER,
        /// TIMEOPTIONSET_VIEWMODEL and TimerOptionsModelYamlEnum. TimerOpts is its own value, 537.
        /// </summary>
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

        /// <summary>
        /// The member is named ProScan but its text reads "ProScanOptions". The later alias
        /// ProScanOptions, the case variant Proscan and SignallingOptionProScanOptionsEditView all
        /// equal 103.
        /// </summary>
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


        /// <summary>
        /// Value 114. The later alias Wireless_LAN_Configuration_114 ends in this same number.
        /// WLANConfigModel and WLANConfiguration also alias 114, while WirelessLANConfiguration
        /// (591) and WLANConfigOpts (593) are separate values.
        /// </summary>
        [Description("WirelessLANConfigOptions")]
        WLANConfigOptions,

        [Description("RouterConfigOptions")]
        RouterConfigOptions,

        [Description("APNConfigOptions")]
        APNConfigOptions,

        /// <summary>
        /// GridView (117), SysGridView (118) and NoGridView (119) all read "GridView".
        /// ViewScreenType.GridView is 26 in a different type.
        /// </summary>
        [Description("GridView")] GridView,

        [Description("GridView")] SysGridView,

        [Description("GridView")] NoGridView,

        [Description("ZoneLimitedGridView")]
        ZoneLimitedGridView,

        [Description("ZoneGridView")] ZoneDetailedGridView,

        [Description("NoZones")] NoZones,

        /// <summary>
        /// Value 123, which is unrelated to CustomScan (220) and its alias CustomScanOption further
        /// down.
        /// </summary>
        [Description("CustomScanGridView")]
        CustomScanGridView,

        [Description("CustomScanChannelDetailedGridView")]
        CustomScanChannelDetailedGridView,

        [Description("ControlUnitKeypadOptions")]
        ControlUnitKeypadOptions,

        /// <summary>
        /// MobileProgrammableButtons (126) and MobileNewScrProgrammableButtons (127) share one text
        /// but are different values. Only MobileProgrammableButtonsOptions aliases 126.
        /// </summary>
        [Description("MobileProgrammableButtons")]
        MobileProgrammableButtons,

        [Description("MobileProgrammableButtons")]
        MobileNewScrProgrammableButtons, 

        [Description("Lists")] Lists,

        [Description("P25 Wide Area Network List")]
        NoP25WANList,

        /// <summary>
        /// NoP25Networks (130), P25Networks (131) and the later P25WideAreaNetwork (435) all read
        /// "P25 Wide Area Network". P25NetworksViewModel aliases only 131.
        /// </summary>
        [Description("P25 Wide Area Network")] NoP25Networks,

        [Description("P25 Wide Area Network")] P25Networks,

        [Description("P25 Wide Area Network List Grid")]
        P25WanListGridViewModel,

        [Description("NoSiteList")] NoSiteList,

        [Description("SiteListOption")] SiteListOption,

        [Description("SiteListDetailedPage")] SiteListDetailedPage,

        /// <summary>
        /// Value 136; NOUSERALIASLIST aliases it, while UPDATEUSERALIASLIST is a separate value,
        /// 565.
        /// </summary>
        [Description("NoUserAliasList")] NoUserAliasList,

        /// <summary>
        /// Value 137, aliased by USERALIASLIST and UserAliasList_Grid. UserAliasListUserPlan (566)
        /// is a separate value.
        /// </summary>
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
        /// Value 146, aliased by EVENT_LOGGING, EventLogging and EventLoggingOptions.
        /// </summary>
        [Description("Event Logging")]
            EventLogOptions,

        // Video Configuration Options
        [Description("Video Settings")]
        VideoSettingOptions,
        /// <summary>
        /// Value 148, the last implicit value. Every member from here on has an explicit
        /// initializer.
        /// </summary>
        [Description("Zone/Group Keys")]
        ZoneGroupKeysOptions,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("AccessoryDeviceOptions")] ACCESSORY_DEVICE_OPTION = AccessoryDeviceOptions,
        /// <summary>
        /// A line of the form "Name = EarlierMember" declares a second name for the same integer,
        /// not a new value. AnalogVehicularRepeaterOptions is 106 exactly like
        /// AnalogVehicularRepeater, and the two compare equal. Its Description attribute sits on
        /// the alias field itself, so reflection on the alias and on the original can give
        /// different texts. AnalogVehicularOptions (162) and AnalogVehicularOpts (163), by
        /// contrast, are separate values.
        /// </summary>
        [Description("AnalogVehicularRepeaterOptions")] AnalogVehicularRepeaterOptions = AnalogVehicularRepeater,
        [Description("Audio Settings")] AudioSettingsView = AudioSettings,
        [Description("BeOn")] BeOnSystem = BeOnSystems,
        [Description("ClockSettings")] ClockSettingsViewModel = ClockSettings,
        [Description("ControlUnitKeypadOptions")] ControlUnitKeypad = ControlUnitKeypadOptions,
        [Description("ControlUnitKeypadOptions")] ControlUnitKeypadOptions_ViewModel = ControlUnitKeypadOptions,
        [Description("ConvEmerHomeChanOptions")] ConvEmerHomeChanOption = ConvEmerHomeChanOptions,
        [Description("ConvEmerHomeChanOptions")] ConvEmerHomeChanOptionsViewModel = ConvEmerHomeChanOptions,
        [Description("Conventional")] ConvSystem = ConvSystems,
        [Description("Programmable Menu")] CustomProgrammableMenu_Options = CustomProgrammableMenu,
        /// <summary>
        /// DATA, Data, DATA_OPTIONS, DataOptionsViewModel and eDataOptions all equal DataOptions,
        /// 64. Enum.ToString and Enum.GetName for 64 return one of these six names, and .NET does
        /// not specify which one. Code that turns this value back into a name, or reads a
        /// Description through that name, may therefore see any of them. DataOpts is a separate
        /// value, 224.
        /// </summary>
        [Description("DataOptions")] DATA = DataOptions,
        [Description("DataOptions")] Data = DataOptions,
        [Description("DataOptions")] DATA_OPTIONS = DataOptions,
        [Description("DataOptions")] DataOptionsViewModel = DataOptions,
        [Description("DigitalVoiceOptions")] DigitalVoiceOptions = DigitalVoice,
        [Description("DisplaySettingsOptions")] DisplaySettingsOptionsViewModel = DisplaySettingsOptions,
        [Description("DTMFOptions")] DTMFOptionsViewModel = DTMFOptions,
        [Description("EclipseProgrammableButtonOptions")] EclipseProgrammableButton = EclipseProgrammableButtonOptions,
        [Description("EDACS Group")] EdacsGroup = EDACSGroupSetsGridView,
        [Description("EDACSIP Group")] EdacsIpGroupSetGridViewModel = EdacsIpGroupSetGridView,
        [Description("EDACSIPSystems")] EDACSIPSystem = EDACSIPSystems,
        [Description("EDACS")] EDACSSystem = EDACSSystems,
        [Description("eData Configurations")] EDataConfiguration = eDataConfigurations,
        [Description("eData Configurations")] EDataConfigurationOptions = eDataConfigurations,
        [Description("eData Configurations")] EDataConfigurationsViewModel = eDataConfigurations,
        [Description("DataOptions")] eDataOptions = DataOptions,
        [Description("EmergencyCheckInTimerOptions")] EmergencyCheckInTimerOptions = EmergencyCheckInTimer,
        [Description("ScanOptions")] eScan = ScanOptions,
        [Description("Event Logging")] EVENT_LOGGING = EventLogOptions,
        [Description("Event Logging")] EventLogging = EventLogOptions,
        [Description("VoiceAnnunciation")] eVoiceAnnunciation = VoiceAnnunciation,
        [Description("ExternalIOOptions")] External_IOOptions = ExternalIOOptions,
        [Description("General")] GENERAL = GeneralOptions,
        [Description("General")] General = GeneralOptions,
        [Description("General")] GENERAL_OPTIONS = GeneralOptions,
        [Description("General")] GeneralViewModel = GeneralOptions,
        [Description("GPSSettings")] GPS_SETTINGS = GPSSettings,
        [Description("GPSSettings")] GPSSettingsOptions = GPSSettings,
        /// <summary>
        /// HAZARD_MODE_OPTIONS and HazardMode equal 142. So do HazardModeOptionsModel,
        /// HazardModeOpts and HazardModeOptsViewModel, whose texts differ, e.g. "Hazard Mode Opts".
        /// </summary>
        [Description("Hazard Mode Options")] HAZARD_MODE_OPTIONS = HazardModeOptions,
        [Description("Hazard Mode Options")] HazardMode = HazardModeOptions,
        [Description("Incident Command Options")] Incident_Command = IncidentCommandOptions,
        [Description("Incident Command Options")] IncidentCommandOptionsViewModel = IncidentCommandOptions,
        /// <summary>
        /// Both names equal 49. IndividualCallGridViewModel (358) and IndividualCallSet (359) are
        /// separate values despite the similar names.
        /// </summary>
        [Description("Individual Call")] IndividualCall = IndividualCallSetGridView,
        [Description("Individual Call")] IndividualCallSetGridViewModel = IndividualCallSetGridView,
        [Description("KeyNamesListOptions")] Key_Names_List_Options = KeyNamesListOptions,
        [Description("KeyNamesListOptions")] KEYNAMESLIST = KeyNamesListOptions,
        [Description("KeyNamesListOptions")] KeyNamesListOptionsViewModel = KeyNamesListOptions,
        /// <summary>
        /// Keypad and the later enKeypadCtrlOpts equal 83, while KeypadOpts is a separate value,
        /// 366.
        /// </summary>
        [Description("KeypadOptions")] Keypad = KeypadOptions,
        [Description("MACROKeysOptions")] MACROKEYS = MACROKeysOptions,
        [Description("MACROKeysOptions")] MacroKeys = MACROKeysOptions,
        /// <summary>
        /// Mandown, MANDOWN_OPTIONS, MandownOptionsView and OPTIONS_MONITORING_MANDOWN equal 55.
        /// MandownOpt (375), ManDownOpts (376), MandownOpts (377) and MandownTimer (378) each have
        /// their own value.
        /// </summary>
        [Description("MandownOptions")] Mandown = MandownOptions,
        [Description("MandownOptions")] MANDOWN_OPTIONS = MandownOptions,
        [Description("MandownOptions")] MandownOptionsView = MandownOptions,
        [Description("MCPTT")] MCPTT_SYSTEM_VIEW = MCPTTSystems,
        [Description("MCPTT")] MCPTTSystem = MCPTTSystems,
        [Description("MobileProgrammableButtons")] MobileProgrammableButtonsOptions = MobileProgrammableButtons,
        [Description("NetworkConfiguration")] Network_Configuration = NetworkConfiguration,
        [Description("NetworkConfiguration")] NetworkConfigurationViewModel = NetworkConfiguration,
        [Description("NetworkOptions")] NetworkOptionsView = NetworkOptions,
        [Description("NoUserAliasList")] NOUSERALIASLIST = NoUserAliasList,
        [Description("P25 Conventional")] P25ConvSystem = P25ConvSystems,
        [Description("P25 Wide Area Network")] P25NetworksViewModel = P25Networks,
        /// <summary>
        /// P25OTAR, P25OtarViewModel and P25KeystoreOption equal 71, while P25OTAROpts is a
        /// separate value, 421.
        /// </summary>
        [Description("P25 OTAR Options")] P25OTAR = P25OTAROptions,
        [Description("P25 OTAR Options")] P25OtarViewModel = P25OTAROptions,
        /// <summary>
        /// P25TrunkedSystem equals P25TrunkedSystems, 11. The similarly named P25TrunkSystem is a
        /// separate value, 426.
        /// </summary>
        [Description("P25 Trunked System")] P25TrunkedSystem = P25TrunkedSystems,
        [Description("P25 Vehicular Repeater Options")] P25VROption = P25VROptions,
        [Description("P25 Vehicular Repeater Options")] P25VROptionsView = P25VROptions,
        [Description("Phone Call Set Grid")] PhoneCallSetGridViewModel = PhoneCallSetGridView,
        [Description("PortableRadioKeyPads")] PortableRadioKeyPadOption = PortableRadioKeyPads,
        [Description("PortableRadioKeyPads")] PortableRadioKeypadOptions = PortableRadioKeyPads,
        [Description("PortableRadioKeyPads")] PortableRadioKeyPadsViewModel = PortableRadioKeyPads,
        [Description("PortableRadioKnobOptions")] PORTABLERADIOKNOB = PortableRadioKnobOptions,
        [Description("PowerUpOptions")] PowerUpOption = PowerUpOptions,
        /// <summary>
        /// PowerupOptions and PowerUpOptions differ only in letter case yet are both 73. A
        /// case-insensitive parse of either spelling therefore yields 73 whichever name it matches.
        /// </summary>
        [Description("PowerUpOptions")] PowerupOptions = PowerUpOptions,
        [Description("ProgrammableStatusIcons")] PROGRAMMABLE_STATUS_ICONS_OPTION = ProgrammableStatusIcons,
        [Description("Programmable Menu")] ProgrammableMenu = CustomProgrammableMenu,
        /// <summary>
        /// ProgrammableMenus is 101, not 88. It aliases ProgrammableMenusOptions, while the line
        /// above ties ProgrammableMenu to CustomProgrammableMenu.
        /// </summary>
        [Description("ProgrammableMenusOptions")] ProgrammableMenus = ProgrammableMenusOptions,
        [Description("ProgrammablePhoneCallOptions")] ProgrammablePhoneCall = ProgrammablePhoneCallOptions,
        [Description("ProgrammablePhoneCallOptions")] ProgrammablePhoneCallOptionsViewModel = ProgrammablePhoneCallOptions,
        [Description("ProgrammableStatusIcons")] ProgrammableStatusIconsOptions = ProgrammableStatusIcons,
        /// <summary>
        /// Value 113 has six aliases: ProgrammableSwitches, ProgrammableSwitchesView,
        /// ProgrammableButtons, ProgrammableSwitchesModel, ProgrammableSwitchs and ProgSwitches.
        /// PSwitchesOpts is a separate value, 477.
        /// </summary>
        [Description("ProgrammableSwitchesOptions")] ProgrammableSwitches = ProgrammableSwitchesOptions,
        [Description("ProgrammableSwitchesOptions")] ProgrammableSwitchesView = ProgrammableSwitchesOptions,
        [Description("ProScanOptions")] Proscan = ProScan,
        [Description("ProScanOptions")] ProScanOptions = ProScan,
        [Description("RadioTextLinkMessages")] RadioTextLinkMessage = RadioTextLinkMessages,
        [Description("RouterConfigOptions")] RouterConfig = RouterConfigOptions,
        /// <summary>
        /// SCAN and Scan differ only in letter case and both equal 78, so either spelling parses to
        /// the same value.
        /// </summary>
        [Description("ScanOptions")] SCAN = ScanOptions,
        [Description("ScanOptions")] Scan = ScanOptions,
        [Description("ScanOptions")] Scan_Options = ScanOptions,
        [Description("SecurityPolicy")] SecurityPolicyViewModel = SecurityPolicy,
        [Description("Self Check Options")] SELFCHECK_OPTIONS = SelfCheckOptions,
        [Description("Sets")] SetsPage = Sets,
        [Description("SignalingOptions")] Signaling = SignalingOptions,
        [Description("SignalingOptions")] SignalingOptionsViewModel = SignalingOptions,
        [Description("SiteListOption")] SiteList = SiteListOption,
        [Description("SiteListOption")] SiteListOptions = SiteListOption,
        /// <summary>
        /// Seven names alias 93: these five plus OptionsStatusMessage and StatusMessageModel.
        /// </summary>
        [Description("StatusMessageOptions")] STATUS_MESSAGE_OPTIONS_VIEW_MODEL = StatusMessageOptions,
        [Description("StatusMessageOptions")] StatusMessage = StatusMessageOptions,
        [Description("StatusMessageOptions")] StatusMessageOptionsEnum = StatusMessageOptions,
        [Description("StatusMessageOptions")] StatusMessageOptionsViewModel = StatusMessageOptions,
        [Description("StatusMessageOptions")] StatusMessages = StatusMessageOptions,
        [Description("StealthModeOptions")] StealthMode = StealthModeOptions,
        [Description("SupervisoryOptions")] Supervisory = SupervisoryOptions,
        [Description("SupervisoryOptions")] SUPERVISORY_OPTIONS = SupervisoryOptions,
        [Description("SystemScanOptions")] SYSTEM_SCAN_OPTIONS = SystemScanOptions,
        [Description("SystemGroupKeysOptions")] SystemGroupKeys = SystemGroupKeysOptions,
        [Description("SystemGroupKeysOptions")] SystemGroupKeysViewModel = SystemGroupKeysOptions,
        [Description("SystemScanOptions")] SystemScanOptionsViewModel = SystemScanOptions,
        [Description("TimerOptions")] TIMER_OPTIONS = TimerOptions,
        [Description("TimerOptions")] TimerOption = TimerOptions,
        [Description("ToneEncode")] ToneEncodeOptions = ToneEncode,
        [Description("User Alias List")] USERALIASLIST = UserAliasList,
        [Description("User Alias List")] UserAliasList_Grid = UserAliasList,
        /// <summary>
        /// VIDEO_SETTINGS and VideoSettings both equal 147 and read "Video Settings".
        /// </summary>
        [Description("Video Settings")] VIDEO_SETTINGS = VideoSettingOptions,
        [Description("Video Settings")] VideoSettings = VideoSettingOptions,
        /// <summary>
        /// VOICE_ANNUNCIATION and VOICEANNUNCIATION differ only by the underscore and share value
        /// 86.
        /// </summary>
        [Description("VoiceAnnunciation")] VOICE_ANNUNCIATION = VoiceAnnunciation,
        [Description("VoiceAnnunciation")] VOICEANNUNCIATION = VoiceAnnunciation,
        [Description("VoiceAnnunciation")] VoiceAnnunciationOption = VoiceAnnunciation,
        [Description("VoiceAnnunciation")] VoiceAnnunciationViewModel = VoiceAnnunciation,
        [Description("VRMobileOptions")] VR_MOBILE_OPTIONS = VRMobileOptions,
        [Description("VRMobileOptions")] VRMobileOptionsViewModel = VRMobileOptions,
        /// <summary>
        /// ZoneGroupKeys and the later ZoneGroupKeySelector both equal 148.
        /// </summary>
        [Description("Zone/Group Keys")] ZoneGroupKeys = ZoneGroupKeysOptions,
        /// <summary>
        /// Literal numbers follow declaration position from here, counting 149 upward. A position
        /// held by an alias leaves its number undefined. AgencyDataOptionIPView sits at position
        /// 158 and AlertModel at 160, so no member holds 158 or 160. Casting 158 to ViewModelEnum
        /// gives a value with no name: Enum.IsDefined returns false and ToString returns "158".
        /// </summary>
        [Description("Accessory Device Opts")] AccessoryDeviceOpts = 149,
        [Description("Add Edit25 Group Set Grid View Model")] AddEdit25GroupSetGridViewModel = 150,
        [Description("Add Edit Key Names List Option")] AddEditKeyNamesListOption = 151,
        [Description("Add Edit P25 Group Set")] AddEditP25GroupSet = 152,
        [Description("Add Edit Signaling Option")] AddEditSignalingOption = 153,
        [Description("Adm View")] AdmView = 154,
        [Description("Advanced Conv Global CC Sets User Plan")] AdvancedConvGlobalCCSetsUserPlan = 155,
        [Description("Agency")] Agency = 156,
        [Description("Agency Alias")] AgencyAlias = 157,
        /// <summary>
        /// Alias of AgencyDataOptionsIP, 57, carrying its own text "Agency Data Option IP View".
        /// </summary>
        [Description("Agency Data Option IP View")] AgencyDataOptionIPView = AgencyDataOptionsIP,
        [Description("Agency System")] AgencySystem = 159,
        /// <summary>
        /// AlertModel aliases AlertOptions, 58, while AlertTones on the next line is a separate
        /// value, 161.
        /// </summary>
        [Description("Alert Model")] AlertModel = AlertOptions,
        [Description("Alert Tones")] AlertTones = 161,
        [Description("Analog Vehicular Options")] AnalogVehicularOptions = 162,
        [Description("Analog Vehicular Opts")] AnalogVehicularOpts = 163,
        [Description("APN")] APN = 164,
        [Description("Apply Signaling Opts Analog MDC View Model")] ApplySignalingOptsAnalogMDCViewModel = 165,
        [Description("Apply Signaling Opts DTMF View Model")] ApplySignalingOptsDTMFViewModel = 166,
        [Description("Apply Signaling Opts EDACS Msg View Model")] ApplySignalingOptsEDACSMsgViewModel = 167,
        [Description("Apply Signaling Opts EDACS View Model")] ApplySignalingOptsEDACSViewModel = 168,
        [Description("Apply Signaling Opts LTR View Model")] ApplySignalingOptsLTRViewModel = 169,
        [Description("Apply Signaling Opts MDC View Model")] ApplySignalingOptsMDCViewModel = 170,
        [Description("Apply Signaling Opts MPT1327 View Model")] ApplySignalingOptsMPT1327ViewModel = 171,
        [Description("Apply Signaling Opts P25 Msg View Model")] ApplySignalingOptsP25MsgViewModel = 172,
        [Description("Apply Unlock Feature View Model")] ApplyUnlockFeatureViewModel = 173,
        [Description("App Settings View Model")] AppSettingsViewModel = 174,
        [Description("Audio Settings Opts")] AudioSettingsOpts = 175,
        [Description("Base P25 WAN")] BaseP25WAN = 176,
        [Description("Base P25 WAN Global")] BaseP25WANGlobal = 177,
        [Description("Base Set")] BaseSet = 178,
        [Description("Base Set View Model")] BaseSetViewModel = 179,
        [Description("Be On Def Ip")] BeOnDefIp = 180,
        [Description("BEONSYSDETAIL")] BEONSYSDETAIL = 181,
        [Description("Be On System Properties")] BeOnSystemProperties = 182,
        [Description("Be On Systems Grid View Model")] BeOnSystemsGridViewModel = 183,
        [Description("Bluetooth Opts")] BluetoothOpts = 184,
        [Description("Bluetooth Settings View Model Id")] BluetoothSettingsViewModelId = 185,
        [Description("Clocking Opts")] ClockingOpts = 186,
        [Description("Clone Table View Model")] CloneTableViewModel = 187,
        [Description("Cloning Operation Report")] CloningOperationReport = 188,
        [Description("Cloning View Model")] CloningViewModel = 189,
        [Description("Close")] Close = 190,
        [Description("Common AV Option")] CommonAVOption = 191,
        [Description("Contact")] Contact = 192,
        [Description("Controls Tree")] ControlsTree = 193,
        [Description("Controls Tree Site List")] ControlsTree_SiteList = 194,
        [Description("Controls Tree System Root")] ControlsTree_SystemRoot = 195,
        [Description("Control Unit Keypad Options Model")] ControlUnitKeypadOptionsModel = 196,
        [Description("Conv Freq Sets View Model Selected")] Conv_Freq_SetsViewModel_Selected = 197,
        /// <summary>
        /// These three names alias ConvEmerHomeChanOptions (79), so positions 198 to 200 leave
        /// those numbers undefined. The first keeps the name's spelling exactly as written.
        /// </summary>
        [Description("Conv Emergeny Home Channel")] ConvEmergenyHomeChannel = ConvEmerHomeChanOptions,
        [Description("Conv Emer Home Chan Options Model")] ConvEmerHomeChanOptionsModel = ConvEmerHomeChanOptions,
        [Description("CONVENTIONAL EMERGENCY HOME CHANNEL")] CONVENTIONAL_EMERGENCY_HOME_CHANNEL = ConvEmerHomeChanOptions,
        /// <summary>
        /// Value 201, a third member reading "Conventional Frequency" alongside 28 and 29.
        /// </summary>
        [Description("Conventional Frequency")] ConventionalFrequency = 201,
        [Description("Conventional Set Edit View Model")] ConventionalSetEditViewModel = 202,
        [Description("Conventional Sets Grid View Model")] ConventionalSetsGridViewModel = 203,
        [Description("Conventional Sites")] ConventionalSites = 204,
        [Description("Conventional Site View Model")] ConventionalSiteViewModel = 205,
        [Description("Conventional System")] ConventionalSystem = 206,
        [Description("Conv Freq Sets")] ConvFreqSets = 207,
        [Description("Conv Grid View Model")] ConvGridViewModel = 208,
        [Description("Conv Non Conv")] ConvNonConv = 209,
        [Description("Conv Radio Systems")] ConvRadioSystems = 210,
        [Description("Conv Sets View")] ConvSetsView = 211,
        [Description("Conv Set View Model")] ConvSetViewModel = 212,
        [Description("Conv System Channel Properties")] ConvSystemChannelProperties = 213,
        [Description("Conv System Properties")] ConvSystemProperties = 214,
        [Description("Conv Systems Grid View Model")] ConvSystemsGridViewModel = 215,
        /// <summary>
        /// Aliases Type99Decode, 96, leaving 216 undefined.
        /// </summary>
        [Description("C Type99 Opts View Model")] CType99OptsViewModel = Type99Decode,
        [Description("Curr Custom Scan Detailed View")] CurrCustomScanDetailedView = 217,
        [Description("custm Men Opts")] custmMenOpts = CustomProgrammableMenu,
        [Description("Custom P Menu Opts")] CustomPMenuOpts = 219,
        [Description("Custom Scan")] CustomScan = 220,
        [Description("Custom Scan Channel")] CustomScanChannel = 221,
        /// <summary>
        /// Aliases CustomScan (220), itself a literal-numbered member, not an implicit one. The
        /// number 222 is therefore undefined.
        /// </summary>
        [Description("Custom Scan Option")] CustomScanOption = CustomScan,
        [Description("Custom Scan Opts")] CustomScanOpts = 223,
        [Description("Data Opts")] DataOpts = 224,
        [Description("D Desktop Option")] DDesktopOption = DesktopOptions,
        [Description("Default Chan IDEN")] DefaultChanIDEN = 226,
        [Description("Default Channel Grid Model View")] DefaultChannelGridModelView = 227,
        [Description("Default Channel Iden")] DefaultChannelIden = 228,
        [Description("Default Channel IDEN Set")] DefaultChannelIDENSet = 229,
        [Description("Default Display Table")] DefaultDisplayTable = 230,
        [Description("Default GIS Close")] DefaultGIS_Close = 231,
        [Description("Default Global Sets")] DefaultGlobalSets = 232,
        [Description("Default Iden Set Grid Model View")] DefaultIdenSetGridModelView = 233,
        [Description("Default IDEN Set Model Set Cancel Click")] DefaultIDENSetModelSetCancelClick = 234,
        [Description("Default IDEN Set Model Set Revert")] DefaultIDENSetModelSetRevert = 235,
        [Description("DEL Base P25 WAN")] DEL_BaseP25WAN = 236,
        [Description("Delete Systems")] DeleteSystems = 237,
        [Description("Desktop Configuration View Model")] DesktopConfigurationViewModel = DesktopOptions,
        [Description("Desktop Optns")] DesktopOptns = 239,
        [Description("Diagnostic Option I Ds")] DiagnosticOptionIDs = Diagnostic,
        [Description("Display Notifications View Model")] DisplayNotificationsViewModel = 241,
        [Description("Display Settings Optns Options")] DisplaySettingsOptnsOptions = 242,
        [Description("DTMF Opts")] DTMFOpts = 243,
        [Description("EB PAGE P25 WAN LIST BASE")] EB_PAGE_P25WAN_LIST_BASE = 244,
        [Description("EB PAGE P25 WAN LIST PAGE 1")] EB_PAGE_P25WAN_LIST_PAGE_1 = 245,
        [Description("EB PAGE SITE LIST BASE")] EB_PAGE_SITE_LIST_BASE = 246,
        [Description("EB PAGE SITE LIST PAGE 1")] EB_PAGE_SITE_LIST_PAGE_1 = 247,
        [Description("EB PAGE USER ALIAS LIST BASE")] EB_PAGE_USER_ALIAS_LIST_BASE = 248,
        [Description("EB PAGE USER ALIAS LIST PAGE 1")] EB_PAGE_USER_ALIAS_LIST_PAGE_1 = 249,
        [Description("Eclipse Prg Mobile Button Grid")] EclipsePrgMobileButtonGrid = 250,
        [Description("EclipseProgrammableButtonOptions")] EclipseProgButtons = EclipseProgrammableButtonOptions,
        [Description("Eclipse Prg Mobile Button Grid")] EclipseProgrammableMobileButton = EclipsePrgMobileButtonGrid,
        [Description("EclipseProgrammableButtonOptions")] EclipseProgrammableSwitchOption = EclipseProgrammableButtonOptions,
        [Description("EclipseProgrammableButtonOptions")] EcliseProgrammableButtonsModel = EclipseProgrammableButtonOptions,
        [Description("EDACS IP Group Alias")] EDACS_IPGroupAlias = 255,
        [Description("EDACS Agency Data Optns")] EDACSAgencyDataOptns = 256,
        [Description("EDACS Agency IPD Optns")] EDACSAgencyIPDOptns = 257,
        [Description("Edacs Def Fvp")] EdacsDefFvp = 258,
        [Description("EDACS Group Set")] EDACSGroupSet = 259,
        [Description("Edacs Group Set Details Page")] EdacsGroupSetDetailsPage = 260,
        [Description("EDACS Group Set Grid View Model")] EDACSGroupSetGridViewModel = 261,
        [Description("Edacs Group Set Operation")] EdacsGroupSetOperation = 262,
        [Description("EDACS Individual Alias")] EDACSIndividualAlias = 263,
        [Description("Edacs Ip Group")] EdacsIpGroup = 264,
        [Description("Edacs Ip Group Set")] EdacsIpGroupSet = 265,
        [Description("Edacs Ip Group Set Detailed View")] EdacsIpGroupSetDetailedView = 266,
        [Description("Edacs Ip Group Set Details Page")] EdacsIpGroupSetDetailsPage = 267,
        [Description("Edacs Ip Group Set List View")] EdacsIpGroupSetListView = 268,
        [Description("Edacs Ip Group Sets Page")] EdacsIpGroupSetsPage = 269,
        [Description("Edacs Ip Ps Group View")] EdacsIpPsGroupView = 270,
        [Description("EDACSIP Radio Systems")] EDACSIPRadioSystems = 271,
        [Description("EDACSIP System Properties")] EDACSIPSystemProperties = 272,
        [Description("EDACSIP Systems Grid View Model")] EDACSIPSystemsGridViewModel = 273,
        [Description("EDACS Key Load View Model")] EDACSKeyLoadViewModel = 274,
        [Description("EDACS Key Management View Model")] EDACSKeyManagementViewModel = 275,
        [Description("EDACS Options View Model")] EDACSOptionsViewModel = 276,
        [Description("EDACS Radio Systems")] EDACSRadioSystems = 277,
        [Description("Edacs Sets Page")] EdacsSetsPage = 278,
        [Description("EDACS System Channel")] EDACSSystemChannel = 279,
        [Description("EDACS System Channel Properties")] EDACSSystemChannelProperties = 280,
        [Description("EDACS System Properties")] EDACSSystemProperties = 281,
        [Description("EDACS Systems Grid View Model")] EDACSSystemsGridViewModel = 282,
        [Description("EDACS Trunked Radio Systems")] EDACSTrunkedRadioSystems = 283,
        [Description("Edata Config")] EdataConfig = 284,
        [Description("E Data Configs")] EDataConfigs = 285,
        [Description("E Data Configuration Model")] EDataConfigurationModel = eDataConfigurations,
        [Description("E Governor")] EGovernor = 287,
        [Description("Emergency Channel Options")] EmergencyChannelOptions = 288,
        [Description("Emergency Home Channel")] EmergencyHomeChannel = ConvEmerHomeChanOptions,
        [Description("Empty View Model")] EmptyViewModel = 290,
        [Description("ENCRYPTEDDATACONFIGURATION")] ENCRYPTEDDATACONFIGURATION = 291,
        [Description("Encrypted Data Configuration")] EncryptedDataConfiguration = 292,
        /// <summary>
        /// ENCRYPTEDDATACONFIGURATIONS and EncryptedDataSingleChannel alias eDataConfigurations,
        /// 67. The singular ENCRYPTEDDATACONFIGURATION (291) and EncryptedDataConfiguration (292)
        /// have their own values, so the plural and singular names are not interchangeable.
        /// </summary>
        [Description("ENCRYPTEDDATACONFIGURATIONS")] ENCRYPTEDDATACONFIGURATIONS = eDataConfigurations,
        [Description("Encrypted Data Single Channel")] EncryptedDataSingleChannel = eDataConfigurations,
        [Description("Encryption Selection View Model")] EncryptionSelectionViewModel = 295,
        [Description("en Diagnostic Options")] enDiagnosticOptions = Diagnostic,
        [Description("en DTMF Options")] enDTMFOptions = DTMFOptions,
        [Description("E Net Connections View Model")] ENetConnectionsViewModel = 298,
        [Description("en External Speaker Options")] enExternalSpeakerOptions = ExternalSpeakerOptions,
        [Description("en Keypad Ctrl Opts")] enKeypadCtrlOpts = KeypadOptions,
        [Description("en Portable Radio Options")] enPortableRadioOptions = PortableRadioOptions,
        [Description("Enum Conv Set List View Model")] Enum_ConvSetListViewModel = 302,
        [Description("Enum EDACS Group Set List View Model")] Enum_EDACSGroupSetListViewModel = 303,
        [Description("Enum EDACSIP Group Set List View Model")] Enum_EDACSIPGroupSetListViewModel = 304,
        [Description("Enum Iden Set List View Model")] Enum_IdenSetListViewModel = 305,
        [Description("Enum Indiviual Call Set List View Model")] Enum_IndiviualCallSetListViewModel = 306,
        [Description("Enum Null View Model")] Enum_NullViewModel = 307,
        [Description("Enum P25 Conv Set List View Model")] Enum_P25ConvSetListViewModel = 308,
        [Description("Enum P25 Group Set List View Model")] Enum_P25GroupSetListViewModel = 309,
        [Description("Enum Phone Call Set List View Model")] Enum_PhoneCallSetListViewModel = 310,
        [Description("Enum T Hopping Set List View Model")] Enum_THoppingSetListViewModel = 311,
        [Description("Enum Trunk Set List View Model")] Enum_TrunkSetListViewModel = 312,
        [Description("Event Logging Options")] EventLoggingOptions = EventLogOptions,
        [Description("Expand Band Split View Model")] ExpandBandSplitViewModel = 314,
        [Description("Export P25 Wan")] ExportP25Wan = 315,
        [Description("Export To CSV File")] ExportToCSVFile = 316,
        [Description("External Public Speaker Options Model")] External_Public_SpeakerOptionsModel = ExternalSpeakerOptions,
        [Description("External IO Optns Opts")] ExternalIOOptnsOpts = 318,
        [Description("External Speaker Optns Opts")] ExternalSpeakerOptnsOpts = 319,
        [Description("Feature Specific Status Options View Model")] FeatureSpecificStatusOptionsViewModel = 320,
        [Description("Gen Desktop")] GenDesktop = DesktopOptions,
        [Description("General Options Model")] GeneralOptionsModel = GeneralOptions,
        [Description("General Opts")] GeneralOpts = 323,
        [Description("General Settings View Model")] GeneralSettingsViewModel = 324,
        [Description("Generic Batch Configure View Model")] GenericBatchConfigureViewModel = 325,
        [Description("Generic Combo Box View Model")] GenericComboBoxViewModel = 326,
        [Description("Global Options User Plan")] GlobalOptionsUserPlan = 327,
        [Description("Global P25 WAN Options User Plan")] GlobalP25WANOptionsUserPlan = 328,
        [Description("Global Sets Page")] GlobalSetsPage = 329,
        [Description("Global Set View")] GlobalSetView = 330,
        [Description("Global Template Page")] GlobalTemplatePage = 331,
        [Description("Go To System View")] GoToSystemView = 332,
        [Description("GPS Opts")] GPSOpts = 333,
        [Description("Group List VM")] GroupListVM = 334,
        [Description("Has EDACS Systens")] HasEDACSSystens = 335,
        [Description("Has NO Systens")] HasNOSystens = 336,
        [Description("Hazard Mode Options Model")] HazardModeOptionsModel = HazardModeOptions,
        [Description("Hazard Mode Opts")] HazardModeOpts = HazardModeOptions,
        [Description("Hazard Mode Opts View Model")] HazardModeOptsViewModel = HazardModeOptions,
        [Description("Help View Model")] HelpViewModel = 340,
        [Description("Help Window")] HelpWindow = 341,
        [Description("Hide Channel Control View Model")] HideChannelControlViewModel = 342,
        [Description("Home Page View Model")] HomePageViewModel = 343,
        [Description("ICS Appliances")] ICSAppliances = 344,
        /// <summary>
        /// ICSOptions aliases IncidentCommandOptions, 143. IncidentCommandModel, Incident_Command
        /// and IncidentCommandOptionsViewModel share that value too.
        /// </summary>
        [Description("Incident Command Options")] ICSOptions = IncidentCommandOptions,
        [Description("ICS Seats")] ICSSeats = 346,
        [Description("Iden Detailed Page")] IdenDetailedPage = 347,
        [Description("Iden Global Sets Page")] IdenGlobalSetsPage = 348,
        [Description("Import Data View Model")] ImportDataViewModel = 349,
        [Description("Import Personality Version Less Than920 View Model")] ImportPersonalityVersionLessThan920ViewModel = 350,
        [Description("Inc Cmd Opts Msg Appliance View Model")] IncCmdOptsMsgApplianceViewModel = 351,
        [Description("Inc Cmd Opts Msg Seat View Model")] IncCmdOptsMsgSeatViewModel = 352,
        [Description("Inc Cmd Opts Msg Sensor View Model")] IncCmdOptsMsgSensorViewModel = 353,
        [Description("Incident Command Options")] IncidentCommandModel = IncidentCommandOptions,
        [Description("Indiv Call Aliases User Plan")] IndivCallAliasesUserPlan = 355,
        [Description("Individual Alias")] IndividualAlias = 356,
        [Description("Individual Call Detailsed Page")] IndividualCallDetailsedPage = 357,
        [Description("Individual Call Grid View Model")] IndividualCallGridViewModel = 358,
        [Description("Individual Call Set")] IndividualCallSet = 359,
        [Description("INDIVIDUALCALLSET ADD CHECK")] INDIVIDUALCALLSET_ADD_CHECK = 360,
        [Description("INDIVIDUALCALLSET CLEAR TOOLBAR")] INDIVIDUALCALLSET_CLEAR_TOOLBAR = 361,
        [Description("Individual Call Sets Page")] IndividualCallSetsPage = 362,
        [Description("IP Site Connect")] IPSiteConnect = 363,
        [Description("Key Name List Options Enum")] KeyNameListOptionsEnum = KeyNamesListOptions,
        [Description("Key Names")] KeyNames = 365,
        [Description("Keypad Opts")] KeypadOpts = 366,
        [Description("Key Selection View Model")] KeySelectionViewModel = 367,
        [Description("Level5 Widearea Trunking Motorola Group List User Plan")] Level5WideareaTrunkingMotorolaGroupListUserPlan = 368,
        [Description("LMR")] LMR = 369,
        [Description("LMRSITE")] LMRSITE = 370,
        [Description("LOAD SET FILE ON CANCEL")] LOAD_SET_FILE_ON_CANCEL = 371,
        [Description("Macro")] Macro = 372,
        [Description("Macro Keys Opts")] MacroKeysOpts = 373,
        [Description("MACRO Ks")] MACROKs = 374,
        [Description("Mandown Opt")] MandownOpt = 375,
        /// <summary>
        /// ManDownOpts and MandownOpts differ only in letter case yet hold 376 and 377, so only a
        /// case-sensitive lookup separates them.
        /// </summary>
        [Description("Man Down Opts")] ManDownOpts = 376,
        [Description("Mandown Opts")] MandownOpts = 377,
        [Description("Mandown Timer")] MandownTimer = 378,
        [Description("MCPTT Def Ip View")] MCPTTDefIpView = 379,
        [Description("MCPTT Radio Systems")] MCPTTRadioSystems = 380,
        [Description("MDC Opts ELF Header View Model")] MDCOptsELFHeaderViewModel = 381,
        [Description("Menu Site Lists Active")] MenuSiteListsActive = 382,
        [Description("Menu Site Lists De Active")] MenuSiteListsDeActive = 383,
        [Description("Mobile Prog Button Optns")] MobileProgButtonOptns = 384,
        [Description("Net Work Cfg Opts")] NetWorkCfgOpts = 385,
        [Description("New Timers")] NewTimers = TimerOptions,
        [Description("No Edacs Group Set Operation Add Only")] NoEdacsGroupSetOperationAddOnly = 387,
        /// <summary>
        /// Null is 388, not 0. The type's default value is PersonlaityMainView, and
        /// Enum_NullViewModel is a separate value, 307.
        /// </summary>
        [Description("Null")] Null = 388,
        [Description("Number Of Clonings View Model")] NumberOfCloningsViewModel = 389,
        [Description("OPEN ICALL SET PAGE")] OPEN_ICALL_SET_PAGE = 390,
        [Description("Operation Hyper Link Handling")] OperationHyperLinkHandling = 391,
        /// <summary>
        /// OPTION_SUPERVISORY and OPTION_TIMER alias 80 and 97. OPTIONS_CONVENTIONAL_SYSTEM_SCAN
        /// and OPTIONS_MONITORING_MANDOWN alias 89 and 55.
        /// </summary>
        [Description("OPTION SUPERVISORY")] OPTION_SUPERVISORY = SupervisoryOptions,
        [Description("OPTION TIMER")] OPTION_TIMER = TimerOptions,
        [Description("OPTIONS CONVENTIONAL SYSTEM SCAN")] OPTIONS_CONVENTIONAL_SYSTEM_SCAN = SystemScanOptions,
        [Description("OPTIONS MONITORING MANDOWN")] OPTIONS_MONITORING_MANDOWN = MandownOptions,
        [Description("Options General VM")] OptionsGeneralVM = GeneralOptions,
        [Description("Options Status Message")] OptionsStatusMessage = StatusMessageOptions,
        /// <summary>
        /// Value 398, sharing its text with 31 and 32; the P25CONVFREQ_ names that follow are 400
        /// and 401.
        /// </summary>
        [Description("P25 Conventional Frequency")] P25ConventionalFrequency = 398,
        [Description("P25 Conventional System")] P25ConventionalSystem = 399,
        [Description("P25 CONVFREQ DISABLED")] P25CONVFREQ_DISABLED = 400,
        [Description("P25 CONVFREQ ENABLED")] P25CONVFREQ_ENABLED = 401,
        [Description("P25 Conv Freq Detailed Page")] P25ConvFreqDetailedPage = 402,
        [Description("P25 Conv Freq Sets Page")] P25ConvFreqSetsPage = 403,
        [Description("P25 Conv Sets View")] P25ConvSetsView = 404,
        [Description("P25 Conv Set View Model")] P25ConvSetViewModel = 405,
        [Description("P25 Conv System Properties")] P25ConvSystemProperties = 406,
        [Description("P25 Conv Systems Grid View Model")] P25ConvSystemsGridViewModel = 407,
        [Description("P25 Conv Systems Tree")] P25ConvSystemsTree = 408,
        [Description("P25 Conv Sytems Main Summary View")] P25ConvSytemsMainSummaryView = 409,
        /// <summary>
        /// Value 410, reading "P25 Group" like 34 and 35.
        /// </summary>
        [Description("P25 Group")] P25Group = 410,
        [Description("P25 Group Alias")] P25GroupAlias = 411,
        [Description("P25 Group Detailed Page")] P25GroupDetailedPage = 412,
        [Description("P25 Group Set")] P25GroupSet = 413,
        [Description("P25 Group Set Grid View Model")] P25GroupSetGridViewModel = 414,
        [Description("P25 Group Sets Page")] P25GroupSetsPage = 415,
        [Description("P25 Grp Set Tool Bar Disable")] P25GrpSetToolBarDisable = 416,
        [Description("P25 Grp Set Tool Bar Enable")] P25GrpSetToolBarEnable = 417,
        [Description("P25 Key Load View Model")] P25KeyLoadViewModel = 418,
        [Description("P25 Key Management View Model")] P25KeyManagementViewModel = 419,
        [Description("P25 Keystore Option")] P25KeystoreOption = P25OTAROptions,
        [Description("P25 OTAR Opts")] P25OTAROpts = 421,
        [Description("P25 Phone Call Plan User Plan")] P25PhoneCallPlanUserPlan = 422,
        [Description("P25 Trunk Common Options")] P25TrunkCommonOptions = 423,
        [Description("P25 Trunk Def Tgid View")] P25TrunkDefTgidView = 424,
        [Description("P25 Trunk Set Available")] P25TrunkSetAvailable = 425,
        [Description("P25 Trunk System")] P25TrunkSystem = 426,
        [Description("P25 Trunk System Channel Properties")] P25TrunkSystemChannelProperties = 427,
        [Description("P25 Trunk System Properties")] P25TrunkSystemProperties = 428,
        [Description("P25 Trunk Systems Grid View")] P25TrunkSystemsGridView = 429,
        [Description("P25 Trunk Systems Grid View Model")] P25TrunkSystemsGridViewModel = 430,
        [Description("P25 Trunk System SVS")] P25TrunkSystemSVS = 431,
        [Description("P25 VR Opts")] P25VROpts = 432,
        [Description("P25 WAN Global Set List Update")] P25WANGlobalSetListUpdate = 433,
        [Description("P25 Wan Options")] P25WanOptions = 434,
        /// <summary>
        /// Value 435, reading "P25 Wide Area Network" like 130 and 131, but equal to neither.
        /// </summary>
        [Description("P25 Wide Area Network")] P25WideAreaNetwork = 435,
        /// <summary>
        /// Perso_OptDig aliases DigitalVoice (105) and Perso_OSDScAn aliases ScanOptions (78). The
        /// third Perso_ name aliases SystemScanOptions (89), so positions 436 to 438 stay
        /// undefined.
        /// </summary>
        [Description("Perso Opt Dig")] Perso_OptDig = DigitalVoice,
        [Description("Perso OSD Sc An")] Perso_OSDScAn = ScanOptions,
        [Description("Perso Sys Edacs")] Perso_Sys_Edacs = SystemScanOptions,
        /// <summary>
        /// Personality is 439, which is not PersonlaityMainView (0). PERSONALITY_VIEW is a separate
        /// value, 440.
        /// </summary>
        [Description("Personality")] Personality = 439,
        [Description("PERSONALITY VIEW")] PERSONALITY_VIEW = 440,
        [Description("Personality Information View Model")] PersonalityInformationViewModel = 441,
        [Description("Personality Panel View Model")] PersonalityPanelViewModel = 442,
        [Description("Personality Properties View Model")] PersonalityPropertiesViewModel = 443,
        [Description("Personality Synopsis")] PersonalitySynopsis = 444,
        [Description("Personality Synopsis View Model")] PersonalitySynopsisViewModel = 445,
        [Description("PHONE CALL OPTIONS")] PHONE_CALL_OPTIONS = ProgrammablePhoneCallOptions,
        [Description("Phone Call")] PhoneCall = 447,
        [Description("Phone Call Detailsed Page")] PhoneCallDetailsedPage = 448,
        [Description("Phone Call Set")] PhoneCallSet = 449,
        [Description("Phone Call Set Details")] PhoneCallSetDetails = 450,
        [Description("Phone Call Sets Page")] PhoneCallSetsPage = 451,
        [Description("Phone Call Set View Model")] PhoneCallSetViewModel = 452,
        [Description("Phone Grid View Model")] PhoneGridViewModel = 453,
        [Description("P Individual Call Optns")] PIndividualCallOptns = 454,
        [Description("P Menus Opts")] PMenusOpts = 455,
        [Description("Poll P25 Status")] PollP25Status = 456,
        [Description("PORTABLEOPTION")] PORTABLEOPTION = PortableRadioOptions,
        [Description("Portable Programmable Buttons Options")] PortableProgrammableButtonsOptions = 458,
        [Description("Portable Radio Knob Options Model ID")] PortableRadioKnobOptionsModel_ID = PortableRadioKnobOptions,
        [Description("Power Up Menu")] PowerUpMenu = PowerUpOptions,
        [Description("Power Up Opts")] PowerUpOpts = 461,
        [Description("P Phone Call Optns")] PPhoneCallOptns = 462,
        [Description("PR Knob Opts")] PRKnobOpts = 463,
        [Description("PRO SOUND OPTIONS")] PRO_SOUND_OPTIONS = 464,
        [Description("Prog Opt Mandown View Model")] ProgOptMandownViewModel = 465,
        /// <summary>
        /// ProgrammableButtons aliases ProgrammableSwitchesOptions, 113, not any buttons member in
        /// the implicit block.
        /// </summary>
        [Description("Programmable Buttons")] ProgrammableButtons = ProgrammableSwitchesOptions,
        [Description("PROGRAMMABLEINDIVIDUALCALLMODEL")] PROGRAMMABLEINDIVIDUALCALLMODEL = ProgrammableIndividualCallOptions,
        [Description("Programmable Individual Call Option Index")] ProgrammableIndividualCallOptionIndex = ProgrammableIndividualCallOptions,
        [Description("Programmable Menu Options")] ProgrammableMenuOptions = 469,
        [Description("Programmable Opts")] ProgrammableOpts = 470,
        [Description("Programmable Status Icon Opts")] ProgrammableStatusIconOpts = 471,
        [Description("Programmable Status Icons Options Model")] ProgrammableStatusIconsOptionsModel = ProgrammableStatusIcons,
        [Description("Programmable Switches Model")] ProgrammableSwitchesModel = ProgrammableSwitchesOptions,
        [Description("Programmable Switchs")] ProgrammableSwitchs = ProgrammableSwitchesOptions,
        [Description("Prog Switches")] ProgSwitches = ProgrammableSwitchesOptions,
        [Description("PR Radio Keypad Opts")] PRRadioKeypadOpts = 476,
        [Description("P Switches Opts")] PSwitchesOpts = 477,
        [Description("Quick Key Assignments View Model")] QuickKeyAssignmentsViewModel = 478,
        [Description("Quick Key Screen")] QuickKeyScreen = 479,
        [Description("Radio List VM")] RadioListVM = 480,
        [Description("Radio Operations Status")] RadioOperationsStatus = 481,
        [Description("Radio Services View Model")] RadioServicesViewModel = 482,
        [Description("Radio Text Link Messages Model")] RadioTextLinkMessagesModel = RadioTextLinkMessages,
        [Description("Refresh Override")] RefreshOverride = 484,
        [Description("Remove Tool Bar")] RemoveToolBar = 485,
        [Description("Resource Configuration View Model")] ResourceConfigurationViewModel = 486,
        [Description("Rev Files Drop Down Changed")] RevFilesDropDownChanged = 487,
        [Description("Router Config Port Forwarding Option")] RouterConfigPortForwardingOption = RouterConfigOptions,
        [Description("Router Configuration")] RouterConfiguration = 489,
        [Description("Router Opts")] RouterOpts = 490,
        [Description("RPM2 Model Scan Model")] RPM2_Model_ScanModel = ScanOptions,
        [Description("Save Personality View Model")] SavePersonalityViewModel = 492,
        [Description("Scan ID")] ScanID = 493,
        /// <summary>
        /// ScanMode aliases SystemScanOptions (89), not ScanOptions (78).
        /// </summary>
        [Description("Scan Mode")] ScanMode = SystemScanOptions,
        [Description("Scan Opts")] ScanOpts = 495,
        [Description("Security Alias Lists")] Security_Alias_Lists = 496,
        [Description("Selected Band Splits View Model")] SelectedBandSplitsViewModel = 497,
        [Description("Selected FAQ View Model")] SelectedFAQViewModel = 498,
        [Description("Selected Radios View Model")] SelectedRadiosViewModel = 499,
        [Description("Select Feature I Ds View Model")] SelectFeatureIDsViewModel = 500,
        [Description("Select Target Software Version View Model")] SelectTargetSoftwareVersionViewModel = 501,
        [Description("Select V Sell Ctrl View Model")] SelectVSellCtrlViewModel = 502,
        [Description("Self Check Options Model")] SelfCheckOptionsModel = SelfCheckOptions,
        [Description("Set Control Unit Keypad Options")] Set_Control_Unit_Keypad_Options = ControlUnitKeypadOptions,
        [Description("Set Creation Page")] SetCreationPage = 505,
        [Description("Set Detailed Page")] SetDetailedPage = 506,
        [Description("Sets By Conv Channel User Plans")] SetsByConvChannelUserPlans = 507,
        /// <summary>
        /// SIGNAL aliases SignalingOptions, 90; SignallingOptionViewModel below does too, while
        /// SignallingOpts is 512.
        /// </summary>
        [Description("SIGNAL")] SIGNAL = SignalingOptions,
        [Description("Signaling Opts MDC View Model")] SignalingOptsMDCViewModel = 509,
        /// <summary>
        /// Despite its name, this member equals ProScan (103), not SignalingOptions (90).
        /// </summary>
        [Description("Signalling Option Pro Scan Options Edit View")] SignallingOptionProScanOptionsEditView = ProScan,
        [Description("Signalling Option View Model")] SignallingOptionViewModel = SignalingOptions,
        [Description("Signalling Opts")] SignallingOpts = 512,
        [Description("Siren Lights Opts")] SirenLightsOpts = 513,
        [Description("Site List Options Detailed Page View")] SiteListOptionsDetailedPageView = 514,
        [Description("Site List Options User Plan")] SiteListOptionsUserPlan = 515,
        [Description("Site Lists Select")] SiteListsSelect = 516,
        [Description("Software Version Upgrade View Model")] SoftwareVersionUpgradeViewModel = 517,
        [Description("Specify Personality")] SpecifyPersonality = 518,
        [Description("Static Conventional Sets Grid View Model")] StaticConventionalSetsGridViewModel = 519,
        [Description("Status Message Model")] StatusMessageModel = StatusMessageOptions,
        [Description("Stifle Detect")] StifleDetect = 521,
        /// <summary>
        /// SummaryTone_PersVM aliases ToneEncode, 108, as do ToneEncodeOptions,
        /// Tone_Encode_Settings and ToneEncodeIDs.
        /// </summary>
        [Description("Summary Tone Pers VM")] SummaryTone_PersVM = ToneEncode,
        [Description("Sys Scan Opt")] SysScanOpt = SystemScanOptions,
        [Description("SYSTEM NAME EDIT")] SYSTEM_NAME_EDIT = 524,
        [Description("System Group Key Options")] SystemGroupKeyOptions = 525,
        [Description("System Group Keys Opts")] SystemGroupKeysOpts = 526,
        /// <summary>
        /// SystemGroupKeyViewModel aliases SystemGroupKeysOptions (107). SystemGroupKeyOptions
        /// (525) and SystemGroupKeysOpts (526) are separate values.
        /// </summary>
        [Description("System Group Key View Model")] SystemGroupKeyViewModel = SystemGroupKeysOptions,
        [Description("System Information View Model")] SystemInformationViewModel = 528,
        [Description("System Scan Opt")] SystemScanOpt = SystemScanOptions,
        [Description("System Scan Option System")] SystemScanOptionSystem = SystemScanOptions,
        [Description("System Scan Opts")] SystemScanOpts = 531,
        [Description("T99 Decode VM Selected")] T99DecodeVM_Selected = 532,
        [Description("Tgid A Ls Grid View Model")] TgidALsGridViewModel = 533,
        [Description("Tgid A Ls View Model")] TgidALsViewModel = 534,
        [Description("TIMEOPTIONSET VIEWMODEL")] TIMEOPTIONSET_VIEWMODEL = TimerOptions,
        [Description("Timer Options Model Yaml Enum")] TimerOptionsModelYamlEnum = TimerOptions,
        [Description("Timer Opts")] TimerOpts = 537,
        [Description("Tone Encode Settings")] Tone_Encode_Settings = ToneEncode,
        [Description("Tone Encode I Ds")] ToneEncodeIDs = ToneEncode,
        [Description("Top Level Vehicular Options")] TopLevelVehicularOptions = 540,
        [Description("Transport Monitor")] TransportMonitor = 541,
        [Description("Trunk Commands Be On View Model")] TrunkCommandsBeOnViewModel = 542,
        [Description("Trunk Commands P25 View Model")] TrunkCommandsP25ViewModel = 543,
        [Description("Trunk Commands Specific View Model")] TrunkCommandsSpecificViewModel = 544,
        [Description("Trunk Commands Unknown View Model")] TrunkCommandsUnknownViewModel = 545,
        [Description("Trunked Freq Sets")] TrunkedFreqSets = 546,
        /// <summary>
        /// Value 547, the third member reading "Trunked Frequency" after 24 and 25.
        /// </summary>
        [Description("Trunked Frequency")] TrunkedFrequency = 547,
        [Description("Trunk Freq")] TrunkFreq = 548,
        [Description("Trunk Frequency Detailed Enum")] TrunkFrequencyDetailedEnum = 549,
        [Description("Trunking Functions Be On View Model")] TrunkingFunctionsBeOnViewModel = 550,
        [Description("Trunking Functions EDACS Last User View Model")] TrunkingFunctionsEDACSLastUserViewModel = 551,
        [Description("Trunking Functions EDACS View Model")] TrunkingFunctionsEDACSViewModel = 552,
        [Description("Trunking Functions P25 Blocking Status View Model")] TrunkingFunctionsP25BlockingStatusViewModel = 553,
        [Description("Trunking Functions P25 View Model")] TrunkingFunctionsP25ViewModel = 554,
        [Description("Trunking Functions View Model")] TrunkingFunctionsViewModel = 555,
        [Description("Trunk Set Detailed Page")] TrunkSetDetailedPage = 556,
        [Description("Trunk Sets")] TrunkSets = 557,
        [Description("Trunk Sets Grid View Model")] TrunkSetsGridViewModel = 558,
        [Description("Trunk Set View Model")] TrunkSetViewModel = 559,
        /// <summary>
        /// Type99 is 560 and is unrelated to Type99Decode (96).
        /// </summary>
        [Description("Type99")] Type99 = 560,
        [Description("Unity IP Site Connect")] UnityIPSiteConnect = 561,
        [Description("Unity Radio Systems")] UnityRadioSystems = 562,
        [Description("Unity XG100 Mobile Options View Model Id")] UnityXG100MobileOptionsViewModelId = 563,
        [Description("Unity XG100 Mobile Optns")] UnityXG100MobileOptns = 564,
        [Description("UPDATEUSERALIASLIST")] UPDATEUSERALIASLIST = 565,
        [Description("User Alias List User Plan")] UserAliasListUserPlan = 566,
        [Description("User Alias Site")] UserAliasSite = 567,
        [Description("V EDATACONFIGURATIONMODEL")] V_EDATACONFIGURATIONMODEL = 568,
        /// <summary>
        /// VAID aliases VoiceAnnunciation, 86, with the text "VAID".
        /// </summary>
        [Description("VAID")] VAID = VoiceAnnunciation,
        [Description("View Options General Options")] View_OptionsGeneralOptions = GeneralOptions,
        [Description("VIEWMACROKEYS")] VIEWMACROKEYS = MACROKeysOptions,
        [Description("View Model External Speaker Options")] ViewModelExternalSpeakerOptions = ExternalSpeakerOptions,
        [Description("View Model VR Mobile")] ViewModelVRMobile = VRMobileOptions,
        [Description("Vi FEP Monitoring")] ViFEPMonitoring = 574,
        [Description("Voice Ann Opts")] VoiceAnnOpts = VoiceAnnunciation,
        [Description("Voice Ann Setting")] VoiceAnnSetting = VoiceAnnunciation,
        [Description("Voice Annunciation Model")] VoiceAnnunciationModel = VoiceAnnunciation,
        [Description("Voice Annunciation Options Model")] VoiceAnnunciationOptionsModel = VoiceAnnunciation,
        [Description("Voice Annunciation Profile Setting")] VoiceAnnunciationProfileSetting = 579,
        [Description("Voice Annunciation Settings")] VoiceAnnunciationSettings = 580,
        [Description("Voice Annunciator Options")] VoiceAnnunciatorOptions = VoiceAnnunciation,
        [Description("VS Enc Status View Model")] VSEncStatusViewModel = 582,
        [Description("Whenever Set Is Empty")] WheneverSetIsEmpty = 583,
        [Description("Wide Area Quiet Global Tx Sets User Plan")] WideAreaQuietGlobalTxSetsUserPlan = 584,
        [Description("Wide Area Scan Global Tx Sets User Plan")] WideAreaScanGlobalTxSetsUserPlan = 585,
        [Description("Wide Area Scan Options View Model")] WideAreaScanOptionsViewModel = 586,
        [Description("Wide Area Trunking Global IDEN Sets User Plan")] WideAreaTrunkingGlobalIDENSetsUserPlan = 587,
        [Description("Wide Area Trunking Group List User Plan")] WideAreaTrunkingGroupListUserPlan = 588,
        [Description("Wide Area Voting Global Tx Sets User Plan")] WideAreaVotingGlobalTxSetsUserPlan = 589,
        /// <summary>
        /// Aliases WLANConfigOptions; the name's trailing 114 equals that value.
        /// WirelessLANConfiguration on the next line is its own value, 591.
        /// </summary>
        [Description("Wireless LAN Configuration 114")] Wireless_LAN_Configuration_114 = WLANConfigOptions,
        [Description("Wireless LAN Configuration")] WirelessLANConfiguration = 591,
        [Description("WLAN Config Model")] WLANConfigModel = WLANConfigOptions,
        [Description("WLAN Config Opts")] WLANConfigOpts = 593,
        [Description("WLAN Configuration")] WLANConfiguration = WLANConfigOptions,
        [Description("XL200 Portable Options View Model Id")] XL200PortableOptionsViewModelId = 595,
        [Description("XL Radio Option")] XLRadioOption = 596,
        [Description("Zone")] Zone = 597,
        [Description("Zone Blank Item")] ZoneBlankItem = 598,
        [Description("Zone Details Item")] ZoneDetailsItem = 599,
        /// <summary>
        /// Aliases ZoneGroupKeysOptions, 148, so 600 stays undefined.
        /// </summary>
        [Description("Zone Group Key Selector")] ZoneGroupKeySelector = ZoneGroupKeysOptions,
        [Description("Zone Item")] ZoneItem = 601,
        [Description("Zones")] Zones = 602,
        [Description("Zones Grid View Model")] ZonesGridViewModel = 603,
        [Description("Zones List VM")] ZonesListVM = 604,
        [Description("Systems View")] SystemsView = 605,
        /// <summary>
        /// Value 606 is the highest in this enum. A member appended after it without an initializer
        /// would get 607, one more than the previous member.
        /// </summary>
        [Description("Systems View Model")] SystemsViewModel = 606,
    }


    /// <summary>
    /// Print through ListToggle take implicit values 0 to 5, and Add and Copy continue at 6 and 7.
    /// Inserting a member before ListToggle would push ListToggle to 6, the same value as Add.
    /// </summary>
    public enum ViewModelFunctionalityEnum
    {
        Print,

        Import,

        Export,

        Delete,

        GridToggle,

        ListToggle,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Add = 6,
        /// <summary>
        /// Value 7. Add is 6, declared just above.
        /// </summary>
        Copy = 7,
    }

    /// <summary>
    /// The six Index members take implicit values 0 to 5, and the rest run explicitly from 6 to 57
    /// with no value repeated. Several names differ only in case or spelling, yet each has its own
    /// number.
    /// </summary>
    public enum ViewScreenType
    {
        IndexDetailedView,

        IndexLimitedView,

        IndexSysDetailedView,

        IndexSysLimitedView,

        IndexDetailedListView,

        IndexDetailedGridView,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        AnalogConvList = 6,
        AnalogConvManual = 7,
        BIG_VIEWSCREEN = 8,
        CONVENTIONAL = 9,
        ConventionalSets = 10,
        CurrentPersonality = 11,
        DEFAULTIDENSETSETDETAILVIEW = 12,
        DEFAULTIDENSETSETGRIDVIEW = 13,
        DETAILED_GRIDVIEW = 14,
        DictionaryView = 15,
        EditDetailViewMode = 16,
        EditGridViewMode = 17,
        ExitNewMode = 18,
        fullFormat = 19,
        Fullgridview = 20,
        GLOBAL = 21,
        GlobalData = 22,
        GlobalSetListView = 23,
        GlobalSetNoSelected = 24,
        GRID_VIEWSCREEN = 25,
        /// <summary>
        /// Value 26. ViewModelEnum.GridView is 117 in a different type.
        /// </summary>
        GridView = 26,
        iScreenType_BACKTOCONTROLS = 27,
        iScreenType_GOTOMASTER = 28,
        /// <summary>
        /// LimitedView (29), LIMITTED_VIEW (30), limittedFormat (31) and LimittedView (32) are four
        /// separate values. Matching them by name must use the exact spelling.
        /// </summary>
        LimitedView = 29,
        LIMITTED_VIEW = 30,
        limittedFormat = 31,
        LimittedView = 32,
        ListView = 33,
        LOCAL = 34,
        LocalData = 35,
        MasterPersonality = 36,
        MenuSystems = 37,
        NewButtonClicked = 38,
        NormalMode = 39,
        NormalView = 40,
        P25_DETAIL_SCREEN = 41,
        P25_LIST_SCREEN = 42,
        PersonalityModel = 43,
        RADIO_SCREEN = 44,
        REGULAR = 45,
        SIMPLE_VIEW = 46,
        SingleMode = 47,
        SmallGridView = 48,
        Summarygridview = 49,
        SYSTEM_ADD_SCREEN = 50,
        SYSTEM_DELETE_SCREEN = 51,
        TRUNKDETAILED = 52,
        TRUNKLIST = 53,
        VIEW_ADVANCED_LIST_SCREEN = 54,
        VIEW_SIMPLE_SCREEN = 55,
        VSSysSummaryandGridScreen = 56,
        VSSyStmTextScreen = 57,
    }

    /// <summary>
    /// Every member has an explicit value, and none of them is 0. default(VirtualRadios) therefore
    /// matches no member, and Enum.IsDefined returns false for it. The values are not in
    /// declaration order. Enum.GetValues returns them sorted by value, from 125 up to 272.
    /// </summary>
    public enum VirtualRadios
    {
        /// <summary>
        /// Value 135. This member is declared first but is not the smallest value.
        /// </summary>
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
        /// Value 125, the smallest in this enum and the first one Enum.GetValues returns.
        /// </summary>
        [Description("Unity XG-100 Mobile/CH 721")]
        ID_XG100M_CH721_Radio = 125,

        [Description("Unity XG-100 Mobile/CH 100")]
        ID_XG100M_CH100_Radio = 131,

        [Description("XL-Portable")]
        ID_XL200_Radio = 146,

        /// <summary>
        /// The blank line does not detach the attribute; it still applies to the member that
        /// follows, 153.
        /// </summary>
        [Description("XL-Mobile")]

        ID_XL200M_Radio = 153,

        /// <summary>
        /// 265 and 272 do not fit in a byte. An unchecked cast to byte keeps the low eight bits,
        /// turning 265 into 9 and 272 into 16.
        /// </summary>
        [Description("XL-200P NoRFDSP")]
        ID_XL200P_NoRFDSP_Radio = 265,

        [Description("XL-200M NoRFDSP")]
        ID_XL200M_NoRFDSP_Radio = 272

    }

}
