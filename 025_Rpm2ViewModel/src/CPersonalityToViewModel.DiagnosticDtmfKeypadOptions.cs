/*
 * Copies five option groups (diagnostic, DTMF, keypad, portable radio, and external speaker with
 * public address) between the native personality object _cPersonality and the view-model layer, in
 * a direction chosen by _convertPers. When _convertPers is true, each method reads the native
 * block through Module1.PersonalityGetOption and copies its fields into the matching view-model on
 * _personalityViewModel, creating that view-model only if it is null. When it is false, each
 * method takes the option from _personalityModel and wraps it in a fresh view-model. It then
 * fetches the native block or builds a new one, writes its fields and stores the block back with
 * PersonalitySetOption. Most native flags are bytes where any nonzero value reads as true and true
 * is written as 1. Any exception is passed to ThrowErrorMessage together with a label naming the
 * group.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;

namespace RPM2_ViewModel
{
    public partial class CPersonalityToViewModel
    {
        /// <summary>
        /// Moves the diagnostic settings in the direction set by _convertPers. Two fields are
        /// enumerations, the system diagnostic function and parity: the native block holds them as
        /// numbers and the view-model holds them as list entries or text.
        /// </summary>
        private unsafe void ConvertDiagnosticOption()
        {
            try
            {

                // Reading direction: if the personality has no diagnostic block, nothing changes,
                // so an existing view-model keeps whatever it held.
                if (_convertPers)
                {
                    CDiagnosticOpts* diagnosticopts = (CDiagnosticOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.DiagnosticOptsRuntimeClass());
                    if (diagnosticopts != null)
                    {
                        // An existing view-model is reused rather than replaced, so any of its
                        // properties this method does not set keep their current values.
                        if (_personalityViewModel.pDiagnosticOpts == null)
                            _personalityViewModel.pDiagnosticOpts = new DiagnosticOptionsViewModel();

                        // Any nonzero byte becomes true; for example, 1 and 255 both read as
                        // checked.
                        _personalityViewModel.pDiagnosticOpts.IPEcho = (diagnosticopts->IPEcho != 0);
                        _personalityViewModel.pDiagnosticOpts.System = (diagnosticopts->System != 0);
                        // The stored number and the list go through GetValidIndex, and its result
                        // picks the entry from SysdiagnosticFunctionList. The write branch below
                        // stores 0 for "Test Unit" through 4 for "Voter Monitor". For a value to
                        // survive a read followed by a write, list entry n must be the text that
                        // maps to n there.
                        _personalityViewModel.pDiagnosticOpts.SysdiagnosticFunction = _personalityViewModel.pDiagnosticOpts.SysdiagnosticFunctionList[GetValidIndex(diagnosticopts->SysDiagnosticFunction, _personalityViewModel.pDiagnosticOpts.SysdiagnosticFunctionList)];
                        _personalityViewModel.pDiagnosticOpts.Baudrate9600 = (diagnosticopts->Baudrate9600 != 0);
                        _personalityViewModel.pDiagnosticOpts.Seven = (diagnosticopts->Seven != 0);
                        _personalityViewModel.pDiagnosticOpts.Two = (diagnosticopts->Two != 0);
                        // Same lookup for parity. The write branch maps NONE, EVEN and ODD to 0, 1
                        // and 2, so ParityList entries must follow that order to round-trip.
                        _personalityViewModel.pDiagnosticOpts.Parity = _personalityViewModel.pDiagnosticOpts.ParityList[GetValidIndex(diagnosticopts->Parity, _personalityViewModel.pDiagnosticOpts.ParityList)];
                    }
                }
                else
                {
                    // Writing direction: if the model holds no diagnostic option, the native
                    // personality is left untouched.
                    DiagnosticOptionsModel diagnosticone = _personalityModel.GetOption<DiagnosticOptionsModel>(ViewModelEnum.enDiagnosticOptions);
                    if (diagnosticone != null)
                    {
                        // The values written below are read from this view-model, which is built
                        // from the personality model and its diagnostic option, not from
                        // _personalityViewModel.
                        DiagnosticOptionsViewModel DiagnosticModel = new DiagnosticOptionsViewModel(_personalityModel, diagnosticone);

                        // An existing native block is updated in place, so any field not assigned
                        // below keeps its previous value.
                        CDiagnosticOpts* diagnosticopts = (CDiagnosticOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.DiagnosticOptsRuntimeClass());
                        if (diagnosticopts == null)
                        {
                            // No block exists yet: memory from NewObject is passed to
                            // ConstructDiagnosticOpts, and the pointer it returns is the one
                            // filled and stored.
                            diagnosticopts = Module1.ConstructDiagnosticOpts(unchecked((CDiagnosticOpts*)(nint)Module1.NewObject(12u)));
                        }

                        diagnosticopts->IPEcho = (byte)(DiagnosticModel.IPEcho ? 1 : 0);
                        diagnosticopts->System = (byte)(DiagnosticModel.System ? 1 : 0);
                        // A null function text leaves the stored number unchanged, and so does
                        // text that matches none of the five names.
                        if (DiagnosticModel.SysdiagnosticFunction != null)
                        {
                            // These comparisons are exact and case-sensitive: "test unit" matches
                            // nothing and leaves the field as it was.
                            if (DiagnosticModel.SysdiagnosticFunction == "Test Unit")
                            {
                                diagnosticopts->SysDiagnosticFunction = 0;
                            }
                            else if (DiagnosticModel.SysdiagnosticFunction == "Stand Alone TU")
                            {
                                diagnosticopts->SysDiagnosticFunction = 1;
                            }
                            else if (DiagnosticModel.SysdiagnosticFunction == "RSM Receiver")
                            {
                                diagnosticopts->SysDiagnosticFunction = 2;
                            }
                            else if (DiagnosticModel.SysdiagnosticFunction == "RSM Transmit")
                            {
                                diagnosticopts->SysDiagnosticFunction = 3;
                            }
                            else if (DiagnosticModel.SysdiagnosticFunction == "Voter Monitor")
                            {
                                diagnosticopts->SysDiagnosticFunction = 4;
                            }
                        }

                        diagnosticopts->Baudrate9600 = (byte)(DiagnosticModel.Baudrate9600 ? 1 : 0);
                        diagnosticopts->Seven = (byte)(DiagnosticModel.Seven ? 1 : 0);
                        diagnosticopts->Two = (byte)(DiagnosticModel.Two ? 1 : 0);

                        if (DiagnosticModel.Parity != null)
                        {
                            // Parity is compared after ToUpper, so case does not matter: "Even"
                            // becomes "EVEN" and stores 1. Any other text leaves the field
                            // unchanged.
                            if(DiagnosticModel.Parity.ToUpper() == "NONE")
                            {
                                diagnosticopts->Parity = 0;
                            }
                            else if (DiagnosticModel.Parity.ToUpper() == "EVEN")
                            {
                                diagnosticopts->Parity = 1;
                            }
                            else if (DiagnosticModel.Parity.ToUpper() == "ODD")
                            {
                                diagnosticopts->Parity = 2;
                            }
                        }

                        // The block, whether fetched or newly built, is handed back to the
                        // personality. If an exception is thrown earlier in the try, this call is
                        // skipped.
                        Module1.PersonalitySetOption(_cPersonality, (CObject*)diagnosticopts);
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the native calls or the view-model are passed on with the group
                // label; fields already written before the failure stay written.
                ThrowErrorMessage(ex, "Diagnostic Option");
            }
        }

        /// <summary>
        /// Moves the DTMF settings: two flags plus six timing values, which are doubles in the
        /// native block and text in the view-model.
        /// </summary>
        private unsafe void ConvertDTMFOption()
        {
            try
            {

                if (_convertPers)
                {
                    CDTMFOpts* dtmffopts = (CDTMFOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.DTMFOptsRuntimeClass());
                    if (dtmffopts != null)
                    {

                        if (_personalityViewModel.dtmfOpts == null)
                            _personalityViewModel.dtmfOpts = new DTMFOptionsViewModel();
                        
                        _personalityViewModel.dtmfOpts.SideToneMuted = (dtmffopts->SideToneMuted != 0);
                        _personalityViewModel.dtmfOpts.NoPreEmphasisFilter = (dtmffopts->NoPreEmphasisFilter != 0);
                        // Each timing double is turned into display text by DoubleToString; the
                        // write branch parses it back with StringToDouble.
                        _personalityViewModel.dtmfOpts.DTMFstartDelay = DoubleToString(dtmffopts->DTMFStartDelay);
                        _personalityViewModel.dtmfOpts.PauseDelay = DoubleToString(dtmffopts->PauseDelay);
                        _personalityViewModel.dtmfOpts.InterdigitDelay = DoubleToString(dtmffopts->InterdigitDelay);
                        _personalityViewModel.dtmfOpts.HangDelay = DoubleToString(dtmffopts->HangDelay);
                        _personalityViewModel.dtmfOpts.ZeroNineToneLength = DoubleToString(dtmffopts->ZeroNineToneLength);
                        _personalityViewModel.dtmfOpts.StarYashToneLength = DoubleToString(dtmffopts->StarYashToneLength);
                            
                    }
                }
                else
                {
                    // The writing direction runs only when the model holds a DTMF option.
                    DTMFOptionsModel dtmfdOptsModel = _personalityModel.GetOption<DTMFOptionsModel>(ViewModelEnum.enDTMFOptions);
                    if (dtmfdOptsModel != null)
                    {
                         DTMFOptionsViewModel dtmfViewModel = new DTMFOptionsViewModel(_personalityModel, dtmfdOptsModel);
 
                        // An existing native block is updated in place; otherwise one is allocated
                        // with NewObject and set up by ConstructDTMFOpts.
                        CDTMFOpts* dtmfOpts = (CDTMFOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.DTMFOptsRuntimeClass());
                        if (dtmfOpts == null)
                        {
                            dtmfOpts = Module1.ConstructDTMFOpts(unchecked((CDTMFOpts*)(nint)Module1.NewObject(64u)));
                        }

                        dtmfOpts->SideToneMuted = (byte)(dtmfViewModel.SideToneMuted ? 1 : 0);
                        dtmfOpts->NoPreEmphasisFilter = (dtmfViewModel.NoPreEmphasisFilter ? 1 : 0);
                        // Every timing field is overwritten with no check for empty text, so the
                        // block stores whatever StringToDouble returns for blank or unparseable
                        // text.
                        dtmfOpts->DTMFStartDelay = StringToDouble(dtmfViewModel.DTMFstartDelay);
                        dtmfOpts->PauseDelay = StringToDouble(dtmfViewModel.PauseDelay);
                        dtmfOpts->InterdigitDelay = StringToDouble(dtmfViewModel.InterdigitDelay);
                        dtmfOpts->HangDelay = StringToDouble(dtmfViewModel.HangDelay);
                        dtmfOpts->ZeroNineToneLength = StringToDouble(dtmfViewModel.ZeroNineToneLength);
                        dtmfOpts->StarYashToneLength = StringToDouble(dtmfViewModel.StarYashToneLength);
                       
                        // Stores the updated or new DTMF block in the personality.
                        Module1.PersonalitySetOption(_cPersonality, (CObject*)dtmfOpts);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported with the DTMF label.
                ThrowErrorMessage(ex, "DTMF Option");
            }
        }

        /// <summary>
        /// Moves the keypad control flags. On writing, some flags are stored only for certain radio
        /// types given by _radioName, and for other types those flags keep their earlier native
        /// values.
        /// </summary>
        private unsafe void ConvertKeypadOption()
        {
            try
            {

                if (_convertPers)
                {
                    // The reading direction copies all seven flags whatever the radio type; a
                    // nonzero byte reads as checked.
                    CKeypadCtrlOpts* keypadCtrlOpts = (CKeypadCtrlOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.KeypadCtrlOptsRuntimeClass());
                    if (keypadCtrlOpts != null)
                    {
                        if (_personalityViewModel.keypadOpts == null)
                            _personalityViewModel.keypadOpts = new KeypadOptionsViewModel();

                        _personalityViewModel.keypadOpts.IsRampwrapChecked = (keypadCtrlOpts->Rampwrap != 0);
                        _personalityViewModel.keypadOpts.IsIndividualChecked = (keypadCtrlOpts->Individual != 0);
                        _personalityViewModel.keypadOpts.IsPhonekeypadChecked = (keypadCtrlOpts->Phonekeypad != 0);
                        _personalityViewModel.keypadOpts.IsHookswitchDisableScanChecked = (keypadCtrlOpts->HookswitchDisableScan != 0);
                       
                        _personalityViewModel.keypadOpts.IsHookswitchDisableCGChecked = (keypadCtrlOpts->HookswitchDisableCG != 0);
                        _personalityViewModel.keypadOpts.IsHookswitchDisableType99Checked = (keypadCtrlOpts->HookswitchDisableType99 != 0);
                        _personalityViewModel.keypadOpts.IsRemoveType99MonitorKeyChecked = (keypadCtrlOpts->RemoveType99MonitorKey != 0);
                    }
                }
                else
                {
                    // The writing direction runs only when the model holds a keypad option.
                    KeypadOptionsModel keypadOptionsModel = _personalityModel.GetOption<KeypadOptionsModel>(ViewModelEnum.enKeypadCtrlOpts);
                    if (keypadOptionsModel != null)
                    {
                        KeypadOptionsViewModel keypadOptionsViewModel = new KeypadOptionsViewModel(_personalityModel, keypadOptionsModel);
                        // Fetch or create, as in the other groups; an existing block keeps any
                        // field skipped below.
                        CKeypadCtrlOpts* keypadCtrlOpts = (CKeypadCtrlOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.KeypadCtrlOptsRuntimeClass());
                        if (keypadCtrlOpts == null)
                        {
                            keypadCtrlOpts = Module1.ConstructKeypadCtrlOpts(unchecked((CKeypadCtrlOpts*)(nint)Module1.NewObject(28u)));

                        }
                        // These three flags are written for every radio type.
                        keypadCtrlOpts->Rampwrap = (byte)(keypadOptionsViewModel.IsRampwrapChecked ? 1 : 0);
                        keypadCtrlOpts->Individual = (byte)(keypadOptionsViewModel.IsIndividualChecked ? 1 : 0);
                        keypadCtrlOpts->Phonekeypad = (byte)(keypadOptionsViewModel.IsPhonekeypadChecked ? 1 : 0);
                        // The scan and CG hookswitch flags are written only when IsMobileType
                        // accepts _radioName. For other radios, an existing block keeps its
                        // values, and a new block keeps whatever it held after construction.
                        if (CommonFunctionalities.IsMobileType(_radioName))
                        {
                            keypadCtrlOpts->HookswitchDisableScan = (byte)(keypadOptionsViewModel.IsHookswitchDisableScanChecked ? 1 : 0);
                            keypadCtrlOpts->HookswitchDisableCG = (byte)(keypadOptionsViewModel.IsHookswitchDisableCGChecked ? 1 : 0);

                        }
                        // The Type99 hookswitch flag has its own radio-type check, separate from
                        // the one above. It is skipped in the same way when neither test passes.
                        if (CommonFunctionalities.IsXL200M_VCH_CH(_radioName) || 
                            CommonFunctionalities.IsXGMobileType(_radioName))
                        {
                            keypadCtrlOpts->HookswitchDisableType99 = (byte)(keypadOptionsViewModel.IsHookswitchDisableType99Checked ? 1 : 0);
                        }
                        // Unlike the hookswitch flags, this one is written for every radio type.
                        keypadCtrlOpts->RemoveType99MonitorKey = (byte)(keypadOptionsViewModel.IsRemoveType99MonitorKeyChecked ? 1 : 0);

                        Module1.PersonalitySetOption(_cPersonality, (CObject*)keypadCtrlOpts);
                    }
                }
 

            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "Keypad Option");
            }
        }

        /// <summary>
        /// Moves the portable radio settings held in the native CMrkOpts block: five ordinary
        /// flags, one inverted power-save flag and the battery repeat time.
        /// </summary>
        private unsafe void ConvertPortableRadioOption()
        {
            try
            {

                if (_convertPers)
                {
                    CMrkOpts* mrkOpts = (CMrkOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.MrkOptsRuntimeClass());
                    if (mrkOpts != null)
                    {
                        if (_personalityViewModel.portableRadioOpts == null)
                            _personalityViewModel.portableRadioOpts = new PortableRadioOptionsViewModel();

                        // The native flag is inverted: a GpsMicPowerSaveOff of 0 means power save
                        // is on, so the checkbox reads true, and any nonzero value reads false.
                        var notGpsMicPowerSave = mrkOpts->GpsMicPowerSaveOff == 0;
                        _personalityViewModel.portableRadioOpts.IsGPSMICPowerSaveChecked = notGpsMicPowerSave;

                        // Nonzero means checked, the same rule as the other flags.
                        _personalityViewModel.portableRadioOpts.IsAllowLowBatteryAlarmAfterPTTChecked = (mrkOpts->DelayLowBatteryAlarm == 0 ? false : true);
                        _personalityViewModel.portableRadioOpts.IsAnalogVoiceEqualizerChecked = (mrkOpts->AnalogVoiceEqualizer != 0);
                        _personalityViewModel.portableRadioOpts.IsIndependentChecked = (mrkOpts->Independent != 0);
                        // The battery repeat time is a WORD turned into text by WORDToString; the
                        // write branch converts it back with StringToWORD.
                        _personalityViewModel.portableRadioOpts.BatteryRepeatTime = WORDToString(mrkOpts->BatteryRepeatTime);
                        _personalityViewModel.portableRadioOpts.IsHighMICGainChecked = (mrkOpts->HighMicGain != 0);
                        _personalityViewModel.portableRadioOpts.IsLowBatteryAlarmChecked = (mrkOpts->LowBatteryAlarm != 0);
                    }
                }
                else
                {
                   // As for the other groups, nothing is written unless the model has this option.
                   PortableRadioOptionsModel portableRadioOptionsModel = _personalityModel.GetOption<PortableRadioOptionsModel>(ViewModelEnum.enPortableRadioOptions);
                    if (portableRadioOptionsModel != null)
                    {
                        PortableRadioOptionsViewModel portableRadioOptionsViewModel = new PortableRadioOptionsViewModel(_personalityModel, portableRadioOptionsModel);

                        // Fetch or create the native block; an existing one keeps any field not
                        // assigned below.
                        CMrkOpts* mrkOpts = (CMrkOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.MrkOptsRuntimeClass());
                        if (mrkOpts == null)
                        {
                            mrkOpts = Module1.ConstructMrkOpts(unchecked((CMrkOpts*)(nint)Module1.NewObject(20u)));
                        }

                        // Mirrors the read branch: a checked box stores 0 and an unchecked one
                        // stores 1, so a value read as checked is written back as 0.
                        mrkOpts->GpsMicPowerSaveOff = (portableRadioOptionsViewModel.IsGPSMICPowerSaveChecked ? 0 : 1);
                        
                        mrkOpts->DelayLowBatteryAlarm = (portableRadioOptionsViewModel.IsAllowLowBatteryAlarmAfterPTTChecked ? 1 : 0);
                        mrkOpts->AnalogVoiceEqualizer = (portableRadioOptionsViewModel.IsAnalogVoiceEqualizerChecked ? (byte)1 : (byte)0);
                        mrkOpts->Independent = (portableRadioOptionsViewModel.IsIndependentChecked ? (byte)1 : (byte)0); 
                        // A null or empty repeat time is not written, so the block keeps its
                        // previous value, or whatever a newly constructed block held.
                        if (!string.IsNullOrEmpty(portableRadioOptionsViewModel.BatteryRepeatTime))
                        {
                            mrkOpts->BatteryRepeatTime = StringToWORD(portableRadioOptionsViewModel.BatteryRepeatTime);
                        }
                        mrkOpts->HighMicGain = (portableRadioOptionsViewModel.IsHighMICGainChecked ? (byte)1 : (byte)0);
                        mrkOpts->LowBatteryAlarm = (portableRadioOptionsViewModel.IsLowBatteryAlarmChecked ? (byte)1 : (byte)0);
                        // Stores the block in the personality.
                        Module1.PersonalitySetOption(_cPersonality, (CObject*)mrkOpts);
                    }
                }

            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "Portable Radio Option");
            }
        }
        /// <summary>
        /// Moves the external speaker and public address settings. They live in two separate native
        /// blocks but share one view-model, and each block has an enable flag, a polarity flag and
        /// an output value.
        /// </summary>
        private unsafe void ConvertExternalSpeakerOptions()
        {
            try
            {
                // Declared before the branch because both directions fetch the same two blocks.
                CExtSpkrOpts* extSpkrOpts = null;
                CPubAddOpts* pubAddOpts = null;
                if (_convertPers)
                {
                    // The two blocks are fetched independently, so either may be missing while the
                    // other is present.
                    extSpkrOpts = (CExtSpkrOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.ExtSpkrOptsRuntimeClass());
                    pubAddOpts = (CPubAddOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.PubAddOptsRuntimeClass());
                    if (extSpkrOpts != null)
                    {
                        // Whichever block is found first creates the shared view-model; the public
                        // address part below reuses it.
                        if (_personalityViewModel.externalspeakeroptions == null)
                            _personalityViewModel.externalspeakeroptions = new ExternalSpeakerOptionsViewModel();

                        _personalityViewModel.externalspeakeroptions.ExternalSpeaker = (extSpkrOpts->ExternalSpeaker == 0 ? false : true);
                        // A native ExtActiveLow of 0 means active low, so the two polarity
                        // properties are set as an exclusive pair. A 0 gives ExtActiveLow true and
                        // ExtActiveHigh false, and any nonzero value gives the reverse.
                        if (extSpkrOpts->ExtActiveLow == 0)
                        {
                            _personalityViewModel.externalspeakeroptions.ExtActiveLow = true;
                            _personalityViewModel.externalspeakeroptions.ExtActiveHigh = false;
                        }
                        else
                        {
                            _personalityViewModel.externalspeakeroptions.ExtActiveHigh = true;
                            _personalityViewModel.externalspeakeroptions.ExtActiveLow = false;

                        }
                    
                        // The output value is copied as is, with no range check.
                        _personalityViewModel.externalspeakeroptions.ExtOutput = extSpkrOpts->ExtOutput;
                    }
                    //str 16: pa_enable (1) / pa_active_high(2) / pa_output(2)
                    if (pubAddOpts != null)
                    {
                        // This is needed when the external speaker block was absent and no
                        // view-model existed before.
                        if (_personalityViewModel.externalspeakeroptions == null)
                            _personalityViewModel.externalspeakeroptions = new ExternalSpeakerOptionsViewModel();

                        _personalityViewModel.externalspeakeroptions.PublicAddress = (pubAddOpts->PublicAddress == 0 ? false : true);
                        // Here the native flag is named for active high: 0 gives PubActiveLow
                        // true, and nonzero gives PubActiveHigh true.
                        if(pubAddOpts->PubActiveHigh == 0)
                        {
                            _personalityViewModel.externalspeakeroptions.PubActiveLow = true;
                            _personalityViewModel.externalspeakeroptions.PubActiveHigh = false;
                        }
                        else
                        {
                            
                            _personalityViewModel.externalspeakeroptions.PubActiveHigh = true;
                            _personalityViewModel.externalspeakeroptions.PubActiveLow = false;
                        }
                        _personalityViewModel.externalspeakeroptions.PubOutput = pubAddOpts->PubOutput;
                    }
                }
                else
                {
                    // Writing direction: both native blocks are written only when the model holds
                    // the external speaker option; without it, neither is touched.
                    ExternalSpeakerOptionsModel externalspeakerModel = _personalityModel.GetOption<ExternalSpeakerOptionsModel>(ViewModelEnum.enExternalSpeakerOptions);
                    if (externalspeakerModel != null)
                    {
                       ExternalSpeakerOptionsViewModel externalspeakeroptions = new ExternalSpeakerOptionsViewModel(_personalityModel, externalspeakerModel);

                        // Both blocks are fetched now, but each is created only if missing: the
                        // speaker block just below, and the public address block after the speaker
                        // block is stored.
                        extSpkrOpts = (CExtSpkrOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.ExtSpkrOptsRuntimeClass());
                        pubAddOpts = (CPubAddOpts*)Module1.PersonalityGetOption(_cPersonality, Module1.PubAddOptsRuntimeClass());
                        if (extSpkrOpts == null)
                        {
                            // A new external speaker block is allocated with NewObject and set up
                            // by ConstructExtSpkrOpts.
                            extSpkrOpts = Module1.ConstructExtSpkrOpts(unchecked((CExtSpkrOpts*)(nint)Module1.NewObject(16u)));
                        }
                        // The enable byte is always written, so a speaker turned off is stored
                        // off. Output and polarity are written only when the speaker is enabled;
                        // when it is disabled, the block keeps the values it already held for
                        // them. The block is still stored by the call below either way.
                        extSpkrOpts->ExternalSpeaker = (byte)(externalspeakeroptions.ExternalSpeaker ? 1 : 0);
                        if (externalspeakeroptions.ExternalSpeaker == true)
                        {
                            extSpkrOpts->ExtOutput = externalspeakeroptions.ExtOutput;
                            // Matches the read branch: ExtActiveLow stores 0 for active low and 1
                            // for active high.
                            if (externalspeakeroptions.ExtActiveLow == true)
                            {
                                extSpkrOpts->ExtActiveLow = 0;
                            }
                            else
                            {
                                extSpkrOpts->ExtActiveLow = 1;
                            }
                        }
                        
                        // The speaker block is stored before the public address block is prepared,
                        // so a failure there leaves this one already saved.
                        Module1.PersonalitySetOption(_cPersonality, (CObject*)extSpkrOpts);

                        if (pubAddOpts == null)
                        {
                            // A new public address block is built the same way when the
                            // personality has none.
                            pubAddOpts = Module1.ConstructPubAddOpts(unchecked((CPubAddOpts*)(nint)Module1.NewObject(12u)));
                        }
                        // As with the external speaker, the enable byte is always written and the
                        // other public address fields only when the feature is enabled. Otherwise
                        // the block keeps their existing contents.
                        pubAddOpts->PublicAddress = (byte)(externalspeakeroptions.PublicAddress ? 1 : 0);
                        if (externalspeakeroptions.PublicAddress == true)
                        {
                            pubAddOpts->PubOutput = externalspeakeroptions.PubOutput;
                            // PubActiveHigh gets 0 for active low and 1 otherwise, the same
                            // encoding the read branch decodes.
                            if (externalspeakeroptions.PubActiveLow == true)
                            {
                                pubAddOpts->PubActiveHigh = 0;
                            }
                            else
                            {
                                pubAddOpts->PubActiveHigh = 1;
                            }
                        }
                    // Stores the public address block, new or updated.
                    Module1.PersonalitySetOption(_cPersonality, (CObject*)pubAddOpts);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures in either block are reported under one external speaker label.
                ThrowErrorMessage(ex, "External Speaker option ");
            }

        }

    }
}
