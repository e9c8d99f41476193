namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string NetworkConfiguration {
            get {
                return ResourceManager.GetString("NetworkConfiguration", resourceCulture);
            }
        }
        
        public static string NetworkDNP3Addr {
            get {
                return ResourceManager.GetString("NetworkDNP3Addr", resourceCulture);
            }
        }
        
        public static string NetworkDNP3Ip {
            get {
                return ResourceManager.GetString("NetworkDNP3Ip", resourceCulture);
            }
        }
        
        public static string NetworkDNP3Port {
            get {
                return ResourceManager.GetString("NetworkDNP3Port", resourceCulture);
            }
        }
        
        public static string NetworkOptions {
            get {
                return ResourceManager.GetString("NetworkOptions", resourceCulture);
            }
        }
        
        public static string NetworkPass {
            get {
                return ResourceManager.GetString("NetworkPass", resourceCulture);
            }
        }
        
        public static string NetwrkNONEPss {
            get {
                return ResourceManager.GetString("NetwrkNONEPss", resourceCulture);
            }
        }
        
        public static string NetwrkWPKPss {
            get {
                return ResourceManager.GetString("NetwrkWPKPss", resourceCulture);
            }
        }
        
        public static string Never {
            get {
                return ResourceManager.GetString("Never", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewFM {
            get {
                return ResourceManager.GetString("NewFM", resourceCulture);
            }
        }
        
        public static string NewName {
            get {
                return ResourceManager.GetString("NewName", resourceCulture);
            }
        }
        
        public static string NewPers {
            get {
                return ResourceManager.GetString("NewPers", resourceCulture);
            }
        }
        
        public static string NewPers1 {
            get {
                return ResourceManager.GetString("NewPers1", resourceCulture);
            }
        }
        
        public static string NewPers2 {
            get {
                return ResourceManager.GetString("NewPers2", resourceCulture);
            }
        }
        
        public static string NewPersCreate {
            get {
                return ResourceManager.GetString("NewPersCreate", resourceCulture);
            }
        }
        
        public static string NewUPF {
            get {
                return ResourceManager.GetString("NewUPF", resourceCulture);
            }
        }
        
        public static string NewUserProfileCreate {
            get {
                return ResourceManager.GetString("NewUserProfileCreate", resourceCulture);
            }
        }
        
        public static string NewVA {
            get {
                return ResourceManager.GetString("NewVA", resourceCulture);
            }
        }
        
        public static string NewVACreate {
            get {
                return ResourceManager.GetString("NewVACreate", resourceCulture);
            }
        }
        
        public static string NewVC {
            get {
                return ResourceManager.GetString("NewVC", resourceCulture);
            }
        }
        
        public static string NFPAOutofRangeTone {
            get {
                return ResourceManager.GetString("NFPAOutofRangeTone", resourceCulture);
            }
        }
        
        public static string NFPARSMDonglePTT {
            get {
                return ResourceManager.GetString("NFPARSMDonglePTT", resourceCulture);
            }
        }
        
        public static string NineMHigh {
            get {
                return ResourceManager.GetString("NineMHigh", resourceCulture);
            }
        }
        
        public static string NineMLow {
            get {
                return ResourceManager.GetString("NineMLow", resourceCulture);
            }
        }
        
        public static string NMEAOverUSB {
            get {
                return ResourceManager.GetString("NMEAOverUSB", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoAudioFileForExtractAndSave {
            get {
                return ResourceManager.GetString("NoAudioFileForExtractAndSave", resourceCulture);
            }
        }
        
        public static string NoBeOnSys {
            get {
                return ResourceManager.GetString("NoBeOnSys", resourceCulture);
            }
        }
        
        public static string NoBeOnSystemSelected {
            get {
                return ResourceManager.GetString("NoBeOnSystemSelected", resourceCulture);
            }
        }
        
        public static string NoCFSetChannelSelected {
            get {
                return ResourceManager.GetString("NoCFSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoCFSetSelected {
            get {
                return ResourceManager.GetString("NoCFSetSelected", resourceCulture);
            }
        }
        
        public static string NoChange {
            get {
                return ResourceManager.GetString("NoChange", resourceCulture);
            }
        }
        
        public static string NoConSys {
            get {
                return ResourceManager.GetString("NoConSys", resourceCulture);
            }
        }
        
        public static string NoConventionalFrequencySet {
            get {
                return ResourceManager.GetString("NoConventionalFrequencySet", resourceCulture);
            }
        }
        
        public static string NoConvFreqSet {
            get {
                return ResourceManager.GetString("NoConvFreqSet", resourceCulture);
            }
        }
        
        public static string NoConvystemSelected {
            get {
                return ResourceManager.GetString("NoConvystemSelected", resourceCulture);
            }
        }
        
        public static string NoCtrlDataonly {
            get {
                return ResourceManager.GetString("NoCtrlDataonly", resourceCulture);
            }
        }
        
        public static string NoDataYet {
            get {
                return ResourceManager.GetString("NoDataYet", resourceCulture);
            }
        }
        
        public static string NoDefault {
            get {
                return ResourceManager.GetString("NoDefault", resourceCulture);
            }
        }
        
        public static string NoDefaultIDENSet {
            get {
                return ResourceManager.GetString("NoDefaultIDENSet", resourceCulture);
            }
        }
        
        public static string NoDefaultIDENSetChannelSelected {
            get {
                return ResourceManager.GetString("NoDefaultIDENSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoDefaultIDENSetSelected {
            get {
                return ResourceManager.GetString("NoDefaultIDENSetSelected", resourceCulture);
            }
        }
        
        public static string NoDefaultInfo {
            get {
                return ResourceManager.GetString("NoDefaultInfo", resourceCulture);
            }
        }
        
        public static string NoEDACSGroupSet {
            get {
                return ResourceManager.GetString("NoEDACSGroupSet", resourceCulture);
            }
        }
        
        public static string NoEDACSGrpSetChannelSelected {
            get {
                return ResourceManager.GetString("NoEDACSGrpSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoEDACSGrpSetSelected {
            get {
                return ResourceManager.GetString("NoEDACSGrpSetSelected", resourceCulture);
            }
        }
        
        public static string NoEdacsIpGroupSet {
            get {
                return ResourceManager.GetString("NoEdacsIpGroupSet", resourceCulture);
            }
        }
        
        public static string NoEdacsIpGrpSetChannelSelected {
            get {
                return ResourceManager.GetString("NoEdacsIpGrpSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoEdacsIpGrpSetSelected {
            get {
                return ResourceManager.GetString("NoEdacsIpGrpSetSelected", resourceCulture);
            }
        }
        
        public static string NoEDACSIPSys {
            get {
                return ResourceManager.GetString("NoEDACSIPSys", resourceCulture);
            }
        }
        
        public static string NoEDACSIPSystemSelected {
            get {
                return ResourceManager.GetString("NoEDACSIPSystemSelected", resourceCulture);
            }
        }
        
        public static string NoEDACSSys {
            get {
                return ResourceManager.GetString("NoEDACSSys", resourceCulture);
            }
        }
        
        public static string NoEdacsSystemErr {
            get {
                return ResourceManager.GetString("NoEdacsSystemErr", resourceCulture);
            }
        }
        
        public static string NoEDACSSystemSelected {
            get {
                return ResourceManager.GetString("NoEDACSSystemSelected", resourceCulture);
            }
        }
        
        public static string NoEData {
            get {
                return ResourceManager.GetString("NoEData", resourceCulture);
            }
        }
        
        public static string NoEnfor {
            get {
                return ResourceManager.GetString("NoEnfor", resourceCulture);
            }
        }
        
        public static string NoEsnCsv {
            get {
                return ResourceManager.GetString("NoEsnCsv", resourceCulture);
            }
        }
        
        public static string NoICALLSetChannelSelected {
            get {
                return ResourceManager.GetString("NoICALLSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoICALLSetSelected {
            get {
                return ResourceManager.GetString("NoICALLSetSelected", resourceCulture);
            }
        }
        
        public static string NoiceCan {
            get {
                return ResourceManager.GetString("NoiceCan", resourceCulture);
            }
        }
        
        public static string NoiceCancellation {
            get {
                return ResourceManager.GetString("NoiceCancellation", resourceCulture);
            }
        }
        
        public static string NoICSApplianceRecords {
            get {
                return ResourceManager.GetString("NoICSApplianceRecords", resourceCulture);
            }
        }
        
        public static string NoICSSeatRecords {
            get {
                return ResourceManager.GetString("NoICSSeatRecords", resourceCulture);
            }
        }
        
        public static string NoICSSensorRecords {
            get {
                return ResourceManager.GetString("NoICSSensorRecords", resourceCulture);
            }
        }
        
        public static string NoIndCallSet {
            get {
                return ResourceManager.GetString("NoIndCallSet", resourceCulture);
            }
        }
        
        public static string NoLogin {
            get {
                return ResourceManager.GetString("NoLogin", resourceCulture);
            }
        }
        
        public static string NoLoginMsg {
            get {
                return ResourceManager.GetString("NoLoginMsg", resourceCulture);
            }
        }
        
        public static string NoMCPTTSelected {
            get {
                return ResourceManager.GetString("NoMCPTTSelected", resourceCulture);
            }
        }
        
        public static string NoMCPTTSys {
            get {
                return ResourceManager.GetString("NoMCPTTSys", resourceCulture);
            }
        }
        
        public static string NonCCMRadio {
            get {
                return ResourceManager.GetString("NonCCMRadio", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NonPriSysLevel {
            get {
                return ResourceManager.GetString("NonPriSysLevel", resourceCulture);
            }
        }
        
        public static string NonRecoverErrorReadPers {
            get {
                return ResourceManager.GetString("NonRecoverErrorReadPers", resourceCulture);
            }
        }
        
        public static string NonunityRadierr {
            get {
                return ResourceManager.GetString("NonunityRadierr", resourceCulture);
            }
        }
        
        public static string NonunityRadTypCheck {
            get {
                return ResourceManager.GetString("NonunityRadTypCheck", resourceCulture);
            }
        }
        
        public static string NonunityRadtypierr {
            get {
                return ResourceManager.GetString("NonunityRadtypierr", resourceCulture);
            }
        }
        
        public static string NoOfP25 {
            get {
                return ResourceManager.GetString("NoOfP25", resourceCulture);
            }
        }
        
        public static string NoOfP25WANList {
            get {
                return ResourceManager.GetString("NoOfP25WANList", resourceCulture);
            }
        }
        
        public static string NoofRetries {
            get {
                return ResourceManager.GetString("NoofRetries", resourceCulture);
            }
        }
        
        public static string NoP25CFSetChannelSelected {
            get {
                return ResourceManager.GetString("NoP25CFSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoP25CFSets {
            get {
                return ResourceManager.GetString("NoP25CFSets", resourceCulture);
            }
        }
        
        public static string NoP25CFSetSelected {
            get {
                return ResourceManager.GetString("NoP25CFSetSelected", resourceCulture);
            }
        }
        
        public static string NoP25ConvSys {
            get {
                return ResourceManager.GetString("NoP25ConvSys", resourceCulture);
            }
        }
        
        public static string NoP25ConvSystemSelected {
            get {
                return ResourceManager.GetString("NoP25ConvSystemSelected", resourceCulture);
            }
        }
        
        public static string NoP25GroupSet {
            get {
                return ResourceManager.GetString("NoP25GroupSet", resourceCulture);
            }
        }
        
        public static string NoP25GrpSetChannelSelected {
            get {
                return ResourceManager.GetString("NoP25GrpSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoP25GrpSetSelected {
            get {
                return ResourceManager.GetString("NoP25GrpSetSelected", resourceCulture);
            }
        }
        
        public static string NoP25Networks {
            get {
                return ResourceManager.GetString("NoP25Networks", resourceCulture);
            }
        }
        
        public static string NoP25SystemSelected {
            get {
                return ResourceManager.GetString("NoP25SystemSelected", resourceCulture);
            }
        }
        
        public static string NoP25TrnkSys {
            get {
                return ResourceManager.GetString("NoP25TrnkSys", resourceCulture);
            }
        }
        
        public static string NoP25WANListSelected {
            get {
                return ResourceManager.GetString("NoP25WANListSelected", resourceCulture);
            }
        }
        
        public static string NoPersmissiontoOverWrite {
            get {
                return ResourceManager.GetString("NoPersmissiontoOverWrite", resourceCulture);
            }
        }
        
        public static string NoPhoneCallSetChannelSelected {
            get {
                return ResourceManager.GetString("NoPhoneCallSetChannelSelected", resourceCulture);
            }
        }
        
        public static string NoPhoneCallSetSelected {
            get {
                return ResourceManager.GetString("NoPhoneCallSetSelected", resourceCulture);
            }
        }
        
        public static string NoPhoneSet {
            get {
                return ResourceManager.GetString("NoPhoneSet", resourceCulture);
            }
        }
        
        public static string NoPreEmpFilter {
            get {
                return ResourceManager.GetString("NoPreEmpFilter", resourceCulture);
            }
        }
        
        public static string NoPreference {
            get {
                return ResourceManager.GetString("NoPreference", resourceCulture);
            }
        }
        
        public static string NoPrivilegeToDeleteList {
            get {
                return ResourceManager.GetString("NoPrivilegeToDeleteList", resourceCulture);
            }
        }
        
        public static string NoRadioConnectedCLI {
            get {
                return ResourceManager.GetString("NoRadioConnectedCLI", resourceCulture);
            }
        }
        
        public static string NoResponseLTEPowerON {
            get {
                return ResourceManager.GetString("NoResponseLTEPowerON", resourceCulture);
            }
        }
        
        public static string NoResponseLTEPowerStatus {
            get {
                return ResourceManager.GetString("NoResponseLTEPowerStatus", resourceCulture);
            }
        }
        
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        public static string NormalContrast {
            get {
                return ResourceManager.GetString("NormalContrast", resourceCulture);
            }
        }
        
        public static string NormalContrastStateEnableInfo {
            get {
                return ResourceManager.GetString("NormalContrastStateEnableInfo", resourceCulture);
            }
        }
        
        public static string NormalTransmit {
            get {
                return ResourceManager.GetString("NormalTransmit", resourceCulture);
            }
        }
        
        public static string Northing {
            get {
                return ResourceManager.GetString("Northing", resourceCulture);
            }
        }
        
        public static string NoSet {
            get {
                return ResourceManager.GetString("NoSet", resourceCulture);
            }
        }
        
        public static string NoSets {
            get {
                return ResourceManager.GetString("NoSets", resourceCulture);
            }
        }
        
        public static string NoSetsOrSystems {
            get {
                return ResourceManager.GetString("NoSetsOrSystems", resourceCulture);
            }
        }
        
        public static string NoSiteList {
            get {
                return ResourceManager.GetString("NoSiteList", resourceCulture);
            }
        }
        
        public static string NoSiteListSelected {
            get {
                return ResourceManager.GetString("NoSiteListSelected", resourceCulture);
            }
        }
        
        public static string NoSys {
            get {
                return ResourceManager.GetString("NoSys", resourceCulture);
            }
        }
        
        public static string NoSysHeader {
            get {
                return ResourceManager.GetString("NoSysHeader", resourceCulture);
            }
        }
        
        public static string NoSysScnList {
            get {
                return ResourceManager.GetString("NoSysScnList", resourceCulture);
            }
        }
        
        public static string NoSystemMsg {
            get {
                return ResourceManager.GetString("NoSystemMsg", resourceCulture);
            }
        }
        
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        
        public static string NotInitRadio {
            get {
                return ResourceManager.GetString("NotInitRadio", resourceCulture);
            }
        }
        
        public static string NotOpenFileWriteVA {
            get {
                return ResourceManager.GetString("NotOpenFileWriteVA", resourceCulture);
            }
        }
        
        public static string NotPorgramModeInCorrectCOM {
            get {
                return ResourceManager.GetString("NotPorgramModeInCorrectCOM", resourceCulture);
            }
        }
        
        public static string NoTrnkFreqSet {
            get {
                return ResourceManager.GetString("NoTrnkFreqSet", resourceCulture);
            }
        }
        
        public static string NoTrunkFreqSet {
            get {
                return ResourceManager.GetString("NoTrunkFreqSet", resourceCulture);
            }
        }
        
        public static string NotSupportARC4Encrypt {
            get {
                return ResourceManager.GetString("NotSupportARC4Encrypt", resourceCulture);
            }
        }
        
        public static string NotSupportBandSplit {
            get {
                return ResourceManager.GetString("NotSupportBandSplit", resourceCulture);
            }
        }
        
        public static string NotSupportDigitalChannelGuard {
            get {
                return ResourceManager.GetString("NotSupportDigitalChannelGuard", resourceCulture);
            }
        }
        
        public static string NotSupportEDACSSys {
            get {
                return ResourceManager.GetString("NotSupportEDACSSys", resourceCulture);
            }
        }
        
        public static string NotSupportedForCH {
            get {
                return ResourceManager.GetString("NotSupportedForCH", resourceCulture);
            }
        }
        
        public static string NotSupportIncreasedPers {
            get {
                return ResourceManager.GetString("NotSupportIncreasedPers", resourceCulture);
            }
        }
        
        public static string NotSupRad {
            get {
                return ResourceManager.GetString("NotSupRad", resourceCulture);
            }
        }
        
        public static string NoUserAliasList {
            get {
                return ResourceManager.GetString("NoUserAliasList", resourceCulture);
            }
        }
        
        public static string NoUserAliasListSelected {
            get {
                return ResourceManager.GetString("NoUserAliasListSelected", resourceCulture);
            }
        }
        
        public static string NoValidSystem {
            get {
                return ResourceManager.GetString("NoValidSystem", resourceCulture);
            }
        }
        
        public static string NoValidTrackData {
            get {
                return ResourceManager.GetString("NoValidTrackData", resourceCulture);
            }
        }
        
        public static string NoWiFiSessionAvailable {
            get {
                return ResourceManager.GetString("NoWiFiSessionAvailable", resourceCulture);
            }
        }
        
        public static string NoWritePermission {
            get {
                return ResourceManager.GetString("NoWritePermission", resourceCulture);
            }
        }
        
        public static string NoZoneKnobsSelected {
            get {
                return ResourceManager.GetString("NoZoneKnobsSelected", resourceCulture);
            }
        }
        
        public static string NoZones {
            get {
                return ResourceManager.GetString("NoZones", resourceCulture);
            }
        }
        
        public static string NoZonesSelected {
            get {
                return ResourceManager.GetString("NoZonesSelected", resourceCulture);
            }
        }
        
        public static string NPSPAC {
            get {
                return ResourceManager.GetString("NPSPAC", resourceCulture);
            }
        }
        
        public static string NPSPACerr {
            get {
                return ResourceManager.GetString("NPSPACerr", resourceCulture);
            }
        }
        
        public static string NPSPACErrMsg {
            get {
                return ResourceManager.GetString("NPSPACErrMsg", resourceCulture);
            }
        }
        
        public static string NPSPACGlobalerr {
            get {
                return ResourceManager.GetString("NPSPACGlobalerr", resourceCulture);
            }
        }
        
        public static string NPSPACOptionsErr {
            get {
                return ResourceManager.GetString("NPSPACOptionsErr", resourceCulture);
            }
        }
        
        public static string NtwOptions {
            get {
                return ResourceManager.GetString("NtwOptions", resourceCulture);
            }
        }
        
        public static string NUISANCEDELETE {
            get {
                return ResourceManager.GetString("NUISANCEDELETE", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string NumSubGrpMGMsg {
            get {
                return ResourceManager.GetString("NumSubGrpMGMsg", resourceCulture);
            }
        }
        
        public static string NwConf {
            get {
                return ResourceManager.GetString("NwConf", resourceCulture);
            }
        }
        
        public static string NwDiscMode {
            get {
                return ResourceManager.GetString("NwDiscMode", resourceCulture);
            }
        }
        
        public static string NwServConf {
            get {
                return ResourceManager.GetString("NwServConf", resourceCulture);
            }
        }
        
        public static string OASACommonInfoMsg {
            get {
                return ResourceManager.GetString("OASACommonInfoMsg", resourceCulture);
            }
        }
        
        public static string OASAIndivRSIInfo {
            get {
                return ResourceManager.GetString("OASAIndivRSIInfo", resourceCulture);
            }
        }
        
        public static string OASAMiscInfoMsg {
            get {
                return ResourceManager.GetString("OASAMiscInfoMsg", resourceCulture);
            }
        }
        
        public static string OASAOtarIndivRSIInfo {
            get {
                return ResourceManager.GetString("OASAOtarIndivRSIInfo", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string Old {
            get {
                return ResourceManager.GetString("Old", resourceCulture);
            }
        }
        
        public static string OldName {
            get {
                return ResourceManager.GetString("OldName", resourceCulture);
            }
        }
        
        public static string OmapunityErr {
            get {
                return ResourceManager.GetString("OmapunityErr", resourceCulture);
            }
        }
        
        public static string One {
            get {
                return ResourceManager.GetString("One", resourceCulture);
            }
        }
        
        public static string OneButtonEmergencyClearButtonDelayEnabledInfo {
            get {
                return ResourceManager.GetString("OneButtonEmergencyClearButtonDelayEnabledInfo", resourceCulture);
            }
        }
        
        public static string OneButtonEmergencyClearButtonDelayHeader {
            get {
                return ResourceManager.GetString("OneButtonEmergencyClearButtonDelayHeader", resourceCulture);
            }
        }
        
        public static string OneButtonEmergencyClearButtonDelayValidRange {
            get {
                return ResourceManager.GetString("OneButtonEmergencyClearButtonDelayValidRange", resourceCulture);
            }
        }
        
        public static string OneButtonEmergencyClearEnabledInfo {
            get {
                return ResourceManager.GetString("OneButtonEmergencyClearEnabledInfo", resourceCulture);
            }
        }
        
        public static string OneButtonEmergencyClearHeader {
            get {
                return ResourceManager.GetString("OneButtonEmergencyClearHeader", resourceCulture);
            }
        }
        
        public static string OnecmpAllowed {
            get {
                return ResourceManager.GetString("OnecmpAllowed", resourceCulture);
            }
        }
        
        public static string OnedspAllowed {
            get {
                return ResourceManager.GetString("OnedspAllowed", resourceCulture);
            }
        }
        
        public static string OneDssAllowed {
            get {
                return ResourceManager.GetString("OneDssAllowed", resourceCulture);
            }
        }
        
        public static string OneEncryptionClmAllowed {
            get {
                return ResourceManager.GetString("OneEncryptionClmAllowed", resourceCulture);
            }
        }
        
        public static string OneEssAllowed {
            get {
                return ResourceManager.GetString("OneEssAllowed", resourceCulture);
            }
        }
        
        public static string OneFeaturePathSelectionMust {
            get {
                return ResourceManager.GetString("OneFeaturePathSelectionMust", resourceCulture);
            }
        }
        
        public static string OneFirmwareHpkAllowed {
            get {
                return ResourceManager.GetString("OneFirmwareHpkAllowed", resourceCulture);
            }
        }
        
        public static string OneFirmwareTgzAllowed {
            get {
                return ResourceManager.GetString("OneFirmwareTgzAllowed", resourceCulture);
            }
        }
        
        public static string OneLTEPEMAllowed {
            get {
                return ResourceManager.GetString("OneLTEPEMAllowed", resourceCulture);
            }
        }
        
        public static string OneOrMoreIndexErrMsg {
            get {
                return ResourceManager.GetString("OneOrMoreIndexErrMsg", resourceCulture);
            }
        }
        
        public static string OneOrMoreSwitchErrMsg {
            get {
                return ResourceManager.GetString("OneOrMoreSwitchErrMsg", resourceCulture);
            }
        }
        
        public static string OneoutAllowed {
            get {
                return ResourceManager.GetString("OneoutAllowed", resourceCulture);
            }
        }
        
        public static string OnePersonalityCanWrite {
            get {
                return ResourceManager.GetString("OnePersonalityCanWrite", resourceCulture);
            }
        }
        
        public static string OnePersonalitySelectionMust {
            get {
                return ResourceManager.GetString("OnePersonalitySelectionMust", resourceCulture);
            }
        }
        
        public static string OneRadioSelectionMust {
            get {
                return ResourceManager.GetString("OneRadioSelectionMust", resourceCulture);
            }
        }
        
        public static string OneRadioSupportUSB {
            get {
                return ResourceManager.GetString("OneRadioSupportUSB", resourceCulture);
            }
        }
        
        public static string OneSplashScreenPathSelectionMust {
            get {
                return ResourceManager.GetString("OneSplashScreenPathSelectionMust", resourceCulture);
            }
        }
        
        public static string OneUPCanWrite {
            get {
                return ResourceManager.GetString("OneUPCanWrite", resourceCulture);
            }
        }
        
        public static string OneUserProfileSelectionMust {
            get {
                return ResourceManager.GetString("OneUserProfileSelectionMust", resourceCulture);
            }
        }
        
        public static string OnlyAfterWrite {
            get {
                return ResourceManager.GetString("OnlyAfterWrite", resourceCulture);
            }
        }
        
        public static string OnlyforLocalP25WAN {
            get {
                return ResourceManager.GetString("OnlyforLocalP25WAN", resourceCulture);
            }
        }
        
        public static string OnlyforLocalSiteLst {
            get {
                return ResourceManager.GetString("OnlyforLocalSiteLst", resourceCulture);
            }
        }
        
        public static string OnlyOneRadioSelectionMust {
            get {
                return ResourceManager.GetString("OnlyOneRadioSelectionMust", resourceCulture);
            }
        }
        
        public static string OpButton {
            get {
                return ResourceManager.GetString("OpButton", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenCopy {
            get {
                return ResourceManager.GetString("OpenCopy", resourceCulture);
            }
        }
        
        public static string OpenCopyOfPers {
            get {
                return ResourceManager.GetString("OpenCopyOfPers", resourceCulture);
            }
        }
        
        public static string OpenCopyOfUserProfile {
            get {
                return ResourceManager.GetString("OpenCopyOfUserProfile", resourceCulture);
            }
        }
        
        public static string OpenCopyOfVA {
            get {
                return ResourceManager.GetString("OpenCopyOfVA", resourceCulture);
            }
        }
        
        public static string OpenDoc {
            get {
                return ResourceManager.GetString("OpenDoc", resourceCulture);
            }
        }
        
        public static string OpenedPersMaxLimit {
            get {
                return ResourceManager.GetString("OpenedPersMaxLimit", resourceCulture);
            }
        }
        
        public static string OpenedUPMaxLimit {
            get {
                return ResourceManager.GetString("OpenedUPMaxLimit", resourceCulture);
            }
        }
        
        public static string OpenedVAMaxLimit {
            get {
                return ResourceManager.GetString("OpenedVAMaxLimit", resourceCulture);
            }
        }
        
        public static string OpenExt {
            get {
                return ResourceManager.GetString("OpenExt", resourceCulture);
            }
        }
        
        public static string OpenFile {
            get {
                return ResourceManager.GetString("OpenFile", resourceCulture);
            }
        }
        
        public static string OpeningUP {
            get {
                return ResourceManager.GetString("OpeningUP", resourceCulture);
            }
        }
        
        public static string OpenPersonalities {
            get {
                return ResourceManager.GetString("OpenPersonalities", resourceCulture);
            }
        }
        
        public static string OpenSkyChannelErrMsg {
            get {
                return ResourceManager.GetString("OpenSkyChannelErrMsg", resourceCulture);
            }
        }
        
        public static string OpenSkyDelErrMsg {
            get {
                return ResourceManager.GetString("OpenSkyDelErrMsg", resourceCulture);
            }
        }
        
        public static string OpenskyErrMsg {
            get {
                return ResourceManager.GetString("OpenskyErrMsg", resourceCulture);
            }
        }
        
        public static string OpenSkyErrMsgHideXL200M {
            get {
                return ResourceManager.GetString("OpenSkyErrMsgHideXL200M", resourceCulture);
            }
        }
        
        public static string OpenSkySysErrWriteConvOnly {
            get {
                return ResourceManager.GetString("OpenSkySysErrWriteConvOnly", resourceCulture);
            }
        }
        
        public static string OpenSkySystem {
            get {
                return ResourceManager.GetString("OpenSkySystem", resourceCulture);
            }
        }
        
        public static string Openskytooltip {
            get {
                return ResourceManager.GetString("Openskytooltip", resourceCulture);
            }
        }
        
        public static string OpenSkyValidation {
            get {
                return ResourceManager.GetString("OpenSkyValidation", resourceCulture);
            }
        }
        
        public static string OpenUPToolTip {
            get {
                return ResourceManager.GetString("OpenUPToolTip", resourceCulture);
            }
        }
        
        public static string OpenVACFilter {
            get {
                return ResourceManager.GetString("OpenVACFilter", resourceCulture);
            }
        }
        
        public static string OpenVAToolTip {
            get {
                return ResourceManager.GetString("OpenVAToolTip", resourceCulture);
            }
        }
        
        public static string Ops {
            get {
                return ResourceManager.GetString("Ops", resourceCulture);
            }
        }
        
        public static string OptionDisabled {
            get {
                return ResourceManager.GetString("OptionDisabled", resourceCulture);
            }
        }
        
        public static string OptionOpcodeError {
            get {
                return ResourceManager.GetString("OptionOpcodeError", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string OptsGOOverrideNPSPAC {
            get {
                return ResourceManager.GetString("OptsGOOverrideNPSPAC", resourceCulture);
            }
        }
        
        public static string ORASANoSysMsg {
            get {
                return ResourceManager.GetString("ORASANoSysMsg", resourceCulture);
            }
        }
        
        public static string ORBT {
            get {
                return ResourceManager.GetString("ORBT", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string OS {
            get {
                return ResourceManager.GetString("OS", resourceCulture);
            }
        }
        
        public static string OTAPRejectAccept {
            get {
                return ResourceManager.GetString("OTAPRejectAccept", resourceCulture);
            }
        }
        
        public static string OTBT {
            get {
                return ResourceManager.GetString("OTBT", resourceCulture);
            }
        }
        
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        public static string OutOfDate {
            get {
                return ResourceManager.GetString("OutOfDate", resourceCulture);
            }
        }
        
        public static string OutOfRangeFrequency {
            get {
                return ResourceManager.GetString("OutOfRangeFrequency", resourceCulture);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        public static string OverideEnterStr {
            get {
                return ResourceManager.GetString("OverideEnterStr", resourceCulture);
            }
        }
        
        public static string Override {
            get {
                return ResourceManager.GetString("Override", resourceCulture);
            }
        }
        
        public static string OverrideEdacs {
            get {
                return ResourceManager.GetString("OverrideEdacs", resourceCulture);
            }
        }
        
        public static string OverrideEdacsIp {
            get {
                return ResourceManager.GetString("OverrideEdacsIp", resourceCulture);
            }
        }
        
        public static string OverrideEdacsIpLID {
            get {
                return ResourceManager.GetString("OverrideEdacsIpLID", resourceCulture);
            }
        }
    }
}
