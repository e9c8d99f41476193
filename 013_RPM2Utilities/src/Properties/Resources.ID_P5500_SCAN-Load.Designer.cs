namespace RPM2_Utilities.Properties {
    
    
    public partial class Resources {
        
        public static string ID_P5500_SCAN {
            get {
                return ResourceManager.GetString("ID_P5500_SCAN", resourceCulture);
            }
        }
        
        public static string ID_P5500_SYS {
            get {
                return ResourceManager.GetString("ID_P5500_SYS", resourceCulture);
            }
        }
        
        public static string ID_P7300_SCAN {
            get {
                return ResourceManager.GetString("ID_P7300_SCAN", resourceCulture);
            }
        }
        
        public static string ID_P7300_SYS {
            get {
                return ResourceManager.GetString("ID_P7300_SYS", resourceCulture);
            }
        }
        
        public static string ID_Radio02 {
            get {
                return ResourceManager.GetString("ID_Radio02", resourceCulture);
            }
        }
        
        public static string ID_XG100M_CH100 {
            get {
                return ResourceManager.GetString("ID_XG100M_CH100", resourceCulture);
            }
        }
        
        public static string ID_XG100M_CH721 {
            get {
                return ResourceManager.GetString("ID_XG100M_CH721", resourceCulture);
            }
        }
        
        public static string ID_XG100P {
            get {
                return ResourceManager.GetString("ID_XG100P", resourceCulture);
            }
        }
        
        public static string ID_XG25_SCAN {
            get {
                return ResourceManager.GetString("ID_XG25_SCAN", resourceCulture);
            }
        }
        
        public static string ID_XG25_SYS {
            get {
                return ResourceManager.GetString("ID_XG25_SYS", resourceCulture);
            }
        }
        
        public static string ID_XG25M {
            get {
                return ResourceManager.GetString("ID_XG25M", resourceCulture);
            }
        }
        
        public static string ID_XG75_SCAN {
            get {
                return ResourceManager.GetString("ID_XG75_SCAN", resourceCulture);
            }
        }
        
        public static string ID_XG75_SYS {
            get {
                return ResourceManager.GetString("ID_XG75_SYS", resourceCulture);
            }
        }
        
        public static string ID_XL_185M_200M {
            get {
                return ResourceManager.GetString("ID_XL_185M_200M", resourceCulture);
            }
        }
        
        public static string ID_XL_200M {
            get {
                return ResourceManager.GetString("ID_XL_200M", resourceCulture);
            }
        }
        
        public static string ID_XL_200P {
            get {
                return ResourceManager.GetString("ID_XL_200P", resourceCulture);
            }
        }
        
        public static string ID_XL_Mob {
            get {
                return ResourceManager.GetString("ID_XL_Mob", resourceCulture);
            }
        }
        
        public static string ID_XL_Port {
            get {
                return ResourceManager.GetString("ID_XL_Port", resourceCulture);
            }
        }
        
        public static string ID_XL_Radio {
            get {
                return ResourceManager.GetString("ID_XL_Radio", resourceCulture);
            }
        }
        
        public static string ID_XL_RadioHideXL185P {
            get {
                return ResourceManager.GetString("ID_XL_RadioHideXL185P", resourceCulture);
            }
        }
        
        public static string ID_XL_RadioHideXL200M {
            get {
                return ResourceManager.GetString("ID_XL_RadioHideXL200M", resourceCulture);
            }
        }
        
        public static string ID_XL_RadioNoRadio02 {
            get {
                return ResourceManager.GetString("ID_XL_RadioNoRadio02", resourceCulture);
            }
        }
        
        public static string ID_XL_RadioXL185P {
            get {
                return ResourceManager.GetString("ID_XL_RadioXL185P", resourceCulture);
            }
        }
        
        public static string ID_XLP_RadioOnly {
            get {
                return ResourceManager.GetString("ID_XLP_RadioOnly", resourceCulture);
            }
        }
        
        public static string IdDupIconmsg {
            get {
                return ResourceManager.GetString("IdDupIconmsg", resourceCulture);
            }
        }
        
        public static string IdDupmsg {
            get {
                return ResourceManager.GetString("IdDupmsg", resourceCulture);
            }
        }
        
        public static string IDENBW {
            get {
                return ResourceManager.GetString("IDENBW", resourceCulture);
            }
        }
        
        public static string IdenEntries {
            get {
                return ResourceManager.GetString("IdenEntries", resourceCulture);
            }
        }
        
        public static string IdenSet {
            get {
                return ResourceManager.GetString("IdenSet", resourceCulture);
            }
        }
        
        public static string IDENType {
            get {
                return ResourceManager.GetString("IDENType", resourceCulture);
            }
        }
        
        public static string IDHxBas10 {
            get {
                return ResourceManager.GetString("IDHxBas10", resourceCulture);
            }
        }
        
        public static string IfitsSet {
            get {
                return ResourceManager.GetString("IfitsSet", resourceCulture);
            }
        }
        
        public static string IfitsSys {
            get {
                return ResourceManager.GetString("IfitsSys", resourceCulture);
            }
        }
        
        public static string IgnitionOptions {
            get {
                return ResourceManager.GetString("IgnitionOptions", resourceCulture);
            }
        }
        
        public static string IgnitionShutOffTimer {
            get {
                return ResourceManager.GetString("IgnitionShutOffTimer", resourceCulture);
            }
        }
        
        public static string IgnitionShutOffTimerValidRange {
            get {
                return ResourceManager.GetString("IgnitionShutOffTimerValidRange", resourceCulture);
            }
        }
        
        public static string IgnoreABSwitch {
            get {
                return ResourceManager.GetString("IgnoreABSwitch", resourceCulture);
            }
        }
        
        public static string IgnoreChannelKnob {
            get {
                return ResourceManager.GetString("IgnoreChannelKnob", resourceCulture);
            }
        }
        
        public static string ILBCOverwriteConfirm {
            get {
                return ResourceManager.GetString("ILBCOverwriteConfirm", resourceCulture);
            }
        }
        
        public static string ILed {
            get {
                return ResourceManager.GetString("ILed", resourceCulture);
            }
        }
        
        public static string IllegalCharMID {
            get {
                return ResourceManager.GetString("IllegalCharMID", resourceCulture);
            }
        }
        
        public static string Imp {
            get {
                return ResourceManager.GetString("Imp", resourceCulture);
            }
        }
        
        public static string ImpHeader {
            get {
                return ResourceManager.GetString("ImpHeader", resourceCulture);
            }
        }
        
        public static string ImportCSV {
            get {
                return ResourceManager.GetString("ImportCSV", resourceCulture);
            }
        }
        
        public static string ImportDisableInfo {
            get {
                return ResourceManager.GetString("ImportDisableInfo", resourceCulture);
            }
        }
        
        public static string ImportErr {
            get {
                return ResourceManager.GetString("ImportErr", resourceCulture);
            }
        }
        
        public static string ImportFailed {
            get {
                return ResourceManager.GetString("ImportFailed", resourceCulture);
            }
        }
        
        public static string ImportGiven {
            get {
                return ResourceManager.GetString("ImportGiven", resourceCulture);
            }
        }
        
        public static string ImportICallSet {
            get {
                return ResourceManager.GetString("ImportICallSet", resourceCulture);
            }
        }
        
        public static string ImportingSites {
            get {
                return ResourceManager.GetString("ImportingSites", resourceCulture);
            }
        }
        
        public static string ImportInvalidP25Wan {
            get {
                return ResourceManager.GetString("ImportInvalidP25Wan", resourceCulture);
            }
        }
        
        public static string ImportMDCAliasMsg {
            get {
                return ResourceManager.GetString("ImportMDCAliasMsg", resourceCulture);
            }
        }
        
        public static string ImportSchema {
            get {
                return ResourceManager.GetString("ImportSchema", resourceCulture);
            }
        }
        
        public static string ImportSuccessful {
            get {
                return ResourceManager.GetString("ImportSuccessful", resourceCulture);
            }
        }
        
        public static string ImportUserAliasLists {
            get {
                return ResourceManager.GetString("ImportUserAliasLists", resourceCulture);
            }
        }
        
        public static string InavlidVACFile {
            get {
                return ResourceManager.GetString("InavlidVACFile", resourceCulture);
            }
        }
        
        public static string InbandGps {
            get {
                return ResourceManager.GetString("InbandGps", resourceCulture);
            }
        }
        
        public static string IncidentCommandOptions {
            get {
                return ResourceManager.GetString("IncidentCommandOptions", resourceCulture);
            }
        }
        
        public static string Incomp {
            get {
                return ResourceManager.GetString("Incomp", resourceCulture);
            }
        }
        
        public static string IndCallWarnMsg {
            get {
                return ResourceManager.GetString("IndCallWarnMsg", resourceCulture);
            }
        }
        
        public static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        public static string IndiCallSetDataMsg {
            get {
                return ResourceManager.GetString("IndiCallSetDataMsg", resourceCulture);
            }
        }
        
        public static string IndiCallSetMsg {
            get {
                return ResourceManager.GetString("IndiCallSetMsg", resourceCulture);
            }
        }
        
        public static string IndiRSIErrMsg {
            get {
                return ResourceManager.GetString("IndiRSIErrMsg", resourceCulture);
            }
        }
        
        public static string IndividualCallMinimumRingVolumerange {
            get {
                return ResourceManager.GetString("IndividualCallMinimumRingVolumerange", resourceCulture);
            }
        }
        
        public static string IndividualCallSetGridView {
            get {
                return ResourceManager.GetString("IndividualCallSetGridView", resourceCulture);
            }
        }
        
        public static string IndividualRSI {
            get {
                return ResourceManager.GetString("IndividualRSI", resourceCulture);
            }
        }
        
        public static string IndividualSelfChecks {
            get {
                return ResourceManager.GetString("IndividualSelfChecks", resourceCulture);
            }
        }
        
        public static string Indivkeypad {
            get {
                return ResourceManager.GetString("Indivkeypad", resourceCulture);
            }
        }
        
        public static string Indv {
            get {
                return ResourceManager.GetString("Indv", resourceCulture);
            }
        }
        
        public static string InfiniteQueueTime {
            get {
                return ResourceManager.GetString("InfiniteQueueTime", resourceCulture);
            }
        }
        
        public static string InfoMsgTryToEcdCustomScanMxLmt {
            get {
                return ResourceManager.GetString("InfoMsgTryToEcdCustomScanMxLmt", resourceCulture);
            }
        }
        
        public static string InfoMsgTryToEcdKnobLmt {
            get {
                return ResourceManager.GetString("InfoMsgTryToEcdKnobLmt", resourceCulture);
            }
        }
        
        public static string InfoOnDisable {
            get {
                return ResourceManager.GetString("InfoOnDisable", resourceCulture);
            }
        }
        
        public static string InfoOnNoRadios {
            get {
                return ResourceManager.GetString("InfoOnNoRadios", resourceCulture);
            }
        }
        
        public static string InfoPrioritySystem {
            get {
                return ResourceManager.GetString("InfoPrioritySystem", resourceCulture);
            }
        }
        
        public static string InfoRadioNameOptionEnabling {
            get {
                return ResourceManager.GetString("InfoRadioNameOptionEnabling", resourceCulture);
            }
        }
        
        public static string InfoWriteBtnExpEnabling {
            get {
                return ResourceManager.GetString("InfoWriteBtnExpEnabling", resourceCulture);
            }
        }
        
        public static string IniOutRanATone {
            get {
                return ResourceManager.GetString("IniOutRanATone", resourceCulture);
            }
        }
        
        public static string InitializeRadioResponseText {
            get {
                return ResourceManager.GetString("InitializeRadioResponseText", resourceCulture);
            }
        }
        
        public static string Input2 {
            get {
                return ResourceManager.GetString("Input2", resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        public static string InstalEncryption {
            get {
                return ResourceManager.GetString("InstalEncryption", resourceCulture);
            }
        }
        
        public static string InstalFirmware {
            get {
                return ResourceManager.GetString("InstalFirmware", resourceCulture);
            }
        }
        
        public static string InstallFeatureDataFail {
            get {
                return ResourceManager.GetString("InstallFeatureDataFail", resourceCulture);
            }
        }
        
        public static string InstallFeatureDataFailCaps {
            get {
                return ResourceManager.GetString("InstallFeatureDataFailCaps", resourceCulture);
            }
        }
        
        public static string InstallFeatureDataSuccess {
            get {
                return ResourceManager.GetString("InstallFeatureDataSuccess", resourceCulture);
            }
        }
        
        public static string InstallFeatureDataSuccessCaps {
            get {
                return ResourceManager.GetString("InstallFeatureDataSuccessCaps", resourceCulture);
            }
        }
        
        public static string InstallFileSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("InstallFileSuccessRadioResponseText", resourceCulture);
            }
        }
        
        public static string InstallingMessageInRadioOperation {
            get {
                return ResourceManager.GetString("InstallingMessageInRadioOperation", resourceCulture);
            }
        }
        
        public static string InstallingRadioResponseText {
            get {
                return ResourceManager.GetString("InstallingRadioResponseText", resourceCulture);
            }
        }
        
        public static string InstallOrActivateFailed {
            get {
                return ResourceManager.GetString("InstallOrActivateFailed", resourceCulture);
            }
        }
        
        public static string InstallSplashScreen {
            get {
                return ResourceManager.GetString("InstallSplashScreen", resourceCulture);
            }
        }
        
        public static string InstallSplashScreenFailed {
            get {
                return ResourceManager.GetString("InstallSplashScreenFailed", resourceCulture);
            }
        }
        
        public static string InstallSplashScreenSuccess {
            get {
                return ResourceManager.GetString("InstallSplashScreenSuccess", resourceCulture);
            }
        }
        
        public static string IntelligentLighting {
            get {
                return ResourceManager.GetString("IntelligentLighting", resourceCulture);
            }
        }
        
        public static string IntelligentLightinggroup {
            get {
                return ResourceManager.GetString("IntelligentLightinggroup", resourceCulture);
            }
        }
        
        public static string InterDelay {
            get {
                return ResourceManager.GetString("InterDelay", resourceCulture);
            }
        }
        
        public static string InterdigitDelay {
            get {
                return ResourceManager.GetString("InterdigitDelay", resourceCulture);
            }
        }
        
        public static string InterDigitDelayRange {
            get {
                return ResourceManager.GetString("InterDigitDelayRange", resourceCulture);
            }
        }
        
        public static string InternalMicrophone {
            get {
                return ResourceManager.GetString("InternalMicrophone", resourceCulture);
            }
        }
        
        public static string InternalSpeaker {
            get {
                return ResourceManager.GetString("InternalSpeaker", resourceCulture);
            }
        }
        
        public static string InterPacketRange {
            get {
                return ResourceManager.GetString("InterPacketRange", resourceCulture);
            }
        }
        
        public static string InVadFreqVal {
            get {
                return ResourceManager.GetString("InVadFreqVal", resourceCulture);
            }
        }
        
        public static string InvaidFileErr {
            get {
                return ResourceManager.GetString("InvaidFileErr", resourceCulture);
            }
        }
        
        public static string InValid_CSVFile {
            get {
                return ResourceManager.GetString("InValid_CSVFile", resourceCulture);
            }
        }
        
        public static string InvalidAlarmcombination {
            get {
                return ResourceManager.GetString("InvalidAlarmcombination", resourceCulture);
            }
        }
        
        public static string InvalidAudioandConfigDir {
            get {
                return ResourceManager.GetString("InvalidAudioandConfigDir", resourceCulture);
            }
        }
        
        public static string InvalidAudioConfigfile {
            get {
                return ResourceManager.GetString("InvalidAudioConfigfile", resourceCulture);
            }
        }
        
        public static string InvalidBackupDir {
            get {
                return ResourceManager.GetString("InvalidBackupDir", resourceCulture);
            }
        }
        
        public static string InValidChannelGaurd {
            get {
                return ResourceManager.GetString("InValidChannelGaurd", resourceCulture);
            }
        }
        
        public static string InvalidChar {
            get {
                return ResourceManager.GetString("InvalidChar", resourceCulture);
            }
        }
        
        public static string InvalidConfigKnobs {
            get {
                return ResourceManager.GetString("InvalidConfigKnobs", resourceCulture);
            }
        }
        
        public static string InvalidDec {
            get {
                return ResourceManager.GetString("InvalidDec", resourceCulture);
            }
        }
        
        public static string InvalidDir {
            get {
                return ResourceManager.GetString("InvalidDir", resourceCulture);
            }
        }
        
        public static string InvalidDNP3AddressValue {
            get {
                return ResourceManager.GetString("InvalidDNP3AddressValue", resourceCulture);
            }
        }
        
        public static string InvalidDNP3PortValue {
            get {
                return ResourceManager.GetString("InvalidDNP3PortValue", resourceCulture);
            }
        }
        
        public static string InvalidErrMsg {
            get {
                return ResourceManager.GetString("InvalidErrMsg", resourceCulture);
            }
        }
        
        public static string InvalidExcel {
            get {
                return ResourceManager.GetString("InvalidExcel", resourceCulture);
            }
        }
        
        public static string InvalidExcelEntry {
            get {
                return ResourceManager.GetString("InvalidExcelEntry", resourceCulture);
            }
        }
        
        public static string InvalidExportDir {
            get {
                return ResourceManager.GetString("InvalidExportDir", resourceCulture);
            }
        }
        
        public static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        public static string InvalidFileExtention {
            get {
                return ResourceManager.GetString("InvalidFileExtention", resourceCulture);
            }
        }
        
        public static string InvalidFileNameLength {
            get {
                return ResourceManager.GetString("InvalidFileNameLength", resourceCulture);
            }
        }
        
        public static string InvalidFileselected {
            get {
                return ResourceManager.GetString("InvalidFileselected", resourceCulture);
            }
        }
        
        public static string InvalidFirmwareforUP {
            get {
                return ResourceManager.GetString("InvalidFirmwareforUP", resourceCulture);
            }
        }
        
        public static string InvalidFirmwareSelected {
            get {
                return ResourceManager.GetString("InvalidFirmwareSelected", resourceCulture);
            }
        }
        
        public static string InvalidFreqSets {
            get {
                return ResourceManager.GetString("InvalidFreqSets", resourceCulture);
            }
        }
        
        public static string InvalidGlobSetDir {
            get {
                return ResourceManager.GetString("InvalidGlobSetDir", resourceCulture);
            }
        }
        
        public static string InvalidHexa {
            get {
                return ResourceManager.GetString("InvalidHexa", resourceCulture);
            }
        }
        
        public static string InvalidIlbcFile {
            get {
                return ResourceManager.GetString("InvalidIlbcFile", resourceCulture);
            }
        }
        
        public static string InvalidIpFormat {
            get {
                return ResourceManager.GetString("InvalidIpFormat", resourceCulture);
            }
        }
        
        public static string InvalidKeyFormat {
            get {
                return ResourceManager.GetString("InvalidKeyFormat", resourceCulture);
            }
        }
        
        public static string InvalidMacAddress {
            get {
                return ResourceManager.GetString("InvalidMacAddress", resourceCulture);
            }
        }
        
        public static string InvalidMaintDir {
            get {
                return ResourceManager.GetString("InvalidMaintDir", resourceCulture);
            }
        }
        
        public static string InvalidPersDir {
            get {
                return ResourceManager.GetString("InvalidPersDir", resourceCulture);
            }
        }
        
        public static string InvalidPowerUpZoneConfig {
            get {
                return ResourceManager.GetString("InvalidPowerUpZoneConfig", resourceCulture);
            }
        }
        
        public static string InvalidRadFirmDir {
            get {
                return ResourceManager.GetString("InvalidRadFirmDir", resourceCulture);
            }
        }
        
        public static string InvalidRadioforUP {
            get {
                return ResourceManager.GetString("InvalidRadioforUP", resourceCulture);
            }
        }
        
        public static string InvalidRadioforUPHideXL200M {
            get {
                return ResourceManager.GetString("InvalidRadioforUPHideXL200M", resourceCulture);
            }
        }
        
        public static string InvalidRxFreqMsg {
            get {
                return ResourceManager.GetString("InvalidRxFreqMsg", resourceCulture);
            }
        }
        
        public static string InvalidSplashScreenDir {
            get {
                return ResourceManager.GetString("InvalidSplashScreenDir", resourceCulture);
            }
        }
        
        public static string InvalidToneChannelGuard {
            get {
                return ResourceManager.GetString("InvalidToneChannelGuard", resourceCulture);
            }
        }
        
        public static string InvalidUserProfileDir {
            get {
                return ResourceManager.GetString("InvalidUserProfileDir", resourceCulture);
            }
        }
        
        public static string InvalidVACWhileBrowse {
            get {
                return ResourceManager.GetString("InvalidVACWhileBrowse", resourceCulture);
            }
        }
        
        public static string InValidVCHdiscoveryConfigValue {
            get {
                return ResourceManager.GetString("InValidVCHdiscoveryConfigValue", resourceCulture);
            }
        }
        
        public static string InvalidWaveFormat {
            get {
                return ResourceManager.GetString("InvalidWaveFormat", resourceCulture);
            }
        }
        
        public static string InvalidWaveSize {
            get {
                return ResourceManager.GetString("InvalidWaveSize", resourceCulture);
            }
        }
        
        public static string InvalidWAVformat {
            get {
                return ResourceManager.GetString("InvalidWAVformat", resourceCulture);
            }
        }
        
        public static string Inverted {
            get {
                return ResourceManager.GetString("Inverted", resourceCulture);
            }
        }
        
        public static string IPAdd {
            get {
                return ResourceManager.GetString("IPAdd", resourceCulture);
            }
        }
        
        public static string IPaddress {
            get {
                return ResourceManager.GetString("IPaddress", resourceCulture);
            }
        }
        
        public static string IPAddressValidRange {
            get {
                return ResourceManager.GetString("IPAddressValidRange", resourceCulture);
            }
        }
        
        public static string IPEcho {
            get {
                return ResourceManager.GetString("IPEcho", resourceCulture);
            }
        }
        
        public static string ISXGRadioSupports {
            get {
                return ResourceManager.GetString("ISXGRadioSupports", resourceCulture);
            }
        }
        
        public static string K {
            get {
                return ResourceManager.GetString("K", resourceCulture);
            }
        }
        
        public static string KeyBank {
            get {
                return ResourceManager.GetString("KeyBank", resourceCulture);
            }
        }
        
        public static string KeyBankErrorString {
            get {
                return ResourceManager.GetString("KeyBankErrorString", resourceCulture);
            }
        }
        
        public static string KeyEnableEDataToolTip {
            get {
                return ResourceManager.GetString("KeyEnableEDataToolTip", resourceCulture);
            }
        }
        
        public static string KeyEnableToolTip {
            get {
                return ResourceManager.GetString("KeyEnableToolTip", resourceCulture);
            }
        }
        
        public static string KeyID {
            get {
                return ResourceManager.GetString("KeyID", resourceCulture);
            }
        }
        
        public static string KeyIDDecimal {
            get {
                return ResourceManager.GetString("KeyIDDecimal", resourceCulture);
            }
        }
        
        public static string KeyIDMustErrmsg {
            get {
                return ResourceManager.GetString("KeyIDMustErrmsg", resourceCulture);
            }
        }
        
        public static string KeyName {
            get {
                return ResourceManager.GetString("KeyName", resourceCulture);
            }
        }
        
        public static string KeyNameEmptyErr {
            get {
                return ResourceManager.GetString("KeyNameEmptyErr", resourceCulture);
            }
        }
        
        public static string KeyNameErrMsg {
            get {
                return ResourceManager.GetString("KeyNameErrMsg", resourceCulture);
            }
        }
        
        public static string KeyNamesListImportEntriesExceedMsg {
            get {
                return ResourceManager.GetString("KeyNamesListImportEntriesExceedMsg", resourceCulture);
            }
        }
        
        public static string KeyNamesListOpt {
            get {
                return ResourceManager.GetString("KeyNamesListOpt", resourceCulture);
            }
        }
        
        public static string KeyNamesListOptions {
            get {
                return ResourceManager.GetString("KeyNamesListOptions", resourceCulture);
            }
        }
        
        public static string KeyNo {
            get {
                return ResourceManager.GetString("KeyNo", resourceCulture);
            }
        }
        
        public static string KeyNoEncTypeMsg {
            get {
                return ResourceManager.GetString("KeyNoEncTypeMsg", resourceCulture);
            }
        }
        
        public static string KeyNoMsg {
            get {
                return ResourceManager.GetString("KeyNoMsg", resourceCulture);
            }
        }
        
        public static string KeyNumber {
            get {
                return ResourceManager.GetString("KeyNumber", resourceCulture);
            }
        }
        
        public static string KeyNumberEmptyErr {
            get {
                return ResourceManager.GetString("KeyNumberEmptyErr", resourceCulture);
            }
        }
        
        public static string KeyNumberErrMsg {
            get {
                return ResourceManager.GetString("KeyNumberErrMsg", resourceCulture);
            }
        }
        
        public static string KeyNumberMustErrmsg {
            get {
                return ResourceManager.GetString("KeyNumberMustErrmsg", resourceCulture);
            }
        }
        
        public static string keyPadInput2 {
            get {
                return ResourceManager.GetString("keyPadInput2", resourceCulture);
            }
        }
        
        public static string KeypadLock {
            get {
                return ResourceManager.GetString("KeypadLock", resourceCulture);
            }
        }
        
        public static string KeyPadOnly {
            get {
                return ResourceManager.GetString("KeyPadOnly", resourceCulture);
            }
        }
        
        public static string KeypadOptions {
            get {
                return ResourceManager.GetString("KeypadOptions", resourceCulture);
            }
        }
        
        public static string KeypadState {
            get {
                return ResourceManager.GetString("KeypadState", resourceCulture);
            }
        }
        
        public static string KeypadStateEnableInfo {
            get {
                return ResourceManager.GetString("KeypadStateEnableInfo", resourceCulture);
            }
        }
        
        public static string KeypadTones {
            get {
                return ResourceManager.GetString("KeypadTones", resourceCulture);
            }
        }
        
        public static string KeystoreIdx {
            get {
                return ResourceManager.GetString("KeystoreIdx", resourceCulture);
            }
        }
        
        public static string KeystoreLLATooltip {
            get {
                return ResourceManager.GetString("KeystoreLLATooltip", resourceCulture);
            }
        }
        
        public static string KeystoreName {
            get {
                return ResourceManager.GetString("KeystoreName", resourceCulture);
            }
        }
        
        public static string Keystroke {
            get {
                return ResourceManager.GetString("Keystroke", resourceCulture);
            }
        }
        
        public static string KeystrokeErrMsg {
            get {
                return ResourceManager.GetString("KeystrokeErrMsg", resourceCulture);
            }
        }
        
        public static string KeySym {
            get {
                return ResourceManager.GetString("KeySym", resourceCulture);
            }
        }
        
        public static string KeyValue {
            get {
                return ResourceManager.GetString("KeyValue", resourceCulture);
            }
        }
        
        public static string KeyValueMustErrmsg {
            get {
                return ResourceManager.GetString("KeyValueMustErrmsg", resourceCulture);
            }
        }
        
        public static string KMFIPAddr {
            get {
                return ResourceManager.GetString("KMFIPAddr", resourceCulture);
            }
        }
        
        public static string KMFRSI {
            get {
                return ResourceManager.GetString("KMFRSI", resourceCulture);
            }
        }
        
        public static string KMFUDPPort {
            get {
                return ResourceManager.GetString("KMFUDPPort", resourceCulture);
            }
        }
        
        public static string KnobErr {
            get {
                return ResourceManager.GetString("KnobErr", resourceCulture);
            }
        }
        
        public static string KnobNum {
            get {
                return ResourceManager.GetString("KnobNum", resourceCulture);
            }
        }
        
        public static string KnobNumber {
            get {
                return ResourceManager.GetString("KnobNumber", resourceCulture);
            }
        }
        
        public static string KnobsCount {
            get {
                return ResourceManager.GetString("KnobsCount", resourceCulture);
            }
        }
        
        public static string LangBtnDisabled {
            get {
                return ResourceManager.GetString("LangBtnDisabled", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LAS1IPAddrTxt {
            get {
                return ResourceManager.GetString("LAS1IPAddrTxt", resourceCulture);
            }
        }
        
        public static string LAS1Port {
            get {
                return ResourceManager.GetString("LAS1Port", resourceCulture);
            }
        }
        
        public static string LAS2IPAddrTxt {
            get {
                return ResourceManager.GetString("LAS2IPAddrTxt", resourceCulture);
            }
        }
        
        public static string LAS2Port {
            get {
                return ResourceManager.GetString("LAS2Port", resourceCulture);
            }
        }
        
        public static string LastSystemGroupRecall {
            get {
                return ResourceManager.GetString("LastSystemGroupRecall", resourceCulture);
            }
        }
        
        public static string LatestFirmwareNotThere {
            get {
                return ResourceManager.GetString("LatestFirmwareNotThere", resourceCulture);
            }
        }
        
        public static string LblHighPowerEmergency {
            get {
                return ResourceManager.GetString("LblHighPowerEmergency", resourceCulture);
            }
        }
        
        public static string lblHWANwtwork {
            get {
                return ResourceManager.GetString("lblHWANwtwork", resourceCulture);
            }
        }
        
        public static string LblObsSpkrWar {
            get {
                return ResourceManager.GetString("LblObsSpkrWar", resourceCulture);
            }
        }
        
        public static string lbltype99 {
            get {
                return ResourceManager.GetString("lbltype99", resourceCulture);
            }
        }
        
        public static string LCDDisplay {
            get {
                return ResourceManager.GetString("LCDDisplay", resourceCulture);
            }
        }
        
        public static string LckToLic {
            get {
                return ResourceManager.GetString("LckToLic", resourceCulture);
            }
        }
        
        public static string LeastPreferred {
            get {
                return ResourceManager.GetString("LeastPreferred", resourceCulture);
            }
        }
        
        public static string LeaveDataChannelforSelectedGroupOnly {
            get {
                return ResourceManager.GetString("LeaveDataChannelforSelectedGroupOnly", resourceCulture);
            }
        }
        
        public static string LegSys {
            get {
                return ResourceManager.GetString("LegSys", resourceCulture);
            }
        }
        
        public static string LicenseAttachedMsg {
            get {
                return ResourceManager.GetString("LicenseAttachedMsg", resourceCulture);
            }
        }
        
        public static string LicenseAttachMsg {
            get {
                return ResourceManager.GetString("LicenseAttachMsg", resourceCulture);
            }
        }
        
        public static string LicenseMsg {
            get {
                return ResourceManager.GetString("LicenseMsg", resourceCulture);
            }
        }
        
        public static string LicenseRequireP25NWPers {
            get {
                return ResourceManager.GetString("LicenseRequireP25NWPers", resourceCulture);
            }
        }
        
        public static string LicenseSelectionMsg {
            get {
                return ResourceManager.GetString("LicenseSelectionMsg", resourceCulture);
            }
        }
        
        public static string LicMustbeAttached {
            get {
                return ResourceManager.GetString("LicMustbeAttached", resourceCulture);
            }
        }
        
        public static string LimGridView {
            get {
                return ResourceManager.GetString("LimGridView", resourceCulture);
            }
        }
        
        public static string Limited {
            get {
                return ResourceManager.GetString("Limited", resourceCulture);
            }
        }
        
        public static string LinerSimulcast {
            get {
                return ResourceManager.GetString("LinerSimulcast", resourceCulture);
            }
        }
        
        public static string LinkLayerAuthenFneMsg {
            get {
                return ResourceManager.GetString("LinkLayerAuthenFneMsg", resourceCulture);
            }
        }
        
        public static string LinkLayerAuthentication {
            get {
                return ResourceManager.GetString("LinkLayerAuthentication", resourceCulture);
            }
        }
        
        public static string LinUnits {
            get {
                return ResourceManager.GetString("LinUnits", resourceCulture);
            }
        }
        
        public static string Lists {
            get {
                return ResourceManager.GetString("Lists", resourceCulture);
            }
        }
        
        public static string listSystesmBeingScanned {
            get {
                return ResourceManager.GetString("listSystesmBeingScanned", resourceCulture);
            }
        }
        
        public static string listSystesmNotBeingScanned {
            get {
                return ResourceManager.GetString("listSystesmNotBeingScanned", resourceCulture);
            }
        }
        
        public static string ListView {
            get {
                return ResourceManager.GetString("ListView", resourceCulture);
            }
        }
        
        public static string llocateMIDFile {
            get {
                return ResourceManager.GetString("llocateMIDFile", resourceCulture);
            }
        }
        
        public static string LngName {
            get {
                return ResourceManager.GetString("LngName", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
    }
}
