// Stands in for the native (MFC/ATL/STL and personality) types of the absent native personality library that
// the decompiled C++/CLI code of 025 points at: plain declarations, no fields (that code works by byte offset).

public struct CARC4KeyData { }
public struct CAccessoryDevice { }
public struct CAgencyData { }
public struct CAlarmOpts { }
public struct CAlphaRangrCustomOpts { }
public struct CApplianceMenu { }
public struct CAtlBaseModule { }
public struct CAtlReleaseManagedClassFactories { }
public struct CAtlStringMgr { }
public struct CAtlStringMgrStaticInitializer { }
public struct CAtlTransactionManager { }
public struct CAudioSettings { }
public struct CBatterySettings { }
public struct CBeOnSystem { }
public struct CBluetooth { }
public struct CByteArray { }
public struct CCallId { }
public struct CClockSettings { }
public struct CComBSTR { }
public struct CComCriticalSection { }
public struct CComVariant { }
public struct CConfiguredAlertTone { }
public struct CConvChannel { }
public struct CConvScanOpts { }
public struct CConvSet { }
public struct CConvSystem { }
public struct CCustomMenuoptions { }
public struct CCustomScanList { public struct CustomIndexData { public struct SystemGroupIndexData { } } }
public struct CDTMFOpts { }
public struct CDataOpts { }
public struct CDefaultIdenElem { }
public struct CDiagnosticOpts { }
public struct CDisplayOpts { }
public struct CDisplaySettings { }
public struct CDnp3Protocol { }
public struct CDualCtrlOpts { }
public struct CDumpContext { }
public struct CEdacs2CustomOpts { }
public struct CEmerChkTOpts { }
public struct CEncTones { }
public struct CEventLoggingOpts { }
public struct CExtAddAgencyData { }
public struct CExtAddGroup { }
public struct CExtAddSystem { }
public struct CExtSpkrOpts { }
public struct CFeatureStatus { }
public struct CFileTimeSpan { }
public struct CFlashLights { }
public struct CGEstarOpts { }
public struct CGPSSettings { }
public struct CGenRadioOpts { }
public struct CGestarCalls { }
public struct CGmcGroupSet { }
public struct CGmcSpCallSet { }
public struct CGmcSystem { }
public struct CGroup { }
public struct CGroupSet { }
public struct CHandle { }
public struct CHazardModeOpts { }
public struct CICSSensor { }
public struct CICall { }
public struct CICallSet { }
public struct CIdenDataSet { }
public struct CIgnitionOpts { }
public struct CIncidentCommandOpts { }
public struct CKeypadCtrlOpts { }
public struct CKeypadCtrlOpts_E1 { }
public struct CKeypadCtrlOpts_E2 { }
public struct CKmcConvScanOpts { }
public struct CKmcDTMF { }
public struct CKmcGEstarOpts { }
public struct CKmcOpts { }
public struct CKnobOpts { }
public struct CKpcOpts { }
public struct CMCPTTSystem { }
public struct CMacro { }
public struct CMacroKeys { }
public struct CMandown { }
public struct CMdcAliasRecord { public enum displayType { } }
public struct CMdcOpts { public enum sideToneType { STT_DISABLED, STT_SHORT, STT_LONG, STT_BOTH } public enum triggerType { ENCODE_TRIGGER_NONE, ENCODE_TRIGGER_PTT_PRESS, ENCODE_TRIGGER_PTT_RELEASE, ENCODE_TRIGGER_PTT_BOTH } }
public struct CMessage { }
public struct CMixedSystemZone { public struct SystemGroupIndexData { } }
/// <summary>A text-link (MMS) message; the message type sits at +4 after the object header.</summary>
public struct CMmsMsg
{
    private int header;
    public int msgType;
    public enum dfltDestIdType { }
    public sbyte formBtn1, formBtn2, formBtn3, formBtn4;
    public int DestinationType, isReplyExpected, defaultDestIfDNE;
}
public struct CMmsOpts { }
public struct CMpaCustomOpts { }
public struct CMrkKnobOpts { }
public struct CMrkOpts { }
public struct CMultiToneCalls { }
public struct CMultiToneOpts { }
public struct CMultipleMixedSystemZone { }
public struct CMultipleRadioProsoundOpts { }
public struct CNetworkOpts { }
public struct CNilStringData { }
public struct COTARArray { }
public struct CObArray { }
public struct CObList { }
public struct CObject { }
public struct COpenSkySystem { }
public struct COrionKeys { }
public struct CP25ConvChannel { }
public struct CP25ConvSet { }
public struct CP25ConvSystem { public enum emerBehaviorType { } }
public struct CP25Group { }
public struct CP25GroupSet { }
public struct CP25OtarOpts { }
public struct CP25TrkSystem { public enum UnitRegType { } }
public struct CP25TrkWan { }
public struct CP25tWanOpts { }
public struct CPanther300Opts { }
public struct CPhoneCall { }
public struct CPhoneSet { }
public struct CPortableoptions { }
public struct CPowerUpOpts { }
public struct CPreferredSystemTableEntry { }
public struct CPrgrmICall { }
public struct CPrgrmPhoneCall { }
public struct CProFileOpts { }
public struct CProSoundOpts { }
public struct CProgButtons { }
public struct CPubAddOpts { }
public struct CRadioBandsplitDefinition { }
public struct CRegKey { }
public struct CS825Keys { }
public struct CS825Opts { }
public struct CScanOpts { }
public struct CSeatMenu { }
public struct CSecurityPolicy { }
public struct CSelfcheckModeOpts { }
public struct CSerial { }
public struct CSerialTunnelingTable { }
public struct CSet { }
public struct CSirenLights { }
public struct CSirenLightsOpts { }
public struct CSite { }
public struct CSiteList { }
public struct CSndcpOpts { }
public struct CSpCallSet { }
public struct CSpdKeys { }
public struct CStatus { }
public struct CStatusMessage { }
public struct CStealthModeOpts { }
public struct CStringArray { }
public struct CStringList { }
public struct CSupervisoryOpts { }
public struct CSystem { }
public struct CSystemGroupIndexData { }
public struct CSystemGroupKeys { }
public struct CSystemScanOpts { }
public struct CT99 { }
public struct CTimerOpts { }
public struct CToneEncode { }
public struct CToneSeq { }
public struct CTones { }
public struct CTrunkChannel { }
/// <summary>A trunked frequency set, at the offsets of Module1's CTrunkSet accessors (frequencies in MHz).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 84)]
public struct CTrunkSet
{
    [System.Runtime.InteropServices.FieldOffset(40)] public double mRxMin;
    [System.Runtime.InteropServices.FieldOffset(48)] public double mTxMin;
    [System.Runtime.InteropServices.FieldOffset(56)] public double mRxMax;
    [System.Runtime.InteropServices.FieldOffset(64)] public double mTxMax;
    [System.Runtime.InteropServices.FieldOffset(76)] public ushort mCCLimit;
    [System.Runtime.InteropServices.FieldOffset(80)] public byte mBaudRateIndex;
    [System.Runtime.InteropServices.FieldOffset(81)] public byte mBandwidthIndex;
}
public struct CTrunkSystem { }
public struct CType99Opts { }
public struct CVRMobileModeOpts { }
public struct CVgOpts { }
public struct CVideoSettingOpts { }
public struct CVoiceAnnunciation { public struct KeyEventsIndexData { } }
public struct CWin32Heap { }
public struct CZoneGroupIndexData { }
public struct CZoneGroupKeyOpts { }
public struct CZoneIndexData { }
public struct LanguageSupport { }
public struct MultibandPwrSettings { }
/// <summary>Vote-scan settings of a conventional set, in the layout ConvSetViewModel.GetVoteScanParam fills.</summary>
public struct VoteScanParams
{
    public int ScanVoteEnable;
    public int ShowStrongestVotedChannel;
    public ushort RssiDelay;
    public sbyte VotingThreshold;
}
public struct _ATL_WIN_MODULE70 { }
public struct _RTL_CRITICAL_SECTION { }
public struct _Really_trivial_ptr_iterator_tag { }
public struct _Zero_then_variadic_args_t { }
public struct __POSITION { }
public struct aev { }
public struct dp { }
public struct sj { }
public struct sk { }
public struct st { }
public struct su { }
public struct sv { }
public struct sw { }
public struct sy { }
public struct sz { }
public struct tagVARIANT { }
public struct tc { }
public struct td { }
public struct te { }
public struct tf { }
public struct th { }
public struct ti { }
public struct tk { }
public struct wl { }
public struct ww { }
public struct wy { }
public struct xa { }
public struct xc { }
public struct xe { }
public struct xg { }
public struct xi { }
public struct xk { }
public struct xm { }
public struct xo { }
public struct xq { }
public struct xs { }
public struct xu { }
public struct xw { }
public struct xy { }
public struct ya { }
public struct yc { }
public struct ye { }
public struct yg { }
public struct yi { }
public struct yk { }
public struct ym { }
public struct yo { }
namespace std
{
    public struct _Container_base0 { }
    public struct _Container_base12 { }
    public struct _General_ptr_iterator_tag { }
    public struct _Iterator_base0 { }
    public struct _Iterator_base12 { }
    public struct ag { public struct __l2 { public struct dj { } } }
    public struct eg { }
    public struct exception_ptr { }
    public struct fe { }
    public struct fn { }
    public struct forward_iterator_tag { }
    public struct fp { }
    public struct fq { }
    public struct ft { }
    public struct fz { }
    public struct hh { }
    public struct hi { }
    public struct hl { }
    public struct hm { }
    public struct hp { public struct _Bxty { } }
    public struct hq { public struct _Bxty { } }
    public struct hs { }
    public struct ht { }
    public struct hu { }
    public struct hv { }
    public struct hw { }
    public struct ie { }
    public struct ii { }
    public struct ij { }
    public struct ik { }
    public struct il { }
    public struct im { }
    public struct io { }
    public struct iu { }
    public struct ix { }
    public struct ms { }
    public struct mt { }
    public struct mu { }
    public struct mv { }
    public struct mw { }
    public struct my { }
    public struct qx { }
    public struct qy { }
    public struct random_access_iterator_tag { }
    public struct sl { }
    public struct sx { }
}
namespace ATL
{
    public struct IAtlStringMgr { }
    public struct be { }
    public struct cf { }
    public struct ji { }
    public struct jj { }
}
/// <summary>Field numbers of the native personality's option blocks (CPersonality.GetDataPtr).</summary>
public enum FieldID { Acc_dev_opts, Custom_Menu_Opts, Dual_Control_Opts, HazardModeOpts, Mandown_Opts, Network_Opts, Type99_opts_for_TB_9100 }
public struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_700_HI_TYPE { }
public struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_800_HI_TYPE { }
public struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_900_TYPE { }
public struct CFrequencyRange_Daytona_SUB_BAND_ECLIPSE_UHF { }
// Win32 handle and CRT types (the framework's own copies are internal).
public struct HINSTANCE__ { }
public struct HKEY__ { }
public struct _GUID { }
public enum __scrt_native_startup_state { }
/// <summary>The archive of MFC serialization; bit 0 of m_nMode set means loading.</summary>
public struct CArchive { public int m_nMode; }
// The C++ module start-up's own types.
public enum Progress { }
public class ModuleLoadException : System.Exception
{
    public ModuleLoadException(string message) : base(message) { }
    public ModuleLoadException(string message, System.Exception inner) : base(message, inner) { }
}
public class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    public ModuleLoadExceptionHandlerException(string message, System.Exception inner, System.Exception nested) : base(message, inner) { NestedException = nested; }
    public System.Exception NestedException { get; }
}
public struct CRuntimeClass { }
/// <summary>Runs the C++ module's exit handlers when the application domain unloads or the process exits.</summary>
public class ModuleUninitializer
{
    public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
    public void AddHandler(System.EventHandler handler)
    {
        System.AppDomain.CurrentDomain.DomainUnload += handler;
        System.AppDomain.CurrentDomain.ProcessExit += handler;
    }
}
