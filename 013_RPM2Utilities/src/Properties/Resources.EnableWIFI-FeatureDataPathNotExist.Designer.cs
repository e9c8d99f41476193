namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string EnableWIFI {
            get {
                return ResourceManager.GetString("EnableWIFI", resourceCulture);
            }
        }
        
        public static string EnableXLMToolTip {
            get {
                return ResourceManager.GetString("EnableXLMToolTip", resourceCulture);
            }
        }
        
        public static string EnableXLRadio {
            get {
                return ResourceManager.GetString("EnableXLRadio", resourceCulture);
            }
        }
        
        public static string EnabSC5Files {
            get {
                return ResourceManager.GetString("EnabSC5Files", resourceCulture);
            }
        }
        
        public static string EnbCustScan {
            get {
                return ResourceManager.GetString("EnbCustScan", resourceCulture);
            }
        }
        
        public static string EnblAccessoryDeviceOptions {
            get {
                return ResourceManager.GetString("EnblAccessoryDeviceOptions", resourceCulture);
            }
        }
        
        public static string EnblExernalOutputInfo {
            get {
                return ResourceManager.GetString("EnblExernalOutputInfo", resourceCulture);
            }
        }
        
        public static string EnblExernalOutputRadio {
            get {
                return ResourceManager.GetString("EnblExernalOutputRadio", resourceCulture);
            }
        }
        
        public static string EnblforVoteScan {
            get {
                return ResourceManager.GetString("EnblforVoteScan", resourceCulture);
            }
        }
        
        public static string EnblGPSOptsInfo {
            get {
                return ResourceManager.GetString("EnblGPSOptsInfo", resourceCulture);
            }
        }
        
        public static string EnblGSTAR {
            get {
                return ResourceManager.GetString("EnblGSTAR", resourceCulture);
            }
        }
        
        public static string EnblKErasureonUnitDisable {
            get {
                return ResourceManager.GetString("EnblKErasureonUnitDisable", resourceCulture);
            }
        }
        
        public static string EnblKErasureonZeroize {
            get {
                return ResourceManager.GetString("EnblKErasureonZeroize", resourceCulture);
            }
        }
        
        public static string EnblMDC {
            get {
                return ResourceManager.GetString("EnblMDC", resourceCulture);
            }
        }
        
        public static string EnblMobRad {
            get {
                return ResourceManager.GetString("EnblMobRad", resourceCulture);
            }
        }
        
        public static string EnblNonMobRad {
            get {
                return ResourceManager.GetString("EnblNonMobRad", resourceCulture);
            }
        }
        
        public static string EnblNonUnityRad {
            get {
                return ResourceManager.GetString("EnblNonUnityRad", resourceCulture);
            }
        }
        
        public static string EnblNUnityRad {
            get {
                return ResourceManager.GetString("EnblNUnityRad", resourceCulture);
            }
        }
        
        public static string EnblP25OTAROpts {
            get {
                return ResourceManager.GetString("EnblP25OTAROpts", resourceCulture);
            }
        }
        
        public static string EnblP25OTAROptsInfo {
            get {
                return ResourceManager.GetString("EnblP25OTAROptsInfo", resourceCulture);
            }
        }
        
        public static string EnblPorExcpUnity {
            get {
                return ResourceManager.GetString("EnblPorExcpUnity", resourceCulture);
            }
        }
        
        public static string EnblUnit {
            get {
                return ResourceManager.GetString("EnblUnit", resourceCulture);
            }
        }
        
        public static string EnblUnitPortable {
            get {
                return ResourceManager.GetString("EnblUnitPortable", resourceCulture);
            }
        }
        
        public static string EnblUnityRad {
            get {
                return ResourceManager.GetString("EnblUnityRad", resourceCulture);
            }
        }
        
        public static string EnbMobandUnit {
            get {
                return ResourceManager.GetString("EnbMobandUnit", resourceCulture);
            }
        }
        
        public static string EncInfo {
            get {
                return ResourceManager.GetString("EncInfo", resourceCulture);
            }
        }
        
        public static string Encrp {
            get {
                return ResourceManager.GetString("Encrp", resourceCulture);
            }
        }
        
        public static string EncrpTyp {
            get {
                return ResourceManager.GetString("EncrpTyp", resourceCulture);
            }
        }
        
        public static string EncrycallParam {
            get {
                return ResourceManager.GetString("EncrycallParam", resourceCulture);
            }
        }
        
        public static string Encrypt {
            get {
                return ResourceManager.GetString("Encrypt", resourceCulture);
            }
        }
        
        public static string EncryptCall {
            get {
                return ResourceManager.GetString("EncryptCall", resourceCulture);
            }
        }
        
        public static string encryptErrorMsg {
            get {
                return ResourceManager.GetString("encryptErrorMsg", resourceCulture);
            }
        }
        
        public static string EncryptionDataNotFound {
            get {
                return ResourceManager.GetString("EncryptionDataNotFound", resourceCulture);
            }
        }
        
        public static string Encryptioneaesstrng {
            get {
                return ResourceManager.GetString("Encryptioneaesstrng", resourceCulture);
            }
        }
        
        public static string Encryptionearcstrng {
            get {
                return ResourceManager.GetString("Encryptionearcstrng", resourceCulture);
            }
        }
        
        public static string EncSelInfo {
            get {
                return ResourceManager.GetString("EncSelInfo", resourceCulture);
            }
        }
        
        public static string EncTrigger {
            get {
                return ResourceManager.GetString("EncTrigger", resourceCulture);
            }
        }
        
        public static string EncTypeIs51ToolTip {
            get {
                return ResourceManager.GetString("EncTypeIs51ToolTip", resourceCulture);
            }
        }
        
        public static string EncyMode {
            get {
                return ResourceManager.GetString("EncyMode", resourceCulture);
            }
        }
        
        public static string EncyType {
            get {
                return ResourceManager.GetString("EncyType", resourceCulture);
            }
        }
        
        public static string Enfor {
            get {
                return ResourceManager.GetString("Enfor", resourceCulture);
            }
        }
        
        public static string EnhaId {
            get {
                return ResourceManager.GetString("EnhaId", resourceCulture);
            }
        }
        
        public static string EnhancedCCErr {
            get {
                return ResourceManager.GetString("EnhancedCCErr", resourceCulture);
            }
        }
        
        public static string EnhancedCCSelectedAndCFBEnabledToolTip {
            get {
                return ResourceManager.GetString("EnhancedCCSelectedAndCFBEnabledToolTip", resourceCulture);
            }
        }
        
        public static string EnhancedCCSelectedToolTip {
            get {
                return ResourceManager.GetString("EnhancedCCSelectedToolTip", resourceCulture);
            }
        }
        
        public static string EnhancedDi {
            get {
                return ResourceManager.GetString("EnhancedDi", resourceCulture);
            }
        }
        
        public static string EnhEmergencyTone {
            get {
                return ResourceManager.GetString("EnhEmergencyTone", resourceCulture);
            }
        }
        
        public static string EnhEmergencyToneXG {
            get {
                return ResourceManager.GetString("EnhEmergencyToneXG", resourceCulture);
            }
        }
        
        public static string EnhEmerTone {
            get {
                return ResourceManager.GetString("EnhEmerTone", resourceCulture);
            }
        }
        
        public static string EnhPersonalitySize {
            get {
                return ResourceManager.GetString("EnhPersonalitySize", resourceCulture);
            }
        }
        
        public static string EnhSysPreTimeRange {
            get {
                return ResourceManager.GetString("EnhSysPreTimeRange", resourceCulture);
            }
        }
        
        public static string Entered {
            get {
                return ResourceManager.GetString("Entered", resourceCulture);
            }
        }
        
        public static string EnterKey {
            get {
                return ResourceManager.GetString("EnterKey", resourceCulture);
            }
        }
        
        public static string Entries {
            get {
                return ResourceManager.GetString("Entries", resourceCulture);
            }
        }
        
        public static string EntrInt {
            get {
                return ResourceManager.GetString("EntrInt", resourceCulture);
            }
        }
        
        public static string EntrStr {
            get {
                return ResourceManager.GetString("EntrStr", resourceCulture);
            }
        }
        
        public static string EntrStr2To30 {
            get {
                return ResourceManager.GetString("EntrStr2To30", resourceCulture);
            }
        }
        
        public static string EntrStr2To35 {
            get {
                return ResourceManager.GetString("EntrStr2To35", resourceCulture);
            }
        }
        
        public static string EntryModesValidRange {
            get {
                return ResourceManager.GetString("EntryModesValidRange", resourceCulture);
            }
        }
        
        public static string EntUniqNam {
            get {
                return ResourceManager.GetString("EntUniqNam", resourceCulture);
            }
        }
        
        public static string EntVal0andEFFF {
            get {
                return ResourceManager.GetString("EntVal0andEFFF", resourceCulture);
            }
        }
        
        public static string EntVal1andFF {
            get {
                return ResourceManager.GetString("EntVal1andFF", resourceCulture);
            }
        }
        
        public static string EntVal1andFFF {
            get {
                return ResourceManager.GetString("EntVal1andFFF", resourceCulture);
            }
        }
        
        public static string EntVal1andFFFFF {
            get {
                return ResourceManager.GetString("EntVal1andFFFFF", resourceCulture);
            }
        }
        
        public static string EntVal1andFFFFFFFFFF {
            get {
                return ResourceManager.GetString("EntVal1andFFFFFFFFFF", resourceCulture);
            }
        }
        
        public static string EntVUniqNam {
            get {
                return ResourceManager.GetString("EntVUniqNam", resourceCulture);
            }
        }
        
        public static string EntVUniqNamWith16Char {
            get {
                return ResourceManager.GetString("EntVUniqNamWith16Char", resourceCulture);
            }
        }
        
        public static string EnValBet {
            get {
                return ResourceManager.GetString("EnValBet", resourceCulture);
            }
        }
        
        public static string ERBT {
            get {
                return ResourceManager.GetString("ERBT", resourceCulture);
            }
        }
        
        public static string ErrAudFile {
            get {
                return ResourceManager.GetString("ErrAudFile", resourceCulture);
            }
        }
        
        public static string errconvtrnksys {
            get {
                return ResourceManager.GetString("errconvtrnksys", resourceCulture);
            }
        }
        
        public static string ErrCustomScan {
            get {
                return ResourceManager.GetString("ErrCustomScan", resourceCulture);
            }
        }
        
        public static string ErrEmptyAudFile {
            get {
                return ResourceManager.GetString("ErrEmptyAudFile", resourceCulture);
            }
        }
        
        public static string ErrEmptyAudFileRadio {
            get {
                return ResourceManager.GetString("ErrEmptyAudFileRadio", resourceCulture);
            }
        }
        
        public static string ErrExtract {
            get {
                return ResourceManager.GetString("ErrExtract", resourceCulture);
            }
        }
        
        public static string ErrInEntries {
            get {
                return ResourceManager.GetString("ErrInEntries", resourceCulture);
            }
        }
        
        public static string ErrInIDENEntries {
            get {
                return ResourceManager.GetString("ErrInIDENEntries", resourceCulture);
            }
        }
        
        public static string ErrInSites {
            get {
                return ResourceManager.GetString("ErrInSites", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorActionCompleteForCOM {
            get {
                return ResourceManager.GetString("ErrorActionCompleteForCOM", resourceCulture);
            }
        }
        
        public static string ErrorCannotReadEEData {
            get {
                return ResourceManager.GetString("ErrorCannotReadEEData", resourceCulture);
            }
        }
        
        public static string ErrorCannotReadFiles {
            get {
                return ResourceManager.GetString("ErrorCannotReadFiles", resourceCulture);
            }
        }
        
        public static string ErrorCannotReadFlashData {
            get {
                return ResourceManager.GetString("ErrorCannotReadFlashData", resourceCulture);
            }
        }
        
        public static string ErrorCannotWriteFiles {
            get {
                return ResourceManager.GetString("ErrorCannotWriteFiles", resourceCulture);
            }
        }
        
        public static string ErrorDataDiagnosticMode {
            get {
                return ResourceManager.GetString("ErrorDataDiagnosticMode", resourceCulture);
            }
        }
        
        public static string ErrorFor {
            get {
                return ResourceManager.GetString("ErrorFor", resourceCulture);
            }
        }
        
        public static string ErrorinAlias {
            get {
                return ResourceManager.GetString("ErrorinAlias", resourceCulture);
            }
        }
        
        public static string ErrorInCha {
            get {
                return ResourceManager.GetString("ErrorInCha", resourceCulture);
            }
        }
        
        public static string ErrorInFlEe {
            get {
                return ResourceManager.GetString("ErrorInFlEe", resourceCulture);
            }
        }
        
        public static string ErrorInGroupItem {
            get {
                return ResourceManager.GetString("ErrorInGroupItem", resourceCulture);
            }
        }
        
        public static string ErrorInIndiCallItem {
            get {
                return ResourceManager.GetString("ErrorInIndiCallItem", resourceCulture);
            }
        }
        
        public static string ErrorInPhoneCallItem {
            get {
                return ResourceManager.GetString("ErrorInPhoneCallItem", resourceCulture);
            }
        }
        
        public static string ErrorMaxGroupKeyBank {
            get {
                return ResourceManager.GetString("ErrorMaxGroupKeyBank", resourceCulture);
            }
        }
        
        public static string ErrorMaxSysKeyBank {
            get {
                return ResourceManager.GetString("ErrorMaxSysKeyBank", resourceCulture);
            }
        }
        
        public static string ErrorOnSaveVAC {
            get {
                return ResourceManager.GetString("ErrorOnSaveVAC", resourceCulture);
            }
        }
        
        public static string ErrorP25GrpSetTalkGrp {
            get {
                return ResourceManager.GetString("ErrorP25GrpSetTalkGrp", resourceCulture);
            }
        }
        
        public static string ErrorP25TSys {
            get {
                return ResourceManager.GetString("ErrorP25TSys", resourceCulture);
            }
        }
        
        public static string ErrorP25TSysMutualExclusive {
            get {
                return ResourceManager.GetString("ErrorP25TSysMutualExclusive", resourceCulture);
            }
        }
        
        public static string ErrorPriorityChannel {
            get {
                return ResourceManager.GetString("ErrorPriorityChannel", resourceCulture);
            }
        }
        
        public static string ErrorRadioProgramLaterVersion {
            get {
                return ResourceManager.GetString("ErrorRadioProgramLaterVersion", resourceCulture);
            }
        }
        
        public static string ErrorReadPers {
            get {
                return ResourceManager.GetString("ErrorReadPers", resourceCulture);
            }
        }
        
        public static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        public static string ErrorWritePers {
            get {
                return ResourceManager.GetString("ErrorWritePers", resourceCulture);
            }
        }
        
        public static string ErrPan {
            get {
                return ResourceManager.GetString("ErrPan", resourceCulture);
            }
        }
        
        public static string ErrProgram {
            get {
                return ResourceManager.GetString("ErrProgram", resourceCulture);
            }
        }
        
        public static string ErrRemove {
            get {
                return ResourceManager.GetString("ErrRemove", resourceCulture);
            }
        }
        
        public static string ERSMFailureIndication {
            get {
                return ResourceManager.GetString("ERSMFailureIndication", resourceCulture);
            }
        }
        
        public static string ERSMFailureVoiceAnnunciation {
            get {
                return ResourceManager.GetString("ERSMFailureVoiceAnnunciation", resourceCulture);
            }
        }
        
        public static string ERTTRetryLabel {
            get {
                return ResourceManager.GetString("ERTTRetryLabel", resourceCulture);
            }
        }
        
        public static string EskSecured {
            get {
                return ResourceManager.GetString("EskSecured", resourceCulture);
            }
        }
        
        public static string ESN {
            get {
                return ResourceManager.GetString("ESN", resourceCulture);
            }
        }
        
        public static string ESNErrMsg {
            get {
                return ResourceManager.GetString("ESNErrMsg", resourceCulture);
            }
        }
        
        public static string EsnFriendlyName {
            get {
                return ResourceManager.GetString("EsnFriendlyName", resourceCulture);
            }
        }
        
        public static string ESNOverrideNotFound {
            get {
                return ResourceManager.GetString("ESNOverrideNotFound", resourceCulture);
            }
        }
        
        public static string Esnum {
            get {
                return ResourceManager.GetString("Esnum", resourceCulture);
            }
        }
        
        public static string EventLoggingEnable {
            get {
                return ResourceManager.GetString("EventLoggingEnable", resourceCulture);
            }
        }
        
        public static string EventLoggingTooltip {
            get {
                return ResourceManager.GetString("EventLoggingTooltip", resourceCulture);
            }
        }
        
        public static string EventLogOptions {
            get {
                return ResourceManager.GetString("EventLogOptions", resourceCulture);
            }
        }
        
        public static string EVRSCapable {
            get {
                return ResourceManager.GetString("EVRSCapable", resourceCulture);
            }
        }
        
        public static string EVRSCapableToolTip {
            get {
                return ResourceManager.GetString("EVRSCapableToolTip", resourceCulture);
            }
        }
        
        public static string EvtLogExtractSuccess {
            get {
                return ResourceManager.GetString("EvtLogExtractSuccess", resourceCulture);
            }
        }
        
        public static string Exceed512Msg {
            get {
                return ResourceManager.GetString("Exceed512Msg", resourceCulture);
            }
        }
        
        public static string ExceptionCommonMsg {
            get {
                return ResourceManager.GetString("ExceptionCommonMsg", resourceCulture);
            }
        }
        
        public static string ExceptionLicense {
            get {
                return ResourceManager.GetString("ExceptionLicense", resourceCulture);
            }
        }
        
        public static string ExceptionUserProfileDeactivation {
            get {
                return ResourceManager.GetString("ExceptionUserProfileDeactivation", resourceCulture);
            }
        }
        
        public static string ExceptionVAActionComplete {
            get {
                return ResourceManager.GetString("ExceptionVAActionComplete", resourceCulture);
            }
        }
        
        public static string ExcpRegHelp {
            get {
                return ResourceManager.GetString("ExcpRegHelp", resourceCulture);
            }
        }
        
        public static string ExcpStartup {
            get {
                return ResourceManager.GetString("ExcpStartup", resourceCulture);
            }
        }
        
        public static string ExdCustomScanChannel {
            get {
                return ResourceManager.GetString("ExdCustomScanChannel", resourceCulture);
            }
        }
        
        public static string ExdVoteScanChannel {
            get {
                return ResourceManager.GetString("ExdVoteScanChannel", resourceCulture);
            }
        }
        
        public static string ExistFile {
            get {
                return ResourceManager.GetString("ExistFile", resourceCulture);
            }
        }
        
        public static string ExistinConfig {
            get {
                return ResourceManager.GetString("ExistinConfig", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExitPrgmXLRadioInfo {
            get {
                return ResourceManager.GetString("ExitPrgmXLRadioInfo", resourceCulture);
            }
        }
        
        public static string ExitPrgmXLRadioInfoHide200M {
            get {
                return ResourceManager.GetString("ExitPrgmXLRadioInfoHide200M", resourceCulture);
            }
        }
        
        public static string Expand {
            get {
                return ResourceManager.GetString("Expand", resourceCulture);
            }
        }
        
        public static string ExpConvert {
            get {
                return ResourceManager.GetString("ExpConvert", resourceCulture);
            }
        }
        
        public static string ExpConvertBack {
            get {
                return ResourceManager.GetString("ExpConvertBack", resourceCulture);
            }
        }
        
        public static string ExpImpDisableInfo {
            get {
                return ResourceManager.GetString("ExpImpDisableInfo", resourceCulture);
            }
        }
        
        public static string ExpirationDate {
            get {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExportDisableInfo {
            get {
                return ResourceManager.GetString("ExportDisableInfo", resourceCulture);
            }
        }
        
        public static string ExportEdata {
            get {
                return ResourceManager.GetString("ExportEdata", resourceCulture);
            }
        }
        
        public static string ExportMessage {
            get {
                return ResourceManager.GetString("ExportMessage", resourceCulture);
            }
        }
        
        public static string ExportNoRowSelected {
            get {
                return ResourceManager.GetString("ExportNoRowSelected", resourceCulture);
            }
        }
        
        public static string ExportP25Trunk {
            get {
                return ResourceManager.GetString("ExportP25Trunk", resourceCulture);
            }
        }
        
        public static string ExportP25TrunkChan {
            get {
                return ResourceManager.GetString("ExportP25TrunkChan", resourceCulture);
            }
        }
        
        public static string ExportP25Wan {
            get {
                return ResourceManager.GetString("ExportP25Wan", resourceCulture);
            }
        }
        
        public static string ExpPersProgBarMsg {
            get {
                return ResourceManager.GetString("ExpPersProgBarMsg", resourceCulture);
            }
        }
        
        public static string ExpRadio02 {
            get {
                return ResourceManager.GetString("ExpRadio02", resourceCulture);
            }
        }
        
        public static string ExrtLogread {
            get {
                return ResourceManager.GetString("ExrtLogread", resourceCulture);
            }
        }
        
        public static string ExrtRadioread {
            get {
                return ResourceManager.GetString("ExrtRadioread", resourceCulture);
            }
        }
        
        public static string ExrtUPread {
            get {
                return ResourceManager.GetString("ExrtUPread", resourceCulture);
            }
        }
        
        public static string ExrtUPreadList {
            get {
                return ResourceManager.GetString("ExrtUPreadList", resourceCulture);
            }
        }
        
        public static string Ext {
            get {
                return ResourceManager.GetString("Ext", resourceCulture);
            }
        }
        
        public static string ExtData {
            get {
                return ResourceManager.GetString("ExtData", resourceCulture);
            }
        }
        
        public static string ExtDataOpEnbl {
            get {
                return ResourceManager.GetString("ExtDataOpEnbl", resourceCulture);
            }
        }
        
        public static string ExtDataOpNotEnbl {
            get {
                return ResourceManager.GetString("ExtDataOpNotEnbl", resourceCulture);
            }
        }
        
        public static string ExtendedGSTAR {
            get {
                return ResourceManager.GetString("ExtendedGSTAR", resourceCulture);
            }
        }
        
        public static string ExtendedRegTimeoutValidRange {
            get {
                return ResourceManager.GetString("ExtendedRegTimeoutValidRange", resourceCulture);
            }
        }
        
        public static string ExternalAlarm {
            get {
                return ResourceManager.GetString("ExternalAlarm", resourceCulture);
            }
        }
        
        public static string ExternalAlarm1 {
            get {
                return ResourceManager.GetString("ExternalAlarm1", resourceCulture);
            }
        }
        
        public static string ExternalAlarm2 {
            get {
                return ResourceManager.GetString("ExternalAlarm2", resourceCulture);
            }
        }
        
        public static string ExternalAlarm3 {
            get {
                return ResourceManager.GetString("ExternalAlarm3", resourceCulture);
            }
        }
        
        public static string ExternalAlarmRestart {
            get {
                return ResourceManager.GetString("ExternalAlarmRestart", resourceCulture);
            }
        }
        
        public static string ExternalAudioOptions {
            get {
                return ResourceManager.GetString("ExternalAudioOptions", resourceCulture);
            }
        }
        
        public static string ExternalIOOptions {
            get {
                return ResourceManager.GetString("ExternalIOOptions", resourceCulture);
            }
        }
        
        public static string ExternalIOOutputErrMsg {
            get {
                return ResourceManager.GetString("ExternalIOOutputErrMsg", resourceCulture);
            }
        }
        
        public static string ExternalMicrophone {
            get {
                return ResourceManager.GetString("ExternalMicrophone", resourceCulture);
            }
        }
        
        public static string ExternalSpeaker {
            get {
                return ResourceManager.GetString("ExternalSpeaker", resourceCulture);
            }
        }
        
        public static string ExternalSpeakerinfo {
            get {
                return ResourceManager.GetString("ExternalSpeakerinfo", resourceCulture);
            }
        }
        
        public static string ExternalSpeakerOptions {
            get {
                return ResourceManager.GetString("ExternalSpeakerOptions", resourceCulture);
            }
        }
        
        public static string Extouputcontrolline1 {
            get {
                return ResourceManager.GetString("Extouputcontrolline1", resourceCulture);
            }
        }
        
        public static string Extouputcontrolline2 {
            get {
                return ResourceManager.GetString("Extouputcontrolline2", resourceCulture);
            }
        }
        
        public static string Extouputcontrolline3 {
            get {
                return ResourceManager.GetString("Extouputcontrolline3", resourceCulture);
            }
        }
        
        public static string ExtOutputAlertMode {
            get {
                return ResourceManager.GetString("ExtOutputAlertMode", resourceCulture);
            }
        }
        
        public static string ExtProgMode {
            get {
                return ResourceManager.GetString("ExtProgMode", resourceCulture);
            }
        }
        
        public static string Extract {
            get {
                return ResourceManager.GetString("Extract", resourceCulture);
            }
        }
        
        public static string ExtractandSave {
            get {
                return ResourceManager.GetString("ExtractandSave", resourceCulture);
            }
        }
        
        public static string ExtractAudio {
            get {
                return ResourceManager.GetString("ExtractAudio", resourceCulture);
            }
        }
        
        public static string ExtractAudioFailure {
            get {
                return ResourceManager.GetString("ExtractAudioFailure", resourceCulture);
            }
        }
        
        public static string ExtractAudioFile {
            get {
                return ResourceManager.GetString("ExtractAudioFile", resourceCulture);
            }
        }
        
        public static string ExtractAudioFiles {
            get {
                return ResourceManager.GetString("ExtractAudioFiles", resourceCulture);
            }
        }
        
        public static string ExtractAudioSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("ExtractAudioSuccessRadioResponseText", resourceCulture);
            }
        }
        
        public static string ExtractFeatureData {
            get {
                return ResourceManager.GetString("ExtractFeatureData", resourceCulture);
            }
        }
        
        public static string ExtractFeatureDataFail {
            get {
                return ResourceManager.GetString("ExtractFeatureDataFail", resourceCulture);
            }
        }
        
        public static string ExtractFeatureDataSuccess {
            get {
                return ResourceManager.GetString("ExtractFeatureDataSuccess", resourceCulture);
            }
        }
        
        public static string ExtractFss {
            get {
                return ResourceManager.GetString("ExtractFss", resourceCulture);
            }
        }
        
        public static string ExtractingRadioResponseText {
            get {
                return ResourceManager.GetString("ExtractingRadioResponseText", resourceCulture);
            }
        }
        
        public static string ExtractOverwriteConfirm {
            get {
                return ResourceManager.GetString("ExtractOverwriteConfirm", resourceCulture);
            }
        }
        
        public static string ExtractOverwriteUPConfirm {
            get {
                return ResourceManager.GetString("ExtractOverwriteUPConfirm", resourceCulture);
            }
        }
        
        public static string ExtractRadioEvtLogs {
            get {
                return ResourceManager.GetString("ExtractRadioEvtLogs", resourceCulture);
            }
        }
        
        public static string ExtractSendFeatureData {
            get {
                return ResourceManager.GetString("ExtractSendFeatureData", resourceCulture);
            }
        }
        
        public static string ExtractSendFeatureDataFailed {
            get {
                return ResourceManager.GetString("ExtractSendFeatureDataFailed", resourceCulture);
            }
        }
        
        public static string ExtraDataProfileMsg {
            get {
                return ResourceManager.GetString("ExtraDataProfileMsg", resourceCulture);
            }
        }
        
        public static string ExtraDataProfileMsgforMaxLimit {
            get {
                return ResourceManager.GetString("ExtraDataProfileMsgforMaxLimit", resourceCulture);
            }
        }
        
        public static string ExtRadio {
            get {
                return ResourceManager.GetString("ExtRadio", resourceCulture);
            }
        }
        
        public static string ExtRadioDuration {
            get {
                return ResourceManager.GetString("ExtRadioDuration", resourceCulture);
            }
        }
        
        public static string ExtRadiodurationerrormsg {
            get {
                return ResourceManager.GetString("ExtRadiodurationerrormsg", resourceCulture);
            }
        }
        
        public static string ExtSpeakerOPEmptyMsg {
            get {
                return ResourceManager.GetString("ExtSpeakerOPEmptyMsg", resourceCulture);
            }
        }
        
        public static string ExtSpeakerOPForotherRadioMsg {
            get {
                return ResourceManager.GetString("ExtSpeakerOPForotherRadioMsg", resourceCulture);
            }
        }
        
        public static string ExtSpeakerOPForXLMobileMsg {
            get {
                return ResourceManager.GetString("ExtSpeakerOPForXLMobileMsg", resourceCulture);
            }
        }
        
        public static string FailRadioProg {
            get {
                return ResourceManager.GetString("FailRadioProg", resourceCulture);
            }
        }
        
        public static string FailRadioWrite {
            get {
                return ResourceManager.GetString("FailRadioWrite", resourceCulture);
            }
        }
        
        public static string FailRadioWriteActivate {
            get {
                return ResourceManager.GetString("FailRadioWriteActivate", resourceCulture);
            }
        }
        
        public static string FailRadioWriteUP {
            get {
                return ResourceManager.GetString("FailRadioWriteUP", resourceCulture);
            }
        }
        
        public static string FailsoftChannel {
            get {
                return ResourceManager.GetString("FailsoftChannel", resourceCulture);
            }
        }
        
        public static string FailsoftDisplayHeader {
            get {
                return ResourceManager.GetString("FailsoftDisplayHeader", resourceCulture);
            }
        }
        
        public static string FailsoftToneHeader {
            get {
                return ResourceManager.GetString("FailsoftToneHeader", resourceCulture);
            }
        }
        
        public static string FailsoftToneValidRange {
            get {
                return ResourceManager.GetString("FailsoftToneValidRange", resourceCulture);
            }
        }
        
        public static string FailureControlHeadKeyPad {
            get {
                return ResourceManager.GetString("FailureControlHeadKeyPad", resourceCulture);
            }
        }
        
        public static string FailureFixedPersonality {
            get {
                return ResourceManager.GetString("FailureFixedPersonality", resourceCulture);
            }
        }
        
        public static string FailureHandControlKeyPad {
            get {
                return ResourceManager.GetString("FailureHandControlKeyPad", resourceCulture);
            }
        }
        
        public static string FailureHandControlKeyPadNotFound {
            get {
                return ResourceManager.GetString("FailureHandControlKeyPadNotFound", resourceCulture);
            }
        }
        
        public static string FailureRadioCode {
            get {
                return ResourceManager.GetString("FailureRadioCode", resourceCulture);
            }
        }
        
        public static string FailureScanKeyPad {
            get {
                return ResourceManager.GetString("FailureScanKeyPad", resourceCulture);
            }
        }
        
        public static string FailureVariablePersonality {
            get {
                return ResourceManager.GetString("FailureVariablePersonality", resourceCulture);
            }
        }
        
        public static string FailureVerifyingRadio {
            get {
                return ResourceManager.GetString("FailureVerifyingRadio", resourceCulture);
            }
        }
        
        public static string FailureVerifyingRadioAnalysis {
            get {
                return ResourceManager.GetString("FailureVerifyingRadioAnalysis", resourceCulture);
            }
        }
        
        public static string FailureWritingDSPFile {
            get {
                return ResourceManager.GetString("FailureWritingDSPFile", resourceCulture);
            }
        }
        
        public static string FallbackCFBFreqSetErrorElement {
            get {
                return ResourceManager.GetString("FallbackCFBFreqSetErrorElement", resourceCulture);
            }
        }
        
        public static string FastStr {
            get {
                return ResourceManager.GetString("FastStr", resourceCulture);
            }
        }
        
        public static string FBacklight {
            get {
                return ResourceManager.GetString("FBacklight", resourceCulture);
            }
        }
        
        public static string FBOutofrange {
            get {
                return ResourceManager.GetString("FBOutofrange", resourceCulture);
            }
        }
        
        public static string FBrightness {
            get {
                return ResourceManager.GetString("FBrightness", resourceCulture);
            }
        }
        
        public static string FBT {
            get {
                return ResourceManager.GetString("FBT", resourceCulture);
            }
        }
        
        public static string FDMAONLY {
            get {
                return ResourceManager.GetString("FDMAONLY", resourceCulture);
            }
        }
        
        public static string FeatureData {
            get {
                return ResourceManager.GetString("FeatureData", resourceCulture);
            }
        }
        
        public static string FeatureDataFolderPath {
            get {
                return ResourceManager.GetString("FeatureDataFolderPath", resourceCulture);
            }
        }
        
        public static string FeatureDataPathNotExist {
            get {
                return ResourceManager.GetString("FeatureDataPathNotExist", resourceCulture);
            }
        }
    }
}
