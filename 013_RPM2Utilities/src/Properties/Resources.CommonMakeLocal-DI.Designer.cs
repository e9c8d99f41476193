namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string CommonMakeLocal {
            get {
                return ResourceManager.GetString("CommonMakeLocal", resourceCulture);
            }
        }
        
        public static string CommonUseGlobal {
            get {
                return ResourceManager.GetString("CommonUseGlobal", resourceCulture);
            }
        }
        
        public static string ComnHelp {
            get {
                return ResourceManager.GetString("ComnHelp", resourceCulture);
            }
        }
        
        public static string ComPgmNotComplete {
            get {
                return ResourceManager.GetString("ComPgmNotComplete", resourceCulture);
            }
        }
        
        public static string COMPortBusy {
            get {
                return ResourceManager.GetString("COMPortBusy", resourceCulture);
            }
        }
        
        public static string COMPortConnected {
            get {
                return ResourceManager.GetString("COMPortConnected", resourceCulture);
            }
        }
        
        public static string COMPortDisconnected {
            get {
                return ResourceManager.GetString("COMPortDisconnected", resourceCulture);
            }
        }
        
        public static string COMRadioCommunicationError {
            get {
                return ResourceManager.GetString("COMRadioCommunicationError", resourceCulture);
            }
        }
        
        public static string COMReadWriteFailed {
            get {
                return ResourceManager.GetString("COMReadWriteFailed", resourceCulture);
            }
        }
        
        public static string Con1 {
            get {
                return ResourceManager.GetString("Con1", resourceCulture);
            }
        }
        
        public static string Con2 {
            get {
                return ResourceManager.GetString("Con2", resourceCulture);
            }
        }
        
        public static string Con3 {
            get {
                return ResourceManager.GetString("Con3", resourceCulture);
            }
        }
        
        public static string ConChaLimit {
            get {
                return ResourceManager.GetString("ConChaLimit", resourceCulture);
            }
        }
        
        public static string Config {
            get {
                return ResourceManager.GetString("Config", resourceCulture);
            }
        }
        
        public static string ConfigAlertTones {
            get {
                return ResourceManager.GetString("ConfigAlertTones", resourceCulture);
            }
        }
        
        public static string ConfigurationFileDeleteError {
            get {
                return ResourceManager.GetString("ConfigurationFileDeleteError", resourceCulture);
            }
        }
        
        public static string ConfirmedUnmuteDelay {
            get {
                return ResourceManager.GetString("ConfirmedUnmuteDelay", resourceCulture);
            }
        }
        
        public static string ConnectingRadioResponseText {
            get {
                return ResourceManager.GetString("ConnectingRadioResponseText", resourceCulture);
            }
        }
        
        public static string Connection {
            get {
                return ResourceManager.GetString("Connection", resourceCulture);
            }
        }
        
        public static string ConnectionsColon {
            get {
                return ResourceManager.GetString("ConnectionsColon", resourceCulture);
            }
        }
        
        public static string ConSet {
            get {
                return ResourceManager.GetString("ConSet", resourceCulture);
            }
        }
        
        public static string ConSetOp {
            get {
                return ResourceManager.GetString("ConSetOp", resourceCulture);
            }
        }
        
        public static string ConSysNotInc {
            get {
                return ResourceManager.GetString("ConSysNotInc", resourceCulture);
            }
        }
        
        public static string contentBacklightEnabled {
            get {
                return ResourceManager.GetString("contentBacklightEnabled", resourceCulture);
            }
        }
        
        public static string contentChanGroupKnobEnabled {
            get {
                return ResourceManager.GetString("contentChanGroupKnobEnabled", resourceCulture);
            }
        }
        
        public static string contentIndividualCallMinimumRingVolume {
            get {
                return ResourceManager.GetString("contentIndividualCallMinimumRingVolume", resourceCulture);
            }
        }
        
        public static string contentLCDEnabled {
            get {
                return ResourceManager.GetString("contentLCDEnabled", resourceCulture);
            }
        }
        
        public static string contentLEDEnabled {
            get {
                return ResourceManager.GetString("contentLEDEnabled", resourceCulture);
            }
        }
        
        public static string contentMaximumAlertTone {
            get {
                return ResourceManager.GetString("contentMaximumAlertTone", resourceCulture);
            }
        }
        
        public static string contentMinimumAlertTone {
            get {
                return ResourceManager.GetString("contentMinimumAlertTone", resourceCulture);
            }
        }
        
        public static string contentMobileMainAudioPathEnabled {
            get {
                return ResourceManager.GetString("contentMobileMainAudioPathEnabled", resourceCulture);
            }
        }
        
        public static string contentP1ScanAlertTone {
            get {
                return ResourceManager.GetString("contentP1ScanAlertTone", resourceCulture);
            }
        }
        
        public static string contentPersistenceEnabled {
            get {
                return ResourceManager.GetString("contentPersistenceEnabled", resourceCulture);
            }
        }
        
        public static string contentReadyToTalkTone {
            get {
                return ResourceManager.GetString("contentReadyToTalkTone", resourceCulture);
            }
        }
        
        public static string contentReceiveAlertTone {
            get {
                return ResourceManager.GetString("contentReceiveAlertTone", resourceCulture);
            }
        }
        
        public static string contentSideAlertTonesEnabled {
            get {
                return ResourceManager.GetString("contentSideAlertTonesEnabled", resourceCulture);
            }
        }
        
        public static string contentTopDisplayEnabled {
            get {
                return ResourceManager.GetString("contentTopDisplayEnabled", resourceCulture);
            }
        }
        
        public static string contentTopDisplayMinBrightness {
            get {
                return ResourceManager.GetString("contentTopDisplayMinBrightness", resourceCulture);
            }
        }
        
        public static string contentVoiceAnnunciationEnabled {
            get {
                return ResourceManager.GetString("contentVoiceAnnunciationEnabled", resourceCulture);
            }
        }
        
        public static string Contrast {
            get {
                return ResourceManager.GetString("Contrast", resourceCulture);
            }
        }
        
        public static string ControlChannelModulationFDMAToolTip {
            get {
                return ResourceManager.GetString("ControlChannelModulationFDMAToolTip", resourceCulture);
            }
        }
        
        public static string ControlChannelModulations {
            get {
                return ResourceManager.GetString("ControlChannelModulations", resourceCulture);
            }
        }
        
        public static string ControlChannelModulationToolTip {
            get {
                return ResourceManager.GetString("ControlChannelModulationToolTip", resourceCulture);
            }
        }
        
        public static string ControlHeadPortconfig {
            get {
                return ResourceManager.GetString("ControlHeadPortconfig", resourceCulture);
            }
        }
        
        public static string ControlUnitKeypadOptions {
            get {
                return ResourceManager.GetString("ControlUnitKeypadOptions", resourceCulture);
            }
        }
        
        public static string ConTX {
            get {
                return ResourceManager.GetString("ConTX", resourceCulture);
            }
        }
        
        public static string Conv {
            get {
                return ResourceManager.GetString("Conv", resourceCulture);
            }
        }
        
        public static string ConvEDACSEmer {
            get {
                return ResourceManager.GetString("ConvEDACSEmer", resourceCulture);
            }
        }
        
        public static string ConvEDACSEmerChanOpt {
            get {
                return ResourceManager.GetString("ConvEDACSEmerChanOpt", resourceCulture);
            }
        }
        
        public static string ConvEDACSEmerHeader {
            get {
                return ResourceManager.GetString("ConvEDACSEmerHeader", resourceCulture);
            }
        }
        
        public static string ConvEmergencyChanelGStarSelectToolTipnfo {
            get {
                return ResourceManager.GetString("ConvEmergencyChanelGStarSelectToolTipnfo", resourceCulture);
            }
        }
        
        public static string ConvEmergencyHeader {
            get {
                return ResourceManager.GetString("ConvEmergencyHeader", resourceCulture);
            }
        }
        
        public static string ConvEmergencySystemGStarSelectToolTipnfo {
            get {
                return ResourceManager.GetString("ConvEmergencySystemGStarSelectToolTipnfo", resourceCulture);
            }
        }
        
        public static string ConvEmerHomeChanOpt {
            get {
                return ResourceManager.GetString("ConvEmerHomeChanOpt", resourceCulture);
            }
        }
        
        public static string ConvEmerHomeChanOptions {
            get {
                return ResourceManager.GetString("ConvEmerHomeChanOptions", resourceCulture);
            }
        }
        
        public static string ConvEmerHomeSys {
            get {
                return ResourceManager.GetString("ConvEmerHomeSys", resourceCulture);
            }
        }
        
        public static string ConvEmerHomeSysInfoInGrpSet {
            get {
                return ResourceManager.GetString("ConvEmerHomeSysInfoInGrpSet", resourceCulture);
            }
        }
        
        public static string ConvEmerSysAndChanlErrWithEmerGStarProgram {
            get {
                return ResourceManager.GetString("ConvEmerSysAndChanlErrWithEmerGStarProgram", resourceCulture);
            }
        }
        
        public static string ConventionalEmergencyChannelToolTipInfo {
            get {
                return ResourceManager.GetString("ConventionalEmergencyChannelToolTipInfo", resourceCulture);
            }
        }
        
        public static string ConventionalEmergencySystemToolTipInfo {
            get {
                return ResourceManager.GetString("ConventionalEmergencySystemToolTipInfo", resourceCulture);
            }
        }
        
        public static string ConventionalFallbackFrequencySet {
            get {
                return ResourceManager.GetString("ConventionalFallbackFrequencySet", resourceCulture);
            }
        }
        
        public static string ConventionalMenu {
            get {
                return ResourceManager.GetString("ConventionalMenu", resourceCulture);
            }
        }
        
        public static string ConventionalScanOptionsHeader {
            get {
                return ResourceManager.GetString("ConventionalScanOptionsHeader", resourceCulture);
            }
        }
        
        public static string ConventionalSig {
            get {
                return ResourceManager.GetString("ConventionalSig", resourceCulture);
            }
        }
        
        public static string ConvFallbackbyChannel {
            get {
                return ResourceManager.GetString("ConvFallbackbyChannel", resourceCulture);
            }
        }
        
        public static string ConvFreqSet {
            get {
                return ResourceManager.GetString("ConvFreqSet", resourceCulture);
            }
        }
        
        public static string ConvFrequencyDetailedPageViewModel {
            get {
                return ResourceManager.GetString("ConvFrequencyDetailedPageViewModel", resourceCulture);
            }
        }
        
        public static string ConvFrqSet {
            get {
                return ResourceManager.GetString("ConvFrqSet", resourceCulture);
            }
        }
        
        public static string ConvMDCIdErrorMessage {
            get {
                return ResourceManager.GetString("ConvMDCIdErrorMessage", resourceCulture);
            }
        }
        
        public static string ConvMenuErr {
            get {
                return ResourceManager.GetString("ConvMenuErr", resourceCulture);
            }
        }
        
        public static string ConvnSys {
            get {
                return ResourceManager.GetString("ConvnSys", resourceCulture);
            }
        }
        
        public static string ConvOnlySystemInfoMsg {
            get {
                return ResourceManager.GetString("ConvOnlySystemInfoMsg", resourceCulture);
            }
        }
        
        public static string ConvPriHelpDocName {
            get {
                return ResourceManager.GetString("ConvPriHelpDocName", resourceCulture);
            }
        }
        
        public static string ConvPriority {
            get {
                return ResourceManager.GetString("ConvPriority", resourceCulture);
            }
        }
        
        public static string ConvPriorityChannel {
            get {
                return ResourceManager.GetString("ConvPriorityChannel", resourceCulture);
            }
        }
        
        public static string ConvPriorityChannelErrMess {
            get {
                return ResourceManager.GetString("ConvPriorityChannelErrMess", resourceCulture);
            }
        }
        
        public static string Convprioritycustomcheck {
            get {
                return ResourceManager.GetString("Convprioritycustomcheck", resourceCulture);
            }
        }
        
        public static string ConvPrioritySystemErrMess {
            get {
                return ResourceManager.GetString("ConvPrioritySystemErrMess", resourceCulture);
            }
        }
        
        public static string ConvPriorityTX {
            get {
                return ResourceManager.GetString("ConvPriorityTX", resourceCulture);
            }
        }
        
        public static string ConvPriScanWithCG {
            get {
                return ResourceManager.GetString("ConvPriScanWithCG", resourceCulture);
            }
        }
        
        public static string ConvSetSysErr {
            get {
                return ResourceManager.GetString("ConvSetSysErr", resourceCulture);
            }
        }
        
        public static string ConvSig {
            get {
                return ResourceManager.GetString("ConvSig", resourceCulture);
            }
        }
        
        public static string ConvSystemDetailView {
            get {
                return ResourceManager.GetString("ConvSystemDetailView", resourceCulture);
            }
        }
        
        public static string ConvSystems {
            get {
                return ResourceManager.GetString("ConvSystems", resourceCulture);
            }
        }
        
        public static string ConvSystemsDataErrMsg {
            get {
                return ResourceManager.GetString("ConvSystemsDataErrMsg", resourceCulture);
            }
        }
        
        public static string ConvSystemsErrMsg {
            get {
                return ResourceManager.GetString("ConvSystemsErrMsg", resourceCulture);
            }
        }
        
        public static string ConvTrunkUnitIDError {
            get {
                return ResourceManager.GetString("ConvTrunkUnitIDError", resourceCulture);
            }
        }
        
        public static string ConvUnitIDError {
            get {
                return ResourceManager.GetString("ConvUnitIDError", resourceCulture);
            }
        }
        
        public static string CopyGlobalAliasList {
            get {
                return ResourceManager.GetString("CopyGlobalAliasList", resourceCulture);
            }
        }
        
        public static string CopyGlobalP25WANList {
            get {
                return ResourceManager.GetString("CopyGlobalP25WANList", resourceCulture);
            }
        }
        
        public static string CouldNotInitializeCOMRadio {
            get {
                return ResourceManager.GetString("CouldNotInitializeCOMRadio", resourceCulture);
            }
        }
        
        public static string CovertRemoveValidation {
            get {
                return ResourceManager.GetString("CovertRemoveValidation", resourceCulture);
            }
        }
        
        public static string CovertWriteValidation {
            get {
                return ResourceManager.GetString("CovertWriteValidation", resourceCulture);
            }
        }
        
        public static string CpytisTo {
            get {
                return ResourceManager.GetString("CpytisTo", resourceCulture);
            }
        }
        
        public static string Cre {
            get {
                return ResourceManager.GetString("Cre", resourceCulture);
            }
        }
        
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        public static string CreatEData {
            get {
                return ResourceManager.GetString("CreatEData", resourceCulture);
            }
        }
        
        public static string CreatedDate {
            get {
                return ResourceManager.GetString("CreatedDate", resourceCulture);
            }
        }
        
        public static string CreateList {
            get {
                return ResourceManager.GetString("CreateList", resourceCulture);
            }
        }
        
        public static string CreateLocalSiteList {
            get {
                return ResourceManager.GetString("CreateLocalSiteList", resourceCulture);
            }
        }
        
        public static string CreateLocalUserAliasList {
            get {
                return ResourceManager.GetString("CreateLocalUserAliasList", resourceCulture);
            }
        }
        
        public static string CreateP25WAN {
            get {
                return ResourceManager.GetString("CreateP25WAN", resourceCulture);
            }
        }
        
        public static string CreateP25WANList {
            get {
                return ResourceManager.GetString("CreateP25WANList", resourceCulture);
            }
        }
        
        public static string CretSet {
            get {
                return ResourceManager.GetString("CretSet", resourceCulture);
            }
        }
        
        public static string Critical {
            get {
                return ResourceManager.GetString("Critical", resourceCulture);
            }
        }
        
        public static string CriticalErrMsg {
            get {
                return ResourceManager.GetString("CriticalErrMsg", resourceCulture);
            }
        }
        
        public static string CS {
            get {
                return ResourceManager.GetString("CS", resourceCulture);
            }
        }
        
        public static string CScanOptions {
            get {
                return ResourceManager.GetString("CScanOptions", resourceCulture);
            }
        }
        
        public static string CSSEnabled {
            get {
                return ResourceManager.GetString("CSSEnabled", resourceCulture);
            }
        }
        
        public static string CssMode {
            get {
                return ResourceManager.GetString("CssMode", resourceCulture);
            }
        }
        
        public static string CSV {
            get {
                return ResourceManager.GetString("CSV", resourceCulture);
            }
        }
        
        public static string CTFSetsGridView {
            get {
                return ResourceManager.GetString("CTFSetsGridView", resourceCulture);
            }
        }
        
        public static string CueData {
            get {
                return ResourceManager.GetString("CueData", resourceCulture);
            }
        }
        
        public static string CueDataHelpMsg {
            get {
                return ResourceManager.GetString("CueDataHelpMsg", resourceCulture);
            }
        }
        
        public static string CUEDataValidation {
            get {
                return ResourceManager.GetString("CUEDataValidation", resourceCulture);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString("Current", resourceCulture);
            }
        }
        
        public static string CustomChannelErrMsg1 {
            get {
                return ResourceManager.GetString("CustomChannelErrMsg1", resourceCulture);
            }
        }
        
        public static string CustomChannelErrMsg2 {
            get {
                return ResourceManager.GetString("CustomChannelErrMsg2", resourceCulture);
            }
        }
        
        public static string CustomChannelPriErr1 {
            get {
                return ResourceManager.GetString("CustomChannelPriErr1", resourceCulture);
            }
        }
        
        public static string CustomChannelPriErr2 {
            get {
                return ResourceManager.GetString("CustomChannelPriErr2", resourceCulture);
            }
        }
        
        public static string CustomProgrammableMenu {
            get {
                return ResourceManager.GetString("CustomProgrammableMenu", resourceCulture);
            }
        }
        
        public static string CustomScanErrMsg {
            get {
                return ResourceManager.GetString("CustomScanErrMsg", resourceCulture);
            }
        }
        
        public static string CustomScanGridView {
            get {
                return ResourceManager.GetString("CustomScanGridView", resourceCulture);
            }
        }
        
        public static string CustomScanIDsErr {
            get {
                return ResourceManager.GetString("CustomScanIDsErr", resourceCulture);
            }
        }
        
        public static string CustomScanList {
            get {
                return ResourceManager.GetString("CustomScanList", resourceCulture);
            }
        }
        
        public static string CustomScanOptions {
            get {
                return ResourceManager.GetString("CustomScanOptions", resourceCulture);
            }
        }
        
        public static string CustomSystemErrMsg1 {
            get {
                return ResourceManager.GetString("CustomSystemErrMsg1", resourceCulture);
            }
        }
        
        public static string CustomSystemErrMsg2 {
            get {
                return ResourceManager.GetString("CustomSystemErrMsg2", resourceCulture);
            }
        }
        
        public static string CwMaxErrMsg {
            get {
                return ResourceManager.GetString("CwMaxErrMsg", resourceCulture);
            }
        }
        
        public static string CwMinErrMsg {
            get {
                return ResourceManager.GetString("CwMinErrMsg", resourceCulture);
            }
        }
        
        public static string DashCamEmergencyTrigger {
            get {
                return ResourceManager.GetString("DashCamEmergencyTrigger", resourceCulture);
            }
        }
        
        public static string DashCamTrigger {
            get {
                return ResourceManager.GetString("DashCamTrigger", resourceCulture);
            }
        }
        
        public static string DashCamXLMobile {
            get {
                return ResourceManager.GetString("DashCamXLMobile", resourceCulture);
            }
        }
        
        public static string Dat {
            get {
                return ResourceManager.GetString("Dat", resourceCulture);
            }
        }
        
        public static string DATA {
            get {
                return ResourceManager.GetString("DATA", resourceCulture);
            }
        }
        
        public static string DataApp {
            get {
                return ResourceManager.GetString("DataApp", resourceCulture);
            }
        }
        
        public static string DataCCT {
            get {
                return ResourceManager.GetString("DataCCT", resourceCulture);
            }
        }
        
        public static string DataCCTErrorToolTip {
            get {
                return ResourceManager.GetString("DataCCTErrorToolTip", resourceCulture);
            }
        }
        
        public static string dataccttooltip {
            get {
                return ResourceManager.GetString("dataccttooltip", resourceCulture);
            }
        }
        
        public static string DataConflict {
            get {
                return ResourceManager.GetString("DataConflict", resourceCulture);
            }
        }
        
        public static string DatagridDrop {
            get {
                return ResourceManager.GetString("DatagridDrop", resourceCulture);
            }
        }
        
        public static string DataIncompleteError {
            get {
                return ResourceManager.GetString("DataIncompleteError", resourceCulture);
            }
        }
        
        public static string DataInhibit {
            get {
                return ResourceManager.GetString("DataInhibit", resourceCulture);
            }
        }
        
        public static string DataInterfaces {
            get {
                return ResourceManager.GetString("DataInterfaces", resourceCulture);
            }
        }
        
        public static string DataIntersetting {
            get {
                return ResourceManager.GetString("DataIntersetting", resourceCulture);
            }
        }
        
        public static string DataLockoutValidRange {
            get {
                return ResourceManager.GetString("DataLockoutValidRange", resourceCulture);
            }
        }
        
        public static string Dataonly {
            get {
                return ResourceManager.GetString("Dataonly", resourceCulture);
            }
        }
        
        public static string DataOptions {
            get {
                return ResourceManager.GetString("DataOptions", resourceCulture);
            }
        }
        
        public static string DataOptionsRail {
            get {
                return ResourceManager.GetString("DataOptionsRail", resourceCulture);
            }
        }
        
        public static string DataRegType {
            get {
                return ResourceManager.GetString("DataRegType", resourceCulture);
            }
        }
        
        public static string DataResponseTimeout {
            get {
                return ResourceManager.GetString("DataResponseTimeout", resourceCulture);
            }
        }
        
        public static string DataResponseValidRange {
            get {
                return ResourceManager.GetString("DataResponseValidRange", resourceCulture);
            }
        }
        
        public static string DataTransport {
            get {
                return ResourceManager.GetString("DataTransport", resourceCulture);
            }
        }
        
        public static string DataTxRxIndication {
            get {
                return ResourceManager.GetString("DataTxRxIndication", resourceCulture);
            }
        }
        
        public static string Datum {
            get {
                return ResourceManager.GetString("Datum", resourceCulture);
            }
        }
        
        public static string DaytonaEnabled {
            get {
                return ResourceManager.GetString("DaytonaEnabled", resourceCulture);
            }
        }
        
        public static string DaytonaRadioEnabledTooltip {
            get {
                return ResourceManager.GetString("DaytonaRadioEnabledTooltip", resourceCulture);
            }
        }
        
        public static string DCSEnable {
            get {
                return ResourceManager.GetString("DCSEnable", resourceCulture);
            }
        }
        
        public static string DCSToolTip {
            get {
                return ResourceManager.GetString("DCSToolTip", resourceCulture);
            }
        }
        
        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }
        
        public static string DeactivateUP {
            get {
                return ResourceManager.GetString("DeactivateUP", resourceCulture);
            }
        }
        
        public static string DeactivateUserProfile {
            get {
                return ResourceManager.GetString("DeactivateUserProfile", resourceCulture);
            }
        }
        
        public static string DeactivateUserProfileFailed {
            get {
                return ResourceManager.GetString("DeactivateUserProfileFailed", resourceCulture);
            }
        }
        
        public static string DeactivateUserProfileSuccess {
            get {
                return ResourceManager.GetString("DeactivateUserProfileSuccess", resourceCulture);
            }
        }
        
        public static string DeclareEmergencyErrMsg {
            get {
                return ResourceManager.GetString("DeclareEmergencyErrMsg", resourceCulture);
            }
        }
        
        public static string DeclareEmergencyHeader {
            get {
                return ResourceManager.GetString("DeclareEmergencyHeader", resourceCulture);
            }
        }
        
        public static string DecodeToneTable {
            get {
                return ResourceManager.GetString("DecodeToneTable", resourceCulture);
            }
        }
        
        public static string DecOutOfRange {
            get {
                return ResourceManager.GetString("DecOutOfRange", resourceCulture);
            }
        }
        
        public static string DectoHexFailed {
            get {
                return ResourceManager.GetString("DectoHexFailed", resourceCulture);
            }
        }
        
        public static string DefAllSysNever {
            get {
                return ResourceManager.GetString("DefAllSysNever", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string DefaultApplicationSettings {
            get {
                return ResourceManager.GetString("DefaultApplicationSettings", resourceCulture);
            }
        }
        
        public static string DefaultBeOnSystemGridView {
            get {
                return ResourceManager.GetString("DefaultBeOnSystemGridView", resourceCulture);
            }
        }
        
        public static string DefaultChannelIDENSetsGridView {
            get {
                return ResourceManager.GetString("DefaultChannelIDENSetsGridView", resourceCulture);
            }
        }
        
        public static string DefaultConnectionType {
            get {
                return ResourceManager.GetString("DefaultConnectionType", resourceCulture);
            }
        }
        
        public static string DefaultConnectionTypeListCom {
            get {
                return ResourceManager.GetString("DefaultConnectionTypeListCom", resourceCulture);
            }
        }
        
        public static string DefaultConnectionTypeListUsb {
            get {
                return ResourceManager.GetString("DefaultConnectionTypeListUsb", resourceCulture);
            }
        }
        
        public static string DefaultConnectionTypeListWiFi {
            get {
                return ResourceManager.GetString("DefaultConnectionTypeListWiFi", resourceCulture);
            }
        }
        
        public static string DefaultDestination {
            get {
                return ResourceManager.GetString("DefaultDestination", resourceCulture);
            }
        }
        
        public static string DefaultGatewayIPAddress3 {
            get {
                return ResourceManager.GetString("DefaultGatewayIPAddress3", resourceCulture);
            }
        }
        
        public static string DefaultIdenSetSysdataErr {
            get {
                return ResourceManager.GetString("DefaultIdenSetSysdataErr", resourceCulture);
            }
        }
        
        public static string DefaultIdetSetMsg {
            get {
                return ResourceManager.GetString("DefaultIdetSetMsg", resourceCulture);
            }
        }
        
        public static string DefaultInfo {
            get {
                return ResourceManager.GetString("DefaultInfo", resourceCulture);
            }
        }
        
        public static string DefaultOp {
            get {
                return ResourceManager.GetString("DefaultOp", resourceCulture);
            }
        }
        
        public static string DefaultTimer {
            get {
                return ResourceManager.GetString("DefaultTimer", resourceCulture);
            }
        }
        
        public static string defaulttimerrange {
            get {
                return ResourceManager.GetString("defaulttimerrange", resourceCulture);
            }
        }
        
        public static string defaulttimerValidRange {
            get {
                return ResourceManager.GetString("defaulttimerValidRange", resourceCulture);
            }
        }
        
        public static string DefDir {
            get {
                return ResourceManager.GetString("DefDir", resourceCulture);
            }
        }
        
        public static string DefIDENSet {
            get {
                return ResourceManager.GetString("DefIDENSet", resourceCulture);
            }
        }
        
        public static string DefIDENSp {
            get {
                return ResourceManager.GetString("DefIDENSp", resourceCulture);
            }
        }
        
        public static string DefRadAndBand {
            get {
                return ResourceManager.GetString("DefRadAndBand", resourceCulture);
            }
        }
        
        public static string DefSwq {
            get {
                return ResourceManager.GetString("DefSwq", resourceCulture);
            }
        }
        
        public static string Del {
            get {
                return ResourceManager.GetString("Del", resourceCulture);
            }
        }
        
        public static string DelayErrMsg {
            get {
                return ResourceManager.GetString("DelayErrMsg", resourceCulture);
            }
        }
        
        public static string DelayRange {
            get {
                return ResourceManager.GetString("DelayRange", resourceCulture);
            }
        }
        
        public static string DelayTimeoutRange {
            get {
                return ResourceManager.GetString("DelayTimeoutRange", resourceCulture);
            }
        }
        
        public static string DeleteAudioFiles {
            get {
                return ResourceManager.GetString("DeleteAudioFiles", resourceCulture);
            }
        }
        
        public static string DeleteHeader {
            get {
                return ResourceManager.GetString("DeleteHeader", resourceCulture);
            }
        }
        
        public static string DeleteOldVACFile {
            get {
                return ResourceManager.GetString("DeleteOldVACFile", resourceCulture);
            }
        }
        
        public static string DeleteP25WAN {
            get {
                return ResourceManager.GetString("DeleteP25WAN", resourceCulture);
            }
        }
        
        public static string DeleteP25WANList {
            get {
                return ResourceManager.GetString("DeleteP25WANList", resourceCulture);
            }
        }
        
        public static string DeletePrioritySys {
            get {
                return ResourceManager.GetString("DeletePrioritySys", resourceCulture);
            }
        }
        
        public static string DeletePrioritySysMsg {
            get {
                return ResourceManager.GetString("DeletePrioritySysMsg", resourceCulture);
            }
        }
        
        public static string DeleteRecentVACFile {
            get {
                return ResourceManager.GetString("DeleteRecentVACFile", resourceCulture);
            }
        }
        
        public static string DeleteSelectedSites {
            get {
                return ResourceManager.GetString("DeleteSelectedSites", resourceCulture);
            }
        }
        
        public static string DeleteSetsProgressMsg {
            get {
                return ResourceManager.GetString("DeleteSetsProgressMsg", resourceCulture);
            }
        }
        
        public static string DeleteSiteList {
            get {
                return ResourceManager.GetString("DeleteSiteList", resourceCulture);
            }
        }
        
        public static string DeleteUnsaveP25WANList {
            get {
                return ResourceManager.GetString("DeleteUnsaveP25WANList", resourceCulture);
            }
        }
        
        public static string DeleteUnSupportedOpenSkyMsg {
            get {
                return ResourceManager.GetString("DeleteUnSupportedOpenSkyMsg", resourceCulture);
            }
        }
        
        public static string DeleteUnSupportedSysSetMsg {
            get {
                return ResourceManager.GetString("DeleteUnSupportedSysSetMsg", resourceCulture);
            }
        }
        
        public static string DeleteUserALiasList {
            get {
                return ResourceManager.GetString("DeleteUserALiasList", resourceCulture);
            }
        }
        
        public static string DeletingSelectedCall {
            get {
                return ResourceManager.GetString("DeletingSelectedCall", resourceCulture);
            }
        }
        
        public static string DeliveryMode {
            get {
                return ResourceManager.GetString("DeliveryMode", resourceCulture);
            }
        }
        
        public static string DelList {
            get {
                return ResourceManager.GetString("DelList", resourceCulture);
            }
        }
        
        public static string DES_CFS {
            get {
                return ResourceManager.GetString("DES_CFS", resourceCulture);
            }
        }
        
        public static string DESCFB {
            get {
                return ResourceManager.GetString("DESCFB", resourceCulture);
            }
        }
        
        public static string DESCFBInfo {
            get {
                return ResourceManager.GetString("DESCFBInfo", resourceCulture);
            }
        }
        
        public static string DESCFBKey {
            get {
                return ResourceManager.GetString("DESCFBKey", resourceCulture);
            }
        }
        
        public static string DESCFBKeyErr {
            get {
                return ResourceManager.GetString("DESCFBKeyErr", resourceCulture);
            }
        }
        
        public static string Descrip {
            get {
                return ResourceManager.GetString("Descrip", resourceCulture);
            }
        }
        
        public static string DESEncSelInfo {
            get {
                return ResourceManager.GetString("DESEncSelInfo", resourceCulture);
            }
        }
        
        public static string DesktopOptions {
            get {
                return ResourceManager.GetString("DesktopOptions", resourceCulture);
            }
        }
        
        public static string DesktopValidrange {
            get {
                return ResourceManager.GetString("DesktopValidrange", resourceCulture);
            }
        }
        
        public static string DESLoadModule {
            get {
                return ResourceManager.GetString("DESLoadModule", resourceCulture);
            }
        }
        
        public static string DestinationOpt {
            get {
                return ResourceManager.GetString("DestinationOpt", resourceCulture);
            }
        }
        
        public static string DESVersion {
            get {
                return ResourceManager.GetString("DESVersion", resourceCulture);
            }
        }
        
        public static string DesVgeKey {
            get {
                return ResourceManager.GetString("DesVgeKey", resourceCulture);
            }
        }
        
        public static string DetGridView {
            get {
                return ResourceManager.GetString("DetGridView", resourceCulture);
            }
        }
        
        public static string DeveloperVersionFirmware {
            get {
                return ResourceManager.GetString("DeveloperVersionFirmware", resourceCulture);
            }
        }
        
        public static string DHCPSubnetAddress2 {
            get {
                return ResourceManager.GetString("DHCPSubnetAddress2", resourceCulture);
            }
        }
        
        public static string DI {
            get {
                return ResourceManager.GetString("DI", resourceCulture);
            }
        }
    }
}
