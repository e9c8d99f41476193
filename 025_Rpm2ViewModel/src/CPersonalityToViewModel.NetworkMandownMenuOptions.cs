/*
 * Moves five groups of radio personality settings between the native personality blocks reached
 * through _cPersonality and the view models: Type 99 decode, network and dual control, mandown,
 * custom programmable menus, and hazard mode. Each Convert method branches on _convertPers. When
 * it is set, the method reads its native block through GetDataPtr and fills the matching object on
 * _personalityViewModel, creating that object if absent. Otherwise it builds a view model from the
 * option model in _personalityModel, gets or allocates and initializes the native block, writes
 * the fields and hands the block back with SetData. Any exception inside a method goes to
 * ThrowErrorMessage with a label for that section.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using RPM2_Model;
using AACComponent;
using RPM2_Utilities;
using Caliburn.Micro;
using VoiceAnnunciationUtilities;

namespace RPM2_ViewModel
{
    public partial class CPersonalityToViewModel : IDisposable
    {
        #region Convert Type 99 Decode Option

        /// <summary>
        /// Copies the two Type 99 decode tables, plus the PPT-disable and auto-reset flags, between
        /// the native Type99_opts_for_TB_9100 block and the Type99Decode view model. The direction
        /// is set by _convertPers.
        /// </summary>
        private unsafe void ConvertType99DecodeOption()
        {
            try
            {
                if (_convertPers)
                {
                    CType99Opts* data = (CType99Opts*)_cPersonality->GetDataPtr(FieldID.Type99_opts_for_TB_9100);
                    if (data != null)
                    {
                        // An existing Type99Decode object is reused, so its other properties
                        // survive; only Tables is replaced below.
                        if (_personalityViewModel.Type99Decode == null)
                        {
                            _personalityViewModel.Type99Decode = new Type99DecodeViewModel();
                        }

                        // Jalvelin here is only a starting value; the loop below overwrites it
                        // from the stored user_table.
                        ct99DecodeViewModel ct99DecodeView1 = new ct99DecodeViewModel();
                        ct99DecodeView1.Name = "Table 1";
                        ct99DecodeView1.Jalvelin = true;

                        ct99DecodeViewModel ct99DecodeView2 = new ct99DecodeViewModel();
                        ct99DecodeView2.Name = "Table 2";
                        ct99DecodeView2.Jalvelin = true;

                        // A new list replaces any previous Tables, so exactly two entries exist
                        // and the loop indexes 0 and 1 line up with "Table 1" and "Table 2".
                        _personalityViewModel.Type99Decode.Tables = new List<ct99DecodeViewModel>();
                        _personalityViewModel.Type99Decode.Tables.Add(ct99DecodeView1);
                        _personalityViewModel.Type99Decode.Tables.Add(ct99DecodeView2);

                        // Native table slot n maps to list entry n, and the four tones are copied
                        // as doubles with no conversion.
                        for (int index = 0; index < 2; index++)
                        {
                            CT99* ct99 = data->GetData(index);
                            ct99DecodeViewModel ct99DecodeItem = _personalityViewModel.Type99Decode.Tables[index];
                            ct99DecodeItem.ToneA = ct99->ToneA;
                            ct99DecodeItem.ToneB = ct99->ToneB;
                            ct99DecodeItem.ToneC = ct99->ToneC;
                            ct99DecodeItem.ToneD = ct99->ToneD;
                            // A stored user_table of 0 means the Jalvelin table and any other value
                            // means a user table. The write path stores the inverse: Jalvelin true
                            // gives 0, false gives 1.
                            ct99DecodeItem.Jalvelin = ct99->user_table == 0 ? true : false;
                        }
                        // Any nonzero user_dset reads as DisablePPT true, and any nonzero
                        // auto_reset as AutoReset true; the write path stores 1 for true and 0 for
                        // false, so values round-trip.
                        _personalityViewModel.Type99Decode.DisablePPT = data->user_dset == 0 ? false : true;
                        _personalityViewModel.Type99Decode.AutoReset = data->auto_reset == 0 ? false : true;
                    }
                }
                else
                {
                    // The write path starts from the saved option model and wraps it in a fresh
                    // Type99DecodeViewModel, so the values come from the model rather than from
                    // _personalityViewModel.
                    Type99DecodeModel ct99Decode = _personalityModel.GetOption<Type99DecodeModel>(ViewModelEnum.CType99OptsViewModel);

                    if (ct99Decode != null)
                    {
                        RPM2_ViewModel.Type99DecodeViewModel model99D = new RPM2_ViewModel.Type99DecodeViewModel(_personalityModel, ct99Decode, null);

                        // When the personality has no Type 99 block yet, unmanaged memory of the
                        // struct's size is allocated and Initialize is called on it. From then on,
                        // the pointer that Initialize returns is the one used.
                        CType99Opts* ct99 = (CType99Opts*)_cPersonality->GetDataPtr(FieldID.Type99_opts_for_TB_9100);
                        if (ct99 == null && (null != (ct99 = (CType99Opts*)Marshal.AllocHGlobal(sizeof(CType99Opts)).ToPointer())))
                        {
                            ct99 = ct99->Initialize();
                        }

                        for (int table = 0; table < 2; table++)
                        {
                            // Each table is rebuilt from an initialized CT99, so any CT99 fields
                            // not assigned below hold their initialized values rather than the
                            // contents of the old block.
                            var newCt99 = new CT99();
                            newCt99 = *(newCt99.Initialize());
                            ct99DecodeViewModel view99D = model99D.Tables[table];

                            double toneA = view99D.ToneA;
                            newCt99.ToneA = toneA;
                            double toneB = view99D.ToneB;
                            newCt99.ToneB = toneB;
                            double toneC = view99D.ToneC;
                            newCt99.ToneC = toneC;
                            double toneD = view99D.ToneD;
                            newCt99.ToneD = toneD;

                            if (view99D.Jalvelin == true)
                                newCt99.user_table = 0;

                            else
                                newCt99.user_table = 1;


                            ct99->SetData(table, &newCt99);

                        }

                        // PPT disable and auto reset are written as 1 or 0 after both tables are
                        // set.
                        bool pptDisable = model99D.DisablePPT;
                        byte pptDisableRes;
                        if (pptDisable == true)
                        {
                            pptDisableRes = 1;
                        }
                        else
                        {
                            pptDisableRes = 0;
                        }
                        ct99->user_dset = pptDisableRes;

                        bool autoReset = model99D.AutoReset;
                        byte autoResetres;
                        if (autoReset == true)
                        {
                            autoResetres = 1;
                        }
                        else
                        {
                            autoResetres = 0;
                        }
                        ct99->auto_reset = autoResetres;
                        // SetData is called once, after every field is filled, so the personality
                        // receives the complete block.
                        _cPersonality->SetData((CObject*)ct99);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as model99D.Tables holding fewer than two entries, lands here
                // and is reported under the "Type 99 Option" label.
                ThrowErrorMessage(ex, "Type 99 Option");
            }

        }

        #endregion

        #region Network Option
        /// <summary>
        /// Moves network options and dual control options together. NetworkOptionsViewModel holds
        /// fields from both native blocks, Network_Opts and Dual_Control_Opts.
        /// </summary>
        private unsafe void ConvertNetworkOptions()
        {
            try
            {
                if (_convertPers)
                {
                    CNetworkOpts* networkOpts = (CNetworkOpts*)_cPersonality->GetDataPtr(FieldID.Network_Opts);
                    CDualCtrlOpts* dualCtrlOpts = (CDualCtrlOpts*)_cPersonality->GetDataPtr(FieldID.Dual_Control_Opts);

                    // The view model is created when either block exists. Each block then fills
                    // only its own fields, so when one block is missing its properties keep
                    // whatever values they already had.
                    if (networkOpts != null || dualCtrlOpts != null)
                    {
                        if (_personalityViewModel.networkOptions == null)
                            _personalityViewModel.networkOptions = new NetworkOptionsViewModel();

                        if (networkOpts != null)
                        {
                            // Each setting is a pair of boolean properties. The read path sets
                            // only the matching one to true and never clears its partner. Only
                            // 0x01 selects the first choice: dualctrl_mode 0x01 gives
                            // DualControlEnable, while 0x00 or any other value gives
                            // DualControlDisable.
                            if (networkOpts->dualctrl_mode == 0x01)
                                _personalityViewModel.networkOptions.DualControlEnable = true;
                            else
                                _personalityViewModel.networkOptions.DualControlDisable = true;

                            if (networkOpts->dualctrl_audio_mode == 0x01)
                                _personalityViewModel.networkOptions.AudioModeParallel = true;
                            else
                                _personalityViewModel.networkOptions.AudioModeActive = true;

                            // Same pattern: switching_mode 0x01 means slave and anything else
                            // independent. For unit_a_cntrl and unit_a_conn, 0x01 selects unit B
                            // and anything else unit A.
                            if (networkOpts->switching_mode == 0x01)
                                _personalityViewModel.networkOptions.SwitchingModeSlave = true;
                            else
                                _personalityViewModel.networkOptions.SwitchingModeIndepen = true;

                            if (networkOpts->unit_a_cntrl == 0x01)
                                _personalityViewModel.networkOptions.SirenLightControlUnitB = true;
                            else
                                _personalityViewModel.networkOptions.SirenLightControlUnitA = true;

                            if (networkOpts->unit_a_conn == 0x01)
                                _personalityViewModel.networkOptions.SirenLightConnectUnitB = true;
                            else
                                _personalityViewModel.networkOptions.SirenLightConnectUnitA = true;

                            // Any nonzero dispense_tx_audio_broadcast is folded to 1 and then to
                            // TXAudioBroadcast true; zero gives false.
                            byte dispenseTXAudioBroadcast = networkOpts->dispense_tx_audio_broadcast == 0 ? (byte)0 : (byte)1;
                            _personalityViewModel.networkOptions.TXAudioBroadcast = dispenseTXAudioBroadcast == 0 ? false : true;

                            // The received-audio mode is read as the raw byte at offset 15 from
                            // the start of the network block, not through a named field. The write
                            // path uses the same offset, so both must change together if the block
                            // layout changes.
                            CNetworkOpts* readReceiveNetWrk = (CNetworkOpts*)((byte*)networkOpts + 15);

                            // The byte is compared as text through BYTEToString: "0" means Summed,
                            // "1" F.C.F.S and "2" Selected. Any other value leaves ReceivedAudio
                            // unchanged.
                            if (BYTEToString(*(byte*)readReceiveNetWrk) == "0")
                            {
                                _personalityViewModel.networkOptions.ReceivedAudio = "Summed";
                            }
                            else if (BYTEToString(*(byte*)readReceiveNetWrk) == "1")
                            {
                                _personalityViewModel.networkOptions.ReceivedAudio = "F.C.F.S";
                            }
                            else if (BYTEToString(*(byte*)readReceiveNetWrk) == "2")
                            {
                                _personalityViewModel.networkOptions.ReceivedAudio = "Selected";
                            }
                        }

                        if (dualCtrlOpts != null)
                        {
                            // mute_enable 0x01 gives SpeakerEnable and anything else
                            // SpeakerDisable. Polarity works the other way round: any nonzero
                            // value gives ActiveHigh, and only 0x00 gives ActiveLow.
                            if (dualCtrlOpts->mute_enable == 0x01)
                                _personalityViewModel.networkOptions.SpeakerEnable = true;
                            else
                                _personalityViewModel.networkOptions.SpeakerDisable = true;

                            if (dualCtrlOpts->polarity != 0x00)
                                _personalityViewModel.networkOptions.ActiveHigh = true;
                            else
                                _personalityViewModel.networkOptions.ActiveLow = true;

                            // Output comes from the dual control block as a 16-bit word and is
                            // shown as text through WORDToString; the write path parses it back
                            // with StringToWORD.
                            ushort output = dualCtrlOpts->output;

                            _personalityViewModel.networkOptions.Output = WORDToString(output);
                        }
                    }
                }
                else
                {
                    // The write path builds a NetworkOptionsViewModel from the saved
                    // NetworkOptionsModel. It then gets or allocates both native blocks before
                    // writing to either, so both pointers are set when the field writes below run.
                    NetworkOptionsModel networkOpts = _personalityModel.GetOption<NetworkOptionsModel>(ViewModelEnum.NetworkOptionsView);
                    if (networkOpts != null)
                    {
                        RPM2_ViewModel.NetworkOptionsViewModel networkOptions = new RPM2_ViewModel.NetworkOptionsViewModel(_personalityModel, networkOpts, null);
                        CNetworkOpts* cnetworkOpts = (CNetworkOpts*)_cPersonality->GetDataPtr(FieldID.Network_Opts);
                        CDualCtrlOpts* cdualCtrlOpts = (CDualCtrlOpts*)_cPersonality->GetDataPtr(FieldID.Dual_Control_Opts);
                        if (cnetworkOpts == null && (null != (cnetworkOpts = (CNetworkOpts*)Marshal.AllocHGlobal(sizeof(CNetworkOpts)).ToPointer())))
                        {
                            cnetworkOpts = cnetworkOpts->Initialize();
                        }
                        if (cdualCtrlOpts == null && (null != (cdualCtrlOpts = (CDualCtrlOpts*)Marshal.AllocHGlobal(sizeof(CDualCtrlOpts)).ToPointer())))
                        {
                            cdualCtrlOpts = cdualCtrlOpts->Initialize();
                        }
                        // Each pair is tested in order. If both flags of a pair are true, the
                        // later test wins; for example, DualControlEnable and DualControlDisable
                        // both true store 0x00. If neither is true, the byte keeps its current or
                        // initialized value.
                        if (networkOptions.DualControlEnable == true)
                        {
                            cnetworkOpts->dualctrl_mode = 0x01;
                        }

                        if (networkOptions.DualControlDisable == true)
                        {
                            cnetworkOpts->dualctrl_mode = 0x00;
                        }

                        if (networkOptions.AudioModeParallel == true)
                        {
                            cnetworkOpts->dualctrl_audio_mode = 0x01;
                        }

                        if (networkOptions.AudioModeActive == true)
                        {
                            cnetworkOpts->dualctrl_audio_mode = 0x00;
                        }

                        // For switching mode the independent flag is tested first, so slave wins
                        // when both are set.
                        if (networkOptions.SwitchingModeIndepen == true)
                        {
                            cnetworkOpts->switching_mode = 0x00;
                        }

                        if (networkOptions.SwitchingModeSlave == true)
                        {
                            cnetworkOpts->switching_mode = 0x01;
                        }

                        if (networkOptions.SirenLightControlUnitA == true)
                        {
                            cnetworkOpts->unit_a_cntrl = 0x00;
                        }

                        if (networkOptions.SirenLightControlUnitB == true)
                        {
                            cnetworkOpts->unit_a_cntrl = 0x01;
                        }

                        if (networkOptions.SirenLightConnectUnitA == true)
                        {
                            cnetworkOpts->unit_a_conn = 0x00;
                        }

                        if (networkOptions.SirenLightConnectUnitB == true)
                        {
                            cnetworkOpts->unit_a_conn = 0x01;
                        }

                        // TXAudioBroadcast true stores 1 in dispense_tx_audio_broadcast, and false
                        // stores 0.
                        int TXAudioBroadcast = networkOptions.TXAudioBroadcast == true ? 1 : 0;
                        cnetworkOpts->dispense_tx_audio_broadcast = TXAudioBroadcast == 1 ? 1 : 0;

                        // The (byte) cast keeps only the low 8 bits of the Output word, so 0x0123
                        // becomes 0x23. That byte goes to offset 15, the same byte that holds the
                        // received-audio mode. The checks below overwrite it with 0, 1 or 2, so it
                        // stays only when ReceivedAudio matches none of the three strings.
                        byte networkOutput = (byte)StringToWORD(networkOptions.Output);
                        CNetworkOpts* writeReceiveNetWrk = (CNetworkOpts*)((byte*)cnetworkOpts + 15);
                        *(byte*)writeReceiveNetWrk = networkOutput;

                        // The string comparisons are exact and case sensitive, and they match the
                        // three strings the read path assigns.
                        if (networkOptions.ReceivedAudio == "Summed")
                        {
                            *(byte*)writeReceiveNetWrk = 0x00;
                        }

                        if (networkOptions.ReceivedAudio == "F.C.F.S")
                        {
                            *(byte*)writeReceiveNetWrk = 0x01;
                        }

                        if (networkOptions.ReceivedAudio == "Selected")
                        {
                            *(byte*)writeReceiveNetWrk = 0x02;
                        }


                        // The speaker and polarity pairs follow the same later-test-wins order as
                        // above; ActiveHigh stores 0x01 and ActiveLow 0x00.
                        if (networkOptions.SpeakerDisable == true)
                        {
                            cdualCtrlOpts->mute_enable = 0x00;
                        }

                        if (networkOptions.SpeakerEnable == true)
                        {
                            cdualCtrlOpts->mute_enable = 0x01;
                        }

                        if (networkOptions.ActiveHigh == true)
                        {
                            cdualCtrlOpts->polarity = 0x01;
                        }

                        if (networkOptions.ActiveLow == true)
                        {
                            cdualCtrlOpts->polarity = 0x00;
                        }

                        // The full 16-bit Output value goes into the dual control block, unlike
                        // the single byte written into the network block above.
                        ushort dualCtrlOutput = StringToWORD(networkOptions.Output);
                        cdualCtrlOpts->output = dualCtrlOutput;

                        // Both blocks are handed back even if only one existed before, since the
                        // missing one was allocated and initialized above.
                        _cPersonality->SetData((CObject*)cnetworkOpts);
                        _cPersonality->SetData((CObject*)cdualCtrlOpts);


                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception in either direction is reported under the "Network Option" label.
                ThrowErrorMessage(ex, "Network Option");
            }
        }
        #endregion

        #region Mandown Option

        /// <summary>
        /// Moves mandown settings, which are split across two native blocks. Usage, lockout and
        /// alert live in Mandown_Opts. The detect and warning timers and the sensitivity live in
        /// the accessory device block, Acc_dev_opts.
        /// </summary>
        private unsafe void ConvertMandownOption()
        {
            try
            {
                if (_convertPers)
                {
                    CAccessoryDevice* cAccessoryDevice = (CAccessoryDevice*)_cPersonality->GetDataPtr(FieldID.Acc_dev_opts);
                    CMandown* cMandown = (CMandown*)_cPersonality->GetDataPtr(FieldID.Mandown_Opts);

                    // The view model is filled only when the mandown block exists; the same
                    // condition also covers the accessory device fields read below.
                    if (cMandown != null)
                    {
                        if (_personalityViewModel.mandownopts == null)
                            _personalityViewModel.mandownopts = new MandownOptionsViewModel();

                        // usage 1 selects UsecaseList[1], 2 selects [2], and 0 or any other value
                        // selects [0]. The write path stores motion as 0, tilt as 1 and both as 2,
                        // so the round trip holds when UsecaseList is ordered motion, tilt, both.
                        int index = 0;
                        byte usageCase = cMandown->usage;
                        switch (usageCase)
                        {
                            case 01:
                                index = 1;
                                break;
                            case 02:
                                index = 2;
                                break;
                            default:
                                index = 0;
                                break;
                        }
                        _personalityViewModel.mandownopts.Usecase = _personalityViewModel.mandownopts.UsecaseList[index];

                        // lockout and alert are treated as flags, and any nonzero value reads as
                        // true.
                        byte accessMode = cMandown->lockout == 0 ? (byte)0 : (byte)1;
                        _personalityViewModel.mandownopts.AccessoryMode = accessMode == 0 ? false : true;

                        byte auditileAlert = cMandown->alert == 0 ? (byte)0 : (byte)1;
                        _personalityViewModel.mandownopts.AudibleAlert = auditileAlert == 0 ? false : true;

                        // Both delay timers are single bytes shown as text through BYTEToString;
                        // the write path parses them back with StringToBYTE.
                        byte detectdelay = cAccessoryDevice->mD_timer;

                        _personalityViewModel.mandownopts.MandownDetectedDelay = BYTEToString(detectdelay);

                        byte warnDelay = cAccessoryDevice->tD_timer;

                        _personalityViewModel.mandownopts.MandownWarningDelay = BYTEToString(warnDelay);

                        // index is reset before it is reused for the sensitivity list. sens 1 maps
                        // to entry 0, 3 to entry 1 and 5 to entry 2. Any other value, 0 included,
                        // maps to entry 1.
                        index = 0;
                        byte level = cAccessoryDevice->sens;
                        switch (level)
                        {
                            case 01:
                                index = 0;
                                break;// Low
                            case 03:
                                index = 1;
                                break;//med
                            case 05:
                                index = 2;
                                break;//high
                            default:
                                index = 1;
                                break;
                        }
                        _personalityViewModel.mandownopts.MandownSensitivityLevel = _personalityViewModel.mandownopts.MandownSensitivityLevelList[index];
                        // A sens of 0 means mandown is globally off, so Global becomes false. For
                        // example, sens 0 gives MandownSensitivityLevelList[1] together with
                        // Global false. The write path stores sens 0 whenever Global is false, so
                        // this reads back the same way.
                        if (level == 00)
                        {
                            _personalityViewModel.mandownopts.Global = false;
                        }
                        else
                        {
                            _personalityViewModel.mandownopts.Global = true;
                        }

                    }

                }
                else
                {
                    // The write path builds a MandownOptionsViewModel from the saved model and
                    // gets or allocates both native blocks before any field is written.
                    MandownOptionsModel mandown = _personalityModel.GetOption<MandownOptionsModel>(ViewModelEnum.MandownOptionsView);
                    if (mandown != null)
                    {
                        RPM2_ViewModel.MandownOptionsViewModel model_mandown = new RPM2_ViewModel.MandownOptionsViewModel(_personalityModel, mandown, null);
                        CMandown* cMandown = (CMandown*)_cPersonality->GetDataPtr(FieldID.Mandown_Opts);
                        if (cMandown == null && (null != (cMandown = (CMandown*)Marshal.AllocHGlobal(sizeof(CMandown)).ToPointer())))
                        {
                            cMandown = cMandown->Initialize();
                        }
                        CAccessoryDevice* cAccessoryDevice = (CAccessoryDevice*)_cPersonality->GetDataPtr(FieldID.Acc_dev_opts);
                        if (cAccessoryDevice == null && (null != (cAccessoryDevice = (CAccessoryDevice*)Marshal.AllocHGlobal(sizeof(CAccessoryDevice)).ToPointer())))
                        {
                            cAccessoryDevice = cAccessoryDevice->Initialize();
                        }

                        // With Global set, each field comes from the view model. The text
                        // comparisons lower-case the value first, so "Tilt" and "tilt" both store
                        // 0x01.
                        if (model_mandown.Global == true)
                        {
                            // A null or unmatched Usecase leaves usage at its current or
                            // initialized value.
                            if (model_mandown.Usecase != null && model_mandown.Usecase.ToLower() == "motion")
                            {
                                cMandown->usage = 0x00;
                            }
                            else if (model_mandown.Usecase != null && model_mandown.Usecase.ToLower() == "tilt")
                            {
                                cMandown->usage = 0x01;
                            }
                            else if (model_mandown.Usecase != null && model_mandown.Usecase.ToLower() == "both")
                            {
                                cMandown->usage = 0x02;
                            }

                            // AccessoryMode is stored in lockout and AudibleAlert in alert, each
                            // as 0 or 1.
                            int AccessoryMode = 0;
                            if (model_mandown.AccessoryMode == false)
                            {
                                AccessoryMode = 0;
                            }
                            else
                            {
                                AccessoryMode = 1;
                            }
                            cMandown->lockout = (byte)AccessoryMode;

                            int AudibleAlert = 0;
                            if (model_mandown.AudibleAlert == false)
                            {
                                AudibleAlert = 0;
                            }
                            else
                            {
                                AudibleAlert = 1;
                            }
                            cMandown->alert = (byte)AudibleAlert;

                            // The delay strings are converted to single bytes for mD_timer and
                            // tD_timer.
                            byte detectedDelay = StringToBYTE(model_mandown.MandownDetectedDelay);
                            cAccessoryDevice->mD_timer = detectedDelay;

                            byte warningDelay = StringToBYTE(model_mandown.MandownWarningDelay);
                            cAccessoryDevice->tD_timer = warningDelay;

                            // The sensitivity text maps to off 0, low 1, med 3 and high 5, the
                            // codes the read switch expects. A null or other value leaves sens
                            // unchanged.
                            if (model_mandown.MandownSensitivityLevel != null && model_mandown.MandownSensitivityLevel.ToLower() == "off")
                            {
                                cAccessoryDevice->sens = 0x00;
                            }
                            else if (model_mandown.MandownSensitivityLevel != null && model_mandown.MandownSensitivityLevel.ToLower() == "low")
                            {
                                cAccessoryDevice->sens = 0x01;
                            }
                            else if (model_mandown.MandownSensitivityLevel != null && model_mandown.MandownSensitivityLevel.ToLower() == "med")
                            {
                                cAccessoryDevice->sens = 0x03;
                            }
                            else if (model_mandown.MandownSensitivityLevel != null && model_mandown.MandownSensitivityLevel.ToLower() == "high")
                            {
                                cAccessoryDevice->sens = 0x05;
                            }
                        }
                        else
                        {
                            // With Global cleared, every mandown field is reset to fixed values
                            // whatever the view model holds. Usage, lockout and alert become 0,
                            // the detect timer 240 and the warning timer 30. sens becomes 0, which
                            // the read path turns back into Global false.
                            cMandown->usage = 0x00;
                            cMandown->lockout = 0x00;
                            cMandown->alert = 0x00;
                            cAccessoryDevice->mD_timer = 240;
                            cAccessoryDevice->tD_timer = 30;
                            cAccessoryDevice->sens = 0x00;
                        }

                        // Both blocks are handed back, including any that had just been allocated
                        // above.
                        _cPersonality->SetData((CObject*)cMandown);
                        _cPersonality->SetData((CObject*)cAccessoryDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either direction is reported under the "Mandown Option" label.
                ThrowErrorMessage(ex, "Mandown Option");
            }
        }
        #endregion


        #region CustomProgrammableMenu
        /// <summary>
        /// Maps a mobile SIM selection to the portable wording: any text containing "SIM 2" gives
        /// "Embedded Preferred", and anything else gives "Removable Preferred". A null argument
        /// throws NullReferenceException from Contains.
        /// </summary>
        private string ConvertMobSimSelectToPort(string mobSimSel)
        {
            string portableSimSel = "Removable Preferred";
            if (mobSimSel.Contains("SIM 2"))
            {
                portableSimSel = "Embedded Preferred";
            }
            return portableSimSel;
        }

        /// <summary>
        /// The reverse mapping: text containing "Embedded Preferred" gives "SIM 2 (Bottom)", and
        /// anything else "SIM 1 (Top)". So "SIM 2 (Bottom)" becomes "Embedded Preferred" and then
        /// "SIM 2 (Bottom)" again.
        /// </summary>
        private string ConvertPortSimSelectToMob(string mobSimSel)
        {
            string portableSimSel = "SIM 1 (Top)";
            if (mobSimSel.Contains("Embedded Preferred"))
            {
                portableSimSel = "SIM 2 (Bottom)";
            }
            return portableSimSel;
        }

        /// <summary>
        /// Moves the custom programmable menu tree and the portable compatibility flag, XLMode,
        /// between Custom_Menu_Opts and the view model. ReadCustomMenu and WriteCustomMenu handle
        /// the individual menu items.
        /// </summary>
        unsafe private void ConvertCustomProgramMenus()
        {
            try
            {
                if (_convertPers)
                {
                    CCustomMenuoptions* cCustomMenuoptions = (CCustomMenuoptions*)_cPersonality->GetDataPtr(FieldID.Custom_Menu_Opts);

                    if (cCustomMenuoptions != null)
                    {
                        if (_personalityViewModel.customProgMenuOption == null)
                            _personalityViewModel.customProgMenuOption = new CustomProgrammableMenuViewModel();


                        // ReadCustomMenu fills a fresh collection from the native block. Which
                        // property receives it depends on the PrivLevel the view model already
                        // holds at this point; any value other than "Custom" or "Full" sends it to
                        // RestrictedMenuItem.
                        ObservableCollection<CustomProgrammableMenuItem> customProgrammableMenuItem = new ObservableCollection<CustomProgrammableMenuItem>();

                        ReadCustomMenu(cCustomMenuoptions, customProgrammableMenuItem);

                        if (_personalityViewModel.customProgMenuOption.PrivLevel == "Custom")
                            _personalityViewModel.customProgMenuOption.CustomMenuItem = customProgrammableMenuItem;
                        else if (_personalityViewModel.customProgMenuOption.PrivLevel == "Full")
                            _personalityViewModel.customProgMenuOption.FullMenuItem = customProgrammableMenuItem;
                        else
                            _personalityViewModel.customProgMenuOption.RestrictedMenuItem = customProgrammableMenuItem;


                        // A nonzero XLMode reads as PortableMenuCompatability true.
                        byte portableMenuCompatibility = cCustomMenuoptions->XLMode;
                        _personalityViewModel.customProgMenuOption.PortableMenuCompatability = portableMenuCompatibility == 0 ? false : true;
                    }
                }
                else
                {
                    // The native block is fetched before the model is checked; when the model is
                    // null, nothing is written.
                    CustomProgrammableMenuModel customizableMenu = _personalityModel.GetOption<CustomProgrammableMenuModel>(ViewModelEnum.custmMenOpts);
                    CCustomMenuoptions* cCustomMenuoptions = (CCustomMenuoptions*)_cPersonality->GetDataPtr(FieldID.Custom_Menu_Opts);

                    if (customizableMenu != null)
                    {
                        RPM2_ViewModel.CustomProgrammableMenuViewModel CustomProgrammableMenuViewModelData = new RPM2_ViewModel.CustomProgrammableMenuViewModel(_personalityModel, customizableMenu, null);
                        if (cCustomMenuoptions == null && (null != (cCustomMenuoptions = (CCustomMenuoptions*)Marshal.AllocHGlobal(sizeof(CCustomMenuoptions)).ToPointer())))
                        {
                            cCustomMenuoptions = cCustomMenuoptions->Initialize();
                        }
                        ObservableCollection<CustomProgrammableMenuItem> customProgrammableMenuItems = null;
                        // PrivLevel picks which of the three menu collections is written; any
                        // value other than "Full" or "Custom" writes RestrictedMenuItem.
                        if (CustomProgrammableMenuViewModelData.PrivLevel == "Full")
                        {
                            customProgrammableMenuItems = CustomProgrammableMenuViewModelData.FullMenuItem;

                            // For radios that IsXL200M_VCH_CH accepts, the full menu is adjusted
                            // before writing. The item at [4], then SubMenu[0], then SubMenu[3] is
                            // found by position and changed only if its Name is
                            // Sys_accGlblOvrdManAlert. A tree too shallow for that path throws,
                            // and the catch below reports it.
                            if (CommonFunctionalities.IsXL200M_VCH_CH(_radioName))
                            {
                                if (customProgrammableMenuItems.Count > 0)
                                {
                                    //validate the menu before updating display to false on full menu
                                    CustomProgrammableMenuItem OverrideMandownAlert = customProgrammableMenuItems[4].SubMenu[0].SubMenu[3];
                                    if (OverrideMandownAlert != null && OverrideMandownAlert.Name == CustomMenuItemName.Sys_accGlblOvrdManAlert)
                                    {
                                        // The current _validationflag is saved, forced to true
                                        // while Display is set to "False", then restored. The item
                                        // therefore keeps its previous flag after the change.
                                        bool validationFlag = OverrideMandownAlert._validationflag;
                                        OverrideMandownAlert._validationflag = true;
                                        OverrideMandownAlert.Display = "False";
                                        OverrideMandownAlert._validationflag = validationFlag;
                                    }
                                }
                            }
                        }
                        else if (CustomProgrammableMenuViewModelData.PrivLevel == "Custom")
                        {
                            customProgrammableMenuItems = CustomProgrammableMenuViewModelData.CustomMenuItem;
                        }
                        else
                        {
                            customProgrammableMenuItems = CustomProgrammableMenuViewModelData.RestrictedMenuItem;
                        }

                        // XLMode follows PortableMenuCompatability only for those radios; for any
                        // other radio it is forced to 0.
                        if (CommonFunctionalities.IsXL200M_VCH_CH(_radioName))
                        {
                            bool PortableMenuCompatability = CustomProgrammableMenuViewModelData.PortableMenuCompatability;
                            cCustomMenuoptions->XLMode = PortableMenuCompatability ? (byte)1 : (byte)0;
                        }
                        else
                        {
                            cCustomMenuoptions->XLMode = 0x00;
                        }

                        // WriteCustomMenu runs after XLMode is set and before SetData, so the
                        // block handed back holds both the menu and the flag.
                        WriteCustomMenu(cCustomMenuoptions, customProgrammableMenuItems);

                        _cPersonality->SetData((CObject*)cCustomMenuoptions);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either direction is reported under the "Custom Programmable
                // Menus" label.
                ThrowErrorMessage(ex, "Custom Programmable Menus");
            }
        }
        #endregion

        /// <summary>
        /// Moves hazard mode settings: two flags plus four voice annunciation references (entry,
        /// exit, power off and non-compliant), stored as integers in CHazardModeOpts.
        /// </summary>
        private unsafe void ConvertHazardModeOptions()
        {
            try
            {
                if (_convertPers)
                {
                    CHazardModeOpts* StruHazardMode = (CHazardModeOpts*)_cPersonality->GetDataPtr(FieldID.HazardModeOpts);
                    if (StruHazardMode != null)
                    {
                        if (_personalityViewModel.hazardModeOpts == null)
                            _personalityViewModel.hazardModeOpts = new HazardModeOptionsViewModel();
                        // Nonzero haz_dis_mode and haz_dis_msg read as true, and zero as false.
                        _personalityViewModel.hazardModeOpts.HazardModeEnable = StruHazardMode->haz_dis_mode == 0 ? false : true;
                        _personalityViewModel.hazardModeOpts.FrontDisplayEnable = StruHazardMode->haz_dis_msg == 0 ? false : true;

                        // The four references are read as 4-byte values at byte offsets 8, 12, 16
                        // and 20 of the block, while the write path sets haz_mode_entry_VA,
                        // haz_mode_exit_VA, haz_mode_power_off_VA and haz_mode_nonCompliant_VA by
                        // name.
                        CHazardModeOpts* readHazEntryVA = (CHazardModeOpts*)((byte*)StruHazardMode + 8);
                        // A stored 0 means no selection, so the property is left untouched. Any
                        // other value becomes a new VoiceDataProgramInfo whose Index is the stored
                        // number; a stored 3 gives Index 3. A negative stored int, read as uint,
                        // exceeds int.MaxValue, so Convert.ToInt32 throws OverflowException, which
                        // the catch reports.
                        if (*(int*)readHazEntryVA != 0)
                        {
                            var vaStruct = new VoiceAnnunciationUtilities.VoiceDataProgramInfo();
                            uint vaId = *(uint*)readHazEntryVA;
                            vaStruct.Index = Convert.ToInt32(vaId);
                            _personalityViewModel.hazardModeOpts.HazardModeEntryVA = vaStruct;
                        }

                        // The exit reference at offset 12 follows the same rule as the entry
                        // reference.
                        CHazardModeOpts* readHazExitVA = (CHazardModeOpts*)((byte*)StruHazardMode + 12);
                        if (*(int*)readHazExitVA != 0)
                        {
                            var vaStruct = new VoiceAnnunciationUtilities.VoiceDataProgramInfo();
                            uint vaId = *(uint*)readHazExitVA;
                            vaStruct.Index = Convert.ToInt32(vaId);
                            _personalityViewModel.hazardModeOpts.HazardModeExitVA = vaStruct;
                        }

                        // The power-off reference at offset 16 follows the same rule.
                        CHazardModeOpts* readHazPowerOffVA = (CHazardModeOpts*)((byte*)StruHazardMode + 16);
                        if (*(int*)readHazPowerOffVA != 0)
                        {
                            var vaStruct = new VoiceAnnunciationUtilities.VoiceDataProgramInfo();
                            uint vaId = *(uint*)readHazPowerOffVA;
                            vaStruct.Index = Convert.ToInt32(vaId);
                            _personalityViewModel.hazardModeOpts.HazardModePowerOffVA = vaStruct;
                        }

                        // The non-compliant reference at offset 20 follows the same rule.
                        CHazardModeOpts* readHazNonCompliantVA = (CHazardModeOpts*)((byte*)StruHazardMode + 20);
                        if (*(int*)readHazNonCompliantVA != 0)
                        {
                            var vaStruct = new VoiceAnnunciationUtilities.VoiceDataProgramInfo();
                            uint vaId = *(uint*)readHazNonCompliantVA;
                            vaStruct.Index = Convert.ToInt32(vaId);
                            _personalityViewModel.hazardModeOpts.HazardModeNonCompliantVA = vaStruct;
                        }
                    }
                }
                else
                {
                    // The write path builds a HazardModeOptionsViewModel from the saved model and
                    // gets or allocates the native block before writing.
                    HazardModeOptionsModel hazardModeOptions = _personalityModel.GetOption<HazardModeOptionsModel>(ViewModelEnum.HazardModeOptsViewModel);
                    if (hazardModeOptions != null)
                    {
                        RPM2_ViewModel.HazardModeOptionsViewModel hazardModeOptionsViewModel = new RPM2_ViewModel.HazardModeOptionsViewModel(_personalityModel, hazardModeOptions, null);
                        CHazardModeOpts* cHazardModeOpts = (CHazardModeOpts*)_cPersonality->GetDataPtr(FieldID.HazardModeOpts);
                        if (cHazardModeOpts == null && (null != (cHazardModeOpts = (CHazardModeOpts*)Marshal.AllocHGlobal(sizeof(CHazardModeOpts)).ToPointer())))
                        {
                            cHazardModeOpts = cHazardModeOpts->Initialize();
                        }

                        // Both flags are stored as 1 for true and 0 for false.
                        cHazardModeOpts->haz_dis_mode = hazardModeOptionsViewModel.HazardModeEnable ? (byte)1 : (byte)0;
                        cHazardModeOpts->haz_dis_msg = hazardModeOptionsViewModel.FrontDisplayEnable ? (byte)1 : (byte)0;

                        // When VACollections is null, none of the four references is written, so
                        // they keep their current or initialized values.
                        if (hazardModeOptionsViewModel.VACollections != null)
                        {
                            if (hazardModeOptionsViewModel.HazardModeEntryVA != null)
                            {
                                // Each reference is stored as its position in VACollections plus
                                // one, so that 0 can mean no selection; the third item, with
                                // IndexOf 2, stores 3. An item that is not in the collection gives
                                // IndexOf -1 and stores 0, the same as no selection.
                                uint hazardEntryIndex = (uint)(hazardModeOptionsViewModel.VACollections.IndexOf(hazardModeOptionsViewModel.HazardModeEntryVA) + 1);
                                cHazardModeOpts->haz_mode_entry_VA = (int)hazardEntryIndex;
                            }
                            else
                            {
                                // No entry selection stores 0, which the read path skips.
                                cHazardModeOpts->haz_mode_entry_VA = 0;
                            }

                            if (hazardModeOptionsViewModel.HazardModeExitVA != null)
                            {
                                uint hazardExitIndex = (uint)(hazardModeOptionsViewModel.VACollections.IndexOf(hazardModeOptionsViewModel.HazardModeExitVA) + 1);
                                cHazardModeOpts->haz_mode_exit_VA = (int)hazardExitIndex;
                            }
                            else
                            {
                                cHazardModeOpts->haz_mode_exit_VA = 0;
                            }

                            if (hazardModeOptionsViewModel.HazardModePowerOffVA != null)
                            {
                                uint hazardPowerOffIndex = (uint)(hazardModeOptionsViewModel.VACollections.IndexOf(hazardModeOptionsViewModel.HazardModePowerOffVA) + 1);
                                cHazardModeOpts->haz_mode_power_off_VA = (int)hazardPowerOffIndex;
                            }
                            else
                            {
                                cHazardModeOpts->haz_mode_power_off_VA = 0;
                            }

                            if (hazardModeOptionsViewModel.HazardModeNonCompliantVA != null)
                            {
                                uint hazardNonCompliantIndex = (uint)(hazardModeOptionsViewModel.VACollections.IndexOf(hazardModeOptionsViewModel.HazardModeNonCompliantVA) + 1);
                                cHazardModeOpts->haz_mode_nonCompliant_VA = (int)hazardNonCompliantIndex;
                            }
                            else
                            {
                                cHazardModeOpts->haz_mode_nonCompliant_VA = 0;
                            }
                        }

                        // The block is handed back once, after both flags and any references are
                        // set.
                        _cPersonality->SetData((CObject*)cHazardModeOpts);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either direction is reported under the "Hazard Mode Option"
                // label.
                ThrowErrorMessage(ex, "Hazard Mode Option");
            }
        }
    }
}
