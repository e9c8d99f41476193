// Stands in for the native (MFC/ATL/STL and personality) types of the absent native personality library that
// the decompiled C++/CLI code of 025 points at: plain declarations, no fields (that code works by byte offset).

public partial struct CARC4KeyData { }
public partial struct CAccessoryDevice { public byte mD_timer; public byte sens; public byte tD_timer; }
public partial struct CAgencyData { }
public partial struct CAlarmOpts { }
public partial struct CAlphaRangrCustomOpts { }
public partial struct CApplianceMenu { }
public partial struct CAtlBaseModule { }
public partial struct CAtlReleaseManagedClassFactories { }
public partial struct CAtlStringMgr { }
public partial struct CAtlStringMgrStaticInitializer { }
public partial struct CAtlTransactionManager { }
public partial struct CAudioSettings { }
public partial struct CBatterySettings { }
public partial struct CBeOnSystem { }
public partial struct CBluetooth { }
public partial struct CByteArray { }
public partial struct CCallId { }
public partial struct CClockSettings { }
public partial struct CComBSTR { }
public partial struct CComCriticalSection { }
public partial struct CComVariant { }
public partial struct CConfiguredAlertTone { }
public partial struct CConvChannel { }
public partial struct CConvScanOpts { public byte AlternativeScan; public byte GuardOnPri1; public byte P1P2ScanRate; public byte PauseOnMonSelChan; public byte ResumeScanOnPTT; public byte SlaveTime; }
public partial struct CConvSet { }
public partial struct CConvSystem { }
public partial struct CCustomMenuoptions { public byte XLMode; }
public partial struct CCustomScanList { public struct CustomIndexData { public struct SystemGroupIndexData { } } }
public partial struct CDTMFOpts { public double DTMFStartDelay; public double HangDelay; public double InterdigitDelay; public int NoPreEmphasisFilter; public double PauseDelay; public byte SideToneMuted; public double StarYashToneLength; public double ZeroNineToneLength; }
public partial struct CDataOpts { }
public partial struct CDefaultIdenElem { public ushort BTOffset; public ushort BandWidth; public uint BaseFrequency; public sbyte ModulationType; public ushort Order; public float TxFrequencyOffset; }
public partial struct CDiagnosticOpts { public byte Baudrate9600; public byte IPEcho; public int Parity; public byte Seven; public int SysDiagnosticFunction; public byte System; public byte Two; }
public partial struct CDisplayOpts { }
public partial struct CDisplaySettings { }
public partial struct CDnp3Protocol { }
public partial struct CDualCtrlOpts { public int mute_enable; public ushort output; public int polarity; }
public partial struct CDumpContext { }
public partial struct CEdacs2CustomOpts { }
public partial struct CEmerChkTOpts { }
public partial struct CEncTones { }
public partial struct CEventLoggingOpts { public byte BatteryCapacityLoggingEnable; public byte ChannelLoggingEnable; public byte DeviceLoggingEnable; public byte EmergencyLoggingEnable; public byte EventLoggingEnable; public byte MissionPlanLoggingEnable; public byte OverTemperatureLoggingEnable; public byte UserInputLoggingEnable; public byte ZoneLoggingEnable; }
public partial struct CExtAddAgencyData { }
public partial struct CExtAddGroup { }
public partial struct CExtAddSystem { }
public partial struct CExtSpkrOpts { public int ExtActiveLow; public ushort ExtOutput; public byte ExternalSpeaker; }
public partial struct CFeatureStatus { }
public partial struct CFileTimeSpan { }
public partial struct CFlashLights { }
public partial struct CGEstarOpts { }
public partial struct CGPSSettings { }
public partial struct CGenRadioOpts { }
public partial struct CGestarCalls { }
public partial struct CGmcGroupSet { }
public partial struct CGmcSpCallSet { }
public partial struct CGmcSystem { }
public partial struct CGroup { }
public partial struct CGroupSet { }
public partial struct CHandle { }
public partial struct CHazardModeOpts { public byte haz_dis_mode; public byte haz_dis_msg; public int haz_mode_entry_VA; public int haz_mode_exit_VA; public int haz_mode_nonCompliant_VA; public int haz_mode_power_off_VA; }
public partial struct CICSSensor { }
public partial struct CICall { }
public partial struct CICallSet { }
public partial struct CIdenDataSet { public int ItemsCount; }
public partial struct CIgnitionOpts { public byte CanChangeScanState; public byte CanChangeZone; public byte CanPowerOffRadio; public byte EmergencyOnlyEnable; public byte PortableChannelMode; public byte RepeaterVolume; public int VoiceReaderMethod; }
public partial struct CIncidentCommandOpts { }
public partial struct CKeypadCtrlOpts { public byte HookswitchDisableCG; public byte HookswitchDisableScan; public byte HookswitchDisableType99; public byte Individual; public byte Phonekeypad; public byte Rampwrap; public byte RemoveType99MonitorKey; }
public partial struct CKeypadCtrlOpts_E1 { }
public partial struct CKeypadCtrlOpts_E2 { }
public partial struct CKmcConvScanOpts { }
public partial struct CKmcDTMF { }
public partial struct CKmcGEstarOpts { }
public partial struct CKmcOpts { }
public partial struct CKnobOpts { }
public partial struct CKpcOpts { }
public partial struct CMCPTTSystem { }
public partial struct CMacro { }
public partial struct CMacroKeys { }
public partial struct CMandown { public byte alert; public byte lockout; public byte usage; }
public partial struct CMdcAliasRecord { public enum displayType { } }
public partial struct CMdcOpts { public enum sideToneType { STT_DISABLED, STT_SHORT, STT_LONG, STT_BOTH } public enum triggerType { ENCODE_TRIGGER_NONE, ENCODE_TRIGGER_PTT_PRESS, ENCODE_TRIGGER_PTT_RELEASE, ENCODE_TRIGGER_PTT_BOTH } }
public partial struct CMessage { }
public partial struct CMixedSystemZone { public struct SystemGroupIndexData { } }
/// <summary>A text-link (MMS) message; the message type sits at +4 after the object header.</summary>
public partial struct CMmsMsg
{
    private int header;
    public int msgType;
    public enum dfltDestIdType { }
    public sbyte formBtn1, formBtn2, formBtn3, formBtn4;
    public int DestinationType, isReplyExpected, defaultDestIfDNE;
}
public partial struct CMmsOpts { }
public partial struct CMpaCustomOpts { }
public partial struct CMrkKnobOpts { }
public partial struct CMrkOpts { public byte AnalogVoiceEqualizer; public ushort BatteryRepeatTime; public int DelayLowBatteryAlarm; public byte HighMicGain; public byte Independent; public byte LowBatteryAlarm; public int GpsMicPowerSaveOff; }
public partial struct CMultiToneCalls { }
public partial struct CMultiToneOpts { }
public partial struct CMultipleMixedSystemZone { }
public partial struct CMultipleRadioProsoundOpts { }
public partial struct CNetworkOpts { public int dispense_tx_audio_broadcast; public int dualctrl_audio_mode; public int dualctrl_mode; public int switching_mode; public int unit_a_cntrl; public int unit_a_conn; }
public partial struct CNilStringData { }
public partial struct COTARArray { }
public partial struct CObArray { }
public partial struct CObList { }
public partial struct CObject { }
public partial struct COpenSkySystem { }
public partial struct COrionKeys { }
public partial struct CP25ConvChannel { }
public partial struct CP25ConvSet { }
public partial struct CP25ConvSystem { public enum emerBehaviorType { } }
public partial struct CP25Group { }
public partial struct CP25GroupSet { }
public partial struct CP25OtarOpts { }
public partial struct CP25TrkSystem { public enum UnitRegType { } }
public partial struct CP25TrkWan { }
public partial struct CP25tWanOpts { }
public partial struct CPanther300Opts { }
public partial struct CPhoneCall { }
public partial struct CPhoneSet { }
public partial struct CPortableoptions { }
public partial struct CPowerUpOpts { }
public partial struct CPreferredSystemTableEntry { }
public partial struct CPrgrmICall { }
public partial struct CPrgrmPhoneCall { }
public partial struct CProFileOpts { }
public partial struct CProSoundOpts { public CObject Base; public sbyte DisableCopHorn; public short MinSysNonPriLevel; public short MinSysPriLevel; public double ProScanActivationThreshold; public double ProScanSampleTime; public short TransSysNonPriLevel; public short TransSysPriLevel; public ushort _unused; }
public partial struct CProgButtons { }
public partial struct CPubAddOpts { public int PubActiveHigh; public ushort PubOutput; public byte PublicAddress; }
public partial struct CRadioBandsplitDefinition { }
public partial struct CRegKey { }
public partial struct CS825Keys { }
public partial struct CS825Opts { }
public partial struct CScanOpts { public byte AlwaysScanOnPri1; public byte BandHuntInterval; public ushort ConventionalPriScanHangTime; public double HangTime; public byte MinimizeScanData; public ushort Priority1; public byte Priority2; public ushort RxLockout; public ushort ScanList; public ushort TransmitSelect; public ushort TxLockout; }
public partial struct CSeatMenu { }
public partial struct CSecurityPolicy { public bool KeyErasureOnUnitDisable; public bool KeyErasureOnZeroize; public bool NoKeyErasureOnUnitDisable; public bool ZeroizeKeyOnUnitDisable; }
public partial struct CSelfcheckModeOpts { public byte AntennaConnection; public byte BatteryCapacity; public byte FRSMConnection; public byte IsSelfCheckEnabled; public byte PeriodicSelfCheckTimer; public byte RadioTemperature; public byte SelfCheckVA; }
public partial struct CSerial { }
public partial struct CSerialTunnelingTable { }
public partial struct CSet { }
public partial struct CSirenLights { }
public partial struct CSirenLightsOpts { }
public partial struct CSite { }
public partial struct CSiteList { }
public partial struct CSndcpOpts { }
public partial struct CSpCallSet { }
public partial struct CSpdKeys { }
public partial struct CStatus { }
public partial struct CStatusMessage { }
public partial struct CStealthModeOpts { public byte Backlight; public byte ChanGroupKnob; public byte LCD; public byte LED; public byte MobileMainAudioPath; public byte Persistence; public byte SideAlertTones; public byte TopDisplay; public byte TopDisplayMinBrightness; public byte VoiceAnnunciation; }
public partial struct CStringArray { }
public partial struct CStringList { }
public partial struct CSupervisoryOpts { public CObject Base; public sbyte ClearEmergency; public sbyte DataTxRxIndication; public sbyte DeclareEmergency; public sbyte DropGroupCall; public double EmergencyAutocycleTimeout; public double EmergencyAutokeyTimeout; public double EmergencyCancellationDelay; public double EmergencyKeyDelay; public sbyte EmergencyLID; public sbyte EmergencyLock; public uint EmergencyMinVolume; public sbyte EnableDisplayOnRxCall; public sbyte FailsoftDisplay; public double FailsoftTone; public bool HighPowerEmergencyEnabled; public sbyte LastSystemGroupRecall; public sbyte MultiRegionICallViaKeypad; public sbyte OTAPRejectAccept; public bool ObstructedSpeakerWarningEnabled; public bool OneButtonEmergencyClear; public double OneButtonEmergencyClearButtonDelay; public sbyte P25TInfiniteQueueTime; public sbyte PlayToneOnVolumeKnobChange; public sbyte TransmitEmergencyInClear; public bool TwoActionPowerOff; }
public partial struct CSystem { }
public partial struct CSystemGroupIndexData { }
public partial struct CSystemGroupKeys { }
public partial struct CSystemScanOpts { public CObject Base; public double CCLoopCount; public sbyte PriorityScan; public double PriorityScanTimer; public ushort ScanType; }
public partial struct CT99 { public double ToneA; public double ToneB; public double ToneC; public double ToneD; public int user_table; }
public partial struct CTimerOpts { public CObject Base; public double CCSCANDelayTimer; public double CCT; public ushort ExtendedRegTimeout; public double ICallEntryMode; public double ICallTimeout; public byte IgnitionShutOffTimer; public bool IsExtendedRegFailSoftOnly; public bool IsUselongP25Tupdateinhibittimer; public byte P25TUnitMonitorTxDuration; public double PhoneEntryMode; public ushort PriorityCallTimeout; public double QueueTimeout; public ushort SATransmitInterval; public double VS_HangTime; }
public partial struct CToneEncode { }
public partial struct CToneSeq { }
public partial struct CTones { }
public partial struct CTrunkChannel { }
/// <summary>A trunked frequency set, at the offsets of Module1's CTrunkSet accessors (frequencies in MHz).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 84)]
public partial struct CTrunkSet
{
    [System.Runtime.InteropServices.FieldOffset(40)] public double mRxMin;
    [System.Runtime.InteropServices.FieldOffset(48)] public double mTxMin;
    [System.Runtime.InteropServices.FieldOffset(56)] public double mRxMax;
    [System.Runtime.InteropServices.FieldOffset(64)] public double mTxMax;
    [System.Runtime.InteropServices.FieldOffset(76)] public ushort mCCLimit;
    [System.Runtime.InteropServices.FieldOffset(80)] public byte mBaudRateIndex;
    [System.Runtime.InteropServices.FieldOffset(81)] public byte mBandwidthIndex;
}
public partial struct CTrunkSystem { }
public partial struct CType99Opts { public byte auto_reset; public byte user_dset; }
public partial struct CVRMobileModeOpts { public byte IsAVRSCapableEnabled; public byte IsEVRSCapableEnabled; public byte IsNoneEnabled; }
public partial struct CVgOpts { }
public partial struct CVideoSettingOpts { public byte BodyCamEmergencyTrigger; public byte CameraConnectedVA; public byte CameraDisconnectedVA; public byte CameraOffVA; public byte CameraOnVA; public byte DashCamEmergencyTrigger; public byte VideoEnable; }
public partial struct CVoiceAnnunciation { public struct KeyEventsIndexData { } }
public partial struct CWin32Heap { }
public partial struct CZoneGroupIndexData { }
public partial struct CZoneGroupKeyOpts { }
public partial struct CZoneIndexData { }
public partial struct LanguageSupport { }
public partial struct MultibandPwrSettings { }
/// <summary>Vote-scan settings of a conventional set, in the layout ConvSetViewModel.GetVoteScanParam fills.</summary>
public partial struct VoteScanParams
{
    public int ScanVoteEnable;
    public int ShowStrongestVotedChannel;
    public ushort RssiDelay;
    public sbyte VotingThreshold;
}
public partial struct _ATL_WIN_MODULE70 { }
public partial struct _RTL_CRITICAL_SECTION { }
public partial struct _Really_trivial_ptr_iterator_tag { }
public partial struct _Zero_then_variadic_args_t { }
public partial struct __POSITION { }
public partial struct aev { }
public partial struct dp { }
public partial struct sj { }
public partial struct sk { }
public partial struct st { }
public partial struct su { }
public partial struct sv { }
public partial struct sw { }
public partial struct sy { }
public partial struct sz { }
public partial struct tagVARIANT { }
public partial struct tc { }
public partial struct td { }
public partial struct te { }
public partial struct tf { }
public partial struct th { }
public partial struct ti { }
public partial struct tk { }
public partial struct wl { }
public partial struct ww { }
public partial struct wy { }
public partial struct xa { }
public partial struct xc { }
public partial struct xe { }
public partial struct xg { }
public partial struct xi { }
public partial struct xk { }
public partial struct xm { }
public partial struct xo { }
public partial struct xq { }
public partial struct xs { }
public partial struct xu { }
public partial struct xw { }
public partial struct xy { }
public partial struct ya { }
public partial struct yc { }
public partial struct ye { }
public partial struct yg { }
public partial struct yi { }
public partial struct yk { }
public partial struct ym { }
public partial struct yo { }
namespace std
{
    public struct _Container_base0 { }
    /// <summary>
    /// This is empty here, while the _Container_base12 of MSVC's STL holds a pointer to a container
    /// proxy.
    /// </summary>
    public struct _Container_base12 { }
    public struct _General_ptr_iterator_tag { }
    public struct _Iterator_base0 { }
    /// <summary>
    /// This is empty here, while MSVC's _Iterator_base12 holds a proxy pointer and a link to the
    /// next iterator.
    /// </summary>
    public struct _Iterator_base12 { }
    public struct ag { public struct __l2 { public struct dj { } } }
    public struct eg { }
    /// <summary>
    /// This is empty here, while MSVC's std::exception_ptr holds pointers to a captured exception,
    /// so this type can neither store nor rethrow one.
    /// </summary>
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
    /// <summary>
    /// This is an empty struct here, while ATL's IAtlStringMgr is an abstract interface with
    /// members to allocate, free, reallocate and clone strings and to get the nil string.
    /// </summary>
    public struct IAtlStringMgr { }
    public struct be { }
    public struct cf { }
    public struct ji { }
    public struct jj { }
}
/// <summary>Field numbers of the native personality's option blocks (CPersonality.GetDataPtr).</summary>
public enum FieldID { Acc_dev_opts, Custom_Menu_Opts, Dual_Control_Opts, HazardModeOpts, Mandown_Opts, Network_Opts, Type99_opts_for_TB_9100 }
public partial struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_700_HI_TYPE { }
public partial struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_800_HI_TYPE { }
public partial struct CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_900_TYPE { }
public partial struct CFrequencyRange_Daytona_SUB_BAND_ECLIPSE_UHF { }
// Win32 handle and CRT types (the framework's own copies are internal).
public partial struct HINSTANCE__ { }
public partial struct HKEY__ { }
public partial struct _GUID { }
/// <summary>
/// This declares no members, while the CRT's __scrt_native_startup_state names the uninitialized,
/// initializing and initialized states.
/// </summary>
public enum __scrt_native_startup_state { }
/// <summary>The archive of MFC serialization; bit 0 of m_nMode set means loading.</summary>
public partial struct CArchive { public int m_nMode; }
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
public partial struct CRuntimeClass { }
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
