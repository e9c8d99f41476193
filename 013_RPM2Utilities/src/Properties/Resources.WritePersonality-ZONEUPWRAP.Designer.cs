namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string WritePersonality {
            get {
                return ResourceManager.GetString("WritePersonality", resourceCulture);
            }
        }
        
        public static string WritePersToRad {
            get {
                return ResourceManager.GetString("WritePersToRad", resourceCulture);
            }
        }

        public static string WriteRadioNameToRadio {
            get {
                return ResourceManager.GetString("WriteRadioNameToRadio", resourceCulture);
            }
        }
        
        public static string WriteRadName {
            get {
                return ResourceManager.GetString("WriteRadName", resourceCulture);
            }
        }
        
        public static string Writes {
            get {
                return ResourceManager.GetString("Writes", resourceCulture);
            }
        }
        
        public static string WriteSelected {
            get {
                return ResourceManager.GetString("WriteSelected", resourceCulture);
            }
        }
        
        public static string WriteUP {
            get {
                return ResourceManager.GetString("WriteUP", resourceCulture);
            }
        }
        
        public static string WriteUps {
            get {
                return ResourceManager.GetString("WriteUps", resourceCulture);
            }
        }
        
        public static string WriteUPSuccess {
            get {
                return ResourceManager.GetString("WriteUPSuccess", resourceCulture);
            }
        }
        
        public static string WriteVACFile {
            get {
                return ResourceManager.GetString("WriteVACFile", resourceCulture);
            }
        }
        
        public static string WriteVACSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("WriteVACSuccessRadioResponseText", resourceCulture);
            }
        }
        
        public static string WritingPersonalityFailed {
            get {
                return ResourceManager.GetString("WritingPersonalityFailed", resourceCulture);
            }
        }
        
        public static string WritingRadioNameFailed {
            get {
                return ResourceManager.GetString("WritingRadioNameFailed", resourceCulture);
            }
        }
        
        public static string WritingUPFailed {
            get {
                return ResourceManager.GetString("WritingUPFailed", resourceCulture);
            }
        }
        
        public static string WrongRadioType {
            get {
                return ResourceManager.GetString("WrongRadioType", resourceCulture);
            }
        }
        
        public static string WSMode {
            get {
                return ResourceManager.GetString("WSMode", resourceCulture);
            }
        }
        
        public static string XG_15P {
            get {
                return ResourceManager.GetString("XG_15P", resourceCulture);
            }
        }
        
        public static string XG_25M {
            get {
                return ResourceManager.GetString("XG_25M", resourceCulture);
            }
        }
        
        public static string XG_25P {
            get {
                return ResourceManager.GetString("XG_25P", resourceCulture);
            }
        }
        
        public static string XG_75 {
            get {
                return ResourceManager.GetString("XG_75", resourceCulture);
            }
        }
        
        public static string XG_75M {
            get {
                return ResourceManager.GetString("XG_75M", resourceCulture);
            }
        }
        
        public static string XG_75P {
            get {
                return ResourceManager.GetString("XG_75P", resourceCulture);
            }
        }
        
        public static string XG_75PE {
            get {
                return ResourceManager.GetString("XG_75PE", resourceCulture);
            }
        }
        
        public static string XG100M_CH100_721 {
            get {
                return ResourceManager.GetString("XG100M_CH100_721", resourceCulture);
            }
        }
        
        public static string XG100MobileNotSelected {
            get {
                return ResourceManager.GetString("XG100MobileNotSelected", resourceCulture);
            }
        }
        
        public static string XG100PortableNotSelected {
            get {
                return ResourceManager.GetString("XG100PortableNotSelected", resourceCulture);
            }
        }
        
        public static string XG25DoesNotSupportPlayback {
            get {
                return ResourceManager.GetString("XG25DoesNotSupportPlayback", resourceCulture);
            }
        }
        
        public static string Xg75PeABCSwitchMsg {
            get {
                return ResourceManager.GetString("Xg75PeABCSwitchMsg", resourceCulture);
            }
        }
        
        public static string XG75pePositionsOfABC {
            get {
                return ResourceManager.GetString("XG75pePositionsOfABC", resourceCulture);
            }
        }
        
        public static string XgMode {
            get {
                return ResourceManager.GetString("XgMode", resourceCulture);
            }
        }
        
        public static string XGOnedssAllowed {
            get {
                return ResourceManager.GetString("XGOnedssAllowed", resourceCulture);
            }
        }
        
        public static string XGOneessAllowed {
            get {
                return ResourceManager.GetString("XGOneessAllowed", resourceCulture);
            }
        }
        
        public static string XGRadiosNotSelected {
            get {
                return ResourceManager.GetString("XGRadiosNotSelected", resourceCulture);
            }
        }
        
        public static string XGRadiosWithOutCH100 {
            get {
                return ResourceManager.GetString("XGRadiosWithOutCH100", resourceCulture);
            }
        }
        
        public static string XL200PAndUnityErrMsg {
            get {
                return ResourceManager.GetString("XL200PAndUnityErrMsg", resourceCulture);
            }
        }
        
        public static string XL200PortableOptions {
            get {
                return ResourceManager.GetString("XL200PortableOptions", resourceCulture);
            }
        }
        
        public static string XL200PortableRail {
            get {
                return ResourceManager.GetString("XL200PortableRail", resourceCulture);
            }
        }
        
        public static string XLMobile {
            get {
                return ResourceManager.GetString("XLMobile", resourceCulture);
            }
        }
        
        public static string XLPClientVRMode {
            get {
                return ResourceManager.GetString("XLPClientVRMode", resourceCulture);
            }
        }
        
        public static string XLPortable {
            get {
                return ResourceManager.GetString("XLPortable", resourceCulture);
            }
        }
        
        public static string XLPortableProgrammableButtonOptions {
            get {
                return ResourceManager.GetString("XLPortableProgrammableButtonOptions", resourceCulture);
            }
        }
        
        public static string XLRadioNotSelected {
            get {
                return ResourceManager.GetString("XLRadioNotSelected", resourceCulture);
            }
        }
        
        public static string XLRadioNotSelectedHideXL200M {
            get {
                return ResourceManager.GetString("XLRadioNotSelectedHideXL200M", resourceCulture);
            }
        }
        
        public static string XLRadioRail {
            get {
                return ResourceManager.GetString("XLRadioRail", resourceCulture);
            }
        }
        
        public static string XtractUSBOnly {
            get {
                return ResourceManager.GetString("XtractUSBOnly", resourceCulture);
            }
        }
        
        public static string Yelp {
            get {
                return ResourceManager.GetString("Yelp", resourceCulture);
            }
        }
        
        public static string YelpErr {
            get {
                return ResourceManager.GetString("YelpErr", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YesOverridesAllowed {
            get {
                return ResourceManager.GetString("YesOverridesAllowed", resourceCulture);
            }
        }
        
        public static string ZeroizeKeystoresonUnitDisable {
            get {
                return ResourceManager.GetString("ZeroizeKeystoresonUnitDisable", resourceCulture);
            }
        }
        
        public static string ZeroizeMaxBadEntries {
            get {
                return ResourceManager.GetString("ZeroizeMaxBadEntries", resourceCulture);
            }
        }
        
        public static string ZeroToNineToneLength {
            get {
                return ResourceManager.GetString("ZeroToNineToneLength", resourceCulture);
            }
        }
        
        public static string ZeroToNineToneLengthRangeErrMsg {
            get {
                return ResourceManager.GetString("ZeroToNineToneLengthRangeErrMsg", resourceCulture);
            }
        }
        
        public static string Zon {
            get {
                return ResourceManager.GetString("Zon", resourceCulture);
            }
        }
        
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
        
        public static string ZoneChannelGroupRequiredErrMsg {
            get {
                return ResourceManager.GetString("ZoneChannelGroupRequiredErrMsg", resourceCulture);
            }
        }
        
        public static string ZONEDOWN {
            get {
                return ResourceManager.GetString("ZONEDOWN", resourceCulture);
            }
        }
        
        public static string ZONEDOWNWRAP {
            get {
                return ResourceManager.GetString("ZONEDOWNWRAP", resourceCulture);
            }
        }
        
        public static string ZoneErrMsg {
            get {
                return ResourceManager.GetString("ZoneErrMsg", resourceCulture);
            }
        }
        
        public static string ZoneGroupKeysOptions {
            get {
                return ResourceManager.GetString("ZoneGroupKeysOptions", resourceCulture);
            }
        }
        
        public static string ZoneGrp {
            get {
                return ResourceManager.GetString("ZoneGrp", resourceCulture);
            }
        }
        
        public static string ZoneGrpEnableInfo {
            get {
                return ResourceManager.GetString("ZoneGrpEnableInfo", resourceCulture);
            }
        }
        
        public static string ZoneLimitedGridView {
            get {
                return ResourceManager.GetString("ZoneLimitedGridView", resourceCulture);
            }
        }
        
        public static string ZoneReqErrMsg {
            get {
                return ResourceManager.GetString("ZoneReqErrMsg", resourceCulture);
            }
        }
        
        public static string Zones {
            get {
                return ResourceManager.GetString("Zones", resourceCulture);
            }
        }
        
        public static string ZonesandKnobsLimitExceeded {
            get {
                return ResourceManager.GetString("ZonesandKnobsLimitExceeded", resourceCulture);
            }
        }
        
        public static string ZonesLimitExceeded {
            get {
                return ResourceManager.GetString("ZonesLimitExceeded", resourceCulture);
            }
        }
        
        public static string ZonesListInfoMsg {
            get {
                return ResourceManager.GetString("ZonesListInfoMsg", resourceCulture);
            }
        }
        
        public static string ZonesRefErrMsg {
            get {
                return ResourceManager.GetString("ZonesRefErrMsg", resourceCulture);
            }
        }
        
        public static string ZoneSysMismatchWarning {
            get {
                return ResourceManager.GetString("ZoneSysMismatchWarning", resourceCulture);
            }
        }
        
        public static string ZONEUP {
            get {
                return ResourceManager.GetString("ZONEUP", resourceCulture);
            }
        }
        
        public static string ZONEUPWRAP {
            get {
                return ResourceManager.GetString("ZONEUPWRAP", resourceCulture);
            }
        }
    }
}
