/*
 * Converts four groups of radio personality options (pro-scan, scan, security policy and stealth
 * mode) between native option structs reached through the `_cPersonality` pointer and their
 * view-model classes. Each method branches on `_convertPers`. When it is set, the native option is
 * fetched by its option ID and its fields are copied, scaled or mapped into a view model on
 * `_personalityViewModel`. Otherwise a view model is built from `_personalityModel` and its values
 * are written into the native struct, which is allocated on the unmanaged heap when the
 * personality lacks one and then handed over through `SetOption`. Several fields use paired
 * encodings (halving, a +60 offset, a sentinel, list positions) whose read and write sides must
 * change together, and any exception goes to `ThrowErrorMessage` with a label naming the option
 * group.
 */
using System;
using System.Runtime.InteropServices;
using ManagedRadioConn;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    
    public partial class CPersonalityToViewModel : IDisposable
    {
        /// <summary>
        /// Moves pro-scan settings in the direction chosen by `_convertPers`, applying the same
        /// level and delta encodings on read and write.
        /// </summary>
        private unsafe void ConvertProScanOption()
        {
            try
            {
                if (_convertPers)
                {
                    // On the read side nothing is changed when the personality has no pro-scan
                    // option, so an existing `pProScanOpts` keeps its earlier values.
                    var _cProSoundOpts = (CProSoundOpts*)_cPersonality->GetOption(OptionIDs.GetProScanOptionID());
                    if (_cProSoundOpts != null)
                    {
                        // An existing view model is reused and only its fields are overwritten;
                        // one is created only on first use.
                        if (_personalityViewModel.pProScanOpts == null)
                            _personalityViewModel.pProScanOpts = new ProScanOptionsViewModel();

                        _personalityViewModel.pProScanOpts.Sensitivity            = DoubleToString(_cProSoundOpts->ProScanActivationThreshold);
                        // The switch delta is held halved in the native field and doubled for
                        // display, so a stored 3 shows as "6".
                        _personalityViewModel.pProScanOpts.SwitchDelta            = WORDToString((ushort)(_cProSoundOpts->_unused << 1));
                        _personalityViewModel.pProScanOpts.SysSampleTime          = DoubleToString(_cProSoundOpts->ProScanSampleTime);
                        // Native levels are shown as value * 2 + 60, so a stored 5 shows as "70"
                        // and a stored 0 as "60"; the write side below undoes this.
                        _personalityViewModel.pProScanOpts.PrioritySysMinLevel    = WORDToString((ushort)(_cProSoundOpts->MinSysPriLevel * 2 + 60));
                        _personalityViewModel.pProScanOpts.PrioritySysTransLevel  = WORDToString((ushort)(_cProSoundOpts->TransSysPriLevel * 2 + 60));
                        _personalityViewModel.pProScanOpts.NonPrioritySysMinLevel = WORDToString((ushort)(_cProSoundOpts->MinSysNonPriLevel * 2 + 60));
                        _personalityViewModel.pProScanOpts.NonPrioritySysTransLevel = WORDToString((ushort)(_cProSoundOpts->TransSysNonPriLevel * 2 + 60));
                    }
                }
                else
                {
                    // On the write side nothing is written when the model holds no pro-scan
                    // option.
                    var proScanOptsModel = _personalityModel.GetOption<ProScanModelOptions>(ViewModelEnum.ProScan);

                    if (proScanOptsModel != null)
                    {
                        var proScanOptsView = new ProScanOptionsViewModel(_personalityModel, proScanOptsModel);
                        // An existing native struct is updated in place, so any field this method
                        // does not set keeps its current value.
                        var _cProSoundOpts  = (CProSoundOpts*)_cPersonality->GetOption(OptionIDs.GetProScanOptionID());

                        if (_cProSoundOpts == null)
                        {
                            // `AllocHGlobal` leaves the block uninitialised, so a newly
                            // constructed struct is assigned before any field is set.
                            _cProSoundOpts = (CProSoundOpts*)Marshal.AllocHGlobal(sizeof(CProSoundOpts));
                            *_cProSoundOpts = new CProSoundOpts();
                        }


                        _cProSoundOpts->ProScanActivationThreshold = StringToDouble(proScanOptsView.Sensitivity);
                        // Inverse of the doubling on read: the shift drops the low bit, so "7" is
                        // stored as 3 and reads back as "6".
                        _cProSoundOpts->_unused                    = (ushort)(StringToWORD(proScanOptsView.SwitchDelta) >> 1);
                        _cProSoundOpts->ProScanSampleTime          = StringToDouble(proScanOptsView.SysSampleTime);

                        // Inverse of value * 2 + 60: subtract 60, then halve with odd results
                        // rounded up. For example, 75 gives 15, which gives 7 + 1 = 8 and reads
                        // back as 76, while 70 gives 10, then 5, and reads back as 70. Non-numeric
                        // text makes `Convert.ToInt32` throw, which skips `SetOption` and leaves
                        // the fields above already written.
                        var min = Convert.ToInt32(proScanOptsView.PrioritySysMinLevel) - 60;
                        var val = (min % 2 != 0) ? min / 2 + 1 : min / 2;
                        _cProSoundOpts->MinSysPriLevel = (short)val;
                        min            = Convert.ToInt32(proScanOptsView.PrioritySysTransLevel) - 60;
                        val            = (min % 2 != 0) ? min / 2 + 1 : min / 2;
                        _cProSoundOpts->TransSysPriLevel = (short)val;
                        min            = Convert.ToInt32(proScanOptsView.NonPrioritySysMinLevel) - 60;
                        val            = (min % 2 != 0) ? min / 2 + 1 : min / 2;
                        _cProSoundOpts->MinSysNonPriLevel = (short)val;
                        min            = Convert.ToInt32(proScanOptsView.NonPrioritySysTransLevel) - 60;
                        val            = (min % 2 != 0) ? min / 2 + 1 : min / 2;
                        _cProSoundOpts->TransSysNonPriLevel = (short)val;
                        // Hands the struct to the personality only after every field is set,
                        // whether it was found or newly allocated.
                        _cPersonality->SetOption((CObject*)_cProSoundOpts);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception in either direction ends here, labelled with the option group
                // for the message.
                ThrowErrorMessage(ex, "ProScan Option");
            }
        }

        /// <summary>
        /// Fills one scan view model from two native structs, general scan and conventional scan,
        /// and on write splits it back into both, committing each separately.
        /// </summary>
        private unsafe void ConvertScanOption()
        {
            try
            {
                if (_convertPers)
                {
                    var _cScanOpts = (CScanOpts*)_cPersonality->GetOption(OptionIDs.GetScanOptionID());
                    if (_cScanOpts != null)
                    {
                        if (_personalityViewModel.scanOpts == null)
                            _personalityViewModel.scanOpts = new ScanOptionsViewModel();

                        // Lockout values are plain 16-bit numbers converted to text with no
                        // scaling.
                        _personalityViewModel.scanOpts.TxDataLockout      = WORDToString(_cScanOpts->TxLockout);
                        _personalityViewModel.scanOpts.RxDataLockout      = WORDToString(_cScanOpts->RxLockout);

                        // 65535 is the sentinel shown as "inf"; any other value is shown as its
                        // number.
                        var cVal = _cScanOpts->ConventionalPriScanHangTime;
                        _personalityViewModel.scanOpts.ConvPriScanHangTime = (cVal == 65535) ? "inf" : WORDToString(cVal);
                        _personalityViewModel.scanOpts.HangTime            = DoubleToString(_cScanOpts->HangTime);
                        _personalityViewModel.scanOpts.P1AlwaysScan        = (_cScanOpts->AlwaysScanOnPri1 != 0);
                        _personalityViewModel.scanOpts.MinimizeScanData    = (_cScanOpts->MinimizeScanData != 0);
                        _personalityViewModel.scanOpts.BandHuntInterval    = BYTEToString(_cScanOpts->BandHuntInterval);
                        // These native fields are positions in the view model's option lists, so
                        // list order must match the native numbering; the write side recovers them
                        // with `IndexOf`.
                        _personalityViewModel.scanOpts.P1Programming       = _personalityViewModel.scanOpts.P1ProgrammingList[_cScanOpts->Priority1];
                        _personalityViewModel.scanOpts.P2Programming       = _personalityViewModel.scanOpts.P2ProgrammingList[_cScanOpts->Priority2];
                        _personalityViewModel.scanOpts.ScanList            = _personalityViewModel.scanOpts.ScanListList[_cScanOpts->ScanList];
                        _personalityViewModel.scanOpts.TransmitSelect      = _personalityViewModel.scanOpts.TransmitSelectList[_cScanOpts->TransmitSelect];
                    }

                    // The conventional-scan struct is read independently of the general one, so
                    // either may create `scanOpts` and either may be absent.
                    var _cConvScanOpts = (CConvScanOpts*)_cPersonality->GetOption(OptionIDs.GetConvScanOptionID());
                    if (_cConvScanOpts != null)
                    {
                        if (_personalityViewModel.scanOpts == null)
                            _personalityViewModel.scanOpts = new ScanOptionsViewModel();

                        _personalityViewModel.scanOpts.P1P2ScanRate          = _personalityViewModel.scanOpts.P1P2ScanRateList[_cConvScanOpts->P1P2ScanRate];
                        _personalityViewModel.scanOpts.ScanAfterPTT          = (_cConvScanOpts->ResumeScanOnPTT != 0);
                        _personalityViewModel.scanOpts.ScanWithChannelGuard  = (_cConvScanOpts->GuardOnPri1 != 0);
                        _personalityViewModel.scanOpts.AlwaysScanSelectedChan= (_cConvScanOpts->PauseOnMonSelChan != 0);
                        _personalityViewModel.scanOpts.AlternativeScan       = (_cConvScanOpts->AlternativeScan != 0);
                        _personalityViewModel.scanOpts.ConvPriScanWithCG     = (_cConvScanOpts->SlaveTime != 0);
                    }
                }
                else
                {
                    // On the write side nothing is written unless the model holds a scan option.
                    var scanOptsModel = _personalityModel.GetOption<ScanModel>(ViewModelEnum.Scan);

                    if (scanOptsModel != null)
                    {
                        var scanOptsView = new ScanOptionsViewModel(_personalityModel, scanOptsModel);
                        var _cScanOpts   = (CScanOpts*)_cPersonality->GetOption(OptionIDs.GetScanOptionID());

                        if (_cScanOpts == null)
                        {
                            _cScanOpts = (CScanOpts*)Marshal.AllocHGlobal(sizeof(CScanOpts));
                            *_cScanOpts = new CScanOpts();
                        }


                        _cScanOpts->TxLockout                        = StringToWORD(scanOptsView.TxDataLockout);
                        _cScanOpts->RxLockout                        = StringToWORD(scanOptsView.RxDataLockout);
                        // Any text that is not numeric, such as "inf", is stored as the 65535
                        // sentinel, matching the read side.
                        _cScanOpts->ConventionalPriScanHangTime      = (IsNumeric(scanOptsView.ConvPriScanHangTime)) ? StringToWORD(scanOptsView.ConvPriScanHangTime) : (ushort)65535;
                        _cScanOpts->BandHuntInterval                 = StringToBYTE(scanOptsView.BandHuntInterval);
                        _cScanOpts->AlwaysScanOnPri1                 = (scanOptsView.P1AlwaysScan) ? (byte)1 : (byte)0;
                        _cScanOpts->MinimizeScanData                 = (scanOptsView.MinimizeScanData) ? (byte)1 : (byte)0;
                        _cScanOpts->HangTime                         = Convert.ToDouble(scanOptsView.HangTime);
                        // A selection not found in its list gives -1 from `IndexOf`, which these
                        // casts store as 65535 in ushort fields or 255 in byte fields.
                        _cScanOpts->Priority1                        = (ushort)scanOptsView.P1ProgrammingList.IndexOf(scanOptsView.P1Programming);
                        _cScanOpts->Priority2                        = (byte)scanOptsView.P2ProgrammingList.IndexOf(scanOptsView.P2Programming);
                        _cScanOpts->ScanList                         = (ushort)scanOptsView.ScanListList.IndexOf(scanOptsView.ScanList);
                        _cScanOpts->TransmitSelect                   = (ushort)scanOptsView.TransmitSelectList.IndexOf(scanOptsView.TransmitSelect);

                        // The general scan struct is committed before the conventional one is
                        // fetched, so a failure in the second part leaves this one already set.
                        _cPersonality->SetOption((CObject*)_cScanOpts);

                        var _cConvScanOpts = (CConvScanOpts*)_cPersonality->GetOption(OptionIDs.GetConvScanOptionID());

                        // Allocated and initialised the same way as the general struct when the
                        // personality has no conventional-scan option.
                        if (_cConvScanOpts == null)
                        {
                            _cConvScanOpts = (CConvScanOpts*)Marshal.AllocHGlobal(sizeof(CConvScanOpts));
                            *_cConvScanOpts = new CConvScanOpts();
                        }

                        // Same list-position encoding as the general scan selections above.
                        _cConvScanOpts->P1P2ScanRate                 = (byte)scanOptsView.P1P2ScanRateList.IndexOf(scanOptsView.P1P2ScanRate);
                        // Booleans are written as 1 or 0; the read side treats any nonzero byte as
                        // true.
                        _cConvScanOpts->ResumeScanOnPTT              = (scanOptsView.ScanAfterPTT) ? (byte)1 : (byte)0;
                        _cConvScanOpts->GuardOnPri1                  = (scanOptsView.ScanWithChannelGuard) ? (byte)1 : (byte)0;
                        _cConvScanOpts->PauseOnMonSelChan            = (scanOptsView.AlwaysScanSelectedChan) ? (byte)1 : (byte)0;
                        _cConvScanOpts->AlternativeScan              = (scanOptsView.AlternativeScan) ? (byte)1 : (byte)0;
                        _cConvScanOpts->SlaveTime                    = (scanOptsView.ConvPriScanWithCG) ? (byte)1 : (byte)0;

                        // The second `SetOption` call commits the conventional-scan struct on its
                        // own.
                        _cPersonality->SetOption((CObject*)_cConvScanOpts);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in either struct lands here with a single scan label.
                ThrowErrorMessage(ex, "Scan Option");
            }
        }

        /// <summary>
        /// Copies the four security-policy key-erasure flags between the native struct and the view
        /// model with no conversion in either direction.
        /// </summary>
        private unsafe void ConvertSecurityPolicyOption()
        {
            try
            {
                if (_convertPers)
                {
                    // When the personality has no security-policy option, `secPolicy` is left as
                    // it was.
                    var _cSecurityPolicy = (CSecurityPolicy*)_cPersonality->GetOption(OptionIDs.GetSecurityPolicyOptionID());
                    if (_cSecurityPolicy != null)
                    {
                        if (_personalityViewModel.secPolicy == null)
                            _personalityViewModel.secPolicy = new SecurityPolicyViewModel();

                        // Values are assigned straight across, so the view-model and native field
                        // types must stay assignable to each other.
                        _personalityViewModel.secPolicy.EnableKErasureonUnitDisable       = _cSecurityPolicy->KeyErasureOnUnitDisable;
                        _personalityViewModel.secPolicy.EnableKErasureonZeroize           = _cSecurityPolicy->KeyErasureOnZeroize;
                        _personalityViewModel.secPolicy.DisableKErasureonUnitDisable      = _cSecurityPolicy->NoKeyErasureOnUnitDisable;
                        _personalityViewModel.secPolicy.ZeroizeKeystoresonUnitDisable     = _cSecurityPolicy->ZeroizeKeyOnUnitDisable;
                    }
                }
                else
                {
                    var securityPolModel = _personalityModel.GetOption<SecurityPolicyModel>(ViewModelEnum.SecurityPolicy);
                    if (securityPolModel != null)
                    {
                        var secPolView = new SecurityPolicyViewModel(_personalityModel, securityPolModel);
                        var _cSecurityPolicy = (CSecurityPolicy*)_cPersonality->GetOption(OptionIDs.GetSecurityPolicyOptionID());

                        // Same allocate-then-initialise path as the other options when no native
                        // struct exists.
                        if (_cSecurityPolicy == null)
                        {
                            _cSecurityPolicy = (CSecurityPolicy*)Marshal.AllocHGlobal(sizeof(CSecurityPolicy));
                            *_cSecurityPolicy = new CSecurityPolicy();
                        }

                        _cSecurityPolicy->KeyErasureOnUnitDisable         = secPolView.EnableKErasureonUnitDisable;
                        _cSecurityPolicy->KeyErasureOnZeroize             = secPolView.EnableKErasureonZeroize;
                        _cSecurityPolicy->NoKeyErasureOnUnitDisable       = secPolView.DisableKErasureonUnitDisable;
                        _cSecurityPolicy->ZeroizeKeyOnUnitDisable         = secPolView.ZeroizeKeystoresonUnitDisable;

                        // Committed only after all four flags are copied.
                        _cPersonality->SetOption((CObject*)_cSecurityPolicy);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception goes to the shared handler labelled as the security policy.
                ThrowErrorMessage(ex, "Security Policy Option");
            }
        }

        /// <summary>
        /// Maps the ten stealth-mode flags between native bytes and view-model booleans.
        /// </summary>
        private unsafe void ConvertStealthModeOption()
        {
            try
            {
                if (_convertPers)
                {
                    // When the personality has no stealth-mode option, `stealthModeOpts` keeps any
                    // earlier values.
                    var _cStealthModeOpts = (CStealthModeOpts*)_cPersonality->GetOption(OptionIDs.GetStealthModeOptionID());
                    if (_cStealthModeOpts != null)
                    {
                        if (_personalityViewModel.stealthModeOpts == null)
                            _personalityViewModel.stealthModeOpts = new StealthModeOptionsViewModel();

                        // Any nonzero byte reads as enabled, so a stored 2 also gives true.
                        _personalityViewModel.stealthModeOpts.IsPersistenceEnabled           = (_cStealthModeOpts->Persistence == 0) ? false : true;
                        _personalityViewModel.stealthModeOpts.IsLCDEnabled                   = (_cStealthModeOpts->LCD == 0) ? false : true;
                        _personalityViewModel.stealthModeOpts.IsLEDEnabled                   = (_cStealthModeOpts->LED != 0);
                        _personalityViewModel.stealthModeOpts.IsBacklightEnabled             = (_cStealthModeOpts->Backlight != 0);
                        _personalityViewModel.stealthModeOpts.IsSideAlertTonesEnabled        = (_cStealthModeOpts->SideAlertTones != 0);
                        _personalityViewModel.stealthModeOpts.IsMobileMainAudioPathEnabled   = (_cStealthModeOpts->MobileMainAudioPath != 0);
                        _personalityViewModel.stealthModeOpts.IsVoiceAnnunciationEnabled     = (_cStealthModeOpts->VoiceAnnunciation != 0);
                        _personalityViewModel.stealthModeOpts.IsChanGroupKnobEnabled         = (_cStealthModeOpts->ChanGroupKnob != 0);
                        _personalityViewModel.stealthModeOpts.IsTopDisplayEnabled            = (_cStealthModeOpts->TopDisplay != 0);
                        _personalityViewModel.stealthModeOpts.IsTopDisplayMinBrightness      = (_cStealthModeOpts->TopDisplayMinBrightness != 0);
                    }
                }
                else
                {
                    // On the write side nothing is written when the model holds no stealth-mode
                    // option.
                    var stealthModeOptsModel = _personalityModel.GetOption<StealthModeOptionsModel>(ViewModelEnum.StealthMode);
                    if (stealthModeOptsModel != null)
                    {
                        var stealthModeOptsView = new StealthModeOptionsViewModel(_personalityModel, stealthModeOptsModel);
                        var _cStealthModeOpts   = (CStealthModeOpts*)_cPersonality->GetOption(OptionIDs.GetStealthModeOptionID());

                        if (_cStealthModeOpts == null)
                        {
                            // Same uninitialised-heap handling as the other options before the
                            // flags are set.
                            _cStealthModeOpts = (CStealthModeOpts*)Marshal.AllocHGlobal(sizeof(CStealthModeOpts));
                            *_cStealthModeOpts = new CStealthModeOpts();
                        }

                        // Each flag is written as exactly 1 or 0.
                        _cStealthModeOpts->Persistence                      = (stealthModeOptsView.IsPersistenceEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->LCD                              = (stealthModeOptsView.IsLCDEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->LED                              = (stealthModeOptsView.IsLEDEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->Backlight                        = (stealthModeOptsView.IsBacklightEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->SideAlertTones                   = (stealthModeOptsView.IsSideAlertTonesEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->MobileMainAudioPath              = (stealthModeOptsView.IsMobileMainAudioPathEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->VoiceAnnunciation                = (stealthModeOptsView.IsVoiceAnnunciationEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->ChanGroupKnob                    = (stealthModeOptsView.IsChanGroupKnobEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->TopDisplay                       = (stealthModeOptsView.IsTopDisplayEnabled) ? (byte)1 : (byte)0;
                        _cStealthModeOpts->TopDisplayMinBrightness          = (stealthModeOptsView.IsTopDisplayMinBrightness) ? (byte)1 : (byte)0;

                        // Committed after all ten flags are written.
                        _cPersonality->SetOption((CObject*)_cStealthModeOpts);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception goes to the shared handler labelled as the stealth mode option.
                ThrowErrorMessage(ex, "Stealth Mode Option");
            }
        }
    }
}
