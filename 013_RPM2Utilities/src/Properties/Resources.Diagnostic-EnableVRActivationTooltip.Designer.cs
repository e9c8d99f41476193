namespace RPM2_Utilities.Properties {
    public partial class Resources {

        public static string Diagnostic {
            get {
                return ResourceManager.GetString("Diagnostic", resourceCulture);
            }
        }
        
        public static string DiagnosticOpts {
            get {
                return ResourceManager.GetString("DiagnosticOpts", resourceCulture);
            }
        }
        
        public static string Digital {
            get {
                return ResourceManager.GetString("Digital", resourceCulture);
            }
        }
        
        public static string DigitalVoice {
            get {
                return ResourceManager.GetString("DigitalVoice", resourceCulture);
            }
        }
        
        public static string DigitalVoiceOptions {
            get {
                return ResourceManager.GetString("DigitalVoiceOptions", resourceCulture);
            }
        }
        
        public static string DigitalVoiceOptsARC4Keys {
            get {
                return ResourceManager.GetString("DigitalVoiceOptsARC4Keys", resourceCulture);
            }
        }
        
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        public static string DisableAGCorALC {
            get {
                return ResourceManager.GetString("DisableAGCorALC", resourceCulture);
            }
        }
        
        public static string DisableAGCorALCUnityCH100 {
            get {
                return ResourceManager.GetString("DisableAGCorALCUnityCH100", resourceCulture);
            }
        }
        
        public static string DisableCanBusTerm {
            get {
                return ResourceManager.GetString("DisableCanBusTerm", resourceCulture);
            }
        }
        
        public static string DisabledStr {
            get {
                return ResourceManager.GetString("DisabledStr", resourceCulture);
            }
        }
        
        public static string DisableKeyerasureInfo {
            get {
                return ResourceManager.GetString("DisableKeyerasureInfo", resourceCulture);
            }
        }
        
        public static string DisablePriority1 {
            get {
                return ResourceManager.GetString("DisablePriority1", resourceCulture);
            }
        }
        
        public static string DISABLEWHENECCTRUE {
            get {
                return ResourceManager.GetString("DISABLEWHENECCTRUE", resourceCulture);
            }
        }
        
        public static string DISABLEWHENHIDDENTRUE {
            get {
                return ResourceManager.GetString("DISABLEWHENHIDDENTRUE", resourceCulture);
            }
        }
        
        public static string DisallowTalkaroundAllChannels {
            get {
                return ResourceManager.GetString("DisallowTalkaroundAllChannels", resourceCulture);
            }
        }
        
        public static string DisConf {
            get {
                return ResourceManager.GetString("DisConf", resourceCulture);
            }
        }
        
        public static string DiscoverAudio {
            get {
                return ResourceManager.GetString("DiscoverAudio", resourceCulture);
            }
        }
        
        public static string DiscoverAudioFilesFailed {
            get {
                return ResourceManager.GetString("DiscoverAudioFilesFailed", resourceCulture);
            }
        }
        
        public static string DiscoverAudioFileSucc {
            get {
                return ResourceManager.GetString("DiscoverAudioFileSucc", resourceCulture);
            }
        }
        
        public static string DiscoverCOM {
            get {
                return ResourceManager.GetString("DiscoverCOM", resourceCulture);
            }
        }
        
        public static string DiscoverCOMFailed {
            get {
                return ResourceManager.GetString("DiscoverCOMFailed", resourceCulture);
            }
        }
        
        public static string DiscoveredAudioConfigFile {
            get {
                return ResourceManager.GetString("DiscoveredAudioConfigFile", resourceCulture);
            }
        }
        
        public static string DiscoveredPers {
            get {
                return ResourceManager.GetString("DiscoveredPers", resourceCulture);
            }
        }
        
        public static string DiscoveringAudioFileRadioResponseText {
            get {
                return ResourceManager.GetString("DiscoveringAudioFileRadioResponseText", resourceCulture);
            }
        }
        
        public static string DiscoverUPSuccess {
            get {
                return ResourceManager.GetString("DiscoverUPSuccess", resourceCulture);
            }
        }
        
        public static string DiscoverUserProfileFailed {
            get {
                return ResourceManager.GetString("DiscoverUserProfileFailed", resourceCulture);
            }
        }
        
        public static string DisCustScan {
            get {
                return ResourceManager.GetString("DisCustScan", resourceCulture);
            }
        }
        
        public static string DisEnab {
            get {
                return ResourceManager.GetString("DisEnab", resourceCulture);
            }
        }
        
        public static string Disfor {
            get {
                return ResourceManager.GetString("Disfor", resourceCulture);
            }
        }
        
        public static string DislKErasureonUnitDisable {
            get {
                return ResourceManager.GetString("DislKErasureonUnitDisable", resourceCulture);
            }
        }
        
        public static string DislKErasureonUnitDisableInfo {
            get {
                return ResourceManager.GetString("DislKErasureonUnitDisableInfo", resourceCulture);
            }
        }
        
        public static string Disp {
            get {
                return ResourceManager.GetString("Disp", resourceCulture);
            }
        }
        
        public static string DisplaySettingGroup {
            get {
                return ResourceManager.GetString("DisplaySettingGroup", resourceCulture);
            }
        }
        
        public static string DisplaySettingGroupDash {
            get {
                return ResourceManager.GetString("DisplaySettingGroupDash", resourceCulture);
            }
        }
        
        public static string DisplaySettingsOptions {
            get {
                return ResourceManager.GetString("DisplaySettingsOptions", resourceCulture);
            }
        }
        
        public static string DisplayTime {
            get {
                return ResourceManager.GetString("DisplayTime", resourceCulture);
            }
        }
        
        public static string DisplayTimeValidation {
            get {
                return ResourceManager.GetString("DisplayTimeValidation", resourceCulture);
            }
        }
        
        public static string DispSetOpt {
            get {
                return ResourceManager.GetString("DispSetOpt", resourceCulture);
            }
        }
        
        public static string DispType {
            get {
                return ResourceManager.GetString("DispType", resourceCulture);
            }
        }
        
        public static string DisTrnkGrpBwrdCabty {
            get {
                return ResourceManager.GetString("DisTrnkGrpBwrdCabty", resourceCulture);
            }
        }
        
        public static string DmfOverride {
            get {
                return ResourceManager.GetString("DmfOverride", resourceCulture);
            }
        }
        
        public static string DNP3 {
            get {
                return ResourceManager.GetString("DNP3", resourceCulture);
            }
        }
        
        public static string DNP3ErrorMsg {
            get {
                return ResourceManager.GetString("DNP3ErrorMsg", resourceCulture);
            }
        }
        
        public static string DNP3RouteEnforcement {
            get {
                return ResourceManager.GetString("DNP3RouteEnforcement", resourceCulture);
            }
        }
        
        public static string DNP3Settings {
            get {
                return ResourceManager.GetString("DNP3Settings", resourceCulture);
            }
        }
        
        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        public static string DongleNameLable {
            get {
                return ResourceManager.GetString("DongleNameLable", resourceCulture);
            }
        }
        
        public static string DontShowMsgAgn {
            get {
                return ResourceManager.GetString("DontShowMsgAgn", resourceCulture);
            }
        }
        
        public static string DROPCALL {
            get {
                return ResourceManager.GetString("DROPCALL", resourceCulture);
            }
        }
        
        public static string DropGroupCallHeader {
            get {
                return ResourceManager.GetString("DropGroupCallHeader", resourceCulture);
            }
        }
        
        public static string DSOptions {
            get {
                return ResourceManager.GetString("DSOptions", resourceCulture);
            }
        }
        
        public static string Dtail {
            get {
                return ResourceManager.GetString("Dtail", resourceCulture);
            }
        }
        
        public static string DTMF {
            get {
                return ResourceManager.GetString("DTMF", resourceCulture);
            }
        }
        
        public static string DTMFConfigurationError {
            get {
                return ResourceManager.GetString("DTMFConfigurationError", resourceCulture);
            }
        }
        
        public static string DTMFInterdigitDelayRangeErrMsg {
            get {
                return ResourceManager.GetString("DTMFInterdigitDelayRangeErrMsg", resourceCulture);
            }
        }
        
        public static string DTMFOptionRadioToolTip {
            get {
                return ResourceManager.GetString("DTMFOptionRadioToolTip", resourceCulture);
            }
        }
        
        public static string DTMFOptions {
            get {
                return ResourceManager.GetString("DTMFOptions", resourceCulture);
            }
        }
        
        public static string DTMFOpts {
            get {
                return ResourceManager.GetString("DTMFOpts", resourceCulture);
            }
        }
        
        public static string DTMFSideToneRadioTooTip {
            get {
                return ResourceManager.GetString("DTMFSideToneRadioTooTip", resourceCulture);
            }
        }
        
        public static string DTMFStartDelay {
            get {
                return ResourceManager.GetString("DTMFStartDelay", resourceCulture);
            }
        }
        
        public static string DTMFStartDelayRangeErrMsg {
            get {
                return ResourceManager.GetString("DTMFStartDelayRangeErrMsg", resourceCulture);
            }
        }
        
        public static string DualControl {
            get {
                return ResourceManager.GetString("DualControl", resourceCulture);
            }
        }
        
        public static string DualControlSetup {
            get {
                return ResourceManager.GetString("DualControlSetup", resourceCulture);
            }
        }
        
        public static string DualSpeakerMode {
            get {
                return ResourceManager.GetString("DualSpeakerMode", resourceCulture);
            }
        }
        
        public static string Dup {
            get {
                return ResourceManager.GetString("Dup", resourceCulture);
            }
        }
        
        public static string DupEsnCsv {
            get {
                return ResourceManager.GetString("DupEsnCsv", resourceCulture);
            }
        }
        
        public static string DuplicateESKErrorMessage {
            get {
                return ResourceManager.GetString("DuplicateESKErrorMessage", resourceCulture);
            }
        }
        
        public static string DuplicateICallSet {
            get {
                return ResourceManager.GetString("DuplicateICallSet", resourceCulture);
            }
        }
        
        public static string DuplicateMakeLocalMsg {
            get {
                return ResourceManager.GetString("DuplicateMakeLocalMsg", resourceCulture);
            }
        }
        
        public static string DuplicateSelectedSites {
            get {
                return ResourceManager.GetString("DuplicateSelectedSites", resourceCulture);
            }
        }
        
        public static string DuplicateSelectedUserAliasLists {
            get {
                return ResourceManager.GetString("DuplicateSelectedUserAliasLists", resourceCulture);
            }
        }
        
        public static string DynamicGroup {
            get {
                return ResourceManager.GetString("DynamicGroup", resourceCulture);
            }
        }
        
        public static string DynPos {
            get {
                return ResourceManager.GetString("DynPos", resourceCulture);
            }
        }
        
        public static string EblProvoice {
            get {
                return ResourceManager.GetString("EblProvoice", resourceCulture);
            }
        }
        
        public static string EblTyp99 {
            get {
                return ResourceManager.GetString("EblTyp99", resourceCulture);
            }
        }
        
        public static string EcdMaxCScanChannel {
            get {
                return ResourceManager.GetString("EcdMaxCScanChannel", resourceCulture);
            }
        }
        
        public static string EchoReducionErr {
            get {
                return ResourceManager.GetString("EchoReducionErr", resourceCulture);
            }
        }
        
        public static string EchoReductionwithXLPortablePTT {
            get {
                return ResourceManager.GetString("EchoReductionwithXLPortablePTT", resourceCulture);
            }
        }
        
        public static string EclipseProgrammableButton {
            get {
                return ResourceManager.GetString("EclipseProgrammableButton", resourceCulture);
            }
        }
        
        public static string EclipseProgrammableButtonOptions {
            get {
                return ResourceManager.GetString("EclipseProgrammableButtonOptions", resourceCulture);
            }
        }
        
        public static string ECP {
            get {
                return ResourceManager.GetString("ECP", resourceCulture);
            }
        }
        
        public static string EdacChanUnsupportErrMsg {
            get {
                return ResourceManager.GetString("EdacChanUnsupportErrMsg", resourceCulture);
            }
        }
        
        public static string EdacEmergencySystemToolTip {
            get {
                return ResourceManager.GetString("EdacEmergencySystemToolTip", resourceCulture);
            }
        }
        
        public static string EDACIPGrpSetBacklightTooltip {
            get {
                return ResourceManager.GetString("EDACIPGrpSetBacklightTooltip", resourceCulture);
            }
        }
        
        public static string EDACS {
            get {
                return ResourceManager.GetString("EDACS", resourceCulture);
            }
        }
        
        public static string Edacs_Ip_Key {
            get {
                return ResourceManager.GetString("Edacs_Ip_Key", resourceCulture);
            }
        }
        
        public static string Edacs_Ip_SetOption {
            get {
                return ResourceManager.GetString("Edacs_Ip_SetOption", resourceCulture);
            }
        }
        
        public static string EDACS_IP_System {
            get {
                return ResourceManager.GetString("EDACS_IP_System", resourceCulture);
            }
        }
        
        public static string Edacs_Ip_talk {
            get {
                return ResourceManager.GetString("Edacs_Ip_talk", resourceCulture);
            }
        }
        
        public static string Edacs_Ip_Voice {
            get {
                return ResourceManager.GetString("Edacs_Ip_Voice", resourceCulture);
            }
        }
        
        public static string EDACS_SysDVisParImp {
            get {
                return ResourceManager.GetString("EDACS_SysDVisParImp", resourceCulture);
            }
        }
        
        public static string EDACS_System {
            get {
                return ResourceManager.GetString("EDACS_System", resourceCulture);
            }
        }
        
        public static string EDACS1 {
            get {
                return ResourceManager.GetString("EDACS1", resourceCulture);
            }
        }
        
        public static string EDACSbw {
            get {
                return ResourceManager.GetString("EDACSbw", resourceCulture);
            }
        }
        
        public static string EdacsConvPriorityScanHelpText {
            get {
                return ResourceManager.GetString("EdacsConvPriorityScanHelpText", resourceCulture);
            }
        }
        
        public static string EdacsDataTrnsprt {
            get {
                return ResourceManager.GetString("EdacsDataTrnsprt", resourceCulture);
            }
        }
        
        public static string EDACSEDACSIPAutoLogin {
            get {
                return ResourceManager.GetString("EDACSEDACSIPAutoLogin", resourceCulture);
            }
        }
        
        public static string EDACSEmerHomeChannelRequiredErrMsg {
            get {
                return ResourceManager.GetString("EDACSEmerHomeChannelRequiredErrMsg", resourceCulture);
            }
        }
        
        public static string EDACSEmerHomeGroupInfo {
            get {
                return ResourceManager.GetString("EDACSEmerHomeGroupInfo", resourceCulture);
            }
        }
        
        public static string EDACSEmerHomeGroupSelectionInfo {
            get {
                return ResourceManager.GetString("EDACSEmerHomeGroupSelectionInfo", resourceCulture);
            }
        }
        
        public static string EdacsGlobalSetSupportedRadios {
            get {
                return ResourceManager.GetString("EdacsGlobalSetSupportedRadios", resourceCulture);
            }
        }
        
        public static string EDACSGroupSetsGridView {
            get {
                return ResourceManager.GetString("EDACSGroupSetsGridView", resourceCulture);
            }
        }
        
        public static string EDACSGrpAESKeyNum {
            get {
                return ResourceManager.GetString("EDACSGrpAESKeyNum", resourceCulture);
            }
        }
        
        public static string EDACSgrpSet {
            get {
                return ResourceManager.GetString("EDACSgrpSet", resourceCulture);
            }
        }
        
        public static string EDACSGrpSetGrpIDRangeErr {
            get {
                return ResourceManager.GetString("EDACSGrpSetGrpIDRangeErr", resourceCulture);
            }
        }
        
        public static string EDACSGrpSetSysdataErr {
            get {
                return ResourceManager.GetString("EDACSGrpSetSysdataErr", resourceCulture);
            }
        }
        
        public static string EDACSGrpSetSysErr {
            get {
                return ResourceManager.GetString("EDACSGrpSetSysErr", resourceCulture);
            }
        }
        
        public static string EDACSgrpSp {
            get {
                return ResourceManager.GetString("EDACSgrpSp", resourceCulture);
            }
        }
        
        public static string EDACSIp {
            get {
                return ResourceManager.GetString("EDACSIp", resourceCulture);
            }
        }
        
        public static string EDACSip_SysDVisParImp {
            get {
                return ResourceManager.GetString("EDACSip_SysDVisParImp", resourceCulture);
            }
        }
        
        public static string EdacsIpGroupSetGridView {
            get {
                return ResourceManager.GetString("EdacsIpGroupSetGridView", resourceCulture);
            }
        }
        
        public static string EdacsIpGrpIdMsg {
            get {
                return ResourceManager.GetString("EdacsIpGrpIdMsg", resourceCulture);
            }
        }
        
        public static string EDACSIPgrpSet {
            get {
                return ResourceManager.GetString("EDACSIPgrpSet", resourceCulture);
            }
        }
        
        public static string EDACSIPGrpSetSysdataErr {
            get {
                return ResourceManager.GetString("EDACSIPGrpSetSysdataErr", resourceCulture);
            }
        }
        
        public static string EDACSIPGrpSetSysErr {
            get {
                return ResourceManager.GetString("EDACSIPGrpSetSysErr", resourceCulture);
            }
        }
        
        public static string EDACSIpgrpSp {
            get {
                return ResourceManager.GetString("EDACSIpgrpSp", resourceCulture);
            }
        }
        
        public static string edacsipmaximumlidcontent {
            get {
                return ResourceManager.GetString("edacsipmaximumlidcontent", resourceCulture);
            }
        }
        
        public static string edacsipmaximumvalidrange {
            get {
                return ResourceManager.GetString("edacsipmaximumvalidrange", resourceCulture);
            }
        }
        
        public static string edacsipmaxminrange {
            get {
                return ResourceManager.GetString("edacsipmaxminrange", resourceCulture);
            }
        }
        
        public static string edacsipminimumlidcontent {
            get {
                return ResourceManager.GetString("edacsipminimumlidcontent", resourceCulture);
            }
        }
        
        public static string edacsipminimumvalidrange {
            get {
                return ResourceManager.GetString("edacsipminimumvalidrange", resourceCulture);
            }
        }
        
        public static string EDACSIPSysEDACSLIDValidRange {
            get {
                return ResourceManager.GetString("EDACSIPSysEDACSLIDValidRange", resourceCulture);
            }
        }
        
        public static string EDACSIPSysEDGDataLIDValidRange {
            get {
                return ResourceManager.GetString("EDACSIPSysEDGDataLIDValidRange", resourceCulture);
            }
        }
        
        public static string EDACSIpSysESiteValidRangeErr {
            get {
                return ResourceManager.GetString("EDACSIpSysESiteValidRangeErr", resourceCulture);
            }
        }
        
        public static string EDACSIPSysLIDValidRange {
            get {
                return ResourceManager.GetString("EDACSIPSysLIDValidRange", resourceCulture);
            }
        }
        
        public static string EDACSIPSysSiteValidRange {
            get {
                return ResourceManager.GetString("EDACSIPSysSiteValidRange", resourceCulture);
            }
        }
        
        public static string EDACSIPSystems {
            get {
                return ResourceManager.GetString("EDACSIPSystems", resourceCulture);
            }
        }
        
        public static string EDACSIPSystemSet {
            get {
                return ResourceManager.GetString("EDACSIPSystemSet", resourceCulture);
            }
        }
        
        public static string EdacsIPValidRange {
            get {
                return ResourceManager.GetString("EdacsIPValidRange", resourceCulture);
            }
        }
        
        public static string EDACSKeystoreTooltip {
            get {
                return ResourceManager.GetString("EDACSKeystoreTooltip", resourceCulture);
            }
        }
        
        public static string EDACSLblEmergencygroup {
            get {
                return ResourceManager.GetString("EDACSLblEmergencygroup", resourceCulture);
            }
        }
        
        public static string EDACSLID {
            get {
                return ResourceManager.GetString("EDACSLID", resourceCulture);
            }
        }
        
        public static string edacsmaximumlidcontent {
            get {
                return ResourceManager.GetString("edacsmaximumlidcontent", resourceCulture);
            }
        }
        
        public static string edacsmaximumvalidrange {
            get {
                return ResourceManager.GetString("edacsmaximumvalidrange", resourceCulture);
            }
        }
        
        public static string edacsmaxminrange {
            get {
                return ResourceManager.GetString("edacsmaxminrange", resourceCulture);
            }
        }
        
        public static string edacsminimumlidcontent {
            get {
                return ResourceManager.GetString("edacsminimumlidcontent", resourceCulture);
            }
        }
        
        public static string edacsminimumvalidrange {
            get {
                return ResourceManager.GetString("edacsminimumvalidrange", resourceCulture);
            }
        }
        
        public static string EDACSPriorityTalkGrpToolTip {
            get {
                return ResourceManager.GetString("EDACSPriorityTalkGrpToolTip", resourceCulture);
            }
        }
        
        public static string EDACSSetOp {
            get {
                return ResourceManager.GetString("EDACSSetOp", resourceCulture);
            }
        }
        
        public static string EDACSSetOpt {
            get {
                return ResourceManager.GetString("EDACSSetOpt", resourceCulture);
            }
        }
        
        public static string EDACSSite {
            get {
                return ResourceManager.GetString("EDACSSite", resourceCulture);
            }
        }
        
        public static string EDACSSys_LID {
            get {
                return ResourceManager.GetString("EDACSSys_LID", resourceCulture);
            }
        }
        
        public static string EDACSSysEDGLIDValidRangeErr {
            get {
                return ResourceManager.GetString("EDACSSysEDGLIDValidRangeErr", resourceCulture);
            }
        }
        
        public static string EDACSSysLIDValidRangeErr {
            get {
                return ResourceManager.GetString("EDACSSysLIDValidRangeErr", resourceCulture);
            }
        }
        
        public static string EDACSSysSiteValidRangeErr {
            get {
                return ResourceManager.GetString("EDACSSysSiteValidRangeErr", resourceCulture);
            }
        }
        
        public static string EDACSSystems {
            get {
                return ResourceManager.GetString("EDACSSystems", resourceCulture);
            }
        }
        
        public static string EDACSSystemSet {
            get {
                return ResourceManager.GetString("EDACSSystemSet", resourceCulture);
            }
        }
        
        public static string EdacsUnsupportedFreqErr {
            get {
                return ResourceManager.GetString("EdacsUnsupportedFreqErr", resourceCulture);
            }
        }
        
        public static string EDACSValidRange {
            get {
                return ResourceManager.GetString("EDACSValidRange", resourceCulture);
            }
        }
        
        public static string EDACSVocoderKeystoreTooltip {
            get {
                return ResourceManager.GetString("EDACSVocoderKeystoreTooltip", resourceCulture);
            }
        }
        
        public static string Edacsys {
            get {
                return ResourceManager.GetString("Edacsys", resourceCulture);
            }
        }
        
        public static string EdacSysUnsupportErrMsg {
            get {
                return ResourceManager.GetString("EdacSysUnsupportErrMsg", resourceCulture);
            }
        }
        
        public static string EDataConfig {
            get {
                return ResourceManager.GetString("EDataConfig", resourceCulture);
            }
        }
        
        public static string EDataConfigError {
            get {
                return ResourceManager.GetString("EDataConfigError", resourceCulture);
            }
        }
        
        public static string eDataConfigurations {
            get {
                return ResourceManager.GetString("eDataConfigurations", resourceCulture);
            }
        }
        
        public static string EDGDataLID {
            get {
                return ResourceManager.GetString("EDGDataLID", resourceCulture);
            }
        }
        
        public static string EFB {
            get {
                return ResourceManager.GetString("EFB", resourceCulture);
            }
        }
        
        public static string EFBNotInRange {
            get {
                return ResourceManager.GetString("EFBNotInRange", resourceCulture);
            }
        }
        
        public static string EHGrp {
            get {
                return ResourceManager.GetString("EHGrp", resourceCulture);
            }
        }
        
        public static string Eight {
            get {
                return ResourceManager.GetString("Eight", resourceCulture);
            }
        }
        
        public static string EightMHigh {
            get {
                return ResourceManager.GetString("EightMHigh", resourceCulture);
            }
        }
        
        public static string EightMLow {
            get {
                return ResourceManager.GetString("EightMLow", resourceCulture);
            }
        }
        
        public static string EitherOneFirmwareHpkTgzAllowed {
            get {
                return ResourceManager.GetString("EitherOneFirmwareHpkTgzAllowed", resourceCulture);
            }
        }
        
        public static string ElevationBase {
            get {
                return ResourceManager.GetString("ElevationBase", resourceCulture);
            }
        }
        
        public static string Elt {
            get {
                return ResourceManager.GetString("Elt", resourceCulture);
            }
        }
        
        public static string EmeBhvr {
            get {
                return ResourceManager.GetString("EmeBhvr", resourceCulture);
            }
        }
        
        public static string EmerAudio {
            get {
                return ResourceManager.GetString("EmerAudio", resourceCulture);
            }
        }
        
        public static string EmerDis {
            get {
                return ResourceManager.GetString("EmerDis", resourceCulture);
            }
        }
        
        public static string EmerEnable {
            get {
                return ResourceManager.GetString("EmerEnable", resourceCulture);
            }
        }
        
        public static string Emerg {
            get {
                return ResourceManager.GetString("Emerg", resourceCulture);
            }
        }
        
        public static string EmergButton {
            get {
                return ResourceManager.GetString("EmergButton", resourceCulture);
            }
        }
        
        public static string EmergencyAutocycleTimeoutHeader {
            get {
                return ResourceManager.GetString("EmergencyAutocycleTimeoutHeader", resourceCulture);
            }
        }
        
        public static string EmergencyAutokeyTimeoutHeader {
            get {
                return ResourceManager.GetString("EmergencyAutokeyTimeoutHeader", resourceCulture);
            }
        }
        
        public static string EMERGENCYCALL {
            get {
                return ResourceManager.GetString("EMERGENCYCALL", resourceCulture);
            }
        }
        
        public static string EmergencyCancellationDelayHeader {
            get {
                return ResourceManager.GetString("EmergencyCancellationDelayHeader", resourceCulture);
            }
        }
        
        public static string EmergencyCancellationDelayValidRange {
            get {
                return ResourceManager.GetString("EmergencyCancellationDelayValidRange", resourceCulture);
            }
        }
        
        public static string EmergencyCheckInTimer {
            get {
                return ResourceManager.GetString("EmergencyCheckInTimer", resourceCulture);
            }
        }
        
        public static string EmergencyGSTAR {
            get {
                return ResourceManager.GetString("EmergencyGSTAR", resourceCulture);
            }
        }
        
        public static string EmergencyGSTARToolTipInfo {
            get {
                return ResourceManager.GetString("EmergencyGSTARToolTipInfo", resourceCulture);
            }
        }
        
        public static string EmergencyGSTARWarningMsg {
            get {
                return ResourceManager.GetString("EmergencyGSTARWarningMsg", resourceCulture);
            }
        }
        
        public static string EmergencyKeyDelayHeader {
            get {
                return ResourceManager.GetString("EmergencyKeyDelayHeader", resourceCulture);
            }
        }
        
        public static string EmergencyLIDHeader {
            get {
                return ResourceManager.GetString("EmergencyLIDHeader", resourceCulture);
            }
        }
        
        public static string EmergencyLockHeader {
            get {
                return ResourceManager.GetString("EmergencyLockHeader", resourceCulture);
            }
        }
        
        public static string EmergencyMinimumVolumeHeader {
            get {
                return ResourceManager.GetString("EmergencyMinimumVolumeHeader", resourceCulture);
            }
        }
        
        public static string EmergencyMinVolumeValidRange {
            get {
                return ResourceManager.GetString("EmergencyMinVolumeValidRange", resourceCulture);
            }
        }
        
        public static string EmergencyRepeatToolTipInfo {
            get {
                return ResourceManager.GetString("EmergencyRepeatToolTipInfo", resourceCulture);
            }
        }
        
        public static string EmergencyTransmit {
            get {
                return ResourceManager.GetString("EmergencyTransmit", resourceCulture);
            }
        }
        
        public static string EmergencyValidRange {
            get {
                return ResourceManager.GetString("EmergencyValidRange", resourceCulture);
            }
        }
        
        public static string EmerHomeChannelRequiredErrMsg {
            get {
                return ResourceManager.GetString("EmerHomeChannelRequiredErrMsg", resourceCulture);
            }
        }
        
        public static string EmerMax {
            get {
                return ResourceManager.GetString("EmerMax", resourceCulture);
            }
        }
        
        public static string EmerRegistration {
            get {
                return ResourceManager.GetString("EmerRegistration", resourceCulture);
            }
        }
        
        public static string EmerRepeatHeader {
            get {
                return ResourceManager.GetString("EmerRepeatHeader", resourceCulture);
            }
        }
        
        public static string EmerRepeatRadioToolTip {
            get {
                return ResourceManager.GetString("EmerRepeatRadioToolTip", resourceCulture);
            }
        }
        
        public static string EmerRepeatRange {
            get {
                return ResourceManager.GetString("EmerRepeatRange", resourceCulture);
            }
        }
        
        public static string EmerTone {
            get {
                return ResourceManager.GetString("EmerTone", resourceCulture);
            }
        }
        
        public static string Emptyfile {
            get {
                return ResourceManager.GetString("Emptyfile", resourceCulture);
            }
        }
        
        public static string Emptymsg {
            get {
                return ResourceManager.GetString("Emptymsg", resourceCulture);
            }
        }
        
        public static string EmptyPlanInnerXMLforWrite {
            get {
                return ResourceManager.GetString("EmptyPlanInnerXMLforWrite", resourceCulture);
            }
        }
        
        public static string EmptyValueInfo {
            get {
                return ResourceManager.GetString("EmptyValueInfo", resourceCulture);
            }
        }
        
        public static string EnabFileBck {
            get {
                return ResourceManager.GetString("EnabFileBck", resourceCulture);
            }
        }
        
        public static string EnableAlphaNumeric {
            get {
                return ResourceManager.GetString("EnableAlphaNumeric", resourceCulture);
            }
        }
        
        public static string EnableBasedP25ConWAN {
            get {
                return ResourceManager.GetString("EnableBasedP25ConWAN", resourceCulture);
            }
        }
        
        public static string EnableBasedP25WAN {
            get {
                return ResourceManager.GetString("EnableBasedP25WAN", resourceCulture);
            }
        }
        
        public static string EnableCOMDiscovery {
            get {
                return ResourceManager.GetString("EnableCOMDiscovery", resourceCulture);
            }
        }
        
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        public static string EnableDaytonaXLRadio {
            get {
                return ResourceManager.GetString("EnableDaytonaXLRadio", resourceCulture);
            }
        }
        
        public static string EnabledErrMsg {
            get {
                return ResourceManager.GetString("EnabledErrMsg", resourceCulture);
            }
        }
        
        public static string EnableDisplayOnRxCall {
            get {
                return ResourceManager.GetString("EnableDisplayOnRxCall", resourceCulture);
            }
        }
        
        public static string EnableERSMFailureIndicationToolTip {
            get {
                return ResourceManager.GetString("EnableERSMFailureIndicationToolTip", resourceCulture);
            }
        }
        
        public static string EnableHazardModeToolTip {
            get {
                return ResourceManager.GetString("EnableHazardModeToolTip", resourceCulture);
            }
        }
        
        public static string EnableIfRadioSelected {
            get {
                return ResourceManager.GetString("EnableIfRadioSelected", resourceCulture);
            }
        }
        
        public static string EnableInCOM {
            get {
                return ResourceManager.GetString("EnableInCOM", resourceCulture);
            }
        }
        
        public static string EnableMan {
            get {
                return ResourceManager.GetString("EnableMan", resourceCulture);
            }
        }
        
        public static string enablemandown {
            get {
                return ResourceManager.GetString("enablemandown", resourceCulture);
            }
        }
        
        public static string EnableProScanToolTip {
            get {
                return ResourceManager.GetString("EnableProScanToolTip", resourceCulture);
            }
        }
        
        public static string EnableSelfChecks {
            get {
                return ResourceManager.GetString("EnableSelfChecks", resourceCulture);
            }
        }
        
        public static string EnableSelfCheckToolTip {
            get {
                return ResourceManager.GetString("EnableSelfCheckToolTip", resourceCulture);
            }
        }
        
        public static string EnableTrunkedFrequencySetToolTip {
            get {
                return ResourceManager.GetString("EnableTrunkedFrequencySetToolTip", resourceCulture);
            }
        }
        
        public static string EnableVAToolTip {
            get {
                return ResourceManager.GetString("EnableVAToolTip", resourceCulture);
            }
        }
        
        public static string EnableVideoToolTip {
            get {
                return ResourceManager.GetString("EnableVideoToolTip", resourceCulture);
            }
        }
        
        public static string EnableVRActivationTooltip {
            get {
                return ResourceManager.GetString("EnableVRActivationTooltip", resourceCulture);
            }
        }
    }
}
