namespace RPM2_Utilities.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string PrivateVoiceOptsARC4 {
            get {
                return ResourceManager.GetString("PrivateVoiceOptsARC4", resourceCulture);
            }
        }
        
        public static string PrivateVoiceOptsDES {
            get {
                return ResourceManager.GetString("PrivateVoiceOptsDES", resourceCulture);
            }
        }
        
        public static string PrivateVoiceOptsUnencrypted {
            get {
                return ResourceManager.GetString("PrivateVoiceOptsUnencrypted", resourceCulture);
            }
        }
        
        public static string PrivateVoiceSettingsMsg {
            get {
                return ResourceManager.GetString("PrivateVoiceSettingsMsg", resourceCulture);
            }
        }
        
        public static string PrivateVoiceSettingsMsgDES {
            get {
                return ResourceManager.GetString("PrivateVoiceSettingsMsgDES", resourceCulture);
            }
        }
        
        public static string Privilge {
            get {
                return ResourceManager.GetString("Privilge", resourceCulture);
            }
        }
        
        public static string PrivVceOp {
            get {
                return ResourceManager.GetString("PrivVceOp", resourceCulture);
            }
        }
        
        public static string ProfileFiles {
            get {
                return ResourceManager.GetString("ProfileFiles", resourceCulture);
            }
        }
        
        public static string Profiles {
            get {
                return ResourceManager.GetString("Profiles", resourceCulture);
            }
        }
        
        public static string ProFileSettings {
            get {
                return ResourceManager.GetString("ProFileSettings", resourceCulture);
            }
        }
        
        public static string ProgBottomSideDelay {
            get {
                return ResourceManager.GetString("ProgBottomSideDelay", resourceCulture);
            }
        }
        
        public static string ProgBtnNONE {
            get {
                return ResourceManager.GetString("ProgBtnNONE", resourceCulture);
            }
        }
        
        public static string ProgMiddleSideDelay {
            get {
                return ResourceManager.GetString("ProgMiddleSideDelay", resourceCulture);
            }
        }
        
        public static string ProgramAudio {
            get {
                return ResourceManager.GetString("ProgramAudio", resourceCulture);
            }
        }
        
        public static string ProgrammableButtons {
            get {
                return ResourceManager.GetString("ProgrammableButtons", resourceCulture);
            }
        }
        
        public static string ProgrammableIndividualCallOptions {
            get {
                return ResourceManager.GetString("ProgrammableIndividualCallOptions", resourceCulture);
            }
        }
        
        public static string ProgrammableKnobs {
            get {
                return ResourceManager.GetString("ProgrammableKnobs", resourceCulture);
            }
        }
        
        public static string ProgrammableMenus {
            get {
                return ResourceManager.GetString("ProgrammableMenus", resourceCulture);
            }
        }
        
        public static string ProgrammableMenusOptions {
            get {
                return ResourceManager.GetString("ProgrammableMenusOptions", resourceCulture);
            }
        }
        
        public static string ProgrammableOptions {
            get {
                return ResourceManager.GetString("ProgrammableOptions", resourceCulture);
            }
        }
        
        public static string ProgrammableOptionsRail {
            get {
                return ResourceManager.GetString("ProgrammableOptionsRail", resourceCulture);
            }
        }
        
        public static string ProgrammableOptionsView {
            get {
                return ResourceManager.GetString("ProgrammableOptionsView", resourceCulture);
            }
        }
        
        public static string ProgrammablePhoneCallOptions {
            get {
                return ResourceManager.GetString("ProgrammablePhoneCallOptions", resourceCulture);
            }
        }
        
        public static string ProgrammablePhoneCallOptionsRail {
            get {
                return ResourceManager.GetString("ProgrammablePhoneCallOptionsRail", resourceCulture);
            }
        }
        
        public static string ProgrammableShortcutMenu {
            get {
                return ResourceManager.GetString("ProgrammableShortcutMenu", resourceCulture);
            }
        }
        
        public static string ProgrammableStatusIcons {
            get {
                return ResourceManager.GetString("ProgrammableStatusIcons", resourceCulture);
            }
        }
        
        public static string ProgrammableSwitchesOptions {
            get {
                return ResourceManager.GetString("ProgrammableSwitchesOptions", resourceCulture);
            }
        }
        
        public static string ProgrammableSwitchesOpts {
            get {
                return ResourceManager.GetString("ProgrammableSwitchesOpts", resourceCulture);
            }
        }
        
        public static string Programmed {
            get {
                return ResourceManager.GetString("Programmed", resourceCulture);
            }
        }
        
        public static string Programpers {
            get {
                return ResourceManager.GetString("Programpers", resourceCulture);
            }
        }
        
        public static string ProgramRadioFailedException {
            get {
                return ResourceManager.GetString("ProgramRadioFailedException", resourceCulture);
            }
        }
        
        public static string ProgramUPRadioFailedException {
            get {
                return ResourceManager.GetString("ProgramUPRadioFailedException", resourceCulture);
            }
        }
        
        public static string ProgramVA {
            get {
                return ResourceManager.GetString("ProgramVA", resourceCulture);
            }
        }
        
        public static string ProgSCAN {
            get {
                return ResourceManager.GetString("ProgSCAN", resourceCulture);
            }
        }
        
        public static string ProgStatIconOpt {
            get {
                return ResourceManager.GetString("ProgStatIconOpt", resourceCulture);
            }
        }
        
        public static string ProgTopSideDelay {
            get {
                return ResourceManager.GetString("ProgTopSideDelay", resourceCulture);
            }
        }
        
        public static string ProScan {
            get {
                return ResourceManager.GetString("ProScan", resourceCulture);
            }
        }
        
        public static string ProScanDynamic {
            get {
                return ResourceManager.GetString("ProScanDynamic", resourceCulture);
            }
        }
        
        public static string ProScanFixed {
            get {
                return ResourceManager.GetString("ProScanFixed", resourceCulture);
            }
        }
        
        public static string ProScanOpts {
            get {
                return ResourceManager.GetString("ProScanOpts", resourceCulture);
            }
        }
        
        public static string Protocol {
            get {
                return ResourceManager.GetString("Protocol", resourceCulture);
            }
        }
        
        public static string protocoldi {
            get {
                return ResourceManager.GetString("protocoldi", resourceCulture);
            }
        }
        
        public static string protocolToolTip {
            get {
                return ResourceManager.GetString("protocolToolTip", resourceCulture);
            }
        }
        
        public static string ProType {
            get {
                return ResourceManager.GetString("ProType", resourceCulture);
            }
        }
        
        public static string ProVoc {
            get {
                return ResourceManager.GetString("ProVoc", resourceCulture);
            }
        }
        
        public static string Provoiceaesstrng {
            get {
                return ResourceManager.GetString("Provoiceaesstrng", resourceCulture);
            }
        }
        
        public static string Provoicearcstrng {
            get {
                return ResourceManager.GetString("Provoicearcstrng", resourceCulture);
            }
        }
        
        public static string provoicececk {
            get {
                return ResourceManager.GetString("provoicececk", resourceCulture);
            }
        }
        
        public static string PrvVoiceOpt {
            get {
                return ResourceManager.GetString("PrvVoiceOpt", resourceCulture);
            }
        }
        
        public static string PSNonPriSysMinLvl {
            get {
                return ResourceManager.GetString("PSNonPriSysMinLvl", resourceCulture);
            }
        }
        
        public static string PSNonPriSysTransLvl {
            get {
                return ResourceManager.GetString("PSNonPriSysTransLvl", resourceCulture);
            }
        }
        
        public static string PSPriSysMinLvl {
            get {
                return ResourceManager.GetString("PSPriSysMinLvl", resourceCulture);
            }
        }
        
        public static string PSPriSysTransLvl {
            get {
                return ResourceManager.GetString("PSPriSysTransLvl", resourceCulture);
            }
        }
        
        public static string PSSens {
            get {
                return ResourceManager.GetString("PSSens", resourceCulture);
            }
        }
        
        public static string PSSwitchDelta {
            get {
                return ResourceManager.GetString("PSSwitchDelta", resourceCulture);
            }
        }
        
        public static string PSSysSmpTime {
            get {
                return ResourceManager.GetString("PSSysSmpTime", resourceCulture);
            }
        }
        
        public static string PTT {
            get {
                return ResourceManager.GetString("PTT", resourceCulture);
            }
        }
        
        public static string PTTEnabled {
            get {
                return ResourceManager.GetString("PTTEnabled", resourceCulture);
            }
        }
        
        public static string PTTMode {
            get {
                return ResourceManager.GetString("PTTMode", resourceCulture);
            }
        }
        
        public static string PTTOptions {
            get {
                return ResourceManager.GetString("PTTOptions", resourceCulture);
            }
        }
        
        public static string PttPolty {
            get {
                return ResourceManager.GetString("PttPolty", resourceCulture);
            }
        }
        
        public static string PTTRxData {
            get {
                return ResourceManager.GetString("PTTRxData", resourceCulture);
            }
        }
        
        public static string PTTTxData {
            get {
                return ResourceManager.GetString("PTTTxData", resourceCulture);
            }
        }
        
        public static string PublicAddress {
            get {
                return ResourceManager.GetString("PublicAddress", resourceCulture);
            }
        }
        
        public static string Publicaddressinfo {
            get {
                return ResourceManager.GetString("Publicaddressinfo", resourceCulture);
            }
        }
        
        public static string PublicAddressOptions {
            get {
                return ResourceManager.GetString("PublicAddressOptions", resourceCulture);
            }
        }
        
        public static string PwrLvl {
            get {
                return ResourceManager.GetString("PwrLvl", resourceCulture);
            }
        }
        
        public static string QckCall {
            get {
                return ResourceManager.GetString("QckCall", resourceCulture);
            }
        }
        
        public static string QuedTimeout {
            get {
                return ResourceManager.GetString("QuedTimeout", resourceCulture);
            }
        }
        
        public static string QueryingBootApp {
            get {
                return ResourceManager.GetString("QueryingBootApp", resourceCulture);
            }
        }
        
        public static string QueryingBurnApp {
            get {
                return ResourceManager.GetString("QueryingBurnApp", resourceCulture);
            }
        }
        
        public static string QueuedTimeoutValidRange {
            get {
                return ResourceManager.GetString("QueuedTimeoutValidRange", resourceCulture);
            }
        }
        
        public static string R7A00036OrHigherFailed {
            get {
                return ResourceManager.GetString("R7A00036OrHigherFailed", resourceCulture);
            }
        }
        
        public static string RadDepnDisbl {
            get {
                return ResourceManager.GetString("RadDepnDisbl", resourceCulture);
            }
        }
        
        public static string RadFirmware {
            get {
                return ResourceManager.GetString("RadFirmware", resourceCulture);
            }
        }
        
        public static string Radio {
            get {
                return ResourceManager.GetString("Radio", resourceCulture);
            }
        }
        
        public static string RadioActivateUserProfileFailed {
            get {
                return ResourceManager.GetString("RadioActivateUserProfileFailed", resourceCulture);
            }
        }
        
        public static string RadioandAccessory {
            get {
                return ResourceManager.GetString("RadioandAccessory", resourceCulture);
            }
        }
        
        public static string RadioBusy {
            get {
                return ResourceManager.GetString("RadioBusy", resourceCulture);
            }
        }
        
        public static string RadioCode {
            get {
                return ResourceManager.GetString("RadioCode", resourceCulture);
            }
        }
        
        public static string RadioCodeEncryfirmwareRemoveMsg {
            get {
                return ResourceManager.GetString("RadioCodeEncryfirmwareRemoveMsg", resourceCulture);
            }
        }
        
        public static string RadioEventLog {
            get {
                return ResourceManager.GetString("RadioEventLog", resourceCulture);
            }
        }
        
        public static string RadioFirmSupTypeLbl {
            get {
                return ResourceManager.GetString("RadioFirmSupTypeLbl", resourceCulture);
            }
        }
        
        public static string RadiogetInfo {
            get {
                return ResourceManager.GetString("RadiogetInfo", resourceCulture);
            }
        }
        
        public static string RadioInhibitStateRead {
            get {
                return ResourceManager.GetString("RadioInhibitStateRead", resourceCulture);
            }
        }
        
        public static string RadioInUseFeatureData {
            get {
                return ResourceManager.GetString("RadioInUseFeatureData", resourceCulture);
            }
        }
        
        public static string RadioInUseReadFeatureData {
            get {
                return ResourceManager.GetString("RadioInUseReadFeatureData", resourceCulture);
            }
        }
        
        public static string RadioInUseSplashScreen {
            get {
                return ResourceManager.GetString("RadioInUseSplashScreen", resourceCulture);
            }
        }
        
        public static string RadioIPAddress {
            get {
                return ResourceManager.GetString("RadioIPAddress", resourceCulture);
            }
        }
        
        public static string RadioKmfIpUniqueInfo {
            get {
                return ResourceManager.GetString("RadioKmfIpUniqueInfo", resourceCulture);
            }
        }
        
        public static string RadioLEOT {
            get {
                return ResourceManager.GetString("RadioLEOT", resourceCulture);
            }
        }
        
        public static string RadioLogin {
            get {
                return ResourceManager.GetString("RadioLogin", resourceCulture);
            }
        }
        
        public static string RadioName {
            get {
                return ResourceManager.GetString("RadioName", resourceCulture);
            }
        }
        
        public static string RadioNoUSSelected {
            get {
                return ResourceManager.GetString("RadioNoUSSelected", resourceCulture);
            }
        }
        
        public static string RadioOperation {
            get {
                return ResourceManager.GetString("RadioOperation", resourceCulture);
            }
        }
        
        public static string RadioOperationsOnAudioFiles {
            get {
                return ResourceManager.GetString("RadioOperationsOnAudioFiles", resourceCulture);
            }
        }
        
        public static string RadioOperAudFilesExtractedVA {
            get {
                return ResourceManager.GetString("RadioOperAudFilesExtractedVA", resourceCulture);
            }
        }
        
        public static string RadioOperAudFilesPgmmedVA {
            get {
                return ResourceManager.GetString("RadioOperAudFilesPgmmedVA", resourceCulture);
            }
        }
        
        public static string RadioOperFailedVA {
            get {
                return ResourceManager.GetString("RadioOperFailedVA", resourceCulture);
            }
        }
        
        public static string RadioOperPgmmedVA {
            get {
                return ResourceManager.GetString("RadioOperPgmmedVA", resourceCulture);
            }
        }
        
        public static string RadioOperResultVA {
            get {
                return ResourceManager.GetString("RadioOperResultVA", resourceCulture);
            }
        }
        
        public static string RadioOperSavedVA {
            get {
                return ResourceManager.GetString("RadioOperSavedVA", resourceCulture);
            }
        }
        
        public static string RadioOT {
            get {
                return ResourceManager.GetString("RadioOT", resourceCulture);
            }
        }
        
        public static string RadioOverwritemsg {
            get {
                return ResourceManager.GetString("RadioOverwritemsg", resourceCulture);
            }
        }
        
        public static string RadioPersonalitiesHeader {
            get {
                return ResourceManager.GetString("RadioPersonalitiesHeader", resourceCulture);
            }
        }
        
        public static string RadioPersonalityReadAltered {
            get {
                return ResourceManager.GetString("RadioPersonalityReadAltered", resourceCulture);
            }
        }
        
        public static string RadioPersonalityWrittenAltered {
            get {
                return ResourceManager.GetString("RadioPersonalityWrittenAltered", resourceCulture);
            }
        }
        
        public static string RadioPgmFail {
            get {
                return ResourceManager.GetString("RadioPgmFail", resourceCulture);
            }
        }
        
        public static string RadioPPPslipStng {
            get {
                return ResourceManager.GetString("RadioPPPslipStng", resourceCulture);
            }
        }
        
        public static string RadioReActivateMsg {
            get {
                return ResourceManager.GetString("RadioReActivateMsg", resourceCulture);
            }
        }
        
        public static string RadioRemoved {
            get {
                return ResourceManager.GetString("RadioRemoved", resourceCulture);
            }
        }
        
        public static string RadioRemoveUserProfileFailed {
            get {
                return ResourceManager.GetString("RadioRemoveUserProfileFailed", resourceCulture);
            }
        }
        
        public static string RadioTemperature {
            get {
                return ResourceManager.GetString("RadioTemperature", resourceCulture);
            }
        }
        
        public static string RadioTextLinkHostLIDValidRange {
            get {
                return ResourceManager.GetString("RadioTextLinkHostLIDValidRange", resourceCulture);
            }
        }
        
        public static string RadioTextLinkMessages {
            get {
                return ResourceManager.GetString("RadioTextLinkMessages", resourceCulture);
            }
        }
        
        public static string RadioTextLinkMessagesOpt {
            get {
                return ResourceManager.GetString("RadioTextLinkMessagesOpt", resourceCulture);
            }
        }
        
        public static string RadioTextLinkPopMsg {
            get {
                return ResourceManager.GetString("RadioTextLinkPopMsg", resourceCulture);
            }
        }
        
        public static string RadioTextUDP {
            get {
                return ResourceManager.GetString("RadioTextUDP", resourceCulture);
            }
        }
        
        public static string RadioTxtLinkIPAddr {
            get {
                return ResourceManager.GetString("RadioTxtLinkIPAddr", resourceCulture);
            }
        }
        
        public static string RadioTxtLinkLID {
            get {
                return ResourceManager.GetString("RadioTxtLinkLID", resourceCulture);
            }
        }
        
        public static string RadioTxtLinkUDPPort {
            get {
                return ResourceManager.GetString("RadioTxtLinkUDPPort", resourceCulture);
            }
        }
        
        public static string RadioTxtLnk {
            get {
                return ResourceManager.GetString("RadioTxtLnk", resourceCulture);
            }
        }
        
        public static string RadioTxtLnkStng {
            get {
                return ResourceManager.GetString("RadioTxtLnkStng", resourceCulture);
            }
        }
        
        public static string RadioTypeExcluding200M {
            get {
                return ResourceManager.GetString("RadioTypeExcluding200M", resourceCulture);
            }
        }
        
        public static string RadioUnitMonitor {
            get {
                return ResourceManager.GetString("RadioUnitMonitor", resourceCulture);
            }
        }
        
        public static string RadioUPOverwritemsg {
            get {
                return ResourceManager.GetString("RadioUPOverwritemsg", resourceCulture);
            }
        }
        
        public static string RadioUPReActivateMsg {
            get {
                return ResourceManager.GetString("RadioUPReActivateMsg", resourceCulture);
            }
        }
        
        public static string RadioUserProfileReadAltered {
            get {
                return ResourceManager.GetString("RadioUserProfileReadAltered", resourceCulture);
            }
        }
        
        public static string RadOpInprogress {
            get {
                return ResourceManager.GetString("RadOpInprogress", resourceCulture);
            }
        }
        
        public static string RadSet {
            get {
                return ResourceManager.GetString("RadSet", resourceCulture);
            }
        }
        
        public static string RadType {
            get {
                return ResourceManager.GetString("RadType", resourceCulture);
            }
        }
        
        public static string Rampwrap {
            get {
                return ResourceManager.GetString("Rampwrap", resourceCulture);
            }
        }
        
        public static string RangeTxt {
            get {
                return ResourceManager.GetString("RangeTxt", resourceCulture);
            }
        }
        
        public static string RBT {
            get {
                return ResourceManager.GetString("RBT", resourceCulture);
            }
        }
        
        public static string RCCG {
            get {
                return ResourceManager.GetString("RCCG", resourceCulture);
            }
        }
        
        public static string rdBtnDynamicProScan {
            get {
                return ResourceManager.GetString("rdBtnDynamicProScan", resourceCulture);
            }
        }
        
        public static string rdBtnEnhancedCC {
            get {
                return ResourceManager.GetString("rdBtnEnhancedCC", resourceCulture);
            }
        }
        
        public static string rdBtnFixedProScan {
            get {
                return ResourceManager.GetString("rdBtnFixedProScan", resourceCulture);
            }
        }
        
        public static string ReactivatePersonality {
            get {
                return ResourceManager.GetString("ReactivatePersonality", resourceCulture);
            }
        }
        
        public static string ReActivateUP {
            get {
                return ResourceManager.GetString("ReActivateUP", resourceCulture);
            }
        }
        
        public static string Read {
            get {
                return ResourceManager.GetString("Read", resourceCulture);
            }
        }
        
        public static string ReadBatteryDataFailed {
            get {
                return ResourceManager.GetString("ReadBatteryDataFailed", resourceCulture);
            }
        }
        
        public static string ReadCOMPortInfoFailed {
            get {
                return ResourceManager.GetString("ReadCOMPortInfoFailed", resourceCulture);
            }
        }
        
        public static string ReadEventLogFail {
            get {
                return ResourceManager.GetString("ReadEventLogFail", resourceCulture);
            }
        }
        
        public static string ReadEventLogSuccess {
            get {
                return ResourceManager.GetString("ReadEventLogSuccess", resourceCulture);
            }
        }
        
        public static string ReadFailureGenericMessage {
            get {
                return ResourceManager.GetString("ReadFailureGenericMessage", resourceCulture);
            }
        }
        
        public static string ReadFeatureFileFail {
            get {
                return ResourceManager.GetString("ReadFeatureFileFail", resourceCulture);
            }
        }
        
        public static string ReadFeatureOverwriteMsg {
            get {
                return ResourceManager.GetString("ReadFeatureOverwriteMsg", resourceCulture);
            }
        }
        
        public static string ReadFeatureSuccess {
            get {
                return ResourceManager.GetString("ReadFeatureSuccess", resourceCulture);
            }
        }
        
        public static string ReadFrmRad {
            get {
                return ResourceManager.GetString("ReadFrmRad", resourceCulture);
            }
        }
        
        public static string ReadGlbDataFailed {
            get {
                return ResourceManager.GetString("ReadGlbDataFailed", resourceCulture);
            }
        }
        
        public static string ReadHeader {
            get {
                return ResourceManager.GetString("ReadHeader", resourceCulture);
            }
        }
        
        public static string ReadInProgressMsg {
            get {
                return ResourceManager.GetString("ReadInProgressMsg", resourceCulture);
            }
        }
        
        public static string ReadNotSupported {
            get {
                return ResourceManager.GetString("ReadNotSupported", resourceCulture);
            }
        }
        
        public static string ReadNotSupportedForCH {
            get {
                return ResourceManager.GetString("ReadNotSupportedForCH", resourceCulture);
            }
        }
        
        public static string ReadOpenedPersMaxLimitMsg {
            get {
                return ResourceManager.GetString("ReadOpenedPersMaxLimitMsg", resourceCulture);
            }
        }
        
        public static string ReadOpInProgress {
            get {
                return ResourceManager.GetString("ReadOpInProgress", resourceCulture);
            }
        }
        
        public static string ReadPersFail {
            get {
                return ResourceManager.GetString("ReadPersFail", resourceCulture);
            }
        }
        
        public static string ReadPersFromRadio {
            get {
                return ResourceManager.GetString("ReadPersFromRadio", resourceCulture);
            }
        }
        
        public static string ReadPersonality {
            get {
                return ResourceManager.GetString("ReadPersonality", resourceCulture);
            }
        }
        
        public static string ReadPersonalityRemoveConfirm {
            get {
                return ResourceManager.GetString("ReadPersonalityRemoveConfirm", resourceCulture);
            }
        }
        
        public static string ReadPersonalityRemoveConfirm_CH100 {
            get {
                return ResourceManager.GetString("ReadPersonalityRemoveConfirm_CH100", resourceCulture);
            }
        }
        
        public static string ReadPersSuccess {
            get {
                return ResourceManager.GetString("ReadPersSuccess", resourceCulture);
            }
        }
        
        public static string ReadRadio {
            get {
                return ResourceManager.GetString("ReadRadio", resourceCulture);
            }
        }
        
        public static string ReadRadioInfo {
            get {
                return ResourceManager.GetString("ReadRadioInfo", resourceCulture);
            }
        }
        
        public static string Reads {
            get {
                return ResourceManager.GetString("Reads", resourceCulture);
            }
        }
        
        public static string ReadSelected {
            get {
                return ResourceManager.GetString("ReadSelected", resourceCulture);
            }
        }
        
        public static string ReadTypeABDataFailed {
            get {
                return ResourceManager.GetString("ReadTypeABDataFailed", resourceCulture);
            }
        }
        
        public static string ReadUP {
            get {
                return ResourceManager.GetString("ReadUP", resourceCulture);
            }
        }
        
        public static string ReadVersion {
            get {
                return ResourceManager.GetString("ReadVersion", resourceCulture);
            }
        }
        
        public static string ReadVersionCOM {
            get {
                return ResourceManager.GetString("ReadVersionCOM", resourceCulture);
            }
        }
        
        public static string ReadVersionInfoException {
            get {
                return ResourceManager.GetString("ReadVersionInfoException", resourceCulture);
            }
        }
        
        public static string ReadVersionInfoFailed {
            get {
                return ResourceManager.GetString("ReadVersionInfoFailed", resourceCulture);
            }
        }
        
        public static string ReadVersionInfoSuccess {
            get {
                return ResourceManager.GetString("ReadVersionInfoSuccess", resourceCulture);
            }
        }
        
        public static string ReadVersionRadioResponseText {
            get {
                return ResourceManager.GetString("ReadVersionRadioResponseText", resourceCulture);
            }
        }
        
        public static string ReadVersions {
            get {
                return ResourceManager.GetString("ReadVersions", resourceCulture);
            }
        }
        
        public static string ReadVersionSerialPort {
            get {
                return ResourceManager.GetString("ReadVersionSerialPort", resourceCulture);
            }
        }
        
        public static string RecAdrs {
            get {
                return ResourceManager.GetString("RecAdrs", resourceCulture);
            }
        }
        
        public static string RecChaGuard {
            get {
                return ResourceManager.GetString("RecChaGuard", resourceCulture);
            }
        }
        
        public static string RecCode {
            get {
                return ResourceManager.GetString("RecCode", resourceCulture);
            }
        }
        
        public static string receive {
            get {
                return ResourceManager.GetString("receive", resourceCulture);
            }
        }
        
        public static string ReceivedAudio {
            get {
                return ResourceManager.GetString("ReceivedAudio", resourceCulture);
            }
        }
        
        public static string ReceiveDefNAC {
            get {
                return ResourceManager.GetString("ReceiveDefNAC", resourceCulture);
            }
        }
        
        public static string RecentPers {
            get {
                return ResourceManager.GetString("RecentPers", resourceCulture);
            }
        }
        
        public static string RecentUserProfile {
            get {
                return ResourceManager.GetString("RecentUserProfile", resourceCulture);
            }
        }
        
        public static string RecentVA {
            get {
                return ResourceManager.GetString("RecentVA", resourceCulture);
            }
        }
        
        public static string RecevFreq {
            get {
                return ResourceManager.GetString("RecevFreq", resourceCulture);
            }
        }
        
        public static string RecevFreqMhz {
            get {
                return ResourceManager.GetString("RecevFreqMhz", resourceCulture);
            }
        }
        
        public static string RefDelMakeLocalMsg {
            get {
                return ResourceManager.GetString("RefDelMakeLocalMsg", resourceCulture);
            }
        }
        
        public static string RefDelMakeLocalSiteMsg {
            get {
                return ResourceManager.GetString("RefDelMakeLocalSiteMsg", resourceCulture);
            }
        }
        
        public static string RefDelMsg {
            get {
                return ResourceManager.GetString("RefDelMsg", resourceCulture);
            }
        }
        
        public static string RefProScAdjList {
            get {
                return ResourceManager.GetString("RefProScAdjList", resourceCulture);
            }
        }
        
        public static string RefreshConnection {
            get {
                return ResourceManager.GetString("RefreshConnection", resourceCulture);
            }
        }
        
        public static string Refreshports {
            get {
                return ResourceManager.GetString("Refreshports", resourceCulture);
            }
        }
        
        public static string RemAud {
            get {
                return ResourceManager.GetString("RemAud", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        public static string RemoveAudio {
            get {
                return ResourceManager.GetString("RemoveAudio", resourceCulture);
            }
        }
        
        public static string RemoveAudioFailure {
            get {
                return ResourceManager.GetString("RemoveAudioFailure", resourceCulture);
            }
        }
        
        public static string Removed {
            get {
                return ResourceManager.GetString("Removed", resourceCulture);
            }
        }
        
        public static string RemoveFileRadioResponseText {
            get {
                return ResourceManager.GetString("RemoveFileRadioResponseText", resourceCulture);
            }
        }
        
        public static string RemoveFileWiFiException {
            get {
                return ResourceManager.GetString("RemoveFileWiFiException", resourceCulture);
            }
        }
        
        public static string RemoveFileWiFiFailure {
            get {
                return ResourceManager.GetString("RemoveFileWiFiFailure", resourceCulture);
            }
        }
        
        public static string RemoveFileWiFiSuccess {
            get {
                return ResourceManager.GetString("RemoveFileWiFiSuccess", resourceCulture);
            }
        }
        
        public static string RemovePersonality {
            get {
                return ResourceManager.GetString("RemovePersonality", resourceCulture);
            }
        }
        
        public static string RemovePersonalityFailed {
            get {
                return ResourceManager.GetString("RemovePersonalityFailed", resourceCulture);
            }
        }
        
        public static string RemoveRead {
            get {
                return ResourceManager.GetString("RemoveRead", resourceCulture);
            }
        }
        
        public static string RemoveSuccessRadioResponseText {
            get {
                return ResourceManager.GetString("RemoveSuccessRadioResponseText", resourceCulture);
            }
        }
        
        public static string RemoveType99MonitorKey {
            get {
                return ResourceManager.GetString("RemoveType99MonitorKey", resourceCulture);
            }
        }
        
        public static string RemoveUP {
            get {
                return ResourceManager.GetString("RemoveUP", resourceCulture);
            }
        }
        
        public static string RemoveUPAlter {
            get {
                return ResourceManager.GetString("RemoveUPAlter", resourceCulture);
            }
        }
        
        public static string RemoveUserProfileFailed {
            get {
                return ResourceManager.GetString("RemoveUserProfileFailed", resourceCulture);
            }
        }
        
        public static string RemoveUserProfiles {
            get {
                return ResourceManager.GetString("RemoveUserProfiles", resourceCulture);
            }
        }
        
        public static string RemoveUserProfileSuccess {
            get {
                return ResourceManager.GetString("RemoveUserProfileSuccess", resourceCulture);
            }
        }
        
        public static string RemovingRadioResponseText {
            get {
                return ResourceManager.GetString("RemovingRadioResponseText", resourceCulture);
            }
        }
        
        public static string RepATone {
            get {
                return ResourceManager.GetString("RepATone", resourceCulture);
            }
        }
        
        public static string RepeatEmerIndefinitely {
            get {
                return ResourceManager.GetString("RepeatEmerIndefinitely", resourceCulture);
            }
        }
        
        public static string Repeater_RX {
            get {
                return ResourceManager.GetString("Repeater_RX", resourceCulture);
            }
        }
        
        public static string Repeater_TX {
            get {
                return ResourceManager.GetString("Repeater_TX", resourceCulture);
            }
        }
        
        public static string RepeaterVolume {
            get {
                return ResourceManager.GetString("RepeaterVolume", resourceCulture);
            }
        }
        
        public static string Replace {
            get {
                return ResourceManager.GetString("Replace", resourceCulture);
            }
        }
        
        public static string Reply {
            get {
                return ResourceManager.GetString("Reply", resourceCulture);
            }
        }
        
        public static string ReplyExpected {
            get {
                return ResourceManager.GetString("ReplyExpected", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        public static string ResetPgmModeFailure {
            get {
                return ResourceManager.GetString("ResetPgmModeFailure", resourceCulture);
            }
        }
        
        public static string ResetSysChange {
            get {
                return ResourceManager.GetString("ResetSysChange", resourceCulture);
            }
        }
        
        public static string ResetToDef {
            get {
                return ResourceManager.GetString("ResetToDef", resourceCulture);
            }
        }
        
        public static string RestartTimeronPTT {
            get {
                return ResourceManager.GetString("RestartTimeronPTT", resourceCulture);
            }
        }
        
        public static string Restricted {
            get {
                return ResourceManager.GetString("Restricted", resourceCulture);
            }
        }
        
        public static string RetrieveAudioFiles {
            get {
                return ResourceManager.GetString("RetrieveAudioFiles", resourceCulture);
            }
        }
        
        public static string RetrieveRadioResponseText {
            get {
                return ResourceManager.GetString("RetrieveRadioResponseText", resourceCulture);
            }
        }
        
        public static string RetrievingActiveUPRadioResponseText {
            get {
                return ResourceManager.GetString("RetrievingActiveUPRadioResponseText", resourceCulture);
            }
        }
    }
}
