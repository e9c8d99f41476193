namespace RPM2_Utilities.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string ToneFrequency5_1EncodeMsgforint {
            get {
                return ResourceManager.GetString("ToneFrequency5_1EncodeMsgforint", resourceCulture);
            }
        }
        
        public static string ToneFrequencyT99Generic {
            get {
                return ResourceManager.GetString("ToneFrequencyT99Generic", resourceCulture);
            }
        }
        
        public static string ToneLengthRange {
            get {
                return ResourceManager.GetString("ToneLengthRange", resourceCulture);
            }
        }
        
        public static string TonEncodToolTip {
            get {
                return ResourceManager.GetString("TonEncodToolTip", resourceCulture);
            }
        }
        
        public static string ToneNumber5_1EncodeRange {
            get {
                return ResourceManager.GetString("ToneNumber5_1EncodeRange", resourceCulture);
            }
        }
        
        public static string ToneNumberGenericRange {
            get {
                return ResourceManager.GetString("ToneNumberGenericRange", resourceCulture);
            }
        }
        
        public static string ToneNumberT99EncodeRange {
            get {
                return ResourceManager.GetString("ToneNumberT99EncodeRange", resourceCulture);
            }
        }
        
        public static string Tones {
            get {
                return ResourceManager.GetString("Tones", resourceCulture);
            }
        }
        
        public static string ToneSuppressEnabledInfo {
            get {
                return ResourceManager.GetString("ToneSuppressEnabledInfo", resourceCulture);
            }
        }
        
        public static string ToneSuppressHeader {
            get {
                return ResourceManager.GetString("ToneSuppressHeader", resourceCulture);
            }
        }
        
        public static string ToneValidRange {
            get {
                return ResourceManager.GetString("ToneValidRange", resourceCulture);
            }
        }
        
        public static string ToneVol {
            get {
                return ResourceManager.GetString("ToneVol", resourceCulture);
            }
        }
        
        public static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        public static string ToolTipAnalogRx {
            get {
                return ResourceManager.GetString("ToolTipAnalogRx", resourceCulture);
            }
        }
        
        public static string ToolTipBottomSideStsMsg {
            get {
                return ResourceManager.GetString("ToolTipBottomSideStsMsg", resourceCulture);
            }
        }
        
        public static string ToolTipCF4MBandWidth {
            get {
                return ResourceManager.GetString("ToolTipCF4MBandWidth", resourceCulture);
            }
        }
        
        public static string ToolTipDataRegType {
            get {
                return ResourceManager.GetString("ToolTipDataRegType", resourceCulture);
            }
        }
        
        public static string ToolTipDESCFB {
            get {
                return ResourceManager.GetString("ToolTipDESCFB", resourceCulture);
            }
        }
        
        public static string ToolTipExtRadio {
            get {
                return ResourceManager.GetString("ToolTipExtRadio", resourceCulture);
            }
        }
        
        public static string ToolTipForVoiceAnalog {
            get {
                return ResourceManager.GetString("ToolTipForVoiceAnalog", resourceCulture);
            }
        }
        
        public static string ToolTipForVoiceP25 {
            get {
                return ResourceManager.GetString("ToolTipForVoiceP25", resourceCulture);
            }
        }
        
        public static string ToolTipKey {
            get {
                return ResourceManager.GetString("ToolTipKey", resourceCulture);
            }
        }
        
        public static string ToolTipMDCSTE {
            get {
                return ResourceManager.GetString("ToolTipMDCSTE", resourceCulture);
            }
        }
        
        public static string ToolTipMDCTone {
            get {
                return ResourceManager.GetString("ToolTipMDCTone", resourceCulture);
            }
        }
        
        public static string ToolTipMDTData {
            get {
                return ResourceManager.GetString("ToolTipMDTData", resourceCulture);
            }
        }
        
        public static string ToolTipMiddleSideStsMsg {
            get {
                return ResourceManager.GetString("ToolTipMiddleSideStsMsg", resourceCulture);
            }
        }
        
        public static string ToolTipNarrowBandWidth {
            get {
                return ResourceManager.GetString("ToolTipNarrowBandWidth", resourceCulture);
            }
        }
        
        public static string ToolTipNFPAOutOfRangeToneMinVol {
            get {
                return ResourceManager.GetString("ToolTipNFPAOutOfRangeToneMinVol", resourceCulture);
            }
        }
        
        public static string TooltipOnPref {
            get {
                return ResourceManager.GetString("TooltipOnPref", resourceCulture);
            }
        }
        
        public static string ToolTipP25Rx {
            get {
                return ResourceManager.GetString("ToolTipP25Rx", resourceCulture);
            }
        }
        
        public static string ToolTipP25RxCG {
            get {
                return ResourceManager.GetString("ToolTipP25RxCG", resourceCulture);
            }
        }
        
        public static string ToolTipRxDefaultNAC {
            get {
                return ResourceManager.GetString("ToolTipRxDefaultNAC", resourceCulture);
            }
        }
        
        public static string ToolTipSNDCP {
            get {
                return ResourceManager.GetString("ToolTipSNDCP", resourceCulture);
            }
        }
        
        public static string ToolTipTopSideStsMsg {
            get {
                return ResourceManager.GetString("ToolTipTopSideStsMsg", resourceCulture);
            }
        }
        
        public static string ToolTipUnitReg {
            get {
                return ResourceManager.GetString("ToolTipUnitReg", resourceCulture);
            }
        }
        
        public static string ToolTipVoiceAnnun {
            get {
                return ResourceManager.GetString("ToolTipVoiceAnnun", resourceCulture);
            }
        }
        
        public static string ToolTipWideBandWidth {
            get {
                return ResourceManager.GetString("ToolTipWideBandWidth", resourceCulture);
            }
        }
        
        public static string ToopTipDelete {
            get {
                return ResourceManager.GetString("ToopTipDelete", resourceCulture);
            }
        }
        
        public static string ToopTipDeleteAudio {
            get {
                return ResourceManager.GetString("ToopTipDeleteAudio", resourceCulture);
            }
        }
        
        public static string ToopTipExtractAndSave {
            get {
                return ResourceManager.GetString("ToopTipExtractAndSave", resourceCulture);
            }
        }
        
        public static string ToopTipExtractAndSaveUP {
            get {
                return ResourceManager.GetString("ToopTipExtractAndSaveUP", resourceCulture);
            }
        }
        
        public static string ToopTipNew {
            get {
                return ResourceManager.GetString("ToopTipNew", resourceCulture);
            }
        }
        
        public static string ToopTipOpen {
            get {
                return ResourceManager.GetString("ToopTipOpen", resourceCulture);
            }
        }
        
        public static string ToopTipRemoveUserProfile {
            get {
                return ResourceManager.GetString("ToopTipRemoveUserProfile", resourceCulture);
            }
        }
        
        public static string ToopTipReplaceAudio {
            get {
                return ResourceManager.GetString("ToopTipReplaceAudio", resourceCulture);
            }
        }
        
        public static string ToopTipSave {
            get {
                return ResourceManager.GetString("ToopTipSave", resourceCulture);
            }
        }
        
        public static string ToopTipSaveAll {
            get {
                return ResourceManager.GetString("ToopTipSaveAll", resourceCulture);
            }
        }
        
        public static string ToopTipSaveAs {
            get {
                return ResourceManager.GetString("ToopTipSaveAs", resourceCulture);
            }
        }
        
        public static string TopBacklightTime {
            get {
                return ResourceManager.GetString("TopBacklightTime", resourceCulture);
            }
        }
        
        public static string TOPBACKLIGHTTOGGLE {
            get {
                return ResourceManager.GetString("TOPBACKLIGHTTOGGLE", resourceCulture);
            }
        }
        
        public static string topDisplayBrightnessEnabled {
            get {
                return ResourceManager.GetString("topDisplayBrightnessEnabled", resourceCulture);
            }
        }
        
        public static string TopOrientation {
            get {
                return ResourceManager.GetString("TopOrientation", resourceCulture);
            }
        }
        
        public static string TopSide {
            get {
                return ResourceManager.GetString("TopSide", resourceCulture);
            }
        }
        
        public static string TopSideButton {
            get {
                return ResourceManager.GetString("TopSideButton", resourceCulture);
            }
        }
        
        public static string TopSideProgStsMsg {
            get {
                return ResourceManager.GetString("TopSideProgStsMsg", resourceCulture);
            }
        }
        
        public static string TranAdrs {
            get {
                return ResourceManager.GetString("TranAdrs", resourceCulture);
            }
        }
        
        public static string TranChaGuard {
            get {
                return ResourceManager.GetString("TranChaGuard", resourceCulture);
            }
        }
        
        public static string TranFreq {
            get {
                return ResourceManager.GetString("TranFreq", resourceCulture);
            }
        }
        
        public static string TranFreqMhz {
            get {
                return ResourceManager.GetString("TranFreqMhz", resourceCulture);
            }
        }
        
        public static string trans {
            get {
                return ResourceManager.GetString("trans", resourceCulture);
            }
        }
        
        public static string TransmitEmergencyInClear {
            get {
                return ResourceManager.GetString("TransmitEmergencyInClear", resourceCulture);
            }
        }
        
        public static string TransmitSelectHeader {
            get {
                return ResourceManager.GetString("TransmitSelectHeader", resourceCulture);
            }
        }
        
        public static string TransType {
            get {
                return ResourceManager.GetString("TransType", resourceCulture);
            }
        }
        
        public static string TRBT {
            get {
                return ResourceManager.GetString("TRBT", resourceCulture);
            }
        }
        
        public static string TrckDirForSession {
            get {
                return ResourceManager.GetString("TrckDirForSession", resourceCulture);
            }
        }
        
        public static string TrnkFreqChannel {
            get {
                return ResourceManager.GetString("TrnkFreqChannel", resourceCulture);
            }
        }
        
        public static string TrnkFreqChannelSysdataErr {
            get {
                return ResourceManager.GetString("TrnkFreqChannelSysdataErr", resourceCulture);
            }
        }
        
        public static string TrnkFreqSet {
            get {
                return ResourceManager.GetString("TrnkFreqSet", resourceCulture);
            }
        }
        
        public static string TrnkFreqSetSysdataErr {
            get {
                return ResourceManager.GetString("TrnkFreqSetSysdataErr", resourceCulture);
            }
        }
        
        public static string TrnkFreqSetSysErr {
            get {
                return ResourceManager.GetString("TrnkFreqSetSysErr", resourceCulture);
            }
        }
        
        public static string TrnkFrqSetSp {
            get {
                return ResourceManager.GetString("TrnkFrqSetSp", resourceCulture);
            }
        }
        
        public static string TrnkSet {
            get {
                return ResourceManager.GetString("TrnkSet", resourceCulture);
            }
        }
        
        public static string TRUNKED {
            get {
                return ResourceManager.GetString("TRUNKED", resourceCulture);
            }
        }
        
        public static string TrunkedChannelRequiredErr {
            get {
                return ResourceManager.GetString("TrunkedChannelRequiredErr", resourceCulture);
            }
        }
        
        public static string TrunkedMenu {
            get {
                return ResourceManager.GetString("TrunkedMenu", resourceCulture);
            }
        }
        
        public static string TrunkedScanOptionsHeader {
            get {
                return ResourceManager.GetString("TrunkedScanOptionsHeader", resourceCulture);
            }
        }
        
        public static string TrunkedSystemGroups {
            get {
                return ResourceManager.GetString("TrunkedSystemGroups", resourceCulture);
            }
        }
        
        public static string TrunkFrequencyDetailedPageViewModel {
            get {
                return ResourceManager.GetString("TrunkFrequencyDetailedPageViewModel", resourceCulture);
            }
        }
        
        public static string TrunkSetOp {
            get {
                return ResourceManager.GetString("TrunkSetOp", resourceCulture);
            }
        }
        
        public static string TrunkSetRadioToolTip {
            get {
                return ResourceManager.GetString("TrunkSetRadioToolTip", resourceCulture);
            }
        }
        
        public static string TrunkSystemDetailsView {
            get {
                return ResourceManager.GetString("TrunkSystemDetailsView", resourceCulture);
            }
        }
        
        public static string TrunkSystemExtDetailsView {
            get {
                return ResourceManager.GetString("TrunkSystemExtDetailsView", resourceCulture);
            }
        }
        
        public static string TrunkSystemsDataErrMsg {
            get {
                return ResourceManager.GetString("TrunkSystemsDataErrMsg", resourceCulture);
            }
        }
        
        public static string TryToEcdAliasList {
            get {
                return ResourceManager.GetString("TryToEcdAliasList", resourceCulture);
            }
        }
        
        public static string TryToEcdChaLmt {
            get {
                return ResourceManager.GetString("TryToEcdChaLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdCscanChannelLimit {
            get {
                return ResourceManager.GetString("TryToEcdCscanChannelLimit", resourceCulture);
            }
        }
        
        public static string TryToEcdCscanChannelLimit2 {
            get {
                return ResourceManager.GetString("TryToEcdCscanChannelLimit2", resourceCulture);
            }
        }
        
        public static string TryToEcdCscanChannelLimitUnity {
            get {
                return ResourceManager.GetString("TryToEcdCscanChannelLimitUnity", resourceCulture);
            }
        }
        
        public static string TryToEcdCSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdCSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdEDACSGSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdEDACSGSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdEdacsIpSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdEdacsIpSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdEIPSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdEIPSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdESetLmt {
            get {
                return ResourceManager.GetString("TryToEcdESetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdGroupforXGRadios {
            get {
                return ResourceManager.GetString("TryToEcdGroupforXGRadios", resourceCulture);
            }
        }
        
        public static string TryToEcdGroupLmt {
            get {
                return ResourceManager.GetString("TryToEcdGroupLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdGroupLmt1 {
            get {
                return ResourceManager.GetString("TryToEcdGroupLmt1", resourceCulture);
            }
        }
        
        public static string TryToEcdGrpLmt {
            get {
                return ResourceManager.GetString("TryToEcdGrpLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdIndvLmt {
            get {
                return ResourceManager.GetString("TryToEcdIndvLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdIndvSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdIndvSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdKnobLmt {
            get {
                return ResourceManager.GetString("TryToEcdKnobLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdKnobLmtdaytona {
            get {
                return ResourceManager.GetString("TryToEcdKnobLmtdaytona", resourceCulture);
            }
        }
        
        public static string TryToEcdMacLmt {
            get {
                return ResourceManager.GetString("TryToEcdMacLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdP25CSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdP25CSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdP25GSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdP25GSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdPhoneCallSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdPhoneCallSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdPhoneLmt {
            get {
                return ResourceManager.GetString("TryToEcdPhoneLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdPortLmt {
            get {
                return ResourceManager.GetString("TryToEcdPortLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdPrfTblLmt {
            get {
                return ResourceManager.GetString("TryToEcdPrfTblLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdSetLmt {
            get {
                return ResourceManager.GetString("TryToEcdSetLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdSysLmt {
            get {
                return ResourceManager.GetString("TryToEcdSysLmt", resourceCulture);
            }
        }
        
        public static string TryToEcdZoneLmtforSuppRadios {
            get {
                return ResourceManager.GetString("TryToEcdZoneLmtforSuppRadios", resourceCulture);
            }
        }
        
        public static string TryToExceedAliasLimit {
            get {
                return ResourceManager.GetString("TryToExceedAliasLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedCScanLimit {
            get {
                return ResourceManager.GetString("TryToExceedCScanLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedEntriesLimit {
            get {
                return ResourceManager.GetString("TryToExceedEntriesLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedEntriesLimit25 {
            get {
                return ResourceManager.GetString("TryToExceedEntriesLimit25", resourceCulture);
            }
        }
        
        public static string TryToExceedEntriesLimit3000 {
            get {
                return ResourceManager.GetString("TryToExceedEntriesLimit3000", resourceCulture);
            }
        }
        
        public static string TryToExceedEntriesLimit512 {
            get {
                return ResourceManager.GetString("TryToExceedEntriesLimit512", resourceCulture);
            }
        }
        
        public static string TryToExceedEntriesSetLimit {
            get {
                return ResourceManager.GetString("TryToExceedEntriesSetLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedGlobalSiteListLimit {
            get {
                return ResourceManager.GetString("TryToExceedGlobalSiteListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedGlobalUserListLimit {
            get {
                return ResourceManager.GetString("TryToExceedGlobalUserListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedLocalP25WANListLimit {
            get {
                return ResourceManager.GetString("TryToExceedLocalP25WANListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedP25WANListLimit {
            get {
                return ResourceManager.GetString("TryToExceedP25WANListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedSiteListLimit {
            get {
                return ResourceManager.GetString("TryToExceedSiteListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedSitesLimit {
            get {
                return ResourceManager.GetString("TryToExceedSitesLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedUserAliasLimit {
            get {
                return ResourceManager.GetString("TryToExceedUserAliasLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedUserAliasListLimit {
            get {
                return ResourceManager.GetString("TryToExceedUserAliasListLimit", resourceCulture);
            }
        }
        
        public static string TryToExceedZonesLimit {
            get {
                return ResourceManager.GetString("TryToExceedZonesLimit", resourceCulture);
            }
        }
        
        public static string Two {
            get {
                return ResourceManager.GetString("Two", resourceCulture);
            }
        }
        
        public static string TwoActionPowerOff {
            get {
                return ResourceManager.GetString("TwoActionPowerOff", resourceCulture);
            }
        }
        
        public static string TwoActionPowerOffMsg {
            get {
                return ResourceManager.GetString("TwoActionPowerOffMsg", resourceCulture);
            }
        }
        
        public static string TwoEncryptionfilesAllowed {
            get {
                return ResourceManager.GetString("TwoEncryptionfilesAllowed", resourceCulture);
            }
        }
        
        public static string TwoTableDupMsg {
            get {
                return ResourceManager.GetString("TwoTableDupMsg", resourceCulture);
            }
        }
        
        public static string TwoTgzAllowed {
            get {
                return ResourceManager.GetString("TwoTgzAllowed", resourceCulture);
            }
        }
        
        public static string TXAudioBroadcast {
            get {
                return ResourceManager.GetString("TXAudioBroadcast", resourceCulture);
            }
        }
        
        public static string TXAudioSource {
            get {
                return ResourceManager.GetString("TXAudioSource", resourceCulture);
            }
        }
        
        public static string TxBsy {
            get {
                return ResourceManager.GetString("TxBsy", resourceCulture);
            }
        }
        
        public static string TxBusyOverride {
            get {
                return ResourceManager.GetString("TxBusyOverride", resourceCulture);
            }
        }
        
        public static string TxBusyOverrideEnableMsg {
            get {
                return ResourceManager.GetString("TxBusyOverrideEnableMsg", resourceCulture);
            }
        }
        
        public static string TxCG {
            get {
                return ResourceManager.GetString("TxCG", resourceCulture);
            }
        }
        
        public static string TxDataLockoutHeader {
            get {
                return ResourceManager.GetString("TxDataLockoutHeader", resourceCulture);
            }
        }
        
        public static string TxDataOverrideRxGrpCall {
            get {
                return ResourceManager.GetString("TxDataOverrideRxGrpCall", resourceCulture);
            }
        }
        
        public static string TXDataPolarity {
            get {
                return ResourceManager.GetString("TXDataPolarity", resourceCulture);
            }
        }
        
        public static string TxFreq {
            get {
                return ResourceManager.GetString("TxFreq", resourceCulture);
            }
        }
        
        public static string TXFrequency {
            get {
                return ResourceManager.GetString("TXFrequency", resourceCulture);
            }
        }
        
        public static string TxModeerr {
            get {
                return ResourceManager.GetString("TxModeerr", resourceCulture);
            }
        }
        
        public static string TXNAC {
            get {
                return ResourceManager.GetString("TXNAC", resourceCulture);
            }
        }
        
        public static string TXNotEmpty {
            get {
                return ResourceManager.GetString("TXNotEmpty", resourceCulture);
            }
        }
        
        public static string TxOffErr {
            get {
                return ResourceManager.GetString("TxOffErr", resourceCulture);
            }
        }
        
        public static string TxOffErrbaseonChanPart1 {
            get {
                return ResourceManager.GetString("TxOffErrbaseonChanPart1", resourceCulture);
            }
        }
        
        public static string TxOffErrbaseonChanPart2 {
            get {
                return ResourceManager.GetString("TxOffErrbaseonChanPart2", resourceCulture);
            }
        }
        
        public static string TxOffset {
            get {
                return ResourceManager.GetString("TxOffset", resourceCulture);
            }
        }
        
        public static string TxopErrMsg {
            get {
                return ResourceManager.GetString("TxopErrMsg", resourceCulture);
            }
        }
        
        public static string txtAllCallKeyNum {
            get {
                return ResourceManager.GetString("txtAllCallKeyNum", resourceCulture);
            }
        }
        
        public static string txtBandHuntFreqEnd {
            get {
                return ResourceManager.GetString("txtBandHuntFreqEnd", resourceCulture);
            }
        }
        
        public static string txtBandHuntFreqStart {
            get {
                return ResourceManager.GetString("txtBandHuntFreqStart", resourceCulture);
            }
        }
        
        public static string txtICallKeyNum {
            get {
                return ResourceManager.GetString("txtICallKeyNum", resourceCulture);
            }
        }
        
        public static string txtPCallKeyNum {
            get {
                return ResourceManager.GetString("txtPCallKeyNum", resourceCulture);
            }
        }
        
        public static string txtSysDfltKey {
            get {
                return ResourceManager.GetString("txtSysDfltKey", resourceCulture);
            }
        }
        
        public static string txtSysDfltKeyId {
            get {
                return ResourceManager.GetString("txtSysDfltKeyId", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Type99Decode {
            get {
                return ResourceManager.GetString("Type99Decode", resourceCulture);
            }
        }
        
        public static string Type99Decodespl {
            get {
                return ResourceManager.GetString("Type99Decodespl", resourceCulture);
            }
        }
        
        public static string TypeDecode {
            get {
                return ResourceManager.GetString("TypeDecode", resourceCulture);
            }
        }
        
        public static string TypeDecodeOpt {
            get {
                return ResourceManager.GetString("TypeDecodeOpt", resourceCulture);
            }
        }
        
        public static string UASProcessInProgress {
            get {
                return ResourceManager.GetString("UASProcessInProgress", resourceCulture);
            }
        }
        
        public static string UDPPort {
            get {
                return ResourceManager.GetString("UDPPort", resourceCulture);
            }
        }
        
        public static string UdpPortUniqueInfo {
            get {
                return ResourceManager.GetString("UdpPortUniqueInfo", resourceCulture);
            }
        }
        
        public static string UDPPrt {
            get {
                return ResourceManager.GetString("UDPPrt", resourceCulture);
            }
        }
        
        public static string UDPPrtHash {
            get {
                return ResourceManager.GetString("UDPPrtHash", resourceCulture);
            }
        }
        
        public static string UDPservice {
            get {
                return ResourceManager.GetString("UDPservice", resourceCulture);
            }
        }
        
        public static string UGrpId0 {
            get {
                return ResourceManager.GetString("UGrpId0", resourceCulture);
            }
        }
        
        public static string UGrpId0Info {
            get {
                return ResourceManager.GetString("UGrpId0Info", resourceCulture);
            }
        }
        
        public static string UHFHigh {
            get {
                return ResourceManager.GetString("UHFHigh", resourceCulture);
            }
        }
        
        public static string UHFHighMsg {
            get {
                return ResourceManager.GetString("UHFHighMsg", resourceCulture);
            }
        }
        
        public static string UHFLow {
            get {
                return ResourceManager.GetString("UHFLow", resourceCulture);
            }
        }
        
        public static string UnableCommRadio {
            get {
                return ResourceManager.GetString("UnableCommRadio", resourceCulture);
            }
        }
        
        public static string UnableToCreateBKFile {
            get {
                return ResourceManager.GetString("UnableToCreateBKFile", resourceCulture);
            }
        }
        
        public static string UnableToGetLTEPartNo {
            get {
                return ResourceManager.GetString("UnableToGetLTEPartNo", resourceCulture);
            }
        }
        
        public static string UnableToImportSpecialCharacters {
            get {
                return ResourceManager.GetString("UnableToImportSpecialCharacters", resourceCulture);
            }
        }
        
        public static string UnableToLoadTransDll {
            get {
                return ResourceManager.GetString("UnableToLoadTransDll", resourceCulture);
            }
        }
        
        public static string UnableToObtainAddress {
            get {
                return ResourceManager.GetString("UnableToObtainAddress", resourceCulture);
            }
        }
        
        public static string UnableToOpenCSV {
            get {
                return ResourceManager.GetString("UnableToOpenCSV", resourceCulture);
            }
        }
        
        public static string UnableToProcessFileForImport {
            get {
                return ResourceManager.GetString("UnableToProcessFileForImport", resourceCulture);
            }
        }
        
        public static string UnableToSaveSecuredPersMsg {
            get {
                return ResourceManager.GetString("UnableToSaveSecuredPersMsg", resourceCulture);
            }
        }
        
        public static string UnableToWriteFeatureData {
            get {
                return ResourceManager.GetString("UnableToWriteFeatureData", resourceCulture);
            }
        }
        
        public static string UncaughtException {
            get {
                return ResourceManager.GetString("UncaughtException", resourceCulture);
            }
        }
        
        public static string UniqueFrequencies {
            get {
                return ResourceManager.GetString("UniqueFrequencies", resourceCulture);
            }
        }
        
        public static string UniqueMessage {
            get {
                return ResourceManager.GetString("UniqueMessage", resourceCulture);
            }
        }
        
        public static string UniReg {
            get {
                return ResourceManager.GetString("UniReg", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string UnitDWarnMsg {
            get {
                return ResourceManager.GetString("UnitDWarnMsg", resourceCulture);
            }
        }
        
        public static string UnitEnableDisable {
            get {
                return ResourceManager.GetString("UnitEnableDisable", resourceCulture);
            }
        }
        
        public static string Unitid {
            get {
                return ResourceManager.GetString("Unitid", resourceCulture);
            }
        }
        
        public static string UnitIDAACValidRng {
            get {
                return ResourceManager.GetString("UnitIDAACValidRng", resourceCulture);
            }
        }
        
        public static string UnitIds {
            get {
                return ResourceManager.GetString("UnitIds", resourceCulture);
            }
        }
        
        public static string UnitIdToolTip {
            get {
                return ResourceManager.GetString("UnitIdToolTip", resourceCulture);
            }
        }
        
        public static string UnitIdValidRange {
            get {
                return ResourceManager.GetString("UnitIdValidRange", resourceCulture);
            }
        }
        
        public static string UnitMonitorValidRange {
            get {
                return ResourceManager.GetString("UnitMonitorValidRange", resourceCulture);
            }
        }
        
        public static string UnitRegis {
            get {
                return ResourceManager.GetString("UnitRegis", resourceCulture);
            }
        }
        
        public static string UnitRegToolTipMsg {
            get {
                return ResourceManager.GetString("UnitRegToolTipMsg", resourceCulture);
            }
        }
        
        public static string UnityCHCannotRead {
            get {
                return ResourceManager.GetString("UnityCHCannotRead", resourceCulture);
            }
        }
        
        public static string UnityRadierr {
            get {
                return ResourceManager.GetString("UnityRadierr", resourceCulture);
            }
        }
        
        public static string UnitySelectedMoreThanTwoErrMsg {
            get {
                return ResourceManager.GetString("UnitySelectedMoreThanTwoErrMsg", resourceCulture);
            }
        }
        
        public static string UnityXG100MobileOptions {
            get {
                return ResourceManager.GetString("UnityXG100MobileOptions", resourceCulture);
            }
        }
        
        public static string UnityXG100MobileRail {
            get {
                return ResourceManager.GetString("UnityXG100MobileRail", resourceCulture);
            }
        }
        
        public static string UnityXG100PortableOption {
            get {
                return ResourceManager.GetString("UnityXG100PortableOption", resourceCulture);
            }
        }
        
        public static string UnivDataOpt {
            get {
                return ResourceManager.GetString("UnivDataOpt", resourceCulture);
            }
        }
        
        public static string UniversalScanOptionsHeader {
            get {
                return ResourceManager.GetString("UniversalScanOptionsHeader", resourceCulture);
            }
        }
        
        public static string UnknownBandsplit {
            get {
                return ResourceManager.GetString("UnknownBandsplit", resourceCulture);
            }
        }
        
        public static string UnlicensedWANErr {
            get {
                return ResourceManager.GetString("UnlicensedWANErr", resourceCulture);
            }
        }
        
        public static string Unmute {
            get {
                return ResourceManager.GetString("Unmute", resourceCulture);
            }
        }
        
        public static string UnSupFreq {
            get {
                return ResourceManager.GetString("UnSupFreq", resourceCulture);
            }
        }
        
        public static string UnsupportedCharacters {
            get {
                return ResourceManager.GetString("UnsupportedCharacters", resourceCulture);
            }
        }
        
        public static string UnSupportedRadios {
            get {
                return ResourceManager.GetString("UnSupportedRadios", resourceCulture);
            }
        }
        
        public static string UnSupportRadioTypeMsg {
            get {
                return ResourceManager.GetString("UnSupportRadioTypeMsg", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string UpdateAudioConfig {
            get {
                return ResourceManager.GetString("UpdateAudioConfig", resourceCulture);
            }
        }
        
        public static string UpdateAudioFileRadioResponseText {
            get {
                return ResourceManager.GetString("UpdateAudioFileRadioResponseText", resourceCulture);
            }
        }
        
        public static string UpdateName {
            get {
                return ResourceManager.GetString("UpdateName", resourceCulture);
            }
        }
        
        public static string UpdateUPConfig {
            get {
                return ResourceManager.GetString("UpdateUPConfig", resourceCulture);
            }
        }
        
        public static string UPDiscoverFailed {
            get {
                return ResourceManager.GetString("UPDiscoverFailed", resourceCulture);
            }
        }
        
        public static string UpdOrd {
            get {
                return ResourceManager.GetString("UpdOrd", resourceCulture);
            }
        }
    }
}
