namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string AtleastOneLoadCodeSelect {
            get {
                return ResourceManager.GetString("AtleastOneLoadCodeSelect", resourceCulture);
            }
        }
        
        public static string Audible {
            get {
                return ResourceManager.GetString("Audible", resourceCulture);
            }
        }
        
        public static string AudibleAlert {
            get {
                return ResourceManager.GetString("AudibleAlert", resourceCulture);
            }
        }
        
        public static string AudibleConfirmation {
            get {
                return ResourceManager.GetString("AudibleConfirmation", resourceCulture);
            }
        }
        
        public static string AudibleTone {
            get {
                return ResourceManager.GetString("AudibleTone", resourceCulture);
            }
        }
        
        public static string Audio {
            get {
                return ResourceManager.GetString("Audio", resourceCulture);
            }
        }
        
        public static string AudioandConfig {
            get {
                return ResourceManager.GetString("AudioandConfig", resourceCulture);
            }
        }
        
        public static string AudioConfigFileexists {
            get {
                return ResourceManager.GetString("AudioConfigFileexists", resourceCulture);
            }
        }
        
        public static string AudioCount {
            get {
                return ResourceManager.GetString("AudioCount", resourceCulture);
            }
        }
        
        public static string AudioFile {
            get {
                return ResourceManager.GetString("AudioFile", resourceCulture);
            }
        }
        
        public static string AudioFileList {
            get {
                return ResourceManager.GetString("AudioFileList", resourceCulture);
            }
        }
        
        public static string AudioFileNotFound {
            get {
                return ResourceManager.GetString("AudioFileNotFound", resourceCulture);
            }
        }
        
        public static string AudioFiles {
            get {
                return ResourceManager.GetString("AudioFiles", resourceCulture);
            }
        }
        
        public static string AudioFilesColon {
            get {
                return ResourceManager.GetString("AudioFilesColon", resourceCulture);
            }
        }
        
        public static string AudioFileVAC {
            get {
                return ResourceManager.GetString("AudioFileVAC", resourceCulture);
            }
        }
        
        public static string AudioGetInfo {
            get {
                return ResourceManager.GetString("AudioGetInfo", resourceCulture);
            }
        }
        
        public static string AudioMenuSettings {
            get {
                return ResourceManager.GetString("AudioMenuSettings", resourceCulture);
            }
        }
        
        public static string AudioMode {
            get {
                return ResourceManager.GetString("AudioMode", resourceCulture);
            }
        }
        
        public static string AudioModeToolTip {
            get {
                return ResourceManager.GetString("AudioModeToolTip", resourceCulture);
            }
        }
        
        public static string AudioNamesNotDeleted {
            get {
                return ResourceManager.GetString("AudioNamesNotDeleted", resourceCulture);
            }
        }
        
        public static string AudioNamesNotRead {
            get {
                return ResourceManager.GetString("AudioNamesNotRead", resourceCulture);
            }
        }
        
        public static string AudioSettings {
            get {
                return ResourceManager.GetString("AudioSettings", resourceCulture);
            }
        }
        
        public static string AuthDomain {
            get {
                return ResourceManager.GetString("AuthDomain", resourceCulture);
            }
        }
        
        public static string AuthenticateBtn {
            get {
                return ResourceManager.GetString("AuthenticateBtn", resourceCulture);
            }
        }
        
        public static string Authenticated {
            get {
                return ResourceManager.GetString("Authenticated", resourceCulture);
            }
        }
        
        public static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        public static string AuthPassword {
            get {
                return ResourceManager.GetString("AuthPassword", resourceCulture);
            }
        }
        
        public static string AuthUsername {
            get {
                return ResourceManager.GetString("AuthUsername", resourceCulture);
            }
        }
        
        public static string AutoCycleValidation {
            get {
                return ResourceManager.GetString("AutoCycleValidation", resourceCulture);
            }
        }
        
        public static string AutoKeyAndCycleValidation {
            get {
                return ResourceManager.GetString("AutoKeyAndCycleValidation", resourceCulture);
            }
        }
        
        public static string AutoRegister {
            get {
                return ResourceManager.GetString("AutoRegister", resourceCulture);
            }
        }
        
        public static string AutoRegistration {
            get {
                return ResourceManager.GetString("AutoRegistration", resourceCulture);
            }
        }
        
        public static string AutoRegistrationMsg {
            get {
                return ResourceManager.GetString("AutoRegistrationMsg", resourceCulture);
            }
        }
        
        public static string AutoRegistSiteEnabled {
            get {
                return ResourceManager.GetString("AutoRegistSiteEnabled", resourceCulture);
            }
        }
        
        public static string AutoRegTooltip {
            get {
                return ResourceManager.GetString("AutoRegTooltip", resourceCulture);
            }
        }
        
        public static string AutoSelect {
            get {
                return ResourceManager.GetString("AutoSelect", resourceCulture);
            }
        }
        
        public static string AVRSCapable {
            get {
                return ResourceManager.GetString("AVRSCapable", resourceCulture);
            }
        }
        
        public static string BackLED {
            get {
                return ResourceManager.GetString("BackLED", resourceCulture);
            }
        }
        
        public static string Backlig {
            get {
                return ResourceManager.GetString("Backlig", resourceCulture);
            }
        }
        
        public static string BacklightLevel {
            get {
                return ResourceManager.GetString("BacklightLevel", resourceCulture);
            }
        }
        
        public static string BacklightRangeValidation {
            get {
                return ResourceManager.GetString("BacklightRangeValidation", resourceCulture);
            }
        }
        
        public static string BackMicEnabled {
            get {
                return ResourceManager.GetString("BackMicEnabled", resourceCulture);
            }
        }
        
        public static string Backup {
            get {
                return ResourceManager.GetString("Backup", resourceCulture);
            }
        }
        
        public static string BakLit {
            get {
                return ResourceManager.GetString("BakLit", resourceCulture);
            }
        }
        
        public static string BandHuntEndMsgVal {
            get {
                return ResourceManager.GetString("BandHuntEndMsgVal", resourceCulture);
            }
        }
        
        public static string BandHuntIntervalHeader {
            get {
                return ResourceManager.GetString("BandHuntIntervalHeader", resourceCulture);
            }
        }
        
        public static string BandHuntMhz {
            get {
                return ResourceManager.GetString("BandHuntMhz", resourceCulture);
            }
        }
        
        public static string BandHuntRangeMsg {
            get {
                return ResourceManager.GetString("BandHuntRangeMsg", resourceCulture);
            }
        }
        
        public static string BandHuntSpacing25 {
            get {
                return ResourceManager.GetString("BandHuntSpacing25", resourceCulture);
            }
        }
        
        public static string BandHuntSpacing5 {
            get {
                return ResourceManager.GetString("BandHuntSpacing5", resourceCulture);
            }
        }
        
        public static string BandHuntSpacing625 {
            get {
                return ResourceManager.GetString("BandHuntSpacing625", resourceCulture);
            }
        }
        
        public static string BandSet {
            get {
                return ResourceManager.GetString("BandSet", resourceCulture);
            }
        }
        
        public static string BanSpltAddRad {
            get {
                return ResourceManager.GetString("BanSpltAddRad", resourceCulture);
            }
        }
        
        public static string BanSptMhz {
            get {
                return ResourceManager.GetString("BanSptMhz", resourceCulture);
            }
        }
        
        public static string BasBanSplt {
            get {
                return ResourceManager.GetString("BasBanSplt", resourceCulture);
            }
        }
        
        public static string BaseFreqErr {
            get {
                return ResourceManager.GetString("BaseFreqErr", resourceCulture);
            }
        }
        
        public static string BaseFreqRangeErr {
            get {
                return ResourceManager.GetString("BaseFreqRangeErr", resourceCulture);
            }
        }
        
        public static string BaseFrequency {
            get {
                return ResourceManager.GetString("BaseFrequency", resourceCulture);
            }
        }
        
        public static string BatteryCapacity {
            get {
                return ResourceManager.GetString("BatteryCapacity", resourceCulture);
            }
        }
        
        public static string BatteryMenuSettings {
            get {
                return ResourceManager.GetString("BatteryMenuSettings", resourceCulture);
            }
        }
        
        public static string BatteryRepeatTimeValidRange {
            get {
                return ResourceManager.GetString("BatteryRepeatTimeValidRange", resourceCulture);
            }
        }
        
        public static string BatterySettings {
            get {
                return ResourceManager.GetString("BatterySettings", resourceCulture);
            }
        }
        
        public static string BatterySettingsOpt {
            get {
                return ResourceManager.GetString("BatterySettingsOpt", resourceCulture);
            }
        }
        
        public static string BatType {
            get {
                return ResourceManager.GetString("BatType", resourceCulture);
            }
        }
        
        public static string Baud {
            get {
                return ResourceManager.GetString("Baud", resourceCulture);
            }
        }
        
        public static string BEONActivePEMFailed {
            get {
                return ResourceManager.GetString("BEONActivePEMFailed", resourceCulture);
            }
        }
        
        public static string BeONAPLSP {
            get {
                return ResourceManager.GetString("BeONAPLSP", resourceCulture);
            }
        }
        
        public static string BeOnHomeUnitId {
            get {
                return ResourceManager.GetString("BeOnHomeUnitId", resourceCulture);
            }
        }
        
        public static string BeOnHomeUnitIdValidRangeErr {
            get {
                return ResourceManager.GetString("BeOnHomeUnitIdValidRangeErr", resourceCulture);
            }
        }
        
        public static string BeOnHomeWANetwrk {
            get {
                return ResourceManager.GetString("BeOnHomeWANetwrk", resourceCulture);
            }
        }
        
        public static string BeOnLTE {
            get {
                return ResourceManager.GetString("BeOnLTE", resourceCulture);
            }
        }
        
        public static string BeOnNetworkSelection {
            get {
                return ResourceManager.GetString("BeOnNetworkSelection", resourceCulture);
            }
        }
        
        public static string BeonP25TrunkSysEnhanceCCSelectErrMsg {
            get {
                return ResourceManager.GetString("BeonP25TrunkSysEnhanceCCSelectErrMsg", resourceCulture);
            }
        }
        
        public static string BeOnPassMaxLenErrMsg {
            get {
                return ResourceManager.GetString("BeOnPassMaxLenErrMsg", resourceCulture);
            }
        }
        
        public static string BeOnPasswdErr {
            get {
                return ResourceManager.GetString("BeOnPasswdErr", resourceCulture);
            }
        }
        
        public static string BeonProfile {
            get {
                return ResourceManager.GetString("BeonProfile", resourceCulture);
            }
        }
        
        public static string BeOnRoamingSys {
            get {
                return ResourceManager.GetString("BeOnRoamingSys", resourceCulture);
            }
        }
        
        public static string BeOnSys {
            get {
                return ResourceManager.GetString("BeOnSys", resourceCulture);
            }
        }
        
        public static string BeOnSystemDetailView {
            get {
                return ResourceManager.GetString("BeOnSystemDetailView", resourceCulture);
            }
        }
        
        public static string BeOnSystems {
            get {
                return ResourceManager.GetString("BeOnSystems", resourceCulture);
            }
        }
        
        public static string BeOnSystemsDataErrMsg {
            get {
                return ResourceManager.GetString("BeOnSystemsDataErrMsg", resourceCulture);
            }
        }
        
        public static string BeOnTrunkSystem {
            get {
                return ResourceManager.GetString("BeOnTrunkSystem", resourceCulture);
            }
        }
        
        public static string BeOnWiFi {
            get {
                return ResourceManager.GetString("BeOnWiFi", resourceCulture);
            }
        }
        
        public static string BitsPerChar {
            get {
                return ResourceManager.GetString("BitsPerChar", resourceCulture);
            }
        }
        
        public static string BluetoothAllowed {
            get {
                return ResourceManager.GetString("BluetoothAllowed", resourceCulture);
            }
        }
        
        public static string BluetoothConnection {
            get {
                return ResourceManager.GetString("BluetoothConnection", resourceCulture);
            }
        }
        
        public static string BluetoothEnable {
            get {
                return ResourceManager.GetString("BluetoothEnable", resourceCulture);
            }
        }
        
        public static string BluetoothMenuSettings {
            get {
                return ResourceManager.GetString("BluetoothMenuSettings", resourceCulture);
            }
        }
        
        public static string BluetoothMicrophone {
            get {
                return ResourceManager.GetString("BluetoothMicrophone", resourceCulture);
            }
        }
        
        public static string BluetoothPairedLED {
            get {
                return ResourceManager.GetString("BluetoothPairedLED", resourceCulture);
            }
        }
        
        public static string BluetoothSettings {
            get {
                return ResourceManager.GetString("BluetoothSettings", resourceCulture);
            }
        }
        
        public static string BodyCamEmergencyTrigger {
            get {
                return ResourceManager.GetString("BodyCamEmergencyTrigger", resourceCulture);
            }
        }
        
        public static string BodyCamTriggers {
            get {
                return ResourceManager.GetString("BodyCamTriggers", resourceCulture);
            }
        }
        
        public static string BodyCamXLPortable {
            get {
                return ResourceManager.GetString("BodyCamXLPortable", resourceCulture);
            }
        }
        
        public static string BootApp {
            get {
                return ResourceManager.GetString("BootApp", resourceCulture);
            }
        }
        
        public static string BootLdrNotFound {
            get {
                return ResourceManager.GetString("BootLdrNotFound", resourceCulture);
            }
        }
        
        public static string BOTHFDMAANDTDMA {
            get {
                return ResourceManager.GetString("BOTHFDMAANDTDMA", resourceCulture);
            }
        }
        
        public static string BottomSide {
            get {
                return ResourceManager.GetString("BottomSide", resourceCulture);
            }
        }
        
        public static string BottomSideButton {
            get {
                return ResourceManager.GetString("BottomSideButton", resourceCulture);
            }
        }
        
        public static string BottomSideProgStsMsg {
            get {
                return ResourceManager.GetString("BottomSideProgStsMsg", resourceCulture);
            }
        }
        
        public static string Bren {
            get {
                return ResourceManager.GetString("Bren", resourceCulture);
            }
        }
        
        public static string BrenToolTip {
            get {
                return ResourceManager.GetString("BrenToolTip", resourceCulture);
            }
        }
        
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        public static string BS {
            get {
                return ResourceManager.GetString("BS", resourceCulture);
            }
        }
        
        public static string BSpliterr {
            get {
                return ResourceManager.GetString("BSpliterr", resourceCulture);
            }
        }
        
        public static string BSpliterrNew {
            get {
                return ResourceManager.GetString("BSpliterrNew", resourceCulture);
            }
        }
        
        public static string BtnOverrideLID {
            get {
                return ResourceManager.GetString("BtnOverrideLID", resourceCulture);
            }
        }
        
        public static string BtnOverrideLIDAndSaveAs {
            get {
                return ResourceManager.GetString("BtnOverrideLIDAndSaveAs", resourceCulture);
            }
        }
        
        public static string BurnApp {
            get {
                return ResourceManager.GetString("BurnApp", resourceCulture);
            }
        }
        
        public static string BW {
            get {
                return ResourceManager.GetString("BW", resourceCulture);
            }
        }
        
        public static string C4FM {
            get {
                return ResourceManager.GetString("C4FM", resourceCulture);
            }
        }
        
        public static string CalculatePersonalitySize {
            get {
                return ResourceManager.GetString("CalculatePersonalitySize", resourceCulture);
            }
        }
        
        public static string CallLngNm {
            get {
                return ResourceManager.GetString("CallLngNm", resourceCulture);
            }
        }
        
        public static string CallName {
            get {
                return ResourceManager.GetString("CallName", resourceCulture);
            }
        }
        
        public static string CallNameEmp {
            get {
                return ResourceManager.GetString("CallNameEmp", resourceCulture);
            }
        }
        
        public static string CallNameEmptyError {
            get {
                return ResourceManager.GetString("CallNameEmptyError", resourceCulture);
            }
        }
        
        public static string CallNameUnitIdToolTip {
            get {
                return ResourceManager.GetString("CallNameUnitIdToolTip", resourceCulture);
            }
        }
        
        public static string CallNoMsg {
            get {
                return ResourceManager.GetString("CallNoMsg", resourceCulture);
            }
        }
        
        public static string cals {
            get {
                return ResourceManager.GetString("cals", resourceCulture);
            }
        }
        
        public static string CameraConnectedVA {
            get {
                return ResourceManager.GetString("CameraConnectedVA", resourceCulture);
            }
        }
        
        public static string CameraDisconnectedVA {
            get {
                return ResourceManager.GetString("CameraDisconnectedVA", resourceCulture);
            }
        }
        
        public static string CameraOffVA {
            get {
                return ResourceManager.GetString("CameraOffVA", resourceCulture);
            }
        }
        
        public static string CameraOnVA {
            get {
                return ResourceManager.GetString("CameraOnVA", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string Cancelwind {
            get {
                return ResourceManager.GetString("Cancelwind", resourceCulture);
            }
        }
        
        public static string Canned {
            get {
                return ResourceManager.GetString("Canned", resourceCulture);
            }
        }
        
        public static string CannotDiscoverVAViaCH {
            get {
                return ResourceManager.GetString("CannotDiscoverVAViaCH", resourceCulture);
            }
        }
        
        public static string CannotProgramForCH {
            get {
                return ResourceManager.GetString("CannotProgramForCH", resourceCulture);
            }
        }
        
        public static string CannotProgramVAViaCH {
            get {
                return ResourceManager.GetString("CannotProgramVAViaCH", resourceCulture);
            }
        }
        
        public static string CantAddCha {
            get {
                return ResourceManager.GetString("CantAddCha", resourceCulture);
            }
        }
        
        public static string CantCreateEEdata {
            get {
                return ResourceManager.GetString("CantCreateEEdata", resourceCulture);
            }
        }
        
        public static string CantCreateFLdata {
            get {
                return ResourceManager.GetString("CantCreateFLdata", resourceCulture);
            }
        }
        
        public static string CapitalGlobSets {
            get {
                return ResourceManager.GetString("CapitalGlobSets", resourceCulture);
            }
        }
        
        public static string CCLim {
            get {
                return ResourceManager.GetString("CCLim", resourceCulture);
            }
        }
        
        public static string CCLoopCount_PriScanTime_ValidRange {
            get {
                return ResourceManager.GetString("CCLoopCount_PriScanTime_ValidRange", resourceCulture);
            }
        }
        
        public static string CCLoopCountEnabledInfo {
            get {
                return ResourceManager.GetString("CCLoopCountEnabledInfo", resourceCulture);
            }
        }
        
        public static string CCLoopCountHeader {
            get {
                return ResourceManager.GetString("CCLoopCountHeader", resourceCulture);
            }
        }
        
        public static string CCSCANDelayTimer {
            get {
                return ResourceManager.GetString("CCSCANDelayTimer", resourceCulture);
            }
        }
        
        public static string CCSCANDelayTimerValidRange {
            get {
                return ResourceManager.GetString("CCSCANDelayTimerValidRange", resourceCulture);
            }
        }
        
        public static string CCT {
            get {
                return ResourceManager.GetString("CCT", resourceCulture);
            }
        }
        
        public static string CCTModeValidRange {
            get {
                return ResourceManager.GetString("CCTModeValidRange", resourceCulture);
            }
        }
        
        public static string CCTT {
            get {
                return ResourceManager.GetString("CCTT", resourceCulture);
            }
        }
        
        public static string CCTXReguestToolTip {
            get {
                return ResourceManager.GetString("CCTXReguestToolTip", resourceCulture);
            }
        }
        
        public static string CFBFrequencySet {
            get {
                return ResourceManager.GetString("CFBFrequencySet", resourceCulture);
            }
        }
        
        public static string CFSLongName {
            get {
                return ResourceManager.GetString("CFSLongName", resourceCulture);
            }
        }
        
        public static string CGSEL {
            get {
                return ResourceManager.GetString("CGSEL", resourceCulture);
            }
        }
        
        public static string CH100SWVersion {
            get {
                return ResourceManager.GetString("CH100SWVersion", resourceCulture);
            }
        }
        
        public static string CH25OnecmpAllowed {
            get {
                return ResourceManager.GetString("CH25OnecmpAllowed", resourceCulture);
            }
        }
        
        public static string CH721OnecmpAllowed {
            get {
                return ResourceManager.GetString("CH721OnecmpAllowed", resourceCulture);
            }
        }
        
        public static string ChaDet {
            get {
                return ResourceManager.GetString("ChaDet", resourceCulture);
            }
        }
        
        public static string ChangeFriendlyName {
            get {
                return ResourceManager.GetString("ChangeFriendlyName", resourceCulture);
            }
        }
        
        public static string ChangeGrpSetAlertMsg {
            get {
                return ResourceManager.GetString("ChangeGrpSetAlertMsg", resourceCulture);
            }
        }
        
        public static string ChangeHeader {
            get {
                return ResourceManager.GetString("ChangeHeader", resourceCulture);
            }
        }
        
        public static string ChangeListRefDelMsg {
            get {
                return ResourceManager.GetString("ChangeListRefDelMsg", resourceCulture);
            }
        }
        
        public static string ChangeWANNameGlobalMsg {
            get {
                return ResourceManager.GetString("ChangeWANNameGlobalMsg", resourceCulture);
            }
        }
        
        public static string ChangeWANNameMakeLocalMsg {
            get {
                return ResourceManager.GetString("ChangeWANNameMakeLocalMsg", resourceCulture);
            }
        }
        
        public static string ChangeWANNameMsg {
            get {
                return ResourceManager.GetString("ChangeWANNameMsg", resourceCulture);
            }
        }
        
        public static string ChanGroup {
            get {
                return ResourceManager.GetString("ChanGroup", resourceCulture);
            }
        }
        
        public static string ChanGrp {
            get {
                return ResourceManager.GetString("ChanGrp", resourceCulture);
            }
        }
        
        public static string ChanGrpListInfoMsg {
            get {
                return ResourceManager.GetString("ChanGrpListInfoMsg", resourceCulture);
            }
        }
        
        public static string ChanListInfo {
            get {
                return ResourceManager.GetString("ChanListInfo", resourceCulture);
            }
        }
        
        public static string ChanListInfoalternateptt {
            get {
                return ResourceManager.GetString("ChanListInfoalternateptt", resourceCulture);
            }
        }
        
        public static string ChanName {
            get {
                return ResourceManager.GetString("ChanName", resourceCulture);
            }
        }
        
        public static string ChannelEditPassword {
            get {
                return ResourceManager.GetString("ChannelEditPassword", resourceCulture);
            }
        }
        
        public static string ChannelErrMsg {
            get {
                return ResourceManager.GetString("ChannelErrMsg", resourceCulture);
            }
        }
        
        public static string ChannelGaurd3Digt {
            get {
                return ResourceManager.GetString("ChannelGaurd3Digt", resourceCulture);
            }
        }
        
        public static string ChannelGaurdError {
            get {
                return ResourceManager.GetString("ChannelGaurdError", resourceCulture);
            }
        }
        
        public static string ChannelGaurdValidRange {
            get {
                return ResourceManager.GetString("ChannelGaurdValidRange", resourceCulture);
            }
        }
        
        public static string ChannelGaurdValidRangeDaytona {
            get {
                return ResourceManager.GetString("ChannelGaurdValidRangeDaytona", resourceCulture);
            }
        }
        
        public static string ChannelGroupRequiredErrMsg {
            get {
                return ResourceManager.GetString("ChannelGroupRequiredErrMsg", resourceCulture);
            }
        }
        
        public static string ChannelGrpErrMsg {
            get {
                return ResourceManager.GetString("ChannelGrpErrMsg", resourceCulture);
            }
        }
        
        public static string ChannelHeader {
            get {
                return ResourceManager.GetString("ChannelHeader", resourceCulture);
            }
        }
        
        public static string ChannelHeaderP1 {
            get {
                return ResourceManager.GetString("ChannelHeaderP1", resourceCulture);
            }
        }
        
        public static string ChannelHeaderP2 {
            get {
                return ResourceManager.GetString("ChannelHeaderP2", resourceCulture);
            }
        }
        
        public static string ChannelIndex {
            get {
                return ResourceManager.GetString("ChannelIndex", resourceCulture);
            }
        }
        
        public static string ChannelKnobOpcodeErrMsg {
            get {
                return ResourceManager.GetString("ChannelKnobOpcodeErrMsg", resourceCulture);
            }
        }
        
        public static string ChannelKnobPortableButtonErrMsg {
            get {
                return ResourceManager.GetString("ChannelKnobPortableButtonErrMsg", resourceCulture);
            }
        }
        
        public static string ChannelKnobPowerUpToolTipMsg {
            get {
                return ResourceManager.GetString("ChannelKnobPowerUpToolTipMsg", resourceCulture);
            }
        }
        
        public static string ChannelNameLength {
            get {
                return ResourceManager.GetString("ChannelNameLength", resourceCulture);
            }
        }
        
        public static string ChannelPriErr1 {
            get {
                return ResourceManager.GetString("ChannelPriErr1", resourceCulture);
            }
        }
        
        public static string ChannelPriErr2 {
            get {
                return ResourceManager.GetString("ChannelPriErr2", resourceCulture);
            }
        }
        
        public static string ChannelsNum {
            get {
                return ResourceManager.GetString("ChannelsNum", resourceCulture);
            }
        }
        
        public static string ChannelsNum1 {
            get {
                return ResourceManager.GetString("ChannelsNum1", resourceCulture);
            }
        }
        
        public static string ChannelSpacing {
            get {
                return ResourceManager.GetString("ChannelSpacing", resourceCulture);
            }
        }
        
        public static string ChannelSteering {
            get {
                return ResourceManager.GetString("ChannelSteering", resourceCulture);
            }
        }
        
        public static string ChannelStrapping {
            get {
                return ResourceManager.GetString("ChannelStrapping", resourceCulture);
            }
        }
        
        public static string ChaNo {
            get {
                return ResourceManager.GetString("ChaNo", resourceCulture);
            }
        }
        
        public static string ChaOps {
            get {
                return ResourceManager.GetString("ChaOps", resourceCulture);
            }
        }
        
        public static string CharCountExceed {
            get {
                return ResourceManager.GetString("CharCountExceed", resourceCulture);
            }
        }
        
        public static string Chars {
            get {
                return ResourceManager.GetString("Chars", resourceCulture);
            }
        }
        
        public static string ChaSym {
            get {
                return ResourceManager.GetString("ChaSym", resourceCulture);
            }
        }
        
        public static string CheckForAudioFiles {
            get {
                return ResourceManager.GetString("CheckForAudioFiles", resourceCulture);
            }
        }
        
        public static string chkAuthnFne {
            get {
                return ResourceManager.GetString("chkAuthnFne", resourceCulture);
            }
        }
        
        public static string chkAutoReset {
            get {
                return ResourceManager.GetString("chkAutoReset", resourceCulture);
            }
        }
        
        public static string chkAvoidFailsoft {
            get {
                return ResourceManager.GetString("chkAvoidFailsoft", resourceCulture);
            }
        }
        
        public static string chkBandFive {
            get {
                return ResourceManager.GetString("chkBandFive", resourceCulture);
            }
        }
        
        public static string chkBandHuntSpacing {
            get {
                return ResourceManager.GetString("chkBandHuntSpacing", resourceCulture);
            }
        }
        
        public static string chkBandSixPointTwoFive {
            get {
                return ResourceManager.GetString("chkBandSixPointTwoFive", resourceCulture);
            }
        }
        
        public static string chkBandTwoPointFive {
            get {
                return ResourceManager.GetString("chkBandTwoPointFive", resourceCulture);
            }
        }
        
        public static string chkCCTxRequest {
            get {
                return ResourceManager.GetString("chkCCTxRequest", resourceCulture);
            }
        }
        
        public static string chkDisablePTT {
            get {
                return ResourceManager.GetString("chkDisablePTT", resourceCulture);
            }
        }
        
        public static string chkEmerUserOnlyClr {
            get {
                return ResourceManager.GetString("chkEmerUserOnlyClr", resourceCulture);
            }
        }
        
        public static string chkEnable {
            get {
                return ResourceManager.GetString("chkEnable", resourceCulture);
            }
        }
        
        public static string ChkEnableP25ConventionalFallback {
            get {
                return ResourceManager.GetString("ChkEnableP25ConventionalFallback", resourceCulture);
            }
        }
        
        public static string chkHVDTDMACapable {
            get {
                return ResourceManager.GetString("chkHVDTDMACapable", resourceCulture);
            }
        }
        
        public static string chkInBandAliasCapable {
            get {
                return ResourceManager.GetString("chkInBandAliasCapable", resourceCulture);
            }
        }
        
        public static string chkKeyBackOnAnn {
            get {
                return ResourceManager.GetString("chkKeyBackOnAnn", resourceCulture);
            }
        }
        
        public static string chkLinearSimulcast {
            get {
                return ResourceManager.GetString("chkLinearSimulcast", resourceCulture);
            }
        }
        
        public static string chkSysDetermined {
            get {
                return ResourceManager.GetString("chkSysDetermined", resourceCulture);
            }
        }
        
        public static string chkTDMACapable {
            get {
                return ResourceManager.GetString("chkTDMACapable", resourceCulture);
            }
        }
        
        public static string chkVDOCCapable {
            get {
                return ResourceManager.GetString("chkVDOCCapable", resourceCulture);
            }
        }
        
        public static string chkVRActivation {
            get {
                return ResourceManager.GetString("chkVRActivation", resourceCulture);
            }
        }
        
        public static string ChngPinErr {
            get {
                return ResourceManager.GetString("ChngPinErr", resourceCulture);
            }
        }
        
        public static string ChnKnob {
            get {
                return ResourceManager.GetString("ChnKnob", resourceCulture);
            }
        }
        
        public static string ChnLngName {
            get {
                return ResourceManager.GetString("ChnLngName", resourceCulture);
            }
        }
        
        public static string ChnSwitch {
            get {
                return ResourceManager.GetString("ChnSwitch", resourceCulture);
            }
        }
        
        public static string ChooseConnection {
            get {
                return ResourceManager.GetString("ChooseConnection", resourceCulture);
            }
        }
        
        public static string ChooseDiffLocat {
            get {
                return ResourceManager.GetString("ChooseDiffLocat", resourceCulture);
            }
        }
        
        public static string ChooseType {
            get {
                return ResourceManager.GetString("ChooseType", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string ClearButton {
            get {
                return ResourceManager.GetString("ClearButton", resourceCulture);
            }
        }
        
        public static string ClearEmergencyHeader {
            get {
                return ResourceManager.GetString("ClearEmergencyHeader", resourceCulture);
            }
        }
        
        public static string ClockMenuSettings {
            get {
                return ResourceManager.GetString("ClockMenuSettings", resourceCulture);
            }
        }
        
        public static string ClockSettings {
            get {
                return ResourceManager.GetString("ClockSettings", resourceCulture);
            }
        }
        
        public static string ClockSettingsOpt {
            get {
                return ResourceManager.GetString("ClockSettingsOpt", resourceCulture);
            }
        }
        
        public static string CloseApplication {
            get {
                return ResourceManager.GetString("CloseApplication", resourceCulture);
            }
        }
        
        public static string cmbSystemScanPriority {
            get {
                return ResourceManager.GetString("cmbSystemScanPriority", resourceCulture);
            }
        }
        
        public static string CnfrmRadio02Msg {
            get {
                return ResourceManager.GetString("CnfrmRadio02Msg", resourceCulture);
            }
        }
        
        public static string CnovSeterr {
            get {
                return ResourceManager.GetString("CnovSeterr", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string CodeOrPersNotCompatibleWrite {
            get {
                return ResourceManager.GetString("CodeOrPersNotCompatibleWrite", resourceCulture);
            }
        }
        
        public static string Codes {
            get {
                return ResourceManager.GetString("Codes", resourceCulture);
            }
        }
        
        public static string CodeVersionMsg {
            get {
                return ResourceManager.GetString("CodeVersionMsg", resourceCulture);
            }
        }
        
        public static string Collapse {
            get {
                return ResourceManager.GetString("Collapse", resourceCulture);
            }
        }
        
        public static string Collps {
            get {
                return ResourceManager.GetString("Collps", resourceCulture);
            }
        }
        
        public static string COMCannotAccess {
            get {
                return ResourceManager.GetString("COMCannotAccess", resourceCulture);
            }
        }
        
        public static string CommonMakeGlobal {
            get {
                return ResourceManager.GetString("CommonMakeGlobal", resourceCulture);
            }
        }
    }
}
