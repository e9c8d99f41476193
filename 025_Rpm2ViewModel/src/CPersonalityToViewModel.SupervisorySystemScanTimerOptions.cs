/*
 * Copies three option sections (supervisory, system scan with its pro sound block, and timer)
 * between the native personality reached through _cPersonality and the view-model layer. Each
 * method branches on _convertPers. When it is true, the method reads the native struct from
 * GetOption and fills the matching sub-view-model on _personalityViewModel, creating that
 * sub-view-model if it is missing. When it is false, the method builds a view model over the
 * option held by _personalityModel, reuses or allocates and constructs the native struct, writes
 * every field, and hands it back through SetOption. Flags are sbyte 0/1 on the native side and
 * bool in the view model, and numeric values cross as strings through the
 * DoubleToString/StringToDouble family of helpers.
 */
using System;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    /// <summary>
    /// RPM2 객체 모델에서 MVVM 뷰 모델로 데이터를 전송하고 C# 포인터 참조를 관리하는 핵심 역정규화 브릿지 객체.
    /// </summary>
    public partial class CPersonalityToViewModel : IDisposable
    {

        /// <summary>
        /// Moves the supervisory block in either direction, depending on _convertPers; any
        /// exception is passed to ThrowErrorMessage labelled "Supervisory Option".
        /// </summary>
        private unsafe void ConvertSupervisoryOption()
        {
            try
            {
                // True means native-to-view-model: the native personality is the source and
                // _personalityViewModel is the target.
                if(_convertPers)
                {
                    // The base pointer from GetOption is reinterpreted as CSupervisoryOpts, so
                    // this relies on the option stored under SUPERVISORY_OPTIONS having that
                    // layout.
                    CSupervisoryOpts* dt = (CSupervisoryOpts*)this._cPersonality->GetOption(ViewModelEnum.SUPERVISORY_OPTIONS);
                    // A null pointer means the personality holds no supervisory block, and the
                    // view model is left as it was.
                    if (dt != null)
                    {
                        // 하위 객체 미연결 시 방어 생성
                        if (_personalityViewModel.supervisoryOpts == null)
                            _personalityViewModel.supervisoryOpts = new SupervisoryOptionsViewModel();

                        // Native flags are sbyte, and any nonzero value becomes true, so both 1
                        // and -1 read as enabled.
                        _personalityViewModel.supervisoryOpts.FailsoftDisplay = dt->FailsoftDisplay != 0;
                        _personalityViewModel.supervisoryOpts.DeclareEmergency = dt->DeclareEmergency != 0;
                        _personalityViewModel.supervisoryOpts.ClearEmergency = dt->ClearEmergency != 0;
                        _personalityViewModel.supervisoryOpts.EmergencyLock = dt->EmergencyLock != 0;
                        _personalityViewModel.supervisoryOpts.EmergencyLID = dt->EmergencyLID != 0;
                        _personalityViewModel.supervisoryOpts.DropGroupCall = dt->DropGroupCall != 0;

                        // OneButtonEmergencyClear, TwoActionPowerOff,
                        // ObstructedSpeakerWarningEnabled and HighPowerEmergencyEnabled are
                        // assigned without a != 0 test, because their native and view-model types
                        // are directly assignable; the reverse branch copies them the same way.
                        _personalityViewModel.supervisoryOpts.OneButtonEmergencyClear = dt->OneButtonEmergencyClear;
                        // Delay and timeout values are doubles in the native struct and strings in
                        // the view model; the reverse branch turns them back with StringToDouble.
                        _personalityViewModel.supervisoryOpts.EmergencyKeyDelay = DoubleToString(dt->EmergencyKeyDelay);
                        _personalityViewModel.supervisoryOpts.FailsoftTone = DoubleToString(dt->FailsoftTone);
                        _personalityViewModel.supervisoryOpts.EmergencyAutokeyTimeout = DoubleToString(dt->EmergencyAutokeyTimeout);
                        _personalityViewModel.supervisoryOpts.EmergencyAutocycleTimeout = DoubleToString(dt->EmergencyAutocycleTimeout);

                        _personalityViewModel.supervisoryOpts.TransmitEmergencyInClear = dt->TransmitEmergencyInClear != 0;
                        _personalityViewModel.supervisoryOpts.MultiRegionICallViaKeypad = dt->MultiRegionICallViaKeypad != 0;
                        _personalityViewModel.supervisoryOpts.P25TInfiniteQueueTime = dt->P25TInfiniteQueueTime != 0;
                        _personalityViewModel.supervisoryOpts.LastSystemGroupRecall = dt->LastSystemGroupRecall != 0;
                        _personalityViewModel.supervisoryOpts.DataTxRxIndication = dt->DataTxRxIndication != 0;

                        _personalityViewModel.supervisoryOpts.EnableDisplayOnRxCall = dt->EnableDisplayOnRxCall != 0;
                        _personalityViewModel.supervisoryOpts.OTAPRejectAccept = dt->OTAPRejectAccept != 0;
                        _personalityViewModel.supervisoryOpts.PlayToneOnVolumeKnobChange = dt->PlayToneOnVolumeKnobChange != 0;
                        _personalityViewModel.supervisoryOpts.TwoActionPowerOff = dt->TwoActionPowerOff;

                        _personalityViewModel.supervisoryOpts.EmergencyCancellationDelay = DoubleToString(dt->EmergencyCancellationDelay);
                        // EmergencyMinVolume is an unsigned 32-bit value, so it uses the UINT32
                        // converter pair rather than the double one.
                        _personalityViewModel.supervisoryOpts.EmergencyMinVolume = UINT32ToString(dt->EmergencyMinVolume);
                        _personalityViewModel.supervisoryOpts.OneButtonEmergencyClearButtonDelay = DoubleToString(dt->OneButtonEmergencyClearButtonDelay);

                        _personalityViewModel.supervisoryOpts.ObstructedSpeakerWarningEnabled = dt->ObstructedSpeakerWarningEnabled;
                        _personalityViewModel.supervisoryOpts.HighPowerEmergencyEnabled = dt->HighPowerEmergencyEnabled;
                    }
                }
                else
                {
                    // View-model-to-native direction: the source is the option held by
                    // _personalityModel, not _personalityViewModel.
                    SupervisoryOptionsModel supop = _personalityModel.GetOption<SupervisoryOptionsModel>(ViewModelEnum.SUPERVISORY_OPTIONS);
                    if (supop != null)
                    {
                        // The properties of this freshly built view model are the values written
                        // below; it wraps the model option, with null as the third argument.
                        SupervisoryOptionsViewModel sov = new SupervisoryOptionsViewModel(_personalityModel, supop, null);

                        // If the personality already has a supervisory block, it is overwritten in
                        // place; otherwise a new one is created below.
                        CSupervisoryOpts* DTx = unchecked((CSupervisoryOpts*)this._cPersonality->GetOption(ViewModelEnum.SUPERVISORY_OPTIONS));
                        if (DTx == null)
                        {
                            CSupervisoryOpts* pS, pSNew;
                            // Raw memory of exactly sizeof(CSupervisoryOpts) is taken from the
                            // native runtime before the struct is constructed in it.
                            pSNew = (CSupervisoryOpts*)CppRuntime.New(unchecked((uint)(sizeof(CSupervisoryOpts))));
                            // constructed turns true only after Construct returns, so if Construct
                            // throws, the finally block frees the raw allocation before the
                            // exception reaches the outer catch.
                            bool constructed = false;
                            try
                            {
                                pS = (pSNew != null)
                                      ? CSupervisoryOpts.Construct(pSNew)
                                      : null;
                                constructed = true;
                            }
                            finally
                            {
                                // Release the raw allocation if construction failed.
                                if (!constructed)
                                    CppRuntime.Delete(pSNew);
                            }
                            // DTx now points at the newly constructed block, which is filled and
                            // stored by SetOption below.
                            DTx = pS;
                        }

                        // Each bool is stored as sbyte 1 or 0, the inverse of the != 0 test used
                        // on import.
                        DTx->ClearEmergency = (sbyte)((sov.ClearEmergency) ? 1 : 0);
                        DTx->DeclareEmergency = (sbyte)((sov.DeclareEmergency) ? 1 : 0);
                        DTx->EmergencyLID = (sbyte)((sov.EmergencyLID) ? 1 : 0);
                        DTx->EmergencyLock = (sbyte)((sov.EmergencyLock) ? 1 : 0);
                        DTx->FailsoftDisplay = (sbyte)((sov.FailsoftDisplay) ? 1 : 0);
                        DTx->DropGroupCall = (sbyte)((sov.DropGroupCall) ? 1 : 0);
                        DTx->OneButtonEmergencyClear = (sov.OneButtonEmergencyClear);
                        // StringToDouble parses the view-model text back into the native double
                        // fields.
                        DTx->EmergencyKeyDelay = StringToDouble(sov.EmergencyKeyDelay);
                        DTx->FailsoftTone = StringToDouble(sov.FailsoftTone);
                        DTx->EmergencyAutocycleTimeout = StringToDouble(sov.EmergencyAutocycleTimeout);
                        DTx->EmergencyAutokeyTimeout = StringToDouble(sov.EmergencyAutokeyTimeout);
                        DTx->TransmitEmergencyInClear = (sbyte)((sov.TransmitEmergencyInClear) ? 1 : 0);
                        DTx->MultiRegionICallViaKeypad = (sbyte)((sov.MultiRegionICallViaKeypad) ? 1 : 0);
                        DTx->P25TInfiniteQueueTime = (sbyte)((sov.P25TInfiniteQueueTime) ? 1 : 0);
                        DTx->LastSystemGroupRecall = (sbyte)((sov.LastSystemGroupRecall) ? 1 : 0);
                        DTx->DataTxRxIndication = (sbyte)((sov.DataTxRxIndication) ? 1 : 0);
                        DTx->EnableDisplayOnRxCall = (sbyte)((sov.EnableDisplayOnRxCall) ? 1 : 0);
                        DTx->OTAPRejectAccept = (sbyte)((sov.OTAPRejectAccept) ? 1 : 0);
                        DTx->PlayToneOnVolumeKnobChange = (sbyte)((sov.PlayToneOnVolumeKnobChange) ? 1 : 0);
                        DTx->TwoActionPowerOff = (sov.TwoActionPowerOff);
                        DTx->EmergencyCancellationDelay = StringToDouble(sov.EmergencyCancellationDelay);
                        // Uses StringToUINT32 to match UINT32ToString on import.
                        DTx->EmergencyMinVolume = StringToUINT32(sov.EmergencyMinVolume);
                        DTx->OneButtonEmergencyClearButtonDelay = StringToDouble(sov.OneButtonEmergencyClearButtonDelay);
                        DTx->ObstructedSpeakerWarningEnabled = (sov.ObstructedSpeakerWarningEnabled);
                        DTx->HighPowerEmergencyEnabled = (sov.HighPowerEmergencyEnabled);

                        // SetOption receives the address of the embedded Base header, which is how
                        // the personality stores this block; a newly allocated block is attached
                        // to the personality only here.
                        this._cPersonality->SetOption(&DTx->Base);
                    }
                }
            }
            catch (Exception SupOp)
            {
                // The label names the section for the error report.
                ThrowErrorMessage(SupOp,"Supervisory Option");
            }
        }

        /// <summary>
        /// Handles two native blocks that share one view model: the system scan options and the pro
        /// sound options, whose DisableCopHorn appears as ToneSuppress.
        /// </summary>
        private unsafe void ConvertSystemScanOption()
        {
            // bTrue is never reassigned, so the && bTrue terms at 235 and 266 leave each result
            // equal to the view-model flag.
            bool bTrue = true;
            try
            {
                // Declared at method scope but assigned only in the view-model-to-native branch.
                CSystemScanOpts* DTx;

                if (_convertPers)
                {
                    CSystemScanOpts* scsp = (CSystemScanOpts*)this._cPersonality->GetOption(ViewModelEnum.SYSTEM_SCAN_OPTIONS);
                    if (scsp != null)
                    {
                        // The sub-view-model is created here and again at 150, so pro sound data
                        // can still populate it when the scan block is missing.
                        if (_personalityViewModel.systemScanOpts == null)
                            _personalityViewModel.systemScanOpts = new SystemScanOptionsViewModel();

                        _personalityViewModel.systemScanOpts.PriorityScan = scsp->PriorityScan != 0;
                        // The native ScanType is an index into ScanTypeList; for example, a value
                        // of 2 selects the third entry. The reverse branch recovers the index with
                        // IndexOf.
                        _personalityViewModel.systemScanOpts.ScanType = _personalityViewModel.systemScanOpts.ScanTypeList[scsp->ScanType];
                        // The native field PriorityScanTimer maps to the view-model property
                        // PriorityScanTime.
                        _personalityViewModel.systemScanOpts.PriorityScanTime = DoubleToString(scsp->PriorityScanTimer);
                        _personalityViewModel.systemScanOpts.CCLoopCount = DoubleToString(scsp->CCLoopCount);
                    }

                    // The pro sound block is read on its own, whether or not the scan block
                    // existed.
                    CProSoundOpts* pscp = (CProSoundOpts*)this._cPersonality->GetOption(ViewModelEnum.PRO_SOUND_OPTIONS);
                    if (pscp != null)
                    {
                        if (_personalityViewModel.systemScanOpts == null)
                            _personalityViewModel.systemScanOpts = new SystemScanOptionsViewModel();

                        // Nonzero DisableCopHorn becomes ToneSuppress true.
                        _personalityViewModel.systemScanOpts.ToneSuppress = pscp->DisableCopHorn != 0;
                    }

                    //need to check if 'Select' buttons are enabled under priority scan subsection in all facets.
                    if (_personalityViewModel.systemScanOpts == null || (PersonalityDistributor._currentPersViewModel.systemScanOpts != null && PersonalityDistributor._currentPersViewModel.systemScanOpts.PriorityScan == false))
                        if (_personalityViewModel.sytemsMainView.EDACSIPSystemsCollectionCount.Length > 0 || _personalityViewModel.sytemsMainView.EDACSSystemsCollectionCount.Length > 0 || _personalityViewModel.sytemsMainView.P25TrunkSystemsListCount.Length > 0)
                        {
                            // Reached when the scan options are missing, or when priority scan is
                            // off in PersonalityDistributor._currentPersViewModel, and at least
                            // one of the three system collections is non-empty; the flag tracks
                            // whether any system still holds a priority scan selection.
                            bool priorityScanSystemSelected = false;

                            // need to check a flag in each system type to see if the user has made a priority scan system selection
                            foreach (P25TrunkSystem p25Sys in PersonalityDistributor._currentPersViewModel.sytemsMainView.P25TrunkSystemsList)
                            {
                                // P25 trunk systems are checked first, then EDACS, then EDACS IP.
                                // Each loop stops at the first selection, and a later loop runs
                                // only while nothing has been found.
                                if (p25Sys.SelectedScanPrioritySystemData != null)
                                {
                                    priorityScanSystemSelected = true;
                                    break;
                                }
                            }

                            if (priorityScanSystemSelected == false)
                            {
                                foreach (EDACSSystem edSys in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSSystemsList)
                                {
                                    if (edSys.SelectedEdacsScanPrioritySystem != null)
                                    {
                                        priorityScanSystemSelected = true;
                                        break;
                                    }
                                }

                                if (priorityScanSystemSelected == false)
                                {
                                    foreach (EDACSIPSystem ipSys in PersonalityDistributor._currentPersViewModel.sytemsMainView.EDACSIPSystemsList)
                                    {
                                        if (ipSys.SelectedEdacsIpScanPrioritySystem != null)
                                        {
                                            priorityScanSystemSelected = true;
                                            break;
                                        }
                                    }

                                    // If no system of any type holds a selection, the method
                                    // returns without showing the message or publishing the event.
                                    if (priorityScanSystemSelected == false)
                                        return;
                                }
                            }
                                
                            // An OK-only box shows the translated "DeletePrioritySys" text, so the
                            // user can only acknowledge it. Afterwards a SystemScanOptPriorityScan
                            // event is published on the systems view's event aggregator, and its
                            // subscribers clear the selections.
                            MessageBoxResult dl = RPMMessageBox.Show(Translator.Translate.Translate("DeletePrioritySys").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);

                            //fire event to clear priority scan systems
                            _personalityViewModel.sytemsMainView._eventAggregator.Publish(new SystemScanOptPriorityScan());
                        }
                }
                else
                {
                    // View-model-to-native direction, with the model option as the source.
                    SystemScanOptionsModel optionsModel = _personalityModel.GetOption<SystemScanOptionsModel>(ViewModelEnum.SYSTEM_SCAN_OPTIONS);
                    if (optionsModel != null)
                    {
                        SystemScanOptionsViewModel scanOpsVM = new SystemScanOptionsViewModel(_personalityModel, optionsModel, null);

                        // Reuses the existing scan block, or allocates and constructs one with the
                        // same free-on-failure pattern as the supervisory branch.
                        DTx = unchecked((CSystemScanOpts*)this._cPersonality->GetOption(ViewModelEnum.SYSTEM_SCAN_OPTIONS));
                        if (DTx == null)
                        {
                            CSystemScanOpts* pSyst, pSystNew;
                            pSystNew = (CSystemScanOpts*)CppRuntime.New(unchecked((uint)(sizeof(CSystemScanOpts))));
                            bool constructed = false;
                            try
                            {
                                pSyst = (pSystNew != null)
                                      ? CSystemScanOpts.Construct(pSystNew)
                                      : null;
                                // Set only after Construct returns, so the finally block frees
                                // pSystNew only when construction threw.
                                constructed = true;
                            }
                            finally
                            {
                                // Release the raw allocation if construction failed.
                                if (!constructed)
                                    CppRuntime.Delete(pSystNew);
                            }

                            DTx = pSyst;
                        }

                        // Writes 1 when PriorityScan is true and 0 otherwise.
                        DTx->PriorityScan = scanOpsVM.PriorityScan && bTrue ? (sbyte)1 : unchecked((sbyte)0);
                        // IndexOf yields -1 when ScanType is not in ScanTypeList, and the ushort
                        // cast turns that into 65535.
                        DTx->ScanType = (ushort)(scanOpsVM.ScanTypeList.IndexOf(scanOpsVM.ScanType));
                        DTx->PriorityScanTimer = StringToDouble(scanOpsVM.PriorityScanTime);
                        DTx->CCLoopCount = StringToDouble(scanOpsVM.CCLoopCount);
                        // The scan block is stored before the pro sound block is touched, so it is
                        // already saved if the pro sound step throws.
                        _cPersonality->SetOption(&DTx->Base);

                        //process system scan pro sound

                        CProSoundOpts* ProSoundDTx = unchecked((CProSoundOpts*)this._cPersonality->GetOption(ViewModelEnum.PRO_SOUND_OPTIONS));
                        // The pro sound block gets the same reuse-or-create treatment as the scan
                        // block.
                        if (ProSoundDTx == null)
                        {
                            CProSoundOpts* pS, pSNew;
                            pSNew = (CProSoundOpts*)CppRuntime.New(unchecked((uint)(sizeof(CProSoundOpts))));
                            bool constructed = false;
                            try
                            {
                                // Unlike the other blocks, pro sound construction takes the
                                // personality's radio type and a second argument of 0.
                                pS = (pSNew != null)
                                      ? CProSoundOpts.Construct(pSNew, this._cPersonality->GetRadioType(), 0)
                                      : null;
                                constructed = true;
                            }
                            finally
                            {
                                // Release the raw allocation if construction failed.
                                if (!constructed)
                                    CppRuntime.Delete(pSNew);
                            }

                            ProSoundDTx = pS;
                        }

                        // ToneSuppress true is written as DisableCopHorn 1.
                        ProSoundDTx->DisableCopHorn = scanOpsVM.ToneSuppress && bTrue ? (sbyte)1 : unchecked((sbyte)0);
                        // Stores the pro sound block through its Base header, just as the scan
                        // block was stored.
                        this._cPersonality->SetOption(&ProSoundDTx->Base);
                    }
                }
            }
            catch (Exception SSOp)
            {
                // The label names the section for the error report.
                ThrowErrorMessage(SSOp,"System Scan Option");
            }
        }

        /// <summary>
        /// Moves the timer block in either direction; the ICallTimeout value 0 has a special text
        /// form in the view model.
        /// </summary>
        private unsafe void ConvertTimerOption()
        {
            try
            {
                if (_convertPers)
                {
                    CTimerOpts* tDT = (CTimerOpts*)this._cPersonality->GetOption(ViewModelEnum.TIMER_OPTIONS);
                    if (tDT != null)
                    {
                        if (this._personalityViewModel.timerOpts == null)
                            this._personalityViewModel.timerOpts = new TimerOptionsViewModel();

                        // A local alias, so the assignments below all target the same view-model
                        // instance.
                        TimerOptionsViewModel timOpVM = this._personalityViewModel.timerOpts;

                        timOpVM.QueuedTimeout = DoubleToString(tDT->QueueTimeout);
                        timOpVM.PhoneEntryMode = DoubleToString(tDT->PhoneEntryMode);
                        timOpVM.ICallTimeout = DoubleToString(tDT->ICallTimeout);
                        if (timOpVM.ICallTimeout == "0")
                            timOpVM.ICallTimeout = "Disabled"; // Explicit String representation
                        timOpVM.ICallEntryMode = DoubleToString(tDT->ICallEntryMode);
                        timOpVM.CCT = DoubleToString(tDT->CCT);
                        // SATransmitInterval and ExtendedRegTimeout go through WORDToString, and
                        // IgnitionShutOffTimer goes through BYTEToString, which matches their
                        // native integer types.
                        timOpVM.SATransmitInterval = WORDToString(tDT->SATransmitInterval);
                        timOpVM.CCSCANDelayTimer = DoubleToString(tDT->CCSCANDelayTimer);
                        timOpVM.PriorityCallTimeout = DoubleToString(tDT->PriorityCallTimeout);
                        timOpVM.VS_HangTime = DoubleToString(tDT->VS_HangTime);
                        timOpVM.P25TUnitMonitorTxDuration = DoubleToString(tDT->P25TUnitMonitorTxDuration);
                        // The two boolean timer flags are copied directly, with no 0/1 conversion.
                        timOpVM.IsExtendedRegFailSoftOnly = tDT->IsExtendedRegFailSoftOnly;
                        timOpVM.ExtendedRegTimeout = WORDToString(tDT->ExtendedRegTimeout);
                        timOpVM.IsUselongP25Tupdateinhibittimer = tDT->IsUselongP25Tupdateinhibittimer;
                        timOpVM.IgnitionShutOffTimer = BYTEToString(tDT->IgnitionShutOffTimer);
                    }
                }
                else
                {
                    // View-model-to-native direction, with the timer option of _personalityModel
                    // as the source.
                    TimerOptionsModel timerModel = _personalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TIMER_OPTIONS);
                    if (timerModel != null)
                    {
                        TimerOptionsViewModel timOpVM = new TimerOptionsViewModel(_personalityModel, timerModel, null);

                        // Reuses the existing timer block, or allocates and constructs a new one
                        // below.
                        CTimerOpts* DTx = unchecked((CTimerOpts*)this._cPersonality->GetOption(ViewModelEnum.TIMER_OPTIONS));
                        if (DTx == null)
                        {
                            CTimerOpts* pT, pTNew;
                            pTNew = (CTimerOpts*)CppRuntime.New(unchecked((uint)(sizeof(CTimerOpts))));
                            bool constructed = false;
                            try
                            {
                                pT = (pTNew != null)
                                      ? CTimerOpts.Construct(pTNew)
                                      : null;
                                // Set only after Construct returns, so pTNew is freed only when
                                // construction threw.
                                constructed = true;
                            }
                            finally
                            {
                                // Release the raw allocation if construction failed.
                                if (!constructed)
                                    CppRuntime.Delete(pTNew);
                            }

                            DTx = pT;
                        }

                        DTx->QueueTimeout = StringToDouble(timOpVM.QueuedTimeout);
                        DTx->PhoneEntryMode = StringToDouble(timOpVM.PhoneEntryMode);
                        // The comparison ignores case, so "Disabled" and "DISABLED" both store 0,
                        // and any other text is parsed as a number. A null string throws here, and
                        // the error ends in the catch.
                        if (timOpVM.ICallTimeout.ToLower() != "disabled")
                            DTx->ICallTimeout = StringToDouble(timOpVM.ICallTimeout);
                        else
                            DTx->ICallTimeout = 0d;
                        DTx->ICallEntryMode = StringToDouble(timOpVM.ICallEntryMode);
                        DTx->CCT = StringToDouble(timOpVM.CCT);
                        // The text is parsed as a double and truncated through uint to ushort; for
                        // example, "30.7" becomes 30.
                        DTx->SATransmitInterval = (ushort)((uint)StringToDouble(timOpVM.SATransmitInterval));
                        DTx->CCSCANDelayTimer = StringToDouble(timOpVM.CCSCANDelayTimer);
                        // PriorityCallTimeout is truncated in the same way, so "45.9" is stored as
                        // 45.
                        DTx->PriorityCallTimeout = (ushort)((uint)StringToDouble(timOpVM.PriorityCallTimeout));
                        DTx->VS_HangTime = StringToDouble(timOpVM.VS_HangTime);
                        // The value is truncated into a byte; for example, "12.9" becomes 12.
                        DTx->P25TUnitMonitorTxDuration = (byte)((uint)StringToDouble(timOpVM.P25TUnitMonitorTxDuration));
                        DTx->IsExtendedRegFailSoftOnly = timOpVM.IsExtendedRegFailSoftOnly;
                        // ExtendedRegTimeout and IgnitionShutOffTimer use dedicated StringToWORD
                        // and StringToBYTE converters instead of the double-and-cast path.
                        DTx->ExtendedRegTimeout = StringToWORD(timOpVM.ExtendedRegTimeout);
                        DTx->IsUselongP25Tupdateinhibittimer = timOpVM.IsUselongP25Tupdateinhibittimer;
                        DTx->IgnitionShutOffTimer = StringToBYTE(timOpVM.IgnitionShutOffTimer);

                        // Stores the timer block through its Base header; a newly allocated block
                        // is attached to the personality only here.
                        this._cPersonality->SetOption(&DTx->Base);
                    }
                }
            }
            catch (Exception TimeOp)
            {
                // The label names the section for the error report.
                ThrowErrorMessage(TimeOp, "Timer Option");
            }
        }
    }
}
