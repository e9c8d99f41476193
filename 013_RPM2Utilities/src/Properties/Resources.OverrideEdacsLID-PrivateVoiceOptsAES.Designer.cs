namespace RPM2_Utilities.Properties {
    public partial class Resources {
        
        public static string OverrideEdacsLID {
            get {
                return ResourceManager.GetString("OverrideEdacsLID", resourceCulture);
            }
        }
        
        public static string OverrideEdacsLIDInfoMsg {
            get {
                return ResourceManager.GetString("OverrideEdacsLIDInfoMsg", resourceCulture);
            }
        }
        
        public static string OverrideLidAndSaveAs {
            get {
                return ResourceManager.GetString("OverrideLidAndSaveAs", resourceCulture);
            }
        }
        
        public static string OverrideOptions {
            get {
                return ResourceManager.GetString("OverrideOptions", resourceCulture);
            }
        }
        
        public static string OverrideOptionsfor {
            get {
                return ResourceManager.GetString("OverrideOptionsfor", resourceCulture);
            }
        }
        
        public static string Overrides {
            get {
                return ResourceManager.GetString("Overrides", resourceCulture);
            }
        }
        
        public static string OverSizeEE {
            get {
                return ResourceManager.GetString("OverSizeEE", resourceCulture);
            }
        }
        
        public static string OverSizeFL {
            get {
                return ResourceManager.GetString("OverSizeFL", resourceCulture);
            }
        }
        
        public static string OverWriteConfirmationWhileOpen {
            get {
                return ResourceManager.GetString("OverWriteConfirmationWhileOpen", resourceCulture);
            }
        }
        
        public static string OverwriteCurrent {
            get {
                return ResourceManager.GetString("OverwriteCurrent", resourceCulture);
            }
        }
        
        public static string OvrdBeOnInfoMsg {
            get {
                return ResourceManager.GetString("OvrdBeOnInfoMsg", resourceCulture);
            }
        }
        
        public static string OvrdConvInfoMsg {
            get {
                return ResourceManager.GetString("OvrdConvInfoMsg", resourceCulture);
            }
        }
        
        public static string OvrdEdacsInfoMsg {
            get {
                return ResourceManager.GetString("OvrdEdacsInfoMsg", resourceCulture);
            }
        }
        
        public static string OvrdEdacsIpInfoMsg {
            get {
                return ResourceManager.GetString("OvrdEdacsIpInfoMsg", resourceCulture);
            }
        }
        
        public static string OvrdP25ConvInfoMsg {
            get {
                return ResourceManager.GetString("OvrdP25ConvInfoMsg", resourceCulture);
            }
        }
        
        public static string OvrdP25TrunkInfoMsg {
            get {
                return ResourceManager.GetString("OvrdP25TrunkInfoMsg", resourceCulture);
            }
        }
        
        public static string P1AlwaysScanHeader {
            get {
                return ResourceManager.GetString("P1AlwaysScanHeader", resourceCulture);
            }
        }
        
        public static string P1P2ScanRateHeader {
            get {
                return ResourceManager.GetString("P1P2ScanRateHeader", resourceCulture);
            }
        }
        
        public static string P1ProgrammingHeader {
            get {
                return ResourceManager.GetString("P1ProgrammingHeader", resourceCulture);
            }
        }
        
        public static string P25 {
            get {
                return ResourceManager.GetString("P25", resourceCulture);
            }
        }
        
        public static string P25ChannelLngNameToolTip {
            get {
                return ResourceManager.GetString("P25ChannelLngNameToolTip", resourceCulture);
            }
        }
        
        public static string P25Con {
            get {
                return ResourceManager.GetString("P25Con", resourceCulture);
            }
        }
        
        public static string P25ConFreqSp {
            get {
                return ResourceManager.GetString("P25ConFreqSp", resourceCulture);
            }
        }
        
        public static string P25ConSetOp {
            get {
                return ResourceManager.GetString("P25ConSetOp", resourceCulture);
            }
        }
        
        public static string P25CONV {
            get {
                return ResourceManager.GetString("P25CONV", resourceCulture);
            }
        }
        
        public static string P25ConvChaLt {
            get {
                return ResourceManager.GetString("P25ConvChaLt", resourceCulture);
            }
        }
        
        public static string P25ConventionalFallback {
            get {
                return ResourceManager.GetString("P25ConventionalFallback", resourceCulture);
            }
        }
        
        public static string P25ConvFreqSet {
            get {
                return ResourceManager.GetString("P25ConvFreqSet", resourceCulture);
            }
        }
        
        public static string P25ConvFrequencyDetailedPageViewModel {
            get {
                return ResourceManager.GetString("P25ConvFrequencyDetailedPageViewModel", resourceCulture);
            }
        }
        
        public static string P25ConvSet {
            get {
                return ResourceManager.GetString("P25ConvSet", resourceCulture);
            }
        }
        
        public static string P25ConvSetHasErr {
            get {
                return ResourceManager.GetString("P25ConvSetHasErr", resourceCulture);
            }
        }
        
        public static string P25ConvSetSysErr {
            get {
                return ResourceManager.GetString("P25ConvSetSysErr", resourceCulture);
            }
        }
        
        public static string P25ConvSys {
            get {
                return ResourceManager.GetString("P25ConvSys", resourceCulture);
            }
        }
        
        public static string P25ConvSystemDetailView {
            get {
                return ResourceManager.GetString("P25ConvSystemDetailView", resourceCulture);
            }
        }
        
        public static string P25ConvSystems {
            get {
                return ResourceManager.GetString("P25ConvSystems", resourceCulture);
            }
        }
        
        public static string P25ConvTrunkUnitIDError {
            get {
                return ResourceManager.GetString("P25ConvTrunkUnitIDError", resourceCulture);
            }
        }
        
        public static string P25ConvUnitIDError {
            get {
                return ResourceManager.GetString("P25ConvUnitIDError", resourceCulture);
            }
        }
        
        public static string P25CRepeatEmerTone {
            get {
                return ResourceManager.GetString("P25CRepeatEmerTone", resourceCulture);
            }
        }
        
        public static string P25CS {
            get {
                return ResourceManager.GetString("P25CS", resourceCulture);
            }
        }
        
        public static string P25CSDetGrdNotImp {
            get {
                return ResourceManager.GetString("P25CSDetGrdNotImp", resourceCulture);
            }
        }
        
        public static string P25CTFSetsGridView {
            get {
                return ResourceManager.GetString("P25CTFSetsGridView", resourceCulture);
            }
        }
        
        public static string P25DataRetryTimer {
            get {
                return ResourceManager.GetString("P25DataRetryTimer", resourceCulture);
            }
        }
        
        public static string P25EnableMsg {
            get {
                return ResourceManager.GetString("P25EnableMsg", resourceCulture);
            }
        }
        
        public static string P25Encrp {
            get {
                return ResourceManager.GetString("P25Encrp", resourceCulture);
            }
        }
        
        public static string P25GroupsetConvHome {
            get {
                return ResourceManager.GetString("P25GroupsetConvHome", resourceCulture);
            }
        }
        
        public static string P25GroupSetErr {
            get {
                return ResourceManager.GetString("P25GroupSetErr", resourceCulture);
            }
        }
        
        public static string P25GroupSetsGridView {
            get {
                return ResourceManager.GetString("P25GroupSetsGridView", resourceCulture);
            }
        }
        
        public static string P25GrpOpts {
            get {
                return ResourceManager.GetString("P25GrpOpts", resourceCulture);
            }
        }
        
        public static string P25GrpSet {
            get {
                return ResourceManager.GetString("P25GrpSet", resourceCulture);
            }
        }
        
        public static string P25GrpSetSysdataErr {
            get {
                return ResourceManager.GetString("P25GrpSetSysdataErr", resourceCulture);
            }
        }
        
        public static string P25GrpSetSysErr {
            get {
                return ResourceManager.GetString("P25GrpSetSysErr", resourceCulture);
            }
        }
        
        public static string P25GrpSp {
            get {
                return ResourceManager.GetString("P25GrpSp", resourceCulture);
            }
        }
        
        public static string P25gsOpt {
            get {
                return ResourceManager.GetString("P25gsOpt", resourceCulture);
            }
        }
        
        public static string p25maximumlidcontent {
            get {
                return ResourceManager.GetString("p25maximumlidcontent", resourceCulture);
            }
        }
        
        public static string p25maximumvalidrange {
            get {
                return ResourceManager.GetString("p25maximumvalidrange", resourceCulture);
            }
        }
        
        public static string p25maxminrange {
            get {
                return ResourceManager.GetString("p25maxminrange", resourceCulture);
            }
        }
        
        public static string p25maxValidRange {
            get {
                return ResourceManager.GetString("p25maxValidRange", resourceCulture);
            }
        }
        
        public static string p25minimumlidcontent {
            get {
                return ResourceManager.GetString("p25minimumlidcontent", resourceCulture);
            }
        }
        
        public static string p25minimumvalidrange {
            get {
                return ResourceManager.GetString("p25minimumvalidrange", resourceCulture);
            }
        }
        
        public static string p25minValidRange {
            get {
                return ResourceManager.GetString("p25minValidRange", resourceCulture);
            }
        }
        
        public static string P25Mixed {
            get {
                return ResourceManager.GetString("P25Mixed", resourceCulture);
            }
        }
        
        public static string P25Networks {
            get {
                return ResourceManager.GetString("P25Networks", resourceCulture);
            }
        }
        
        public static string P25NPSPACerr {
            get {
                return ResourceManager.GetString("P25NPSPACerr", resourceCulture);
            }
        }
        
        public static string P25Only {
            get {
                return ResourceManager.GetString("P25Only", resourceCulture);
            }
        }
        
        public static string P25OTAROptions {
            get {
                return ResourceManager.GetString("P25OTAROptions", resourceCulture);
            }
        }
        
        public static string P25OTAROpts {
            get {
                return ResourceManager.GetString("P25OTAROpts", resourceCulture);
            }
        }
        
        public static string P25RxVoiMode {
            get {
                return ResourceManager.GetString("P25RxVoiMode", resourceCulture);
            }
        }
        
        public static string P25Sig {
            get {
                return ResourceManager.GetString("P25Sig", resourceCulture);
            }
        }
        
        public static string P25TDataTx {
            get {
                return ResourceManager.GetString("P25TDataTx", resourceCulture);
            }
        }
        
        public static string P25TFSAacExport {
            get {
                return ResourceManager.GetString("P25TFSAacExport", resourceCulture);
            }
        }
        
        public static string P25TrkUserIDEmptyErr {
            get {
                return ResourceManager.GetString("P25TrkUserIDEmptyErr", resourceCulture);
            }
        }
        
        public static string P25TrkVidaPassErrMsg {
            get {
                return ResourceManager.GetString("P25TrkVidaPassErrMsg", resourceCulture);
            }
        }
        
        public static string P25Trnk {
            get {
                return ResourceManager.GetString("P25Trnk", resourceCulture);
            }
        }
        
        public static string P25TrnkSys {
            get {
                return ResourceManager.GetString("P25TrnkSys", resourceCulture);
            }
        }
        
        public static string P25TRUNK {
            get {
                return ResourceManager.GetString("P25TRUNK", resourceCulture);
            }
        }
        
        public static string P25TrunkedSystems {
            get {
                return ResourceManager.GetString("P25TrunkedSystems", resourceCulture);
            }
        }
        
        public static string P25TrunkSystBandHunt {
            get {
                return ResourceManager.GetString("P25TrunkSystBandHunt", resourceCulture);
            }
        }
        
        public static string P25TrunkSystemDetailsView {
            get {
                return ResourceManager.GetString("P25TrunkSystemDetailsView", resourceCulture);
            }
        }
        
        public static string P25TS {
            get {
                return ResourceManager.GetString("P25TS", resourceCulture);
            }
        }
        
        public static string P25TSDVisParImp {
            get {
                return ResourceManager.GetString("P25TSDVisParImp", resourceCulture);
            }
        }
        
        public static string P25TUnitMonitorTxDuration {
            get {
                return ResourceManager.GetString("P25TUnitMonitorTxDuration", resourceCulture);
            }
        }
        
        public static string P25TxVoiMode {
            get {
                return ResourceManager.GetString("P25TxVoiMode", resourceCulture);
            }
        }
        
        public static string P25VREnableMethodHeader {
            get {
                return ResourceManager.GetString("P25VREnableMethodHeader", resourceCulture);
            }
        }
        
        public static string P25VROptions {
            get {
                return ResourceManager.GetString("P25VROptions", resourceCulture);
            }
        }
        
        public static string P25VROpts {
            get {
                return ResourceManager.GetString("P25VROpts", resourceCulture);
            }
        }
        
        public static string P25WAN {
            get {
                return ResourceManager.GetString("P25WAN", resourceCulture);
            }
        }
        
        public static string P25WanAacDel {
            get {
                return ResourceManager.GetString("P25WanAacDel", resourceCulture);
            }
        }
        
        public static string P25WanAacDup {
            get {
                return ResourceManager.GetString("P25WanAacDup", resourceCulture);
            }
        }
        
        public static string P25WanAacExport {
            get {
                return ResourceManager.GetString("P25WanAacExport", resourceCulture);
            }
        }
        
        public static string P25WanAacImport {
            get {
                return ResourceManager.GetString("P25WanAacImport", resourceCulture);
            }
        }
        
        public static string P25WanAccess {
            get {
                return ResourceManager.GetString("P25WanAccess", resourceCulture);
            }
        }
        
        public static string P25WANAdditionalErrorString {
            get {
                return ResourceManager.GetString("P25WANAdditionalErrorString", resourceCulture);
            }
        }
        
        public static string P25WANAdditionalErrorString2 {
            get {
                return ResourceManager.GetString("P25WANAdditionalErrorString2", resourceCulture);
            }
        }
        
        public static string P25WANDelWithAAC {
            get {
                return ResourceManager.GetString("P25WANDelWithAAC", resourceCulture);
            }
        }
        
        public static string P25WanErr {
            get {
                return ResourceManager.GetString("P25WanErr", resourceCulture);
            }
        }
        
        public static string P25WanList {
            get {
                return ResourceManager.GetString("P25WanList", resourceCulture);
            }
        }
        
        public static string P25WANlistAACMsg {
            get {
                return ResourceManager.GetString("P25WANlistAACMsg", resourceCulture);
            }
        }
        
        public static string P25WanListErr {
            get {
                return ResourceManager.GetString("P25WanListErr", resourceCulture);
            }
        }
        
        public static string P25WanListGridViewModel {
            get {
                return ResourceManager.GetString("P25WanListGridViewModel", resourceCulture);
            }
        }
        
        public static string P25WanListHeader {
            get {
                return ResourceManager.GetString("P25WanListHeader", resourceCulture);
            }
        }
        
        public static string P25WANListSysErr {
            get {
                return ResourceManager.GetString("P25WANListSysErr", resourceCulture);
            }
        }
        
        public static string P25WANName {
            get {
                return ResourceManager.GetString("P25WANName", resourceCulture);
            }
        }
        
        public static string P25WANNetworksOneEntry {
            get {
                return ResourceManager.GetString("P25WANNetworksOneEntry", resourceCulture);
            }
        }
        
        public static string P25WANRestrictedFromGlobal {
            get {
                return ResourceManager.GetString("P25WANRestrictedFromGlobal", resourceCulture);
            }
        }
        
        public static string P25WANRestrictedFromGlobalOnOpening {
            get {
                return ResourceManager.GetString("P25WANRestrictedFromGlobalOnOpening", resourceCulture);
            }
        }
        
        public static string P25WANSp {
            get {
                return ResourceManager.GetString("P25WANSp", resourceCulture);
            }
        }
        
        public static string P25WANSysdataErr {
            get {
                return ResourceManager.GetString("P25WANSysdataErr", resourceCulture);
            }
        }
        
        public static string P25WANSysErr {
            get {
                return ResourceManager.GetString("P25WANSysErr", resourceCulture);
            }
        }
        
        public static string P2ProgrammingHeader {
            get {
                return ResourceManager.GetString("P2ProgrammingHeader", resourceCulture);
            }
        }
        
        public static string ParallelAudioMode {
            get {
                return ResourceManager.GetString("ParallelAudioMode", resourceCulture);
            }
        }
        
        public static string parity {
            get {
                return ResourceManager.GetString("parity", resourceCulture);
            }
        }
        
        public static string ParTimer {
            get {
                return ResourceManager.GetString("ParTimer", resourceCulture);
            }
        }
        
        public static string ParTimerTooltip {
            get {
                return ResourceManager.GetString("ParTimerTooltip", resourceCulture);
            }
        }
        
        public static string ParTimerValidRange {
            get {
                return ResourceManager.GetString("ParTimerValidRange", resourceCulture);
            }
        }
        
        public static string ParVoiceFile {
            get {
                return ResourceManager.GetString("ParVoiceFile", resourceCulture);
            }
        }
        
        public static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        public static string PassEmp {
            get {
                return ResourceManager.GetString("PassEmp", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string PauseDelay {
            get {
                return ResourceManager.GetString("PauseDelay", resourceCulture);
            }
        }
        
        public static string PauseDelayRangeErrMsg {
            get {
                return ResourceManager.GetString("PauseDelayRangeErrMsg", resourceCulture);
            }
        }
        
        public static string PeriodicSelfCheckTimer {
            get {
                return ResourceManager.GetString("PeriodicSelfCheckTimer", resourceCulture);
            }
        }
        
        public static string PeriodicSelfCheckTimerErrMsg {
            get {
                return ResourceManager.GetString("PeriodicSelfCheckTimerErrMsg", resourceCulture);
            }
        }
        
        public static string PersAccess {
            get {
                return ResourceManager.GetString("PersAccess", resourceCulture);
            }
        }
        
        public static string PersAccessToolTip {
            get {
                return ResourceManager.GetString("PersAccessToolTip", resourceCulture);
            }
        }
        
        public static string PersErrorWriteScreen {
            get {
                return ResourceManager.GetString("PersErrorWriteScreen", resourceCulture);
            }
        }
        
        public static string PersErrorWriteScreenTool {
            get {
                return ResourceManager.GetString("PersErrorWriteScreenTool", resourceCulture);
            }
        }
        
        public static string PersESNMismatch {
            get {
                return ResourceManager.GetString("PersESNMismatch", resourceCulture);
            }
        }
        
        public static string PersExp {
            get {
                return ResourceManager.GetString("PersExp", resourceCulture);
            }
        }
        
        public static string PersLckOut {
            get {
                return ResourceManager.GetString("PersLckOut", resourceCulture);
            }
        }
        
        public static string PersNameExceeds16Chars {
            get {
                return ResourceManager.GetString("PersNameExceeds16Chars", resourceCulture);
            }
        }
        
        public static string PersNonAccessToolTip {
            get {
                return ResourceManager.GetString("PersNonAccessToolTip", resourceCulture);
            }
        }
        
        public static string Personalities {
            get {
                return ResourceManager.GetString("Personalities", resourceCulture);
            }
        }
        
        public static string PersonalitiesColon {
            get {
                return ResourceManager.GetString("PersonalitiesColon", resourceCulture);
            }
        }
        
        public static string Personality {
            get {
                return ResourceManager.GetString("Personality", resourceCulture);
            }
        }
        
        public static string PersonalityActivatedSuccess {
            get {
                return ResourceManager.GetString("PersonalityActivatedSuccess", resourceCulture);
            }
        }
        
        public static string PersonalityFileNotFound {
            get {
                return ResourceManager.GetString("PersonalityFileNotFound", resourceCulture);
            }
        }
        
        public static string PersonalityHasDot {
            get {
                return ResourceManager.GetString("PersonalityHasDot", resourceCulture);
            }
        }
        
        public static string PersonalityHasSpace {
            get {
                return ResourceManager.GetString("PersonalityHasSpace", resourceCulture);
            }
        }
        
        public static string PersonalityHeader {
            get {
                return ResourceManager.GetString("PersonalityHeader", resourceCulture);
            }
        }
        
        public static string PersonalityLockOutWarningMsg {
            get {
                return ResourceManager.GetString("PersonalityLockOutWarningMsg", resourceCulture);
            }
        }
        
        public static string PersonalityNotMatchWithRadio {
            get {
                return ResourceManager.GetString("PersonalityNotMatchWithRadio", resourceCulture);
            }
        }
        
        public static string PersonalityRemovedSuccess {
            get {
                return ResourceManager.GetString("PersonalityRemovedSuccess", resourceCulture);
            }
        }
        
        public static string PersonalitySize {
            get {
                return ResourceManager.GetString("PersonalitySize", resourceCulture);
            }
        }
        
        public static string PersonalityVersion {
            get {
                return ResourceManager.GetString("PersonalityVersion", resourceCulture);
            }
        }
        
        public static string PersonalityZipFailed {
            get {
                return ResourceManager.GetString("PersonalityZipFailed", resourceCulture);
            }
        }
        
        public static string PhCallVoiceMode {
            get {
                return ResourceManager.GetString("PhCallVoiceMode", resourceCulture);
            }
        }
        
        public static string PhnEntryMode {
            get {
                return ResourceManager.GetString("PhnEntryMode", resourceCulture);
            }
        }
        
        public static string PhoneCallSet {
            get {
                return ResourceManager.GetString("PhoneCallSet", resourceCulture);
            }
        }
        
        public static string PhoneCallSetDataMsg {
            get {
                return ResourceManager.GetString("PhoneCallSetDataMsg", resourceCulture);
            }
        }
        
        public static string PhoneCallSetGridView {
            get {
                return ResourceManager.GetString("PhoneCallSetGridView", resourceCulture);
            }
        }
        
        public static string PhoneCallSetMsg {
            get {
                return ResourceManager.GetString("PhoneCallSetMsg", resourceCulture);
            }
        }
        
        public static string Phonekeypad {
            get {
                return ResourceManager.GetString("Phonekeypad", resourceCulture);
            }
        }
        
        public static string PhoneSet {
            get {
                return ResourceManager.GetString("PhoneSet", resourceCulture);
            }
        }
        
        public static string PINEntry {
            get {
                return ResourceManager.GetString("PINEntry", resourceCulture);
            }
        }
        
        public static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        public static string PlaySound {
            get {
                return ResourceManager.GetString("PlaySound", resourceCulture);
            }
        }
        
        public static string PlayToneOnVolumeKnobChange {
            get {
                return ResourceManager.GetString("PlayToneOnVolumeKnobChange", resourceCulture);
            }
        }
        
        public static string PlsChnTxVal {
            get {
                return ResourceManager.GetString("PlsChnTxVal", resourceCulture);
            }
        }
        
        public static string PMSecKeyMismatchReadFail {
            get {
                return ResourceManager.GetString("PMSecKeyMismatchReadFail", resourceCulture);
            }
        }
        
        public static string PMSecKeyMismatchWriteFail {
            get {
                return ResourceManager.GetString("PMSecKeyMismatchWriteFail", resourceCulture);
            }
        }
        
        public static string PMSecKeyNotAuthReadFail {
            get {
                return ResourceManager.GetString("PMSecKeyNotAuthReadFail", resourceCulture);
            }
        }
        
        public static string PMSecKeyNotAuthWriteFail {
            get {
                return ResourceManager.GetString("PMSecKeyNotAuthWriteFail", resourceCulture);
            }
        }
        
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        public static string PortableMenuCompatibility {
            get {
                return ResourceManager.GetString("PortableMenuCompatibility", resourceCulture);
            }
        }
        
        public static string PortablePriority {
            get {
                return ResourceManager.GetString("PortablePriority", resourceCulture);
            }
        }
        
        public static string PortableRadioKeyPads {
            get {
                return ResourceManager.GetString("PortableRadioKeyPads", resourceCulture);
            }
        }
        
        public static string PortableRadioKnobOptions {
            get {
                return ResourceManager.GetString("PortableRadioKnobOptions", resourceCulture);
            }
        }
        
        public static string PortableRadioOptions {
            get {
                return ResourceManager.GetString("PortableRadioOptions", resourceCulture);
            }
        }
        
        public static string PortCountExceed {
            get {
                return ResourceManager.GetString("PortCountExceed", resourceCulture);
            }
        }
        
        public static string PortOptOneDelay {
            get {
                return ResourceManager.GetString("PortOptOneDelay", resourceCulture);
            }
        }
        
        public static string PortOptTwoDelay {
            get {
                return ResourceManager.GetString("PortOptTwoDelay", resourceCulture);
            }
        }
        
        public static string PortPowrLvl {
            get {
                return ResourceManager.GetString("PortPowrLvl", resourceCulture);
            }
        }
        
        public static string PortRadioOptOne {
            get {
                return ResourceManager.GetString("PortRadioOptOne", resourceCulture);
            }
        }
        
        public static string PortRadioOptTwo {
            get {
                return ResourceManager.GetString("PortRadioOptTwo", resourceCulture);
            }
        }
        
        public static string PortRange {
            get {
                return ResourceManager.GetString("PortRange", resourceCulture);
            }
        }
        
        public static string PosFormat {
            get {
                return ResourceManager.GetString("PosFormat", resourceCulture);
            }
        }
        
        public static string PositionFormatErrMsgHideXL200M {
            get {
                return ResourceManager.GetString("PositionFormatErrMsgHideXL200M", resourceCulture);
            }
        }
        
        public static string PositionFormatErrMsgHideXL200P {
            get {
                return ResourceManager.GetString("PositionFormatErrMsgHideXL200P", resourceCulture);
            }
        }
        
        public static string PositionFormatErrMsgXL200M {
            get {
                return ResourceManager.GetString("PositionFormatErrMsgXL200M", resourceCulture);
            }
        }
        
        public static string PositionsOfABC {
            get {
                return ResourceManager.GetString("PositionsOfABC", resourceCulture);
            }
        }
        
        public static string Pow {
            get {
                return ResourceManager.GetString("Pow", resourceCulture);
            }
        }
        
        public static string PowerHigh {
            get {
                return ResourceManager.GetString("PowerHigh", resourceCulture);
            }
        }
        
        public static string PowerLow {
            get {
                return ResourceManager.GetString("PowerLow", resourceCulture);
            }
        }
        
        public static string PowerStartupon {
            get {
                return ResourceManager.GetString("PowerStartupon", resourceCulture);
            }
        }
        
        public static string PowerUpOptions {
            get {
                return ResourceManager.GetString("PowerUpOptions", resourceCulture);
            }
        }
        
        public static string PowerUpOpts {
            get {
                return ResourceManager.GetString("PowerUpOpts", resourceCulture);
            }
        }
        
        public static string PowerUpPIN {
            get {
                return ResourceManager.GetString("PowerUpPIN", resourceCulture);
            }
        }
        
        public static string PowerUpPinErrInfo {
            get {
                return ResourceManager.GetString("PowerUpPinErrInfo", resourceCulture);
            }
        }
        
        public static string PowerUpSel {
            get {
                return ResourceManager.GetString("PowerUpSel", resourceCulture);
            }
        }
        
        public static string PPPSLIP {
            get {
                return ResourceManager.GetString("PPPSLIP", resourceCulture);
            }
        }
        
        public static string PPPSLIPDNP3ErrorMsg {
            get {
                return ResourceManager.GetString("PPPSLIPDNP3ErrorMsg", resourceCulture);
            }
        }
        
        public static string PPPSLIPSets {
            get {
                return ResourceManager.GetString("PPPSLIPSets", resourceCulture);
            }
        }
        
        public static string PPPSlipSettings {
            get {
                return ResourceManager.GetString("PPPSlipSettings", resourceCulture);
            }
        }
        
        public static string Preamble {
            get {
                return ResourceManager.GetString("Preamble", resourceCulture);
            }
        }
        
        public static string PreAmp {
            get {
                return ResourceManager.GetString("PreAmp", resourceCulture);
            }
        }
        
        public static string Pref {
            get {
                return ResourceManager.GetString("Pref", resourceCulture);
            }
        }
        
        public static string PreferedSysTable {
            get {
                return ResourceManager.GetString("PreferedSysTable", resourceCulture);
            }
        }
        
        public static string Preferred {
            get {
                return ResourceManager.GetString("Preferred", resourceCulture);
            }
        }
        
        public static string PrefSysCount {
            get {
                return ResourceManager.GetString("PrefSysCount", resourceCulture);
            }
        }
        
        public static string PrefTabledDeleteValidation {
            get {
                return ResourceManager.GetString("PrefTabledDeleteValidation", resourceCulture);
            }
        }
        
        public static string PrefWanwarningmessage {
            get {
                return ResourceManager.GetString("PrefWanwarningmessage", resourceCulture);
            }
        }
        
        public static string PreName {
            get {
                return ResourceManager.GetString("PreName", resourceCulture);
            }
        }
        
        public static string PreparingPersonalitylistRadioResponseText {
            get {
                return ResourceManager.GetString("PreparingPersonalitylistRadioResponseText", resourceCulture);
            }
        }
        
        public static string PreparingRadioResponseText {
            get {
                return ResourceManager.GetString("PreparingRadioResponseText", resourceCulture);
            }
        }
        
        public static string PresetSysZone {
            get {
                return ResourceManager.GetString("PresetSysZone", resourceCulture);
            }
        }
        
        public static string PrgmUP {
            get {
                return ResourceManager.GetString("PrgmUP", resourceCulture);
            }
        }
        
        public static string Pri1Cha {
            get {
                return ResourceManager.GetString("Pri1Cha", resourceCulture);
            }
        }
        
        public static string Pri2Cha {
            get {
                return ResourceManager.GetString("Pri2Cha", resourceCulture);
            }
        }
        
        public static string PriCha1 {
            get {
                return ResourceManager.GetString("PriCha1", resourceCulture);
            }
        }
        
        public static string PriCha2 {
            get {
                return ResourceManager.GetString("PriCha2", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string PrintHandoutSuccessful {
            get {
                return ResourceManager.GetString("PrintHandoutSuccessful", resourceCulture);
            }
        }
        
        public static string Priority1ChannelInfo {
            get {
                return ResourceManager.GetString("Priority1ChannelInfo", resourceCulture);
            }
        }
        
        public static string Priority1Group {
            get {
                return ResourceManager.GetString("Priority1Group", resourceCulture);
            }
        }
        
        public static string Priority2Group {
            get {
                return ResourceManager.GetString("Priority2Group", resourceCulture);
            }
        }
        
        public static string PriorityCallTimeout {
            get {
                return ResourceManager.GetString("PriorityCallTimeout", resourceCulture);
            }
        }
        
        public static string PriorityCallTimeoutValidRange {
            get {
                return ResourceManager.GetString("PriorityCallTimeoutValidRange", resourceCulture);
            }
        }
        
        public static string PriorityDuplicate {
            get {
                return ResourceManager.GetString("PriorityDuplicate", resourceCulture);
            }
        }
        
        public static string PriorityScanErrorMsg {
            get {
                return ResourceManager.GetString("PriorityScanErrorMsg", resourceCulture);
            }
        }
        
        public static string PriorityScanHeader {
            get {
                return ResourceManager.GetString("PriorityScanHeader", resourceCulture);
            }
        }
        
        public static string PriorityScanTimeEnabledInfo {
            get {
                return ResourceManager.GetString("PriorityScanTimeEnabledInfo", resourceCulture);
            }
        }
        
        public static string PriorityScanTimeHeader {
            get {
                return ResourceManager.GetString("PriorityScanTimeHeader", resourceCulture);
            }
        }
        
        public static string PriorityTalkGroupTimerinfo {
            get {
                return ResourceManager.GetString("PriorityTalkGroupTimerinfo", resourceCulture);
            }
        }
        
        public static string PriorityTalkGrpErrStr {
            get {
                return ResourceManager.GetString("PriorityTalkGrpErrStr", resourceCulture);
            }
        }
        
        public static string PriorityValueLimit {
            get {
                return ResourceManager.GetString("PriorityValueLimit", resourceCulture);
            }
        }
        
        public static string priotalkgrp {
            get {
                return ResourceManager.GetString("priotalkgrp", resourceCulture);
            }
        }
        
        public static string PriScanWithCGenabled {
            get {
                return ResourceManager.GetString("PriScanWithCGenabled", resourceCulture);
            }
        }
        
        public static string PriTalkGroup {
            get {
                return ResourceManager.GetString("PriTalkGroup", resourceCulture);
            }
        }
        
        public static string PrivateKeyNeeded {
            get {
                return ResourceManager.GetString("PrivateKeyNeeded", resourceCulture);
            }
        }
        
        public static string PrivateMode {
            get {
                return ResourceManager.GetString("PrivateMode", resourceCulture);
            }
        }
        
        public static string PrivateOption {
            get {
                return ResourceManager.GetString("PrivateOption", resourceCulture);
            }
        }
        
        public static string PrivateVoiceOptsAES {
            get {
                return ResourceManager.GetString("PrivateVoiceOptsAES", resourceCulture);
            }
        }
    }
}
