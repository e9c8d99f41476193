using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Display names, default values and translation keys the option and set models share. The
    /// translation keys are the resource names; the other texts are the ones the view models show.
    /// </summary>
    public static class AppConstants
    {
        public static class DTMFStrings
        {
            public const string DTMFStartDelayRangeErrMsg = "DTMFStartDelayRangeErrMsg", PauseDelayRangeErrMsg = "PauseDelayRangeErrMsg",
                DTMFInterdigitDelayRangeErrMsg = "DTMFInterdigitDelayRangeErrMsg", HangDelayRangeErrMsg = "HangDelayRangeErrMsg",
                ZeroToNineToneLengthRangeErrMsg = "ZeroToNineToneLengthRangeErrMsg", StarToneLengthRangeErrMsg = "StarToneLengthRangeErrMsg";
        }
        public static class DTMFOptionsStrings
        {
            public const string StartDelay = "Start Delay", PauseDelay = "Pause Delay", InterdigitDelay = "Interdigit Delay",
                HangDelay = "Hang Delay", ZeroNineToneLength = "0-9 Tone Length", StarYashToneLength = "*/# Tone Length",
                SideToneMuted = "Side Tone Muted", SideToneAudible = "Side Tone Audible", NoPreEmphasisFilter = "No Pre-Emphasis Filter",
                SevenZero = "70", OneZeroZero = "100", TwoZeroZero = "200", FourZeroZero = "400", OneZeroZeroZero = "1000", TwoZeroZeroZero = "2000";
        }
        public static class DiagnosticOptionsStrings
        {
            public const string IPEcho = "IP Echo", SystemDiagnosticFunction = "System Diagnostic Function", TestUnit = "Test Unit",
                Baudrate19200 = "Baud Rate 19200", Baudrate9600 = "Baud Rate 9600", Parity = "Parity";
        }
        public static class ParityStrings
        {
            public const string None = "None";
        }
        public static class ChannelsStrings
        {
            public const string Analog = "Analog", Encrypted = "Encrypted", Key1 = "Key 1", AESKeyNumber = "AES Key Number";
        }
        public static class ChanneTypesStr
        {
            public const string White = "White";
        }
        public static class SpecificChannelsStrings
        {
            public const string VoiceMode = "Voice Mode", Transmit = "Transmit", Receive = "Receive", Calls = "Calls", Scan = "Scan",
                ScanListMember = "Scan List Member", AlertTones = "Alert Tones", Backlight = "Backlight";
        }
        public static class EDACSGrouptrings
        {
            public const string Zero = "0", DESVGEKey = "DES/VGE Key", VisualGroupIdentification = "Visual Group Identification",
                GrpIdEDACSMsg = "GrpIdEDACSMsg", AESKeyNoMsg = "AESKeyNoMsg";
        }
        public static class EDACSGrouptringsYAML
        {
            public const string GroupID = "Group ID", KeyNumber = "Key Number", EmergencyHomeGroup = "Emergency Home Group",
                PriorityTalkGroup = "Priority Talk Group", Priority1Group = "Priority 1 Group", Priority2Group = "Priority 2 Group";
        }
        public static class CompareJsonClasses
        {
            public const string DTMFOptions = "DTMF Options", DiagnosticOptions = "Diagnostic Options", EdacsGroup = "EDACS Group";
        }
    }

    /// <summary>
    /// Defaults of the system option keys: no key function assigned.
    /// </summary>
    public static class Constants
    {
        public const MobileRadio SystemMobileRadioOpt1V1 = MobileRadio.DRPKC_NULL_STR, SystemMobileRadio2V1 = MobileRadio.DRPKC_NULL_STR;
        public const Portableradio SystemPortableRadioOpt1V1 = Portableradio.DRPKC_NULL_STR, SystemPortableRadio2V1 = Portableradio.DRPKC_NULL_STR;
    }

    /// <summary>
    /// Radio masks of [Field] attributes. ALL_Radio makes an error count for every radio.
    /// </summary>
    public static class PropertySupportedConstants
    {
        public const ErrorHandlingForRadios AllRadios = ErrorHandlingForRadios.ALL_Radio;
        public const ErrorHandlingForRadios AllXLAndProVoiceRadios = ErrorHandlingForRadios.ID_XL200_Radio | ErrorHandlingForRadios.ID_XL200M_Radio
            | ErrorHandlingForRadios.ID_XL185P_Radio | ErrorHandlingForRadios.ID_XLCH200_Radio | ErrorHandlingForRadios.ID_XL200P_NoRFDSP_Radio
            | ErrorHandlingForRadios.ID_XL200M_NoRFDSP_Radio | ErrorHandlingForRadios.ID_XL200CH_NoRFDSP_Radio;
    }

    public static class ConstantValues
    {
        public const ErrorHandlingForRadios RADIOALLSUPPORTED = ErrorHandlingForRadios.ALL_Radio;
    }

    /// <summary>
    /// Order of the data-configuration option properties in the comparer tree.
    /// </summary>
    public enum DataConfigOptionSeqNo
    {
        EDataConfigs = 1, TimerIncrement, WarningBeepsStart, ExtOutputAlertMode, RestartTimerOnPTT, MinimumTimerRange, DefaultTimer,
        MaximumTimerRange, SelectedToneEncodeType, ToneFrequencyListObservableCollection, EventLoggingEnabled, DevicePowerOnOff,
        EmergencyLogging, UserInputLogging, BatteryCapacityLogging, ChannelSelectionLogging, ZoneSelectionLogging,
        MissionPlanSelectionLogging, OverTemperatureLogging
    }

    /// <summary>
    /// Element kinds of the name rule; the value is the name length passed to ValidateDataElementName.
    /// </summary>
    public enum BusinessRuleElements
    {
        EDataConfig = 8
    }

    /// <summary>
    /// Names of the controls that show an element's errors.
    /// </summary>
    public static class CGLO
    {
        public enum ElementType { txtModeHangTime, txtSelectTime }
    }

    /// <summary>
    /// Privilege numbers handed to IAACUtility.CheckP25NetworkPrivilegeModel. They are distinct from each other and
    /// from the network-edit privilege (1, PersonalityModel.p25wanPrivilege), so each check asks the licence for its own right.
    /// </summary>
    public enum Privilege_LLPType
    {
        TalkGroupIdPrivAACDownload = 2
    }

    public enum P25DECommand
    {
        ENABLE_UNIT_MONITOR = 3
    }

    /// <summary>
    /// XG-75Pe portable switch positions. The models compare the three switches by member name, so
    /// a position they share gives the same name in all three: where it has two names, Enum.ToString
    /// gives the one its binary search over the sorted values lands on, and the numbers are chosen
    /// so that it lands on the same one in each enum (shared positions 2 to 10 in steps of 2, the
    /// positions of one switch only on the numbers between).
    /// </summary>
    public enum XG75PEPortableSystemSwitchAKeys
    {
        None = 0, NONE = None, Blank = None, Channel = 2, Scan = 4, SCAN = Scan, NoisCan = 6, NOISECAN = NoisCan,
        Private = 8, PRIVATE = Private, TalkAround = 10, TALKAROUND = TalkAround, BANKA = 1, TalkPermit = 3, EncryptToggle = 5
    }

    public enum XG75PEPortableSystemSwitchBKeys
    {
        None = 0, NONE = None, Blank = None, Channel = 2, Scan = 4, SCAN = Scan, NoisCan = 6, NOISECAN = NoisCan,
        Private = 8, PRIVATE = Private, TalkAround = 10, TALKAROUND = TalkAround, BANKB = 1, PrimSecTalkPermit = 5
    }

    public enum XG75PEPortableSystemSwitchCKeys
    {
        None = 0, NONE = None, Blank = None, Channel = 2, Scan = 4, SCAN = Scan, NoisCan = 6, NOISECAN = NoisCan,
        Private = 8, PRIVATE = Private, TalkAround = 10, TALKAROUND = TalkAround, BANKC = 1, CriticalData = 3, ProgrammableMultiFunction = 5
    }

    /// <summary>
    /// Wireless LAN country; the number is the country's place in the radio's list.
    /// </summary>
    public enum WlanCountryCode
    {
        USA = 234, US = USA
    }
}

namespace RPM2_Utilities
{
    /// <summary>Per-radio override data a personality keeps (implemented by the override view models).</summary>
    public interface IOverridePersonality { }

    /// <summary>Override data imported from a CSV file.</summary>
    public interface IOverrideCSVPersonality { }
}
