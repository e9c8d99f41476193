namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string LoadCode {
            get {
                return ResourceManager.GetString("LoadCode", resourceCulture);
            }
        }
        
        public static string LoadCodeAlreadyExist {
            get {
                return ResourceManager.GetString("LoadCodeAlreadyExist", resourceCulture);
            }
        }
        
        public static string LoadCodeBootApp {
            get {
                return ResourceManager.GetString("LoadCodeBootApp", resourceCulture);
            }
        }
        
        public static string LoadcodeBootAppWarning {
            get {
                return ResourceManager.GetString("LoadcodeBootAppWarning", resourceCulture);
            }
        }
        
        public static string LoadcodeBootAppWarning2 {
            get {
                return ResourceManager.GetString("LoadcodeBootAppWarning2", resourceCulture);
            }
        }
        
        public static string LoadCodeBurnApp {
            get {
                return ResourceManager.GetString("LoadCodeBurnApp", resourceCulture);
            }
        }
        
        public static string LoadCodeCancelled {
            get {
                return ResourceManager.GetString("LoadCodeCancelled", resourceCulture);
            }
        }
        
        public static string LoadCodeCH100Firmware {
            get {
                return ResourceManager.GetString("LoadCodeCH100Firmware", resourceCulture);
            }
        }
        
        public static string LoadCodeCH25MainApp {
            get {
                return ResourceManager.GetString("LoadCodeCH25MainApp", resourceCulture);
            }
        }
        
        public static string LoadCodeCH721MainApp {
            get {
                return ResourceManager.GetString("LoadCodeCH721MainApp", resourceCulture);
            }
        }
        
        public static string LoadCodeColon {
            get {
                return ResourceManager.GetString("LoadCodeColon", resourceCulture);
            }
        }
        
        public static string LoadCodeDependencyInfo {
            get {
                return ResourceManager.GetString("LoadCodeDependencyInfo", resourceCulture);
            }
        }
        
        public static string LoadCodeECPXGP {
            get {
                return ResourceManager.GetString("LoadCodeECPXGP", resourceCulture);
            }
        }

        public static string LoadCodeEncryption {
            get {
                return ResourceManager.GetString("LoadCodeEncryption", resourceCulture);
            }
        }
        
        public static string LoadCodeFailed {
            get {
                return ResourceManager.GetString("LoadCodeFailed", resourceCulture);
            }
        }
        
        public static string LoadCodeFailedIndexOutRange {
            get {
                return ResourceManager.GetString("LoadCodeFailedIndexOutRange", resourceCulture);
            }
        }
        
        public static string LoadCodeHHC731MainApp {
            get {
                return ResourceManager.GetString("LoadCodeHHC731MainApp", resourceCulture);
            }
        }
        
        public static string LoadCodeInstall {
            get {
                return ResourceManager.GetString("LoadCodeInstall", resourceCulture);
            }
        }
        
        public static string LoadCodeInstallFailed {
            get {
                return ResourceManager.GetString("LoadCodeInstallFailed", resourceCulture);
            }
        }
        
        public static string LoadCodeIssueMsg {
            get {
                return ResourceManager.GetString("LoadCodeIssueMsg", resourceCulture);
            }
        }
        
        public static string LoadCodeLTECCMApplication {
            get {
                return ResourceManager.GetString("LoadCodeLTECCMApplication", resourceCulture);
            }
        }
        
        public static string LoadCodeLTECCMSoftware {
            get {
                return ResourceManager.GetString("LoadCodeLTECCMSoftware", resourceCulture);
            }
        }
        
        public static string LoadCodeLTEPEMSoftware {
            get {
                return ResourceManager.GetString("LoadCodeLTEPEMSoftware", resourceCulture);
            }
        }
        
        public static string LoadCodeMCU {
            get {
                return ResourceManager.GetString("LoadCodeMCU", resourceCulture);
            }
        }
        
        public static string LoadCodeNotSupported {
            get {
                return ResourceManager.GetString("LoadCodeNotSupported", resourceCulture);
            }
        }
        
        public static string LoadCodeOTP {
            get {
                return ResourceManager.GetString("LoadCodeOTP", resourceCulture);
            }
        }
        
        public static string LoadCodeRdFirmware {
            get {
                return ResourceManager.GetString("LoadCodeRdFirmware", resourceCulture);
            }
        }
        
        public static string LoadCodeSuccess {
            get {
                return ResourceManager.GetString("LoadCodeSuccess", resourceCulture);
            }
        }
        
        public static string LoadCodeSuccessMessage {
            get {
                return ResourceManager.GetString("LoadCodeSuccessMessage", resourceCulture);
            }
        }
        
        public static string LoadCodeWriteConfirmMessage {
            get {
                return ResourceManager.GetString("LoadCodeWriteConfirmMessage", resourceCulture);
            }
        }
        
        public static string LoadCodeWriteConfirmMessageHideXL200M {
            get {
                return ResourceManager.GetString("LoadCodeWriteConfirmMessageHideXL200M", resourceCulture);
            }
        }
        
        public static string LoadCodeXGEncryption {
            get {
                return ResourceManager.GetString("LoadCodeXGEncryption", resourceCulture);
            }
        }
        
        public static string LoadGlobalUserAliasList {
            get {
                return ResourceManager.GetString("LoadGlobalUserAliasList", resourceCulture);
            }
        }
        
        public static string LoadingGlobalWANs {
            get {
                return ResourceManager.GetString("LoadingGlobalWANs", resourceCulture);
            }
        }
        
        public static string LoadNotContinue {
            get {
                return ResourceManager.GetString("LoadNotContinue", resourceCulture);
            }
        }
        
        public static string LockedWANs {
            get {
                return ResourceManager.GetString("LockedWANs", resourceCulture);
            }
        }
        
        public static string LOCKKEYPAD {
            get {
                return ResourceManager.GetString("LOCKKEYPAD", resourceCulture);
            }
        }
        
        public static string LoggingBatteryCapacity {
            get {
                return ResourceManager.GetString("LoggingBatteryCapacity", resourceCulture);
            }
        }
        
        public static string LoggingChannel {
            get {
                return ResourceManager.GetString("LoggingChannel", resourceCulture);
            }
        }
        
        public static string LoggingDevice {
            get {
                return ResourceManager.GetString("LoggingDevice", resourceCulture);
            }
        }
        
        public static string LoggingEmergency {
            get {
                return ResourceManager.GetString("LoggingEmergency", resourceCulture);
            }
        }
        
        public static string LoggingMissionPlan {
            get {
                return ResourceManager.GetString("LoggingMissionPlan", resourceCulture);
            }
        }
        
        public static string LoggingOverTemperature {
            get {
                return ResourceManager.GetString("LoggingOverTemperature", resourceCulture);
            }
        }
        
        public static string LoggingRecorder {
            get {
                return ResourceManager.GetString("LoggingRecorder", resourceCulture);
            }
        }
        
        public static string LoggingrecorderandDatacheck {
            get {
                return ResourceManager.GetString("LoggingrecorderandDatacheck", resourceCulture);
            }
        }
        
        public static string Loggingrecordercheck {
            get {
                return ResourceManager.GetString("Loggingrecordercheck", resourceCulture);
            }
        }
        
        public static string LoggingUserInput {
            get {
                return ResourceManager.GetString("LoggingUserInput", resourceCulture);
            }
        }
        
        public static string LoggingZone {
            get {
                return ResourceManager.GetString("LoggingZone", resourceCulture);
            }
        }
        
        public static string LoginProvidedByPersonality {
            get {
                return ResourceManager.GetString("LoginProvidedByPersonality", resourceCulture);
            }
        }
        
        public static string LongName {
            get {
                return ResourceManager.GetString("LongName", resourceCulture);
            }
        }
        
        public static string LongNameError {
            get {
                return ResourceManager.GetString("LongNameError", resourceCulture);
            }
        }
        
        public static string LongNameExdMaxChar {
            get {
                return ResourceManager.GetString("LongNameExdMaxChar", resourceCulture);
            }
        }
        
        public static string LowBatteryWarning {
            get {
                return ResourceManager.GetString("LowBatteryWarning", resourceCulture);
            }
        }
        
        public static string LowBatteryWarningRange {
            get {
                return ResourceManager.GetString("LowBatteryWarningRange", resourceCulture);
            }
        }
        
        public static string LSets {
            get {
                return ResourceManager.GetString("LSets", resourceCulture);
            }
        }
        
        public static string Lsts {
            get {
                return ResourceManager.GetString("Lsts", resourceCulture);
            }
        }
        
        public static string LteAlwaysOn {
            get {
                return ResourceManager.GetString("LteAlwaysOn", resourceCulture);
            }
        }
        
        public static string LteAlwaysOnTooltip {
            get {
                return ResourceManager.GetString("LteAlwaysOnTooltip", resourceCulture);
            }
        }
        
        public static string LTECCMNotSupported {
            get {
                return ResourceManager.GetString("LTECCMNotSupported", resourceCulture);
            }
        }
        
        public static string LteConfig {
            get {
                return ResourceManager.GetString("LteConfig", resourceCulture);
            }
        }
        
        public static string LteConfigEnabled {
            get {
                return ResourceManager.GetString("LteConfigEnabled", resourceCulture);
            }
        }
        
        public static string LteConfigOperator {
            get {
                return ResourceManager.GetString("LteConfigOperator", resourceCulture);
            }
        }
        
        public static string LteMaxPower {
            get {
                return ResourceManager.GetString("LteMaxPower", resourceCulture);
            }
        }
        
        public static string LteModeEnabledInfoMsg {
            get {
                return ResourceManager.GetString("LteModeEnabledInfoMsg", resourceCulture);
            }
        }
        
        public static string LTEPEMInstallFailed {
            get {
                return ResourceManager.GetString("LTEPEMInstallFailed", resourceCulture);
            }
        }
        
        public static string LTEPEMInstallSuccess {
            get {
                return ResourceManager.GetString("LTEPEMInstallSuccess", resourceCulture);
            }
        }
        
        public static string LTEPEMNotSupported {
            get {
                return ResourceManager.GetString("LTEPEMNotSupported", resourceCulture);
            }
        }
        
        public static string LteRouterConfigOptions {
            get {
                return ResourceManager.GetString("LteRouterConfigOptions", resourceCulture);
            }
        }
        
        public static string LteSimSelect {
            get {
                return ResourceManager.GetString("LteSimSelect", resourceCulture);
            }
        }
        
        public static string MacCountExceed {
            get {
                return ResourceManager.GetString("MacCountExceed", resourceCulture);
            }
        }
        
        public static string MACROKeysOptions {
            get {
                return ResourceManager.GetString("MACROKeysOptions", resourceCulture);
            }
        }
        
        public static string Maint {
            get {
                return ResourceManager.GetString("Maint", resourceCulture);
            }
        }
        
        public static string MaintenancePassword {
            get {
                return ResourceManager.GetString("MaintenancePassword", resourceCulture);
            }
        }
        
        public static string MakeGlobal {
            get {
                return ResourceManager.GetString("MakeGlobal", resourceCulture);
            }
        }
        
        public static string MakeGlobalErr {
            get {
                return ResourceManager.GetString("MakeGlobalErr", resourceCulture);
            }
        }
        
        public static string MakeGloballistErr {
            get {
                return ResourceManager.GetString("MakeGloballistErr", resourceCulture);
            }
        }
        
        public static string MakeGlobalMsg {
            get {
                return ResourceManager.GetString("MakeGlobalMsg", resourceCulture);
            }
        }
        
        public static string MakeGlobalP25GroupSetMsg {
            get {
                return ResourceManager.GetString("MakeGlobalP25GroupSetMsg", resourceCulture);
            }
        }
        
        public static string MakeLocal {
            get {
                return ResourceManager.GetString("MakeLocal", resourceCulture);
            }
        }
        
        public static string MakeLocalMessage {
            get {
                return ResourceManager.GetString("MakeLocalMessage", resourceCulture);
            }
        }
        
        public static string MakeLocalMsg {
            get {
                return ResourceManager.GetString("MakeLocalMsg", resourceCulture);
            }
        }
        
        public static string MakingGlobalList {
            get {
                return ResourceManager.GetString("MakingGlobalList", resourceCulture);
            }
        }
        
        public static string Manageloadcode {
            get {
                return ResourceManager.GetString("Manageloadcode", resourceCulture);
            }
        }
        
        public static string Managemnt {
            get {
                return ResourceManager.GetString("Managemnt", resourceCulture);
            }
        }
        
        public static string ManagePers {
            get {
                return ResourceManager.GetString("ManagePers", resourceCulture);
            }
        }
        
        public static string ManageRadio {
            get {
                return ResourceManager.GetString("ManageRadio", resourceCulture);
            }
        }
        
        public static string ManageUP {
            get {
                return ResourceManager.GetString("ManageUP", resourceCulture);
            }
        }
        
        public static string ManageVA {
            get {
                return ResourceManager.GetString("ManageVA", resourceCulture);
            }
        }
        
        public static string Mandown {
            get {
                return ResourceManager.GetString("Mandown", resourceCulture);
            }
        }
        
        public static string MandownDectdel {
            get {
                return ResourceManager.GetString("MandownDectdel", resourceCulture);
            }
        }
        
        public static string MandownDisableMsgbox {
            get {
                return ResourceManager.GetString("MandownDisableMsgbox", resourceCulture);
            }
        }
        
        public static string MandownEnableMsg {
            get {
                return ResourceManager.GetString("MandownEnableMsg", resourceCulture);
            }
        }
        
        public static string MandownEnableMsgbox {
            get {
                return ResourceManager.GetString("MandownEnableMsgbox", resourceCulture);
            }
        }
        
        public static string Mandownforall {
            get {
                return ResourceManager.GetString("Mandownforall", resourceCulture);
            }
        }
        
        public static string MandownOptions {
            get {
                return ResourceManager.GetString("MandownOptions", resourceCulture);
            }
        }
        
        public static string Mandownopts {
            get {
                return ResourceManager.GetString("Mandownopts", resourceCulture);
            }
        }
        
        public static string MandownSenlvl {
            get {
                return ResourceManager.GetString("MandownSenlvl", resourceCulture);
            }
        }
        
        public static string MandownWarmdel {
            get {
                return ResourceManager.GetString("MandownWarmdel", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string ManufID {
            get {
                return ResourceManager.GetString("ManufID", resourceCulture);
            }
        }
        
        public static string MasterControlSetup {
            get {
                return ResourceManager.GetString("MasterControlSetup", resourceCulture);
            }
        }
        
        public static string MasterMode {
            get {
                return ResourceManager.GetString("MasterMode", resourceCulture);
            }
        }
        
        public static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        public static string MaxBadEntries {
            get {
                return ResourceManager.GetString("MaxBadEntries", resourceCulture);
            }
        }
        
        public static string MaxBadEntriesEnableInfo {
            get {
                return ResourceManager.GetString("MaxBadEntriesEnableInfo", resourceCulture);
            }
        }
        
        public static string MaxBadEntriesErrInfo {
            get {
                return ResourceManager.GetString("MaxBadEntriesErrInfo", resourceCulture);
            }
        }
        
        public static string MaxFramerepeats {
            get {
                return ResourceManager.GetString("MaxFramerepeats", resourceCulture);
            }
        }
        
        public static string MaxFrameretries {
            get {
                return ResourceManager.GetString("MaxFrameretries", resourceCulture);
            }
        }
        
        public static string MaxFrameRetriesRange {
            get {
                return ResourceManager.GetString("MaxFrameRetriesRange", resourceCulture);
            }
        }
        
        public static string MaxGreatToMinVol {
            get {
                return ResourceManager.GetString("MaxGreatToMinVol", resourceCulture);
            }
        }
        
        public static string maximumalertonerange {
            get {
                return ResourceManager.GetString("maximumalertonerange", resourceCulture);
            }
        }
        
        public static string maximumalertonerangemaxvalue {
            get {
                return ResourceManager.GetString("maximumalertonerangemaxvalue", resourceCulture);
            }
        }
        
        public static string MaximumTimeBetweenLCWs {
            get {
                return ResourceManager.GetString("MaximumTimeBetweenLCWs", resourceCulture);
            }
        }
        
        public static string MaximumTimerRange {
            get {
                return ResourceManager.GetString("MaximumTimerRange", resourceCulture);
            }
        }
        
        public static string MaxKeyBank {
            get {
                return ResourceManager.GetString("MaxKeyBank", resourceCulture);
            }
        }
        
        public static string MaxKeybankValidRange {
            get {
                return ResourceManager.GetString("MaxKeybankValidRange", resourceCulture);
            }
        }
        
        public static string maxmintimerrange {
            get {
                return ResourceManager.GetString("maxmintimerrange", resourceCulture);
            }
        }
        
        public static string MCPTT_System {
            get {
                return ResourceManager.GetString("MCPTT_System", resourceCulture);
            }
        }
        
        public static string MCPTTFieldValidation {
            get {
                return ResourceManager.GetString("MCPTTFieldValidation", resourceCulture);
            }
        }
        
        public static string MCPTTLTE {
            get {
                return ResourceManager.GetString("MCPTTLTE", resourceCulture);
            }
        }
        
        public static string MCPTTMaxLenErrMsg {
            get {
                return ResourceManager.GetString("MCPTTMaxLenErrMsg", resourceCulture);
            }
        }
        
        public static string MCPTTNetworkSelection {
            get {
                return ResourceManager.GetString("MCPTTNetworkSelection", resourceCulture);
            }
        }
        
        public static string MCPTTProvider {
            get {
                return ResourceManager.GetString("MCPTTProvider", resourceCulture);
            }
        }
        
        public static string MCPTTProviderErr {
            get {
                return ResourceManager.GetString("MCPTTProviderErr", resourceCulture);
            }
        }
        
        public static string MCPTTSys {
            get {
                return ResourceManager.GetString("MCPTTSys", resourceCulture);
            }
        }
        
        public static string MCPTTSystems {
            get {
                return ResourceManager.GetString("MCPTTSystems", resourceCulture);
            }
        }
        
        public static string MCPTTWiFi {
            get {
                return ResourceManager.GetString("MCPTTWiFi", resourceCulture);
            }
        }
        
        public static string MDC {
            get {
                return ResourceManager.GetString("MDC", resourceCulture);
            }
        }
        
        public static string MDCHTime {
            get {
                return ResourceManager.GetString("MDCHTime", resourceCulture);
            }
        }
        
        public static string MDCID {
            get {
                return ResourceManager.GetString("MDCID", resourceCulture);
            }
        }
        
        public static string MDCIDmustBe {
            get {
                return ResourceManager.GetString("MDCIDmustBe", resourceCulture);
            }
        }
        
        public static string MDCidRange {
            get {
                return ResourceManager.GetString("MDCidRange", resourceCulture);
            }
        }
        
        public static string MDCOpt {
            get {
                return ResourceManager.GetString("MDCOpt", resourceCulture);
            }
        }
        
        public static string MDCSTE {
            get {
                return ResourceManager.GetString("MDCSTE", resourceCulture);
            }
        }
        
        public static string MDTAdd {
            get {
                return ResourceManager.GetString("MDTAdd", resourceCulture);
            }
        }
        
        public static string MDTDataEn {
            get {
                return ResourceManager.GetString("MDTDataEn", resourceCulture);
            }
        }
        
        public static string MDToolTip {
            get {
                return ResourceManager.GetString("MDToolTip", resourceCulture);
            }
        }
        
        public static string MDToolTipDI {
            get {
                return ResourceManager.GetString("MDToolTipDI", resourceCulture);
            }
        }
        
        public static string MDToolTipDNP3 {
            get {
                return ResourceManager.GetString("MDToolTipDNP3", resourceCulture);
            }
        }
        
        public static string MDToolTipPPPSlip {
            get {
                return ResourceManager.GetString("MDToolTipPPPSlip", resourceCulture);
            }
        }
        
        public static string MediumStr {
            get {
                return ResourceManager.GetString("MediumStr", resourceCulture);
            }
        }
        
        public static string MenuIndex {
            get {
                return ResourceManager.GetString("MenuIndex", resourceCulture);
            }
        }
        
        public static string MenuItemIssue {
            get {
                return ResourceManager.GetString("MenuItemIssue", resourceCulture);
            }
        }
        
        public static string MessageErrMsg {
            get {
                return ResourceManager.GetString("MessageErrMsg", resourceCulture);
            }
        }
        
        public static string MessageID {
            get {
                return ResourceManager.GetString("MessageID", resourceCulture);
            }
        }
        
        public static string MGInfo {
            get {
                return ResourceManager.GetString("MGInfo", resourceCulture);
            }
        }
        
        public static string MicGain {
            get {
                return ResourceManager.GetString("MicGain", resourceCulture);
            }
        }
        
        public static string MicrophoneIn {
            get {
                return ResourceManager.GetString("MicrophoneIn", resourceCulture);
            }
        }
        
        public static string MicSelect {
            get {
                return ResourceManager.GetString("MicSelect", resourceCulture);
            }
        }
        
        public static string MiddleSide {
            get {
                return ResourceManager.GetString("MiddleSide", resourceCulture);
            }
        }
        
        public static string MiddleSideButton {
            get {
                return ResourceManager.GetString("MiddleSideButton", resourceCulture);
            }
        }
        
        public static string MiddleSideProgStsMsg {
            get {
                return ResourceManager.GetString("MiddleSideProgStsMsg", resourceCulture);
            }
        }
        
        public static string MIDMaxlength {
            get {
                return ResourceManager.GetString("MIDMaxlength", resourceCulture);
            }
        }
        
        public static string MinimizeScanData {
            get {
                return ResourceManager.GetString("MinimizeScanData", resourceCulture);
            }
        }
        
        public static string minimumalertonerange {
            get {
                return ResourceManager.GetString("minimumalertonerange", resourceCulture);
            }
        }
        
        public static string minimumalertonerangeminvalue {
            get {
                return ResourceManager.GetString("minimumalertonerangeminvalue", resourceCulture);
            }
        }
        
        public static string MinimumNFPAOutofRangeToneVolume {
            get {
                return ResourceManager.GetString("MinimumNFPAOutofRangeToneVolume", resourceCulture);
            }
        }
        
        public static string MinimumNFPAToneVolumeError {
            get {
                return ResourceManager.GetString("MinimumNFPAToneVolumeError", resourceCulture);
            }
        }
        
        public static string MinimumNumberOfLCWs {
            get {
                return ResourceManager.GetString("MinimumNumberOfLCWs", resourceCulture);
            }
        }
        
        public static string MinimumTimerRange {
            get {
                return ResourceManager.GetString("MinimumTimerRange", resourceCulture);
            }
        }
        
        public static string MinimumVolume {
            get {
                return ResourceManager.GetString("MinimumVolume", resourceCulture);
            }
        }
        
        public static string MinimumVolumeErrString {
            get {
                return ResourceManager.GetString("MinimumVolumeErrString", resourceCulture);
            }
        }
        
        public static string MinLessToMaxVol {
            get {
                return ResourceManager.GetString("MinLessToMaxVol", resourceCulture);
            }
        }
        
        public static string MinMaxNotEqual {
            get {
                return ResourceManager.GetString("MinMaxNotEqual", resourceCulture);
            }
        }
        
        public static string MinParVolume {
            get {
                return ResourceManager.GetString("MinParVolume", resourceCulture);
            }
        }
        
        public static string MinParVolumeRange {
            get {
                return ResourceManager.GetString("MinParVolumeRange", resourceCulture);
            }
        }
        
        public static string MinParVolumeToolTip {
            get {
                return ResourceManager.GetString("MinParVolumeToolTip", resourceCulture);
            }
        }
        
        public static string MinPINLength {
            get {
                return ResourceManager.GetString("MinPINLength", resourceCulture);
            }
        }
        
        public static string MinPINLengthErrInfo {
            get {
                return ResourceManager.GetString("MinPINLengthErrInfo", resourceCulture);
            }
        }
        
        public static string MinPortRange {
            get {
                return ResourceManager.GetString("MinPortRange", resourceCulture);
            }
        }
        
        public static string minTimerValidRange {
            get {
                return ResourceManager.GetString("minTimerValidRange", resourceCulture);
            }
        }
        
        public static string Misc {
            get {
                return ResourceManager.GetString("Misc", resourceCulture);
            }
        }
        
        public static string MiscDot {
            get {
                return ResourceManager.GetString("MiscDot", resourceCulture);
            }
        }
        
        public static string MiscGstarID {
            get {
                return ResourceManager.GetString("MiscGstarID", resourceCulture);
            }
        }
        
        public static string MiscGstaroption {
            get {
                return ResourceManager.GetString("MiscGstaroption", resourceCulture);
            }
        }
        
        public static string MiscIpAddrExcelReadErrMsg {
            get {
                return ResourceManager.GetString("MiscIpAddrExcelReadErrMsg", resourceCulture);
            }
        }
        
        public static string MiscOp {
            get {
                return ResourceManager.GetString("MiscOp", resourceCulture);
            }
        }
        
        public static string MiscOptions {
            get {
                return ResourceManager.GetString("MiscOptions", resourceCulture);
            }
        }
        
        public static string MiscRSIExcelReadErrMsg {
            get {
                return ResourceManager.GetString("MiscRSIExcelReadErrMsg", resourceCulture);
            }
        }
        
        public static string MissionPlanDefaultFailed {
            get {
                return ResourceManager.GetString("MissionPlanDefaultFailed", resourceCulture);
            }
        }
        
        public static string MissionPlanRetrievedFailure {
            get {
                return ResourceManager.GetString("MissionPlanRetrievedFailure", resourceCulture);
            }
        }
        
        public static string MissionPlanRetrievedSuccess {
            get {
                return ResourceManager.GetString("MissionPlanRetrievedSuccess", resourceCulture);
            }
        }
        
        public static string MITMProtectionReq {
            get {
                return ResourceManager.GetString("MITMProtectionReq", resourceCulture);
            }
        }
        
        public static string MNP {
            get {
                return ResourceManager.GetString("MNP", resourceCulture);
            }
        }
        
        public static string MNPKMFUDPPortRange {
            get {
                return ResourceManager.GetString("MNPKMFUDPPortRange", resourceCulture);
            }
        }
        
        public static string MNPRange {
            get {
                return ResourceManager.GetString("MNPRange", resourceCulture);
            }
        }
        
        public static string Mobile700HighMsg {
            get {
                return ResourceManager.GetString("Mobile700HighMsg", resourceCulture);
            }
        }
        
        public static string Mobile800HighMsg {
            get {
                return ResourceManager.GetString("Mobile800HighMsg", resourceCulture);
            }
        }
        
        public static string Mobile900HighMsg {
            get {
                return ResourceManager.GetString("Mobile900HighMsg", resourceCulture);
            }
        }
        
        public static string MobileProgrammableButtonOptions {
            get {
                return ResourceManager.GetString("MobileProgrammableButtonOptions", resourceCulture);
            }
        }
        
        public static string MobOptOneDelay {
            get {
                return ResourceManager.GetString("MobOptOneDelay", resourceCulture);
            }
        }
        
        public static string MobOptTwoDelay {
            get {
                return ResourceManager.GetString("MobOptTwoDelay", resourceCulture);
            }
        }
        
        public static string MobPowrLvl {
            get {
                return ResourceManager.GetString("MobPowrLvl", resourceCulture);
            }
        }
        
        public static string MobRadioOptOne {
            get {
                return ResourceManager.GetString("MobRadioOptOne", resourceCulture);
            }
        }
        
        public static string MobRadioOptTwo {
            get {
                return ResourceManager.GetString("MobRadioOptTwo", resourceCulture);
            }
        }
        
        public static string MobRadOps {
            get {
                return ResourceManager.GetString("MobRadOps", resourceCulture);
            }
        }
        
        public static string MobRadOpsTwo {
            get {
                return ResourceManager.GetString("MobRadOpsTwo", resourceCulture);
            }
        }
        
        public static string ModeHangTime {
            get {
                return ResourceManager.GetString("ModeHangTime", resourceCulture);
            }
        }
        
        public static string ModeHangTimeRange {
            get {
                return ResourceManager.GetString("ModeHangTimeRange", resourceCulture);
            }
        }
        
        public static string ModeNotDisabled {
            get {
                return ResourceManager.GetString("ModeNotDisabled", resourceCulture);
            }
        }
        
        public static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        public static string ModifiedDate {
            get {
                return ResourceManager.GetString("ModifiedDate", resourceCulture);
            }
        }
        
        public static string Momentary {
            get {
                return ResourceManager.GetString("Momentary", resourceCulture);
            }
        }
        
        public static string MonitorandTxforXG {
            get {
                return ResourceManager.GetString("MonitorandTxforXG", resourceCulture);
            }
        }
        
        public static string MONITORCLEAR {
            get {
                return ResourceManager.GetString("MONITORCLEAR", resourceCulture);
            }
        }
        
        public static string MONITORTOGGLE {
            get {
                return ResourceManager.GetString("MONITORTOGGLE", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string MoreThan10Personalities {
            get {
                return ResourceManager.GetString("MoreThan10Personalities", resourceCulture);
            }
        }
        
        public static string MRUESN {
            get {
                return ResourceManager.GetString("MRUESN", resourceCulture);
            }
        }
        
        public static string MsgAsh {
            get {
                return ResourceManager.GetString("MsgAsh", resourceCulture);
            }
        }
        
        public static string MsgCountExceed {
            get {
                return ResourceManager.GetString("MsgCountExceed", resourceCulture);
            }
        }
        
        public static string MsgEmty {
            get {
                return ResourceManager.GetString("MsgEmty", resourceCulture);
            }
        }
        
        public static string MsgError {
            get {
                return ResourceManager.GetString("MsgError", resourceCulture);
            }
        }
        
        public static string MsgExceed {
            get {
                return ResourceManager.GetString("MsgExceed", resourceCulture);
            }
        }
        
        public static string MsgName {
            get {
                return ResourceManager.GetString("MsgName", resourceCulture);
            }
        }
        
        public static string MsgToEnableWiFi {
            get {
                return ResourceManager.GetString("MsgToEnableWiFi", resourceCulture);
            }
        }
        
        public static string MulSelInSameSys {
            get {
                return ResourceManager.GetString("MulSelInSameSys", resourceCulture);
            }
        }
        
        public static string MultiGroup {
            get {
                return ResourceManager.GetString("MultiGroup", resourceCulture);
            }
        }
        
        public static string MultiGroupInfo {
            get {
                return ResourceManager.GetString("MultiGroupInfo", resourceCulture);
            }
        }
        
        public static string MultiGrpErrStr {
            get {
                return ResourceManager.GetString("MultiGrpErrStr", resourceCulture);
            }
        }
        
        public static string MultipleInstanceMessage {
            get {
                return ResourceManager.GetString("MultipleInstanceMessage", resourceCulture);
            }
        }
        
        public static string MultipleRadioOverWriteActivateMsg {
            get {
                return ResourceManager.GetString("MultipleRadioOverWriteActivateMsg", resourceCulture);
            }
        }
        
        public static string MultipleRadioUPOverWriteActivateMsg {
            get {
                return ResourceManager.GetString("MultipleRadioUPOverWriteActivateMsg", resourceCulture);
            }
        }
        
        public static string MultipleWriteNotSupport {
            get {
                return ResourceManager.GetString("MultipleWriteNotSupport", resourceCulture);
            }
        }
        
        public static string MultiRegionICallViaKeypad {
            get {
                return ResourceManager.GetString("MultiRegionICallViaKeypad", resourceCulture);
            }
        }
        
        public static string Muted {
            get {
                return ResourceManager.GetString("Muted", resourceCulture);
            }
        }
        
        public static string MuteOnInvalidKey {
            get {
                return ResourceManager.GetString("MuteOnInvalidKey", resourceCulture);
            }
        }
        
        public static string MutePlayNoTone {
            get {
                return ResourceManager.GetString("MutePlayNoTone", resourceCulture);
            }
        }
        
        public static string MutePlayTone {
            get {
                return ResourceManager.GetString("MutePlayTone", resourceCulture);
            }
        }
        
        public static string MvDwn {
            get {
                return ResourceManager.GetString("MvDwn", resourceCulture);
            }
        }
        
        public static string MvUp {
            get {
                return ResourceManager.GetString("MvUp", resourceCulture);
            }
        }
        
        public static string MYRADIO {
            get {
                return ResourceManager.GetString("MYRADIO", resourceCulture);
            }
        }
        
        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Narrow {
            get {
                return ResourceManager.GetString("Narrow", resourceCulture);
            }
        }
    }
}
