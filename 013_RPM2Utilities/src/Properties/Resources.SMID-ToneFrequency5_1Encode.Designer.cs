namespace RPM2_Utilities.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string SMID {
            get {
                return ResourceManager.GetString("SMID", resourceCulture);
            }
        }
        
        public static string SName {
            get {
                return ResourceManager.GetString("SName", resourceCulture);
            }
        }
        
        public static string SNDCP {
            get {
                return ResourceManager.GetString("SNDCP", resourceCulture);
            }
        }
        
        public static string Speaker {
            get {
                return ResourceManager.GetString("Speaker", resourceCulture);
            }
        }
        
        public static string SPEAKERMUTE {
            get {
                return ResourceManager.GetString("SPEAKERMUTE", resourceCulture);
            }
        }
        
        public static string Specify {
            get {
                return ResourceManager.GetString("Specify", resourceCulture);
            }
        }
        
        public static string SplashScreen {
            get {
                return ResourceManager.GetString("SplashScreen", resourceCulture);
            }
        }
        
        public static string SplashScreenFileCannotWrite {
            get {
                return ResourceManager.GetString("SplashScreenFileCannotWrite", resourceCulture);
            }
        }
        
        public static string SplashScreenFileNotExist {
            get {
                return ResourceManager.GetString("SplashScreenFileNotExist", resourceCulture);
            }
        }
        
        public static string SplashScreenFileValidation {
            get {
                return ResourceManager.GetString("SplashScreenFileValidation", resourceCulture);
            }
        }
        
        public static string SplashScreenFileValidationHeader {
            get {
                return ResourceManager.GetString("SplashScreenFileValidationHeader", resourceCulture);
            }
        }
        
        public static string SplashScreenFileValidationMobile {
            get {
                return ResourceManager.GetString("SplashScreenFileValidationMobile", resourceCulture);
            }
        }
        
        public static string SplashScreenPixelValidation {
            get {
                return ResourceManager.GetString("SplashScreenPixelValidation", resourceCulture);
            }
        }
        
        public static string SplashScreenPixelValidationMobile {
            get {
                return ResourceManager.GetString("SplashScreenPixelValidationMobile", resourceCulture);
            }
        }
        
        public static string SprGrp {
            get {
                return ResourceManager.GetString("SprGrp", resourceCulture);
            }
        }
        
        public static string SQMode {
            get {
                return ResourceManager.GetString("SQMode", resourceCulture);
            }
        }
        
        public static string Squelch {
            get {
                return ResourceManager.GetString("Squelch", resourceCulture);
            }
        }
        
        public static string SquelchLevel {
            get {
                return ResourceManager.GetString("SquelchLevel", resourceCulture);
            }
        }
        
        public static string SquelchLevelStateEnableInfo {
            get {
                return ResourceManager.GetString("SquelchLevelStateEnableInfo", resourceCulture);
            }
        }
        
        public static string Ssid {
            get {
                return ResourceManager.GetString("Ssid", resourceCulture);
            }
        }
        
        public static string SsidChErr {
            get {
                return ResourceManager.GetString("SsidChErr", resourceCulture);
            }
        }
        
        public static string SsidEmp {
            get {
                return ResourceManager.GetString("SsidEmp", resourceCulture);
            }
        }
        
        public static string StaLig {
            get {
                return ResourceManager.GetString("StaLig", resourceCulture);
            }
        }
        
        public static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        public static string StandardGSTAR {
            get {
                return ResourceManager.GetString("StandardGSTAR", resourceCulture);
            }
        }
        
        public static string StartDelay {
            get {
                return ResourceManager.GetString("StartDelay", resourceCulture);
            }
        }
        
        public static string StartDelayRange {
            get {
                return ResourceManager.GetString("StartDelayRange", resourceCulture);
            }
        }
        
        public static string StartDelayValueErrMsg {
            get {
                return ResourceManager.GetString("StartDelayValueErrMsg", resourceCulture);
            }
        }
        
        public static string StarToneLength {
            get {
                return ResourceManager.GetString("StarToneLength", resourceCulture);
            }
        }
        
        public static string StarToneLengthRangeErrMsg {
            get {
                return ResourceManager.GetString("StarToneLengthRangeErrMsg", resourceCulture);
            }
        }
        
        public static string StartSessionFail {
            get {
                return ResourceManager.GetString("StartSessionFail", resourceCulture);
            }
        }
        
        public static string StartWBlank {
            get {
                return ResourceManager.GetString("StartWBlank", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StatusAsh {
            get {
                return ResourceManager.GetString("StatusAsh", resourceCulture);
            }
        }
        
        public static string StatusDupMsg {
            get {
                return ResourceManager.GetString("StatusDupMsg", resourceCulture);
            }
        }
        
        public static string StatusErrMsg {
            get {
                return ResourceManager.GetString("StatusErrMsg", resourceCulture);
            }
        }
        
        public static string StatusError {
            get {
                return ResourceManager.GetString("StatusError", resourceCulture);
            }
        }
        
        public static string StatusFormat {
            get {
                return ResourceManager.GetString("StatusFormat", resourceCulture);
            }
        }
        
        public static string StatusIcon {
            get {
                return ResourceManager.GetString("StatusIcon", resourceCulture);
            }
        }
        
        public static string StatusIconName {
            get {
                return ResourceManager.GetString("StatusIconName", resourceCulture);
            }
        }
        
        public static string StatusIdToolTip {
            get {
                return ResourceManager.GetString("StatusIdToolTip", resourceCulture);
            }
        }
        
        public static string StatusMessageOptions {
            get {
                return ResourceManager.GetString("StatusMessageOptions", resourceCulture);
            }
        }
        
        public static string StatusMsgOpt {
            get {
                return ResourceManager.GetString("StatusMsgOpt", resourceCulture);
            }
        }
        
        public static string StatusName {
            get {
                return ResourceManager.GetString("StatusName", resourceCulture);
            }
        }
        
        public static string StatusNameErr {
            get {
                return ResourceManager.GetString("StatusNameErr", resourceCulture);
            }
        }
        
        public static string StatusPan {
            get {
                return ResourceManager.GetString("StatusPan", resourceCulture);
            }
        }
        
        public static string StatusValueErr {
            get {
                return ResourceManager.GetString("StatusValueErr", resourceCulture);
            }
        }
        
        public static string STCiSTModeSettings {
            get {
                return ResourceManager.GetString("STCiSTModeSettings", resourceCulture);
            }
        }
        
        public static string STCiSTNiSTTooltip {
            get {
                return ResourceManager.GetString("STCiSTNiSTTooltip", resourceCulture);
            }
        }
        
        public static string STCiSTTooltip {
            get {
                return ResourceManager.GetString("STCiSTTooltip", resourceCulture);
            }
        }
        
        public static string STCiSTTooltip2 {
            get {
                return ResourceManager.GetString("STCiSTTooltip2", resourceCulture);
            }
        }
        
        public static string STClientPort {
            get {
                return ResourceManager.GetString("STClientPort", resourceCulture);
            }
        }
        
        public static string STClientPortRange {
            get {
                return ResourceManager.GetString("STClientPortRange", resourceCulture);
            }
        }
        
        public static string STDestAddr {
            get {
                return ResourceManager.GetString("STDestAddr", resourceCulture);
            }
        }
        
        public static string STDestPort {
            get {
                return ResourceManager.GetString("STDestPort", resourceCulture);
            }
        }
        
        public static string STDestPortRange {
            get {
                return ResourceManager.GetString("STDestPortRange", resourceCulture);
            }
        }
        
        public static string STDiscTime {
            get {
                return ResourceManager.GetString("STDiscTime", resourceCulture);
            }
        }
        
        public static string STDiscTimeRange {
            get {
                return ResourceManager.GetString("STDiscTimeRange", resourceCulture);
            }
        }
        
        public static string STE {
            get {
                return ResourceManager.GetString("STE", resourceCulture);
            }
        }
        
        public static string StealthEmergency {
            get {
                return ResourceManager.GetString("StealthEmergency", resourceCulture);
            }
        }
        
        public static string StealthModeOptions {
            get {
                return ResourceManager.GetString("StealthModeOptions", resourceCulture);
            }
        }
        
        public static string STEenbl {
            get {
                return ResourceManager.GetString("STEenbl", resourceCulture);
            }
        }
        
        public static string SteId {
            get {
                return ResourceManager.GetString("SteId", resourceCulture);
            }
        }
        
        public static string STErrorMsg {
            get {
                return ResourceManager.GetString("STErrorMsg", resourceCulture);
            }
        }
        
        public static string STMode {
            get {
                return ResourceManager.GetString("STMode", resourceCulture);
            }
        }
        
        public static string STModeCiST {
            get {
                return ResourceManager.GetString("STModeCiST", resourceCulture);
            }
        }
        
        public static string STModeNiST {
            get {
                return ResourceManager.GetString("STModeNiST", resourceCulture);
            }
        }
        
        public static string STModeStatic {
            get {
                return ResourceManager.GetString("STModeStatic", resourceCulture);
            }
        }
        
        public static string STModeTooltip {
            get {
                return ResourceManager.GetString("STModeTooltip", resourceCulture);
            }
        }
        
        public static string STNetPort {
            get {
                return ResourceManager.GetString("STNetPort", resourceCulture);
            }
        }
        
        public static string STNetPortRange {
            get {
                return ResourceManager.GetString("STNetPortRange", resourceCulture);
            }
        }
        
        public static string STNiSTModeSettings {
            get {
                return ResourceManager.GetString("STNiSTModeSettings", resourceCulture);
            }
        }
        
        public static string STNiSTTooltip {
            get {
                return ResourceManager.GetString("STNiSTTooltip", resourceCulture);
            }
        }
        
        public static string STone {
            get {
                return ResourceManager.GetString("STone", resourceCulture);
            }
        }
        
        public static string StopBits {
            get {
                return ResourceManager.GetString("StopBits", resourceCulture);
            }
        }
        
        public static string STPacketSize {
            get {
                return ResourceManager.GetString("STPacketSize", resourceCulture);
            }
        }
        
        public static string STPacketSizeRange {
            get {
                return ResourceManager.GetString("STPacketSizeRange", resourceCulture);
            }
        }
        
        public static string STPacketTime {
            get {
                return ResourceManager.GetString("STPacketTime", resourceCulture);
            }
        }
        
        public static string STPacketTimeRange {
            get {
                return ResourceManager.GetString("STPacketTimeRange", resourceCulture);
            }
        }
        
        public static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        public static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        public static string StrtWith {
            get {
                return ResourceManager.GetString("StrtWith", resourceCulture);
            }
        }
        
        public static string StsPnlInProgressToolTip {
            get {
                return ResourceManager.GetString("StsPnlInProgressToolTip", resourceCulture);
            }
        }
        
        public static string StsPnlRemoveAllToolTip {
            get {
                return ResourceManager.GetString("StsPnlRemoveAllToolTip", resourceCulture);
            }
        }
        
        public static string StsPnlRemoveFailedToolTip {
            get {
                return ResourceManager.GetString("StsPnlRemoveFailedToolTip", resourceCulture);
            }
        }
        
        public static string StsPnlRemoveSuccessToolTip {
            get {
                return ResourceManager.GetString("StsPnlRemoveSuccessToolTip", resourceCulture);
            }
        }
        
        public static string STSrcPort {
            get {
                return ResourceManager.GetString("STSrcPort", resourceCulture);
            }
        }
        
        public static string STSrcPortRange {
            get {
                return ResourceManager.GetString("STSrcPortRange", resourceCulture);
            }
        }
        
        public static string STStaticModeSettings {
            get {
                return ResourceManager.GetString("STStaticModeSettings", resourceCulture);
            }
        }
        
        public static string STStaticTooltip {
            get {
                return ResourceManager.GetString("STStaticTooltip", resourceCulture);
            }
        }
        
        public static string STTableAddr {
            get {
                return ResourceManager.GetString("STTableAddr", resourceCulture);
            }
        }
        
        public static string STTablePort {
            get {
                return ResourceManager.GetString("STTablePort", resourceCulture);
            }
        }
        
        public static string STTablePortRange {
            get {
                return ResourceManager.GetString("STTablePortRange", resourceCulture);
            }
        }
        
        public static string STTableSettings {
            get {
                return ResourceManager.GetString("STTableSettings", resourceCulture);
            }
        }
        
        public static string STWaitTime {
            get {
                return ResourceManager.GetString("STWaitTime", resourceCulture);
            }
        }
        
        public static string STWaitTimeRange {
            get {
                return ResourceManager.GetString("STWaitTimeRange", resourceCulture);
            }
        }
        
        public static string SubGrpMG {
            get {
                return ResourceManager.GetString("SubGrpMG", resourceCulture);
            }
        }
        
        public static string Subhd {
            get {
                return ResourceManager.GetString("Subhd", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string SuccessRadioNameWrite {
            get {
                return ResourceManager.GetString("SuccessRadioNameWrite", resourceCulture);
            }
        }
        
        public static string SuccExtract {
            get {
                return ResourceManager.GetString("SuccExtract", resourceCulture);
            }
        }
        
        public static string SuccProg {
            get {
                return ResourceManager.GetString("SuccProg", resourceCulture);
            }
        }
        
        public static string SuccRadioProg {
            get {
                return ResourceManager.GetString("SuccRadioProg", resourceCulture);
            }
        }
        
        public static string SuccRadioProgAndActivate {
            get {
                return ResourceManager.GetString("SuccRadioProgAndActivate", resourceCulture);
            }
        }
        
        public static string SuccRemove {
            get {
                return ResourceManager.GetString("SuccRemove", resourceCulture);
            }
        }
        
        public static string SuccUPProgramAndActivate {
            get {
                return ResourceManager.GetString("SuccUPProgramAndActivate", resourceCulture);
            }
        }
        
        public static string SuccUPRadioProg {
            get {
                return ResourceManager.GetString("SuccUPRadioProg", resourceCulture);
            }
        }
        
        public static string SupervisoryOpt {
            get {
                return ResourceManager.GetString("SupervisoryOpt", resourceCulture);
            }
        }
        
        public static string SupervisoryOptions {
            get {
                return ResourceManager.GetString("SupervisoryOptions", resourceCulture);
            }
        }
        
        public static string SupFreq {
            get {
                return ResourceManager.GetString("SupFreq", resourceCulture);
            }
        }
        
        public static string SvcAdd {
            get {
                return ResourceManager.GetString("SvcAdd", resourceCulture);
            }
        }
        
        public static string SwitchingMode {
            get {
                return ResourceManager.GetString("SwitchingMode", resourceCulture);
            }
        }
        
        public static string SwitchSysGrpLine {
            get {
                return ResourceManager.GetString("SwitchSysGrpLine", resourceCulture);
            }
        }
        
        public static string Sym {
            get {
                return ResourceManager.GetString("Sym", resourceCulture);
            }
        }
        
        public static string Sym1 {
            get {
                return ResourceManager.GetString("Sym1", resourceCulture);
            }
        }
        
        public static string SymCalls {
            get {
                return ResourceManager.GetString("SymCalls", resourceCulture);
            }
        }
        
        public static string SymCha {
            get {
                return ResourceManager.GetString("SymCha", resourceCulture);
            }
        }
        
        public static string SymGrps {
            get {
                return ResourceManager.GetString("SymGrps", resourceCulture);
            }
        }
        
        public static string SymItems {
            get {
                return ResourceManager.GetString("SymItems", resourceCulture);
            }
        }
        
        public static string Sys {
            get {
                return ResourceManager.GetString("Sys", resourceCulture);
            }
        }
        
        public static string Sys_Reg {
            get {
                return ResourceManager.GetString("Sys_Reg", resourceCulture);
            }
        }
        
        public static string Sys_RegHex {
            get {
                return ResourceManager.GetString("Sys_RegHex", resourceCulture);
            }
        }
        
        public static string SysDefKey {
            get {
                return ResourceManager.GetString("SysDefKey", resourceCulture);
            }
        }
        
        public static string SysDefKeyErr {
            get {
                return ResourceManager.GetString("SysDefKeyErr", resourceCulture);
            }
        }
        
        public static string SysDefKeyErrForUnity {
            get {
                return ResourceManager.GetString("SysDefKeyErrForUnity", resourceCulture);
            }
        }
        
        public static string SysEncryp {
            get {
                return ResourceManager.GetString("SysEncryp", resourceCulture);
            }
        }
        
        public static string SysGrp {
            get {
                return ResourceManager.GetString("SysGrp", resourceCulture);
            }
        }
        
        public static string SysGrpdeclearall {
            get {
                return ResourceManager.GetString("SysGrpdeclearall", resourceCulture);
            }
        }
        
        public static string SysGrpdesktoptooltip {
            get {
                return ResourceManager.GetString("SysGrpdesktoptooltip", resourceCulture);
            }
        }
        
        public static string SysGrpEnableInfo {
            get {
                return ResourceManager.GetString("SysGrpEnableInfo", resourceCulture);
            }
        }
        
        public static string SysGrpfield {
            get {
                return ResourceManager.GetString("SysGrpfield", resourceCulture);
            }
        }
        
        public static string SysGrpFontSize {
            get {
                return ResourceManager.GetString("SysGrpFontSize", resourceCulture);
            }
        }
        
        public static string SysId {
            get {
                return ResourceManager.GetString("SysId", resourceCulture);
            }
        }
        
        public static string SysIdHex {
            get {
                return ResourceManager.GetString("SysIdHex", resourceCulture);
            }
        }
        
        public static string SysIdHxBas10 {
            get {
                return ResourceManager.GetString("SysIdHxBas10", resourceCulture);
            }
        }
        
        public static string SysIdInfo {
            get {
                return ResourceManager.GetString("SysIdInfo", resourceCulture);
            }
        }
        
        public static string SysLevel {
            get {
                return ResourceManager.GetString("SysLevel", resourceCulture);
            }
        }
        
        public static string SysLongName {
            get {
                return ResourceManager.GetString("SysLongName", resourceCulture);
            }
        }
        
        public static string SysNAC {
            get {
                return ResourceManager.GetString("SysNAC", resourceCulture);
            }
        }
        
        public static string SysOpt {
            get {
                return ResourceManager.GetString("SysOpt", resourceCulture);
            }
        }
        
        public static string SysPreTime {
            get {
                return ResourceManager.GetString("SysPreTime", resourceCulture);
            }
        }
        
        public static string SysPreTimeRange {
            get {
                return ResourceManager.GetString("SysPreTimeRange", resourceCulture);
            }
        }
        
        public static string SysReqErrMsg {
            get {
                return ResourceManager.GetString("SysReqErrMsg", resourceCulture);
            }
        }
        
        public static string SysScanOp {
            get {
                return ResourceManager.GetString("SysScanOp", resourceCulture);
            }
        }
        
        public static string SysSelOrd {
            get {
                return ResourceManager.GetString("SysSelOrd", resourceCulture);
            }
        }
        
        public static string SysSettings {
            get {
                return ResourceManager.GetString("SysSettings", resourceCulture);
            }
        }
        
        public static string Systemdiagnosticfunction {
            get {
                return ResourceManager.GetString("Systemdiagnosticfunction", resourceCulture);
            }
        }
        
        public static string Systemdiagnosticmode {
            get {
                return ResourceManager.GetString("Systemdiagnosticmode", resourceCulture);
            }
        }
        
        public static string SYSTEMDOWN {
            get {
                return ResourceManager.GetString("SYSTEMDOWN", resourceCulture);
            }
        }
        
        public static string SYSTEMDOWNWRAP {
            get {
                return ResourceManager.GetString("SYSTEMDOWNWRAP", resourceCulture);
            }
        }
        
        public static string SystemErrMsg {
            get {
                return ResourceManager.GetString("SystemErrMsg", resourceCulture);
            }
        }
        
        public static string SystemGroupKeysOptions {
            get {
                return ResourceManager.GetString("SystemGroupKeysOptions", resourceCulture);
            }
        }
        
        public static string SystemGroupradiotypesupporteddektophelp {
            get {
                return ResourceManager.GetString("SystemGroupradiotypesupporteddektophelp", resourceCulture);
            }
        }
        
        public static string SystemGroupradiotypesupportedfixedvol {
            get {
                return ResourceManager.GetString("SystemGroupradiotypesupportedfixedvol", resourceCulture);
            }
        }
        
        public static string SystemHeader {
            get {
                return ResourceManager.GetString("SystemHeader", resourceCulture);
            }
        }
        
        public static string SystemHeaderP1 {
            get {
                return ResourceManager.GetString("SystemHeaderP1", resourceCulture);
            }
        }
        
        public static string SystemHeaderP2 {
            get {
                return ResourceManager.GetString("SystemHeaderP2", resourceCulture);
            }
        }
        
        public static string SystemIndex {
            get {
                return ResourceManager.GetString("SystemIndex", resourceCulture);
            }
        }
        
        public static string SystemKeyPadNotFound {
            get {
                return ResourceManager.GetString("SystemKeyPadNotFound", resourceCulture);
            }
        }
        
        public static string SystemLine {
            get {
                return ResourceManager.GetString("SystemLine", resourceCulture);
            }
        }
        
        public static string SystemLineAlias {
            get {
                return ResourceManager.GetString("SystemLineAlias", resourceCulture);
            }
        }
        
        public static string SystemNACHexBase {
            get {
                return ResourceManager.GetString("SystemNACHexBase", resourceCulture);
            }
        }
        
        public static string SystemName {
            get {
                return ResourceManager.GetString("SystemName", resourceCulture);
            }
        }
        
        public static string SystemNameToggleWithSiteName {
            get {
                return ResourceManager.GetString("SystemNameToggleWithSiteName", resourceCulture);
            }
        }
        
        public static string SystemNoChannels {
            get {
                return ResourceManager.GetString("SystemNoChannels", resourceCulture);
            }
        }
        
        public static string Systems {
            get {
                return ResourceManager.GetString("Systems", resourceCulture);
            }
        }
        
        public static string SystemScanOpt {
            get {
                return ResourceManager.GetString("SystemScanOpt", resourceCulture);
            }
        }
        
        public static string SystemScanOptions {
            get {
                return ResourceManager.GetString("SystemScanOptions", resourceCulture);
            }
        }
        
        public static string SYSTEMUP {
            get {
                return ResourceManager.GetString("SYSTEMUP", resourceCulture);
            }
        }
        
        public static string SYSTEMUPWRAP {
            get {
                return ResourceManager.GetString("SYSTEMUPWRAP", resourceCulture);
            }
        }
        
        public static string SysZone {
            get {
                return ResourceManager.GetString("SysZone", resourceCulture);
            }
        }
        
        public static string T99DCod {
            get {
                return ResourceManager.GetString("T99DCod", resourceCulture);
            }
        }
        
        public static string TABacklight {
            get {
                return ResourceManager.GetString("TABacklight", resourceCulture);
            }
        }
        
        public static string TABrightness {
            get {
                return ResourceManager.GetString("TABrightness", resourceCulture);
            }
        }
        
        public static string TABT {
            get {
                return ResourceManager.GetString("TABT", resourceCulture);
            }
        }
        
        public static string TalkArdInd {
            get {
                return ResourceManager.GetString("TalkArdInd", resourceCulture);
            }
        }
        
        public static string TalkaroundAllChannels {
            get {
                return ResourceManager.GetString("TalkaroundAllChannels", resourceCulture);
            }
        }
        
        public static string TalkAroundAllow {
            get {
                return ResourceManager.GetString("TalkAroundAllow", resourceCulture);
            }
        }
        
        public static string TalkAroundDisallow {
            get {
                return ResourceManager.GetString("TalkAroundDisallow", resourceCulture);
            }
        }
        
        public static string TalkAroundMsg {
            get {
                return ResourceManager.GetString("TalkAroundMsg", resourceCulture);
            }
        }
        
        public static string TALKAROUNDREPEATER {
            get {
                return ResourceManager.GetString("TALKAROUNDREPEATER", resourceCulture);
            }
        }
        
        public static string TalkGrpIDAACValidRng {
            get {
                return ResourceManager.GetString("TalkGrpIDAACValidRng", resourceCulture);
            }
        }
        
        public static string TalkGrpIds {
            get {
                return ResourceManager.GetString("TalkGrpIds", resourceCulture);
            }
        }
        
        public static string TaskDetail {
            get {
                return ResourceManager.GetString("TaskDetail", resourceCulture);
            }
        }
        
        public static string TBacklight {
            get {
                return ResourceManager.GetString("TBacklight", resourceCulture);
            }
        }
        
        public static string TBRangeValidation {
            get {
                return ResourceManager.GetString("TBRangeValidation", resourceCulture);
            }
        }
        
        public static string TBrightness {
            get {
                return ResourceManager.GetString("TBrightness", resourceCulture);
            }
        }
        
        public static string TBT {
            get {
                return ResourceManager.GetString("TBT", resourceCulture);
            }
        }
        
        public static string TDC {
            get {
                return ResourceManager.GetString("TDC", resourceCulture);
            }
        }
        
        public static string TDMAONLY {
            get {
                return ResourceManager.GetString("TDMAONLY", resourceCulture);
            }
        }
        
        public static string TE_Audible {
            get {
                return ResourceManager.GetString("TE_Audible", resourceCulture);
            }
        }
        
        public static string TE_BasedOnEncodingTrigger {
            get {
                return ResourceManager.GetString("TE_BasedOnEncodingTrigger", resourceCulture);
            }
        }
        
        public static string TE_EncodeType {
            get {
                return ResourceManager.GetString("TE_EncodeType", resourceCulture);
            }
        }
        
        public static string TE_EncodeType5Bar1Validation {
            get {
                return ResourceManager.GetString("TE_EncodeType5Bar1Validation", resourceCulture);
            }
        }
        
        public static string TE_EncodeTypeResetMessage {
            get {
                return ResourceManager.GetString("TE_EncodeTypeResetMessage", resourceCulture);
            }
        }
        
        public static string TE_EncodingTrigger {
            get {
                return ResourceManager.GetString("TE_EncodingTrigger", resourceCulture);
            }
        }
        
        public static string TE_EndDelay {
            get {
                return ResourceManager.GetString("TE_EndDelay", resourceCulture);
            }
        }
        
        public static string TE_InterDigitDelay {
            get {
                return ResourceManager.GetString("TE_InterDigitDelay", resourceCulture);
            }
        }
        
        public static string TE_RepeatTone {
            get {
                return ResourceManager.GetString("TE_RepeatTone", resourceCulture);
            }
        }
        
        public static string TE_RepeatToneRange {
            get {
                return ResourceManager.GetString("TE_RepeatToneRange", resourceCulture);
            }
        }
        
        public static string TE_StartDelay {
            get {
                return ResourceManager.GetString("TE_StartDelay", resourceCulture);
            }
        }
        
        public static string TE_SystemBasedTrigger {
            get {
                return ResourceManager.GetString("TE_SystemBasedTrigger", resourceCulture);
            }
        }
        
        public static string TE_ToneBasedOn {
            get {
                return ResourceManager.GetString("TE_ToneBasedOn", resourceCulture);
            }
        }
        
        public static string TE_ToneBasedOnValidation {
            get {
                return ResourceManager.GetString("TE_ToneBasedOnValidation", resourceCulture);
            }
        }
        
        public static string TE_ToneFrequency {
            get {
                return ResourceManager.GetString("TE_ToneFrequency", resourceCulture);
            }
        }
        
        public static string TE_ToneLength {
            get {
                return ResourceManager.GetString("TE_ToneLength", resourceCulture);
            }
        }
        
        public static string TE_ToneNumber {
            get {
                return ResourceManager.GetString("TE_ToneNumber", resourceCulture);
            }
        }
        
        public static string TE_ToneSequence {
            get {
                return ResourceManager.GetString("TE_ToneSequence", resourceCulture);
            }
        }
        
        public static string TE_ToneSequenceOptions {
            get {
                return ResourceManager.GetString("TE_ToneSequenceOptions", resourceCulture);
            }
        }
        
        public static string TE_TriggerPolarity {
            get {
                return ResourceManager.GetString("TE_TriggerPolarity", resourceCulture);
            }
        }
        
        public static string TemErrCsv {
            get {
                return ResourceManager.GetString("TemErrCsv", resourceCulture);
            }
        }
        
        public static string TestCommandSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("TestCommandSuccessRadioResponseText", resourceCulture);
            }
        }
        
        public static string TextLinkCannedMessagesOpt {
            get {
                return ResourceManager.GetString("TextLinkCannedMessagesOpt", resourceCulture);
            }
        }
        
        public static string TextLinkFormsOpt {
            get {
                return ResourceManager.GetString("TextLinkFormsOpt", resourceCulture);
            }
        }
        
        public static string TextLinkRepliesOpt {
            get {
                return ResourceManager.GetString("TextLinkRepliesOpt", resourceCulture);
            }
        }
        
        public static string TFSetsGridView {
            get {
                return ResourceManager.GetString("TFSetsGridView", resourceCulture);
            }
        }
        
        public static string TGDenied {
            get {
                return ResourceManager.GetString("TGDenied", resourceCulture);
            }
        }
        
        public static string TGID {
            get {
                return ResourceManager.GetString("TGID", resourceCulture);
            }
        }
        
        public static string TherSholdToolTip {
            get {
                return ResourceManager.GetString("TherSholdToolTip", resourceCulture);
            }
        }
        
        public static string Tier2GPSTime {
            get {
                return ResourceManager.GetString("Tier2GPSTime", resourceCulture);
            }
        }
        
        public static string Tier2GPSUDPPort {
            get {
                return ResourceManager.GetString("Tier2GPSUDPPort", resourceCulture);
            }
        }
        
        public static string Tier2IPAddress {
            get {
                return ResourceManager.GetString("Tier2IPAddress", resourceCulture);
            }
        }
        
        public static string Tier2IPAvailable {
            get {
                return ResourceManager.GetString("Tier2IPAvailable", resourceCulture);
            }
        }
        
        public static string Tier2Registration {
            get {
                return ResourceManager.GetString("Tier2Registration", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string TimeIncrements {
            get {
                return ResourceManager.GetString("TimeIncrements", resourceCulture);
            }
        }
        
        public static string TimeOut_ValidRange {
            get {
                return ResourceManager.GetString("TimeOut_ValidRange", resourceCulture);
            }
        }
        
        public static string TimeRange {
            get {
                return ResourceManager.GetString("TimeRange", resourceCulture);
            }
        }
        
        public static string TimerMins {
            get {
                return ResourceManager.GetString("TimerMins", resourceCulture);
            }
        }
        
        public static string TimerOptions {
            get {
                return ResourceManager.GetString("TimerOptions", resourceCulture);
            }
        }
        
        public static string TimerOpts {
            get {
                return ResourceManager.GetString("TimerOpts", resourceCulture);
            }
        }
        
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        
        public static string Tips {
            get {
                return ResourceManager.GetString("Tips", resourceCulture);
            }
        }
        
        public static string TMuteCtrl {
            get {
                return ResourceManager.GetString("TMuteCtrl", resourceCulture);
            }
        }
        
        public static string TnBsdOnSysToolTip {
            get {
                return ResourceManager.GetString("TnBsdOnSysToolTip", resourceCulture);
            }
        }
        
        public static string TnBsdOnTrgToolTip {
            get {
                return ResourceManager.GetString("TnBsdOnTrgToolTip", resourceCulture);
            }
        }
        
        public static string ToCheckLanguage {
            get {
                return ResourceManager.GetString("ToCheckLanguage", resourceCulture);
            }
        }
        
        public static string Toggle {
            get {
                return ResourceManager.GetString("Toggle", resourceCulture);
            }
        }
        
        public static string ToggleAlertMsg {
            get {
                return ResourceManager.GetString("ToggleAlertMsg", resourceCulture);
            }
        }
        
        public static string ToneEncode {
            get {
                return ResourceManager.GetString("ToneEncode", resourceCulture);
            }
        }
        
        public static string ToneEncodeRadios {
            get {
                return ResourceManager.GetString("ToneEncodeRadios", resourceCulture);
            }
        }
        
        public static string ToneFrequency5_1Encode {
            get {
                return ResourceManager.GetString("ToneFrequency5_1Encode", resourceCulture);
            }
        }
    }
}
