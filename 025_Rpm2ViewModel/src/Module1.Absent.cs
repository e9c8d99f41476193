/*
 * Supplies Module1 with the static helpers that its pointer-based code calls, along with the
 * static fields that hold start-up and shutdown state. A few helpers do real work in managed code:
 * destroying array elements, the alias-list and lock helpers, deleting a file, the last-error
 * query, the digit test and the band-split checks. Every other member throws the
 * NotSupportedException built by Absent as soon as it is called. These helpers share no state and
 * need no call order. The static fields keep their initial values unless other code assigns them,
 * because nothing here writes to them.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Helpers of the absent native personality library (MFC/ATL/CRT and personality routines) that the
/// decompiled native code calls but whose code is not in the project. Nothing on a user's path reaches
/// them; each one reports that the native library is absent, except the few that need no native code
/// (isdigit, GetLastError, DeleteFileW, the 700/800 MHz band-split checks), which work.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Returns a new exception instead of throwing it, so each member can write `throw Absent()` as
    /// an expression body whatever its return type. Because the throw happens in the caller, the
    /// stack trace starts at the member that was called. Each call builds a fresh instance with the
    /// same message.
    /// </summary>
    private static NotSupportedException Absent() => new NotSupportedException("The native personality library is not available.");

    // State of the C++ module's start-up and shutdown (the CRT's managed start-up code in Module1.PersonalityListAtlRuntime.cs).
    internal static bool gcy, gdf, gdc, gcw, gdd;
    /// <summary>
    /// These fields start at zero, like the bool fields above start at false. Only
    /// LockReferenceCount has a readable name, and this file never changes any of them.
    /// </summary>
    internal static int gda, gcu, gcz, gdr, LockReferenceCount;
    /// <summary>
    /// These fields start as null, because a static field of this type has no initializer here.
    /// </summary>
    internal static Progress gde, gdb, gcs, gcv;
    /// <summary>
    /// This field starts at uint.MaxValue (4294967295), not the default zero. Code that tests it
    /// for zero therefore sees a nonzero value until something assigns it.
    /// </summary>
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    /// <summary>
    /// With no initializer, this field holds the enum value whose number is zero.
    /// </summary>
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    /// <summary>Hz per MHz: the band-split tables hold frequencies in Hz.</summary>
    internal const double HzPerMHz = 1000000.0;

    /// <summary>
    /// Returns at once and does nothing. Unlike its neighbours, it does not throw, so callers carry
    /// on normally.
    /// </summary>
    internal static void pwc() { }

    /// <summary>
    /// Throws before it reads the archive pointer or the value. The CArchive* it declares is never
    /// returned, so a chained call on its result never runs.
    /// </summary>
    internal static unsafe CArchive* ksc(CArchive* b, int value) => throw Absent();

    /// <summary>Destroys the elements of an array, last first.</summary>
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, uint count, delegate*<void*, void> destructor)
    {
        // Counts down from count to 1 and works on slot i - 1, so destruction runs from the last
        // element to the first. The unsigned test i > 0 ends the loop; a test of i >= 0 would
        // always be true for a uint and the loop would never stop. For count 3 and size 8, the
        // destructor gets offsets 16, 8 and 0 from ptr. When count is zero, the body never runs.
        for (uint i = count; i > 0; i--)
            destructor((byte*)ptr + (i - 1) * size);
    }

    /// <summary>
    /// The 700 MHz band split by the code's own limits (024 BusinessRules.IsFreqIn763To806Bandsplit):
    /// 763 MHz up to, not including, 806 MHz, for transmit and receive alike.
    /// </summary>
    internal static bool IsFreqIn700Bandsplit(uint freqHz, bool tx) => freqHz >= 763 * HzPerMHz && freqHz < 806 * HzPerMHz;

    /// <summary>
    /// The 800 MHz band split by the code's own limits (024 BusinessRules.IsFreqIn806To870Bandsplit):
    /// 806 to 870 MHz inclusive, for every radio and for transmit and receive alike.
    /// </summary>
    internal static bool IsFreqIn800Bandsplit(uint freqHz, ushort radioId, bool tx) => freqHz >= 806 * HzPerMHz && freqHz <= 870 * HzPerMHz;

    /// <summary>
    /// Keeps the list unchanged when keep is true. Otherwise it empties m_AliasList, and it creates
    /// no new list.
    /// </summary>
    internal static void InitAliasList(CAliasList aliasList, bool keep)
    {
        // Clearing removes the entries but keeps the same list object, so other references to
        // m_AliasList see it empty.
        if (!keep)
            aliasList.m_AliasList.Clear();
    }

    /// <summary>
    /// Only resets the acquired flag on the CSingleLock object and calls nothing else. After the
    /// call, m_bAcquired is always 0, so a second call changes nothing.
    /// </summary>
    internal static void UnlockSingleLock(CSingleLock singleLock)
    {
        // The test skips the write when the flag is already 0, and the result is the same either
        // way.
        if (singleLock.m_bAcquired != 0)
            singleLock.m_bAcquired = 0;
    }

    /// <summary>
    /// From here to the end, each expression-bodied member that calls Absent throws at once. It
    /// checks no pointer, reads no argument and returns no value, so null or dangling pointers make
    /// no difference to what happens.
    /// </summary>
    internal static unsafe void __ExceptionPtrCopy(std.exception_ptr* a0, std.exception_ptr* a1) => throw Absent();
    internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* a0) => throw Absent();
    internal static unsafe void _app_exit_callback() => throw Absent();
    internal static unsafe void _atexit_m(delegate*<void> a0) => throw Absent();
    internal static unsafe void _cexit() => throw Absent();
    internal static unsafe void _exit_callback() => throw Absent();
    internal static unsafe ATL.IAtlStringMgr* AfxGetStringManager() => throw Absent();
    /// <summary>
    /// Both this member and the next throw NotSupportedException, not the argument or memory
    /// failure their names describe. Callers that catch only those failures will not catch this
    /// one.
    /// </summary>
    internal static unsafe void AfxThrowInvalidArgException() => throw Absent();
    internal static unsafe void AfxThrowMemoryException() => throw Absent();
    internal static unsafe void AfxThrowOleException(int a0) => throw Absent();
    internal static unsafe void AfxWriteStringLength(CArchive* a0, uint a1, int a2) => throw Absent();
    /// <summary>
    /// The ref parameter is never written, because the throw comes first. The caller's variable
    /// keeps whatever value it held before the call.
    /// </summary>
    internal static unsafe void ArchiveRead(CArchive a0, ref int a1) => throw Absent();
    internal static unsafe void ArchiveRead(CArchive a0, ref byte a1) => throw Absent();
    /// <summary>
    /// As with the numeric reads, the string passed by ref is left unchanged when the exception
    /// escapes.
    /// </summary>
    internal static unsafe void ArchiveReadString(CArchive a0, ref string a1) => throw Absent();
    internal static unsafe void ArchiveWrite(CArchive a0, int a1) => throw Absent();
    internal static unsafe void ArchiveWrite(CArchive a0, byte a1) => throw Absent();
    internal static unsafe void ArchiveWriteString(CArchive a0, string a1) => throw Absent();
    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* a0) => throw Absent();
    /// <summary>Deletes the file named by the zero-ended text; nonzero when it was deleted.</summary>
    internal static unsafe int DeleteFileW(char* a0)
    {
        // Builds the path from the characters up to the first zero char. Later changes to the
        // buffer no longer affect this path.
        string path = new string(a0);
        // File.Delete does not throw when the file is not there. This check makes a path that does
        // not exist report 0 instead of 1. File.Exists also returns false, without throwing, for
        // an invalid path or one the caller cannot see.
        if (!System.IO.File.Exists(path))
            return 0;
        // Any exception from Delete, such as a file in use or access being denied, becomes the
        // return value 0 rather than escaping to native-style callers that expect an int.
        try
        {
            System.IO.File.Delete(path);
            // Returns 1 only after Delete came back without an exception.
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>The last Win32 error of the calling thread.</summary>
    internal static unsafe uint GetLastError() => (uint)Marshal.GetLastWin32Error();
    internal static unsafe void DestroySystem(CSystem* a0) => throw Absent();
    /// <summary>
    /// Never hands out memory. HeapFree and HeapSize on the next lines can therefore never receive
    /// a block that came from this method.
    /// </summary>
    internal static unsafe void* HeapAlloc(int a0, int a1, uint a2) => throw Absent();
    internal static unsafe void HeapFree(int a0, int a1, void* a2) => throw Absent();
    internal static unsafe uint HeapSize(int a0, int a1, void* a2) => throw Absent();
    /// <summary>
    /// Throws before it touches the trunk-system pointer, so any clean-up the caller expected after
    /// this call does not happen.
    /// </summary>
    internal static unsafe void hfv(CTrunkSystem* a0) => throw Absent();
    internal static unsafe void DestroyGmcSystem(CGmcSystem* a0) => throw Absent();
    /// <summary>Nonzero when the character is a decimal digit, '0' to '9'.</summary>
    internal static unsafe int isdigit(int a0) => (a0 >= '0' && a0 <= '9') ? 1 : 0;
    internal static unsafe void DestroyKmcConvScanOpts(CKmcConvScanOpts* a0) => throw Absent();
    internal static unsafe void DestroyS825Keys(CS825Keys* a0) => throw Absent();
    /// <summary>
    /// Throws NotSupportedException, not an out-of-range exception. A handler that catches only
    /// ArgumentOutOfRangeException lets it pass.
    /// </summary>
    internal static unsafe void ThrowOutOfRange() => throw Absent();
    internal static unsafe CArchive* kjv(CArchive* a0, ATL.be* a1) => throw Absent();
    internal static unsafe CArchive* ReadString(CArchive* a0, ATL.be* a1) => throw Absent();
    internal static unsafe void WideTempBufferAllocateHeap(ATL.ji* a0, uint a1) => throw Absent();
    internal static unsafe void NarrowTempBufferAllocateHeap(ATL.jj* a0, uint a1) => throw Absent();
    /// <summary>
    /// Nothing is read from either range of elements here. The forward_iterator_tag argument is
    /// taken by value and ignored, like every other argument.
    /// </summary>
    internal static unsafe void kmi(std.fp* a0, CCustomScanList.CustomIndexData* a1, CCustomScanList.CustomIndexData* a2, std.forward_iterator_tag a3) => throw Absent();
    internal static unsafe void kml(std.ft* a0, CMixedSystemZone.SystemGroupIndexData* a1, CMixedSystemZone.SystemGroupIndexData* a2, std.forward_iterator_tag a3) => throw Absent();
    internal static unsafe void kmy(CCustomScanList.CustomIndexData.SystemGroupIndexData* a0, CCustomScanList.CustomIndexData.SystemGroupIndexData* a1, CCustomScanList.CustomIndexData.SystemGroupIndexData* a2, std.il* a3) => throw Absent();
    /// <summary>
    /// No product is ever returned, whether or not a0 * a1 would fit in a uint. Size calculations
    /// that depend on this result stop at this call.
    /// </summary>
    internal static unsafe uint CheckedMultiply(uint a0, uint a1) => throw Absent();
    internal static unsafe void lgd(std.ms* a0, CVoiceAnnunciation.KeyEventsIndexData* a1, CVoiceAnnunciation.KeyEventsIndexData* a2, std.forward_iterator_tag a3) => throw Absent();
    internal static unsafe void lgf() => throw Absent();
    internal static unsafe CVoiceAnnunciation.KeyEventsIndexData* lgu(CVoiceAnnunciation.KeyEventsIndexData* a0, CVoiceAnnunciation.KeyEventsIndexData* a1, CVoiceAnnunciation.KeyEventsIndexData* a2, std.mu* a3) => throw Absent();
    internal static unsafe void pkq(te* a0, sw* a1) => throw Absent();
    internal static unsafe sw* pmd(std.sx* a0, sk* a1) => throw Absent();
    internal static unsafe void pme(std.sl* a0, ti* a1, bool a2, tk* a3, sw* a4) => throw Absent();
    internal static unsafe void pmw(th* a0) => throw Absent();
    internal static unsafe void pwj() => throw Absent();
    /// <summary>
    /// The declared bool is never produced, so callers never see false from this method or the next
    /// one, only the exception.
    /// </summary>
    internal static unsafe bool qos() => throw Absent();
    internal static unsafe bool qot() => throw Absent();
    internal static unsafe void qow() => throw Absent();
    internal static unsafe void qpk(LanguageSupport* a0) => throw Absent();
    internal static unsafe void qpn() => throw Absent();
    internal static unsafe void qqa(object a0) => throw Absent();
    /// <summary>
    /// The declared object return value is never produced. Callers get the exception instead of a
    /// null reference.
    /// </summary>
    internal static unsafe object qqb() => throw Absent();
    internal static unsafe void qqc() => throw Absent();
    internal static unsafe void* CStringGetString(ATL.cf* a0) => throw Absent();
    internal static unsafe void CStringAssign(ATL.be* a0, ATL.be* a1) => throw Absent();
    internal static unsafe void qqr(ATL.be* a0) => throw Absent();
    internal static unsafe void qqs(ATL.be* a0) => throw Absent();
    internal static unsafe void ArchiveWriteBytes(CArchive* a0, void* a1, uint a2) => throw Absent();
    internal static unsafe CIdenDataSet* qrg(CIdenDataSet* a0, bool a1) => throw Absent();
    internal static unsafe void qrh(CSiteList* a0, bool a1) => throw Absent();
    internal static unsafe void qri(CStringList* a0) => throw Absent();
    internal static unsafe void qrl(CT99* a0, CT99* a1) => throw Absent();
    /// <summary>
    /// Throws before any memory at the given pointer is written. The object the caller allocated
    /// stays as it was before the call.
    /// </summary>
    internal static unsafe void* ConstructObArray(CObArray* a0) => throw Absent();
    internal static unsafe void CSystemAssign(CSystem* a0, CSystem* a1) => throw Absent();
    internal static unsafe void CStringArraySetAtGrow(CStringArray* a0, int a1, ATL.be* a2) => throw Absent();
    internal static unsafe void qrz(CStringArray* a0, int a1, int a2) => throw Absent();
    internal static unsafe void CSetAssign(CSet* a0, CSet* a1) => throw Absent();
    internal static unsafe void qse(CSet* a0, RPM2_ViewModel.SetType a1) => throw Absent();
    internal static unsafe void qsg(CSet* a0, int a1) => throw Absent();
    internal static unsafe int CStringGetLength(ATL.cf* a0) => throw Absent();
    /// <summary>
    /// The declared position pointer is never returned. Code that walks the list from the found
    /// position never starts.
    /// </summary>
    internal static unsafe __POSITION* ObListFindIndex(CObList* a0, int a1) => throw Absent();
    internal static unsafe int CStringCompare(ATL.be* a0, void* a1) => throw Absent();
    internal static unsafe void ObArraySetAtGrow(CObArray* a0, int a1, CObject* a2) => throw Absent();
    internal static unsafe void qsn(CObArray* a0, int a1, int a2) => throw Absent();
    internal static unsafe void ObListAddTail(CObList* a0, CObject* a1) => throw Absent();
    internal static unsafe int PersonalityGetIdenDataSetCount(CPersonality* a0) => throw Absent();
    internal static unsafe void* ConstructVideoSettingOpts(CVideoSettingOpts* a0) => throw Absent();
    /// <summary>
    /// From here on, the RuntimeClass getters throw before they return a class pointer. Any lookup,
    /// such as PersonalityGetOption, that first needs one of these pointers stops at the getter.
    /// </summary>
    internal static unsafe CRuntimeClass* VideoSettingOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructEventLoggingOpts(CEventLoggingOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* EventLoggingOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* IncidentCommandOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructVRMobileModeOpts(CVRMobileModeOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* VRMobileModeOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructSelfcheckModeOpts(CSelfcheckModeOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* SelfcheckModeOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructHazardModeOpts(CHazardModeOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* HazardModeOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* EmerChkTOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* VoiceAnnunciationRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* NetworkConfigRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* ProgrammableStatusIconOptionRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* EclipseProgButtonRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* qyw() => throw Absent();
    internal static unsafe void* ConstructTimerOpts(CTimerOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* TimerOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructSupervisoryOpts(CSupervisoryOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* SupervisoryOptsRuntimeClass() => throw Absent();
    internal static unsafe void qzw(CStatus* a0, CObArray* a1) => throw Absent();
    /// <summary>
    /// Unlike most constructors in this file, this one declares a typed pointer as its result, but
    /// it throws before returning anything.
    /// </summary>
    internal static unsafe CFeatureStatus* ConstructFeatureStatus(CFeatureStatus* a0) => throw Absent();
    internal static unsafe void* ConstructStatus(CStatus* a0) => throw Absent();
    internal static unsafe CRuntimeClass* StatusRuntimeClass() => throw Absent();
    /// <summary>
    /// Raises NotSupportedException, not an exception built from the code, flags and arguments
    /// passed in. Those values are all ignored.
    /// </summary>
    internal static unsafe void RaiseException(uint a0, uint a1, uint a2, void* a3) => throw Absent();
    internal static unsafe void* ConstructPowerUpOpts(CPowerUpOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* PowerUpOptsRuntimeClass() => throw Absent();
    internal static unsafe CMrkOpts* ConstructMrkOpts(CMrkOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* MrkOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* OTARArrayRuntimeClass() => throw Absent();
    internal static unsafe CKeypadCtrlOpts* ConstructKeypadCtrlOpts(CKeypadCtrlOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* KeypadCtrlOptsRuntimeClass() => throw Absent();
    internal static unsafe CDTMFOpts* ConstructDTMFOpts(CDTMFOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* DTMFOptsRuntimeClass() => throw Absent();
    internal static unsafe CDiagnosticOpts* ConstructDiagnosticOpts(CDiagnosticOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* DiagnosticOptsRuntimeClass() => throw Absent();
    internal static unsafe CIgnitionOpts* ConstructIgnitionOpts(CIgnitionOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* IgnitionOptsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructAlertOpts(CAlertOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* AlertOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* rdt() => throw Absent();
    internal static unsafe CRuntimeClass* ProgrammableSwitchesRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* ProgButtonsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* GPSSettingsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* DisplaySettingsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* ClockSettingsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* AlarmOptsRuntimeClass() => throw Absent();
    internal static unsafe CPubAddOpts* ConstructPubAddOpts(CPubAddOpts* a0) => throw Absent();
    internal static unsafe CExtSpkrOpts* ConstructExtSpkrOpts(CExtSpkrOpts* a0) => throw Absent();
    internal static unsafe CRuntimeClass* PubAddOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* ExtSpkrOptsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* BluetoothRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructGenRadioOpts(CGenRadioOpts* a0) => throw Absent();
    internal static unsafe void* ConstructAudioSettings(CAudioSettings* a0) => throw Absent();
    internal static unsafe CRuntimeClass* AudioSettingsRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* AliasListRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructMandown(CMandown* a0) => throw Absent();
    internal static unsafe CRuntimeClass* MandownRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructCustomMenuoptions(CCustomMenuoptions* a0) => throw Absent();
    internal static unsafe CRuntimeClass* CustomMenuoptionsRuntimeClass() => throw Absent();
    internal static unsafe void* ConstructAccessoryDevice(CAccessoryDevice* a0) => throw Absent();
    internal static unsafe CRuntimeClass* AccessoryDeviceRuntimeClass() => throw Absent();
    internal static unsafe CRuntimeClass* DataOptsRuntimeClass() => throw Absent();
    /// <summary>
    /// Both this member and PersonalityGetSet take a SetType value, but neither reads it before
    /// throwing.
    /// </summary>
    internal static unsafe void rgv(CPersonality* a0, CSet* a1, RPM2_ViewModel.SetType a2) => throw Absent();
    internal static unsafe void SetAddElement(CSet* a0, CObject* a1) => throw Absent();
    internal static unsafe CRuntimeClass* GenRadioOptsRuntimeClass() => throw Absent();
    internal static unsafe void* PersonalityGetSet(CPersonality* a0, int a1, RPM2_ViewModel.SetType a2) => throw Absent();
    /// <summary>
    /// No element pointer comes back for any index, whether the index is in range, negative or past
    /// the end.
    /// </summary>
    internal static unsafe void* SetGetElement(CSet* a0, int a1) => throw Absent();
    internal static unsafe CDefaultIdenElem* rhf(CDefaultIdenElem* a0) => throw Absent();
    internal static unsafe void PersonalitySetOption(CPersonality* a0, CObject* a1) => throw Absent();
    /// <summary>
    /// Never yields an option object, so a null-check on the result is never reached.
    /// </summary>
    internal static unsafe void* PersonalityGetOption(CPersonality* a0, CRuntimeClass* a1) => throw Absent();
    internal static unsafe char CStringGetAt(ATL.cf* a0, int a1) => throw Absent();
    internal static unsafe CRuntimeClass* BatterySettingsRuntimeClass() => throw Absent();
    /// <summary>
    /// The declared int status is never returned to the caller.
    /// </summary>
    internal static unsafe int rke(_RTL_CRITICAL_SECTION* a0, uint a1, uint a2) => throw Absent();
    internal static unsafe void rki(CStringArray* a0, int a1, int a2) => throw Absent();
    /// <summary>
    /// Allocates nothing, so SysStringByteLen on the next line never measures a string that came
    /// from this method.
    /// </summary>
    internal static unsafe void* SysAllocStringByteLen(int a0, uint a1) => throw Absent();
    internal static unsafe uint SysStringByteLen(uint a0) => throw Absent();
    /// <summary>
    /// Throws before either VARIANT is read or written. The destination stays as it was and no
    /// status code is returned.
    /// </summary>
    internal static unsafe int VariantCopy(tagVARIANT* a0, tagVARIANT* a1) => throw Absent();
}
