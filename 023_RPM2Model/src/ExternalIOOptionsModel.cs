/*
 * Holds the external input/output settings of a radio personality and checks them against each
 * other and against the external speaker options. There are three output control lines, each with
 * an output function, a mode, a repeat flag, an active level and a custom pattern, plus several
 * auxiliary input selections. The Output, Mode and auxiliary-input setters store the value and at
 * once rerun the matching validators, which clear their own errors with RemoveError and raise new
 * ones with SetDataError. The validators other than ValidateExternalSpeaker do nothing without a
 * CurrentPersonalityModel. After clearing, they also stop early when the VR mobile options report
 * IsEVRSCapableEnabled on a radio that passes IsXLMobile. RunBusinessRule and ActionOnRadioChange
 * rerun the validators as a batch, so error state follows both field edits and radio changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

namespace RPM2_Model
{
    public class ExternalIOOptionsModel : OptionsBase
    {
        private string _output;
        private string _outputTwo;
        private string _outputThree;
        private string _mode;
        private string _modeTwo;
        private string _modeThree;
        /// <summary>
        /// Repeat flags of the three lines are plain stored values that no rule in this class
        /// reads.
        /// </summary>
        private bool _repeat;
        private bool _repeatTwo;
        private bool _repeatThree;
        private string _activeFirst;
        private string _activeTwo;
        private string _activeThree;
        /// <summary>
        /// Custom patterns of the three lines, defaulting to sixteen dashes and stored without
        /// validation.
        /// </summary>
        private string _outputControlLine1;
        private string _outputControlLine2;
        private string _outputControlLine3;
        /// <summary>
        /// Auxiliary input 1 and 2 selections; ValidateExtOutput compares them with each other and
        /// with display texts held in _keyCodeComboKey.
        /// </summary>
        private string _extOutput;
        private string _extOutput2;
        /// <summary>
        /// Third auxiliary input, checked by ValidateAuxiliaryInput3 only on radios that pass
        /// IsXLMobile.
        /// </summary>
        private string _extOutput3;
        private string _xLMAuxiliaryInput1;
        private string _xLMAuxiliaryInput2;
        /// <summary>
        /// Key code to display text lookup, supplied from outside through KeyCodeComboKey;
        /// ValidateExtOutput skips its whole check while this is null.
        /// </summary>
        private Dictionary<byte, string> _keyCodeComboKey;

        public const string DRPKC_NULL_STR = "";
        /// <summary>
        /// Key codes whose display text ValidateExtOutput compares with the auxiliary inputs; both
        /// keys must be in KeyCodeComboKey when the check reaches the indexer, or Dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public const int DRPKC_P25_VR_AUX_SOI = 72;
        public const int DRPKC_P25_VR_AUX_XCOV = 18;

        #region Constructor
        /// <summary>
        /// Sets the element name and then loads defaults through SetDefaultValues, which assigns
        /// fields directly, so no validator runs while the object is built.
        /// </summary>
        public ExternalIOOptionsModel()
        {
            ElementName = "External IO Options";

            SetDefaultValues();
        }
        #endregion

        #region Public Properties
        [CompareProperty("External Ouput Control Line 1 - Output", 2)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Output 1", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string Output
        {
            get { return _output; }

            set
            {
                _output = value;
                ValidateExternalSpeaker();
                ValidateMode();
                ValidateOutputControls();
            }
        }

        [CompareProperty("External Ouput Control Line 2 - Output", 6)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Output 2", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string OutputTwo
        {
            get { return _outputTwo; }

            set
            {
                _outputTwo = value;
                ValidateExternalSpeaker();
                ValidateModeTwo();
                ValidateOutputControls();
            }
        }

        [CompareProperty("External Ouput Control Line 3 - Output", 11)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Output 3", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string OutputThree
        {
            get { return _outputThree; }

            set
            {
                _outputThree = value;
                ValidateExternalSpeaker();
                ValidateModeThree();
                ValidateOutputControls();
            }
        }

        /// <summary>
        /// Setting a mode reruns only ValidateExternalSpeaker and ValidateMode.
        /// ValidateOutputControls also reads _mode for the speaker conflict, and it runs again
        /// through the output setters, RunBusinessRule or ActionOnRadioChange.
        /// </summary>
        [CompareProperty("External Ouput Control Line 1 - Mode", 2)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Mode1", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string Mode
        {
            get { return _mode; }

            set
            {
                _mode = value;
                ValidateExternalSpeaker();
                ValidateMode();
            }
        }

        [CompareProperty("External Ouput Control Line 2 - Mode", 7)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Mode2", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string ModeTwo
        {
            get { return _modeTwo; }

            set
            {
                _modeTwo = value;
                ValidateExternalSpeaker();
                ValidateModeTwo();
            }
        }

        [CompareProperty("External Ouput Control Line 3 - Mode", 12)]
		[DefaultValue("Disabled")]
		[Field(FieldName = "External IO Mode3", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb)]
		public string ModeThree
        {
            get { return _modeThree; }

            set
            {
                _modeThree = value;
                ValidateExternalSpeaker();
                ValidateModeThree();
            }
        }

        [CompareProperty("External Ouput Control Line 1 - Repeat", 4)]
		[DefaultValue(false)]
		public bool Repeat
        {
            get
            {
                return _repeat;
            }

            set
            {
                _repeat = value;
            }
        }

        [CompareProperty("External Ouput Control Line 2 - Repeat", 9)]
		[DefaultValue(false)]
		public bool RepeatTwo
        {
            get
            {
                return _repeatTwo;
            }

            set
            {
                _repeatTwo = value;
            }
        }

        [CompareProperty("External Ouput Control Line 3 - Repeat", 13)]
		[DefaultValue(false)]
		public bool RepeatThree
        {
            get
            {
                return _repeatThree;
            }

            set
            {
                _repeatThree = value;
            }
        }

        /// <summary>
        /// Active levels of the three lines are stored without validation and default to "Low".
        /// </summary>
        [CompareProperty("External Ouput Control Line 1 - Active", 5)]
		[DefaultValue("Low")]
		public string ActiveFirst
        {
            get
            {
                return _activeFirst;
            }

            set
            {
                _activeFirst = value;
            }
        }

        [CompareProperty("External Ouput Control Line 2 - Active", 10)]
		[DefaultValue("Low")]
		public string ActiveTwo
        {
            get
            {
                return _activeTwo;
            }

            set
            {
                _activeTwo = value;
            }
        }

        [CompareProperty("External Ouput Control Line 3 - Active", 14)]
		[DefaultValue("Low")]
		public string ActiveThree
        {
            get
            {
                return _activeThree;
            }

            set
            {
                _activeThree = value;
            }
        }

        [DefaultValue("----------------")]
        [CompareProperty("External Ouput Control Line 1 - Custom Pattern 1-16", 11)]
		public string OutputControlLine1
        {
            get
            {
                return _outputControlLine1;
            }

            set
            {
                _outputControlLine1 = value;
            }
        }

        [DefaultValue("----------------")]
        [CompareProperty("External Ouput Control Line 2 - Custom Pattern 1-16", 12)]
		public string OutputControlLine2
        {
            get
            {
                return _outputControlLine2;
            }

            set
            {
                _outputControlLine2 = value;
            }
        }

        [DefaultValue("----------------")]
        [CompareProperty("External Ouput Control Line 3 - Custom Pattern 1-16", 13)]
		public string OutputControlLine3
        {
            get
            {
                return _outputControlLine3;
            }

            set
            {
                _outputControlLine3 = value;
            }
        }

        /// <summary>
        /// Auxiliary input 1 for the radio families named in its Field attribute; each set reruns
        /// ValidateExtOutput, which checks it against ExtOutput2.
        /// </summary>
        [DefaultValue("")]
        [Field(FieldName = "External Output", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Unitycmb)]
        [CompareProperty("External Ouput Control Line 3 - Auxilary input 1", 15)]
		public string ExtOutput
        {
            get
            {
                return _extOutput;
            }

            set
            {
                _extOutput = value;
                ValidateExtOutput();
            }
        }

        /// <summary>
        /// Auxiliary input 2; setting it reruns the same pairwise check as ExtOutput, so either
        /// setter can raise or clear the shared conflict.
        /// </summary>
        [DefaultValue("")]
        [Field(FieldName = "External Output 2", SupportedRadios = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Unitycmb)]
        [CompareProperty("External Ouput Control Line 3 - Auxilary input 2", 16)]
		public string ExtOutput2
        {
            get
            {
                return _extOutput2;
            }

            set
            {
                _extOutput2 = value;
                ValidateExtOutput();
            }
        }

        /// <summary>
        /// Third auxiliary input, for XLMobile only; each set reruns ValidateAuxiliaryInput3.
        /// </summary>
        [CompareProperty("External Ouput Control Line 3 - Auxilary input 3 for XL-Mobile", 19)]
		[DefaultValue("No Function")]
		[Field(FieldName = "Auxiliary Input 3", SupportedRadios = ErrorHandlingForRadios.XLMobile)]
		public string ExtOutput3
        {
            get { return _extOutput3; }

            set
            {
                _extOutput3 = value;
                ValidateAuxiliaryInput3();
            }
        }

        /// <summary>
        /// First auxiliary input, for XLMobile only; each set reruns ValidateAuxiliaryInput1.
        /// </summary>
        [CompareProperty("External Ouput Control Line 3 - Auxilary input 1 for XL-Mobile", 17)]
        [DefaultValue("No Function")]
        [Field(FieldName = "Auxiliary Input 1", SupportedRadios = ErrorHandlingForRadios.XLMobile)]
        public string XLMAuxiliaryInput1
        {
            get { return _xLMAuxiliaryInput1; }

            set
            {
                _xLMAuxiliaryInput1 = value;
                ValidateAuxiliaryInput1();
            }
        }

        /// <summary>
        /// Second auxiliary input, for XLMobile only; each set reruns ValidateAuxiliaryInput2.
        /// </summary>
        [CompareProperty("External Ouput Control Line 3 - Auxilary input 2 for XL-Mobile", 18)]
		[DefaultValue("No Function")]
		[Field(FieldName = "Auxiliary Input 2", SupportedRadios = ErrorHandlingForRadios.XLMobile)]
		public string XLMAuxiliaryInput2
        {
            get { return _xLMAuxiliaryInput2; }

            set
            {
                _xLMAuxiliaryInput2 = value;
                ValidateAuxiliaryInput2();
            }
        }

        /// <summary>
        /// Replacing the dictionary reruns no validator; new entries take effect at the next
        /// ExtOutput or ExtOutput2 set or batch validation.
        /// </summary>
        public Dictionary<byte, string> KeyCodeComboKey
        {
            get
            {
                return _keyCodeComboKey;
            }

            set
            {
                _keyCodeComboKey = value;
            }
        }

        #endregion

        #region Private Methods
        public void ValidateExternalSpeaker()//method validating Public Address / Ext speaker
        {
            if (CurrentPersonalityModel != null)
            {
                ExternalSpeakerOptionsModel extSpeakerModel = CurrentPersonalityModel.GetOption<ExternalSpeakerOptionsModel>(ViewModelEnum.ViewModelExternalSpeakerOptions);

                if (extSpeakerModel != null)
                {
                    extSpeakerModel.ValidateExtOutput();
                    extSpeakerModel.ValidatePubOutput();
                }
            }
        }

        public void ValidateOutputControls()
        {
            if (CurrentPersonalityModel != null)
            {
                // All three lines are cleared first, so every exit below, including the early
                // return and the case of a radio that isn't a native mobile, leaves only errors
                // raised in this call.
                RemoveError("Output", "", false, "");
                RemoveError("OutputTwo", "", false, "");
                RemoveError("OutputThree", "", false, "");

                // Masks passed to SetDataError as its radio-family argument. Errors in the
                // IsXLMobile branch use tempErrorHandlingOutputThree, which holds only XLMobile,
                // and most others use one of the two wider masks.
                ErrorHandlingForRadios tempErrorHandlingNull = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb;
                ErrorHandlingForRadios tempErrorHandlingWarning = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Unitycmb;
                ErrorHandlingForRadios tempErrorHandlingOutputThree = ErrorHandlingForRadios.XLMobile;

                // Fetched before the early return but used only in the speaker stage at the end.
                ExternalSpeakerOptionsModel extSpeakerModel = CurrentPersonalityModel.GetOption<ExternalSpeakerOptionsModel>(ViewModelEnum.ViewModelExternalSpeakerOptions);

                // Supress ExternalIO for EVRS configured XL-Mobile or XL-200M
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                // Only radios that pass IsMobileType get any output-line check; for others the
                // errors just cleared stay cleared.
                bool isNativeMobile = CommonFunctionalities.IsMobileType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                bool isTempErrorHandlingNull = false, isTempErrorHandlingWarning = false, isTempErrorHandlingOutputThree = false;
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;

                if (isNativeMobile)
                {
                    if (isXLMobileType)
                    {
                        // All three lines hold the same function other than "Disabled", for
                        // example each "Auxiliary 1". All three get errors and all three flags are
                        // set, which suppresses every later check in this method.
                        if (_output == _outputTwo && _outputTwo == _outputThree && _outputTwo != "Disabled")
                        {
                            SetDataError("Output", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput1", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 1");
                            SetDataError("OutputTwo", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput2", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 2");
                            SetDataError("OutputThree", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                            isTempErrorHandlingNull = true;
                            isTempErrorHandlingWarning = true;
                            isTempErrorHandlingOutputThree = true;
                        }
                        else if ((_output == "Emergency 1" && _outputThree == "I-Call Alarm 1")
                            || (_output == "Emergency 2" && _outputThree == "I-Call Alarm 2")
                            || (_outputThree == "Emergency 1" && _output == "I-Call Alarm 1")
                            || (_outputThree == "Emergency 2" && _output == "I-Call Alarm 2")
                            || (_output == "Emergency 3" && _outputThree == "I-Call Alarm 3")
                            || (_outputThree == "Emergency 3" && _output == "I-Call Alarm 3"))
                        {

                            if (((_outputTwo == "Emergency 1" || _outputTwo == "I-Call Alarm 1") && (_output == "Emergency 1" || _output == "I-Call Alarm 1"))
                                || ((_outputTwo == "Emergency 2" || _outputTwo == "I-Call Alarm 2") && (_output == "Emergency 2" || _output == "I-Call Alarm 2"))
                                || ((_outputTwo == "Emergency 3" || _outputTwo == "I-Call Alarm 3") && (_output == "Emergency 3" || _output == "I-Call Alarm 3")))
                            {
                                SetDataError("Output", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput1", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 1");
                                SetDataError("OutputTwo", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput2", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 2");
                                SetDataError("OutputThree", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                                isTempErrorHandlingOutputThree = true;
                            }
                            else
                            {
                                SetDataError("Output", "Control Lines 1 & 3 cannot both be used.", "cmbOutput1", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 1");
                                SetDataError("OutputThree", "Control Lines 1 & 3 cannot both be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                            }
                            isTempErrorHandlingNull = true;
                            isTempErrorHandlingWarning = true;
                        }

                        else if ((_outputTwo == "Emergency 1" && _outputThree == "I-Call Alarm 1")
                            || (_outputTwo == "Emergency 2" && _outputThree == "I-Call Alarm 2")
                            || (_outputThree == "Emergency 1" && _outputTwo == "I-Call Alarm 1")
                            || (_outputThree == "Emergency 2" && _outputTwo == "I-Call Alarm 2")
                            || (_outputTwo == "Emergency 3" && _outputThree == "I-Call Alarm 3")
                            || (_outputThree == "Emergency 3" && _outputTwo == "I-Call Alarm 3"))
                        {
                            if (((_output == "Emergency 1" || _output == "I-Call Alarm 1") && (_outputTwo == "Emergency 1" || _outputTwo == "I-Call Alarm 1")
                                || ((_output == "Emergency 2" || _output == "I-Call Alarm 2") && (_outputTwo == "Emergency 2" || _outputTwo == "I-Call Alarm 2"))
                                || ((_output == "Emergency 3" || _output == "I-Call Alarm 3") && (_outputTwo == "Emergency 3" || _outputTwo == "I-Call Alarm 3"))))
                            {
                                SetDataError("Output", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput1", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 1");
                                SetDataError("OutputTwo", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput2", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 2");
                                SetDataError("OutputThree", "Control Lines 1, 2 & 3 cannot all be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                                isTempErrorHandlingOutputThree = true;
                            }
                            else
                            {
                                SetDataError("OutputTwo", "Control Lines 2 & 3 cannot both be used.", "cmbOutput2", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 2");
                                SetDataError("OutputThree", "Control Lines 2 & 3 cannot both be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                            }
                            isTempErrorHandlingNull = true;
                            isTempErrorHandlingWarning = true;
                        }
                        else if (_output == _outputThree && _outputThree != "Disabled")
                        {
                            SetDataError("Output", "Control Lines 1 & 3 cannot both be used.", "cmbOutput1", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 1");
                            SetDataError("OutputThree", "Control Lines 1 & 3 cannot both be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                            isTempErrorHandlingNull = true;
                            isTempErrorHandlingWarning = true;
                        }
                        else if (_outputTwo == _outputThree && _outputThree != "Disabled")
                        {
                            SetDataError("OutputTwo", "Control Lines 2 & 3 cannot both be used.", "cmbOutput2", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 2");
                            SetDataError("OutputThree", "Control Lines 2 & 3 cannot both be used.", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                            isTempErrorHandlingNull = true;
                            isTempErrorHandlingOutputThree = true;
                        }
                        else if (OutputThree == "External Tx Indicator" || OutputThree == "External Mute")
                        {
                            SetDataError("OutputThree", "This value is not allowed for this Output", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                        }

                    }
                    else
                    {
                        // Emergency Check-In Timer values are valid only for XL-Mobile.

                        if (_output.EqualsAny("Emergency Check-In Timer1", "Emergency Check-In Timer2", "Emergency Check-In Timer3", "I-Call Alarm 3", "Auxiliary 3", "Emergency 3"))
                        {
                            isTempErrorHandlingWarning = true;
                            SetDataError("Output", "This setting is only valid for XL-Mobile Radios.", "cmbOutput1", tempErrorHandlingWarning, false, string.Empty, "External IO Output 1");
                        }
                        if (_outputTwo.EqualsAny("Emergency Check-In Timer1", "Emergency Check-In Timer2", "Emergency Check-In Timer3", "I-Call Alarm 3", "Auxiliary 3", "Emergency 3"))
                        {
                            isTempErrorHandlingOutputThree = true;
                            SetDataError("OutputTwo", "This setting is only valid for XL-Mobile Radios.", "cmbOutput2", tempErrorHandlingWarning, false, string.Empty, "External IO Output 2");
                        }
                    }


                    if ((_output == "Emergency 1" && _outputTwo == "I-Call Alarm 1")
                        || (_output == "Emergency 2" && _outputTwo == "I-Call Alarm 2")
                        || (_outputTwo == "Emergency 1" && _output == "I-Call Alarm 1")
                        || (_outputTwo == "Emergency 2" && _output == "I-Call Alarm 2")
                        || (_output == "Emergency 3" && _outputTwo == "I-Call Alarm 3")
                        || (_outputTwo == "Emergency 3" && _output == "I-Call Alarm 3"))
                    {
                        // Any earlier error on any line suppresses this pair error.
                        if (!isTempErrorHandlingNull && !isTempErrorHandlingOutputThree && !isTempErrorHandlingWarning)
                        {
                            SetDataError("Output", "Control Lines 1 & 2 cannot both be used.", "cmbOutput1", tempErrorHandlingNull, false, string.Empty, "External IO Output 1");
                            SetDataError("OutputTwo", "Control Lines 1 & 2 cannot both be used.", "cmbOutput2", tempErrorHandlingNull, false, string.Empty, "External IO Output 2");
                            isTempErrorHandlingOutputThree = true;
                            isTempErrorHandlingWarning = true;
                        }

                    }
                    else if (_output == _outputTwo && _outputTwo != "Disabled")
                    {
                        // As above, a duplicate is reported only when no line carries an earlier
                        // error.
                        if (!isTempErrorHandlingNull && !isTempErrorHandlingOutputThree && !isTempErrorHandlingWarning)
                        {
                            SetDataError("Output", "Control Lines 1 & 2 cannot both be used.", "cmbOutput1", tempErrorHandlingNull, false, string.Empty, "External IO Output 1");
                            SetDataError("OutputTwo", "Control Lines 1 & 2 cannot both be used.", "cmbOutput2", tempErrorHandlingNull, false, string.Empty, "External IO Output 2");
                            isTempErrorHandlingOutputThree = true;
                            isTempErrorHandlingWarning = true;
                        }
                    }
                    else if ((_output != "External Mute") && (_outputTwo == "External Tx Indicator"))
                    {
                        if (!isTempErrorHandlingOutputThree)
                        {
                            SetDataError("OutputTwo", "Applicable only if 'External Mute' is selected for Output 1", "cmbOutput2", tempErrorHandlingNull, false, string.Empty, "External IO Output 2");
                            isTempErrorHandlingOutputThree = true;
                        }
                    }

                    // Encryption functions are rejected on radios that are neither Radios.CH721
                    // nor pass IsXLMobile, each line only when its own flag is still clear.
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.CH721)
                        && !(CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                    {
                        if (_output == "Encryption Enabled" || _output == "Encryption Received")
                        {
                            if (!isTempErrorHandlingWarning)
                            {
                                isTempErrorHandlingWarning = true;
                                SetDataError("Output", "The value is applicable only for Unity XG-100M/CH721 and XL-Mobile", "cmbOutput1", tempErrorHandlingNull, false, string.Empty, "External IO Output 1");
                            }
                        }
                        if (_outputTwo == "Encryption Enabled" || _outputTwo == "Encryption Received")
                        {
                            if (!isTempErrorHandlingOutputThree)
                            {
                                isTempErrorHandlingOutputThree = true;
                                SetDataError("OutputTwo", "The value is applicable only for Unity XG-100M/CH721 and XL-Mobile", "cmbOutput2", tempErrorHandlingNull, false, string.Empty, "External IO Output 2");
                            }

                        }
                        if ((_outputThree == "Encryption Enabled" || _outputThree == "Encryption Received") && !isTempErrorHandlingNull)
                        {
                            isTempErrorHandlingNull = true;
                            SetDataError("OutputThree", "The value is applicable only for Unity XG-100M/CH721 and XL-Mobile", "cmbOutput3", tempErrorHandlingOutputThree, false, string.Empty, "External IO Output 3");
                        }
                    }

                    // Last stage: a line in use, with both output and mode other than "Disabled",
                    // conflicts with the speaker options when the public address or external
                    // speaker is on and routed to that same line number.
                    if (extSpeakerModel != null)
                    {
                        // The translated message is looked up once and reused for both lines.
                        String errorMessage = Translate.Translate("ExternalIOOutputErrMsg").ToString();

                        if (!isTempErrorHandlingWarning && _output != "Disabled" && _mode != "Disabled")
                        {
                            // && binds tighter than ||, so this reads as the public address being
                            // on and routed to "1", or the external speaker being on and routed to
                            // "1". For example, ExternalSpeaker true with ExtOutput 1, Output
                            // "Emergency 1" and Mode "Direct" puts the message on Output.
                            if ((extSpeakerModel.PublicAddress) && (extSpeakerModel.PubOutput.ToString() == "1") || (extSpeakerModel.ExternalSpeaker) && (extSpeakerModel.ExtOutput.ToString() == "1"))
                            {
                                SetDataError("Output", errorMessage, "cmbOutput1", tempErrorHandlingWarning, false, string.Empty, "External IO Output 1");
                            }
                        }
                        if (!isTempErrorHandlingOutputThree && _outputTwo != "Disabled" && _modeTwo != "Disabled")
                        {
                            if ((extSpeakerModel.PublicAddress) && (extSpeakerModel.PubOutput.ToString() == "2") || ((extSpeakerModel.ExternalSpeaker) && (extSpeakerModel.ExtOutput.ToString() == "2")))
                            {
                                SetDataError("OutputTwo", errorMessage, "cmbOutput2", tempErrorHandlingWarning, false, string.Empty, "External IO Output 2");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A line whose output is in use needs a mode. When _mode is "Disabled" and the output is
        /// anything but "Disabled", "External Mute" or the two encryption functions, Mode gets the
        /// translated ModeNotDisabled error. For example, Output "Emergency 1" with Mode "Disabled"
        /// is an error, while Output "External Mute" with Mode "Disabled" is not.
        /// </summary>
        public void ValidateMode()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios tempErrorHandlingNull = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb;
                // Cleared before the IsEVRSCapableEnabled return, so a skipped radio keeps no mode
                // error.
                RemoveError("Mode", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (_mode == "Disabled" && _output != "Disabled" && _output != "External Mute" && _output != "Encryption Enabled" && _output != "Encryption Received")
                {
                    SetDataError("Mode", Translate.Translate("ModeNotDisabled").ToString(), "cmbMode1", tempErrorHandlingNull, false, string.Empty, "External IO Mode1");
                }
            }
        }

        public void ValidateModeTwo()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios tempErrorHandlingNull = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Dmr | ErrorHandlingForRadios.Unitycmb;
                RemoveError("ModeTwo", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (_modeTwo == "Disabled" && _outputTwo != "Disabled" && _outputTwo != "External Mute" && _outputTwo != "External Tx Indicator" && _outputTwo != "Extern. Tx Indicator" && _outputTwo != "Encryption Enabled" && _outputTwo != "Encryption Received")
                {
                    SetDataError("ModeTwo", Translate.Translate("ModeNotDisabled").ToString(), "cmbMode2", tempErrorHandlingNull, false, string.Empty, "External IO Mode2");
                }
            }
        }

        public void ValidateModeThree()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios errorHandlingWarning = ErrorHandlingForRadios.XLMobile;
                RemoveError("ModeThree", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (_modeThree == "Disabled" &&
                    _outputThree != "Disabled" &&
                    _outputThree != "External Mute" &&
                    _outputThree != "External Tx Indicator" &&
                    _outputThree != "Encryption Enabled" &&
                    _outputThree != "Encryption Received")
                {
                    SetDataError("ModeThree", Translate.Translate("ModeNotDisabled").ToString(), "cmbMode3", errorHandlingWarning, false, string.Empty, "External IO Mode3");
                }
            }
        }

        /// <summary>
        /// Flags both auxiliary inputs when they hold the same value and that value equals the text
        /// stored under DRPKC_P25_VR_AUX_SOI or DRPKC_P25_VR_AUX_XCOV. For example, if the SOI
        /// entry is "X" and both inputs are "X", both get "Cannot set both Aux1 Input and Aux2
        /// Input to 'X'". Equal values with other texts are allowed, and nothing is checked while
        /// _keyCodeComboKey is null.
        /// </summary>
        public void ValidateExtOutput()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios tempErrorHandlingNull = ErrorHandlingForRadios.P25WV | ErrorHandlingForRadios.Tetra | ErrorHandlingForRadios.Unitycmb;

                // Both errors are cleared together because either setter can raise or resolve the
                // conflict.
                RemoveError("ExtOutput", "", false, "");
                RemoveError("ExtOutput2", "", false, "");

                // Supress ExternalIO for EVRS configured XL-200M or XL-Mobile
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;

                if (_keyCodeComboKey != null)
                {
                    if (_extOutput != null && _extOutput != DRPKC_NULL_STR)
                    {
                        // && short-circuits, so the dictionary is indexed only once the two inputs
                        // are equal; the keys must exist only in that case.
                        if (((_extOutput == _extOutput2) && (_keyCodeComboKey[DRPKC_P25_VR_AUX_SOI] == _extOutput2)) ||
                        ((_extOutput == _extOutput2) && (_keyCodeComboKey[DRPKC_P25_VR_AUX_XCOV] == _extOutput2)))
                        {
                            SetDataError("ExtOutput", "Cannot set both Aux1 Input and Aux2 Input to '" + _extOutput + "' ", "Keycode2", tempErrorHandlingNull, false, string.Empty, "External Output");
                            SetDataError("ExtOutput2", "Cannot set both Aux1 Input and Aux2 Input to '" + _extOutput2 + "' ", "Keycode2", tempErrorHandlingNull, false, string.Empty, "External Output 2");
                            // Returning stops the block below from raising the same pair of errors
                            // a second time.
                            return;
                        }
                    }
                    if (_extOutput2 != null && _extOutput2 != DRPKC_NULL_STR)
                    {
                        if (((_extOutput == _extOutput2) && (_keyCodeComboKey[DRPKC_P25_VR_AUX_SOI] == _extOutput)) ||
                        ((_extOutput == _extOutput2) && (_keyCodeComboKey[DRPKC_P25_VR_AUX_XCOV] == _extOutput)))
                        {
                            SetDataError("ExtOutput", "Cannot set both Aux1 Input and Aux2 Input to '" + _extOutput + "' ", "Keycode2", tempErrorHandlingNull, false, string.Empty, "External Output");
                            SetDataError("ExtOutput2", "Cannot set both Aux1 Input and Aux2 Input to '" + _extOutput2 + "' ", "Keycode2", tempErrorHandlingNull, false, string.Empty, "External Output 2");
                        }
                    }
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Assigns the backing fields rather than the properties, so no validator runs. The values
        /// match the DefaultValue attributes of the string properties.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            _output = "Disabled";
            _outputTwo = "Disabled";
            _outputThree = "Disabled";
            _mode = "Disabled";
            _modeTwo = "Disabled";
            _modeThree = "Disabled";
            _activeFirst = "Low";
            _activeTwo = "Low";
            _activeThree = "Low";
            _outputControlLine1 = "----------------";
            _outputControlLine2 = "----------------";
            _outputControlLine3 = "----------------";
            _extOutput = string.Empty;
            _extOutput2 = string.Empty;
            _extOutput3 = "No Function";
            _xLMAuxiliaryInput1 = "No Function";
            _xLMAuxiliaryInput2 = "No Function";
        }

        #region Dual conditional properties and interactive legacy user-controls
        /// <summary>
        /// Full revalidation: the external speaker recheck, the three mode checks and the ExtOutput
        /// check run before ValidateOutputControls, and the three auxiliary input checks run last.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateExternalSpeaker();
            ValidateMode();
            ValidateModeTwo();
            ValidateModeThree();
            ValidateExtOutput();
            ValidateOutputControls();

            ValidateAuxiliaryInput1();
            ValidateAuxiliaryInput2();
            ValidateAuxiliaryInput3();
        }

        /// <summary>
        /// Reruns the validators RunBusinessRule uses, except the three auxiliary input checks,
        /// because most of these rules depend on the active radio ID.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidateExternalSpeaker();
                ValidateMode();
                ValidateModeTwo();
                ValidateModeThree();
                ValidateExtOutput();
                ValidateOutputControls();
            }
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// On radios that pass IsXLMobile, "Alternative PTT" is rejected for auxiliary input 1 with
        /// a translated message formatted with "Alternative PTT". Other radios and null or empty
        /// values get no error.
        /// </summary>
        private void ValidateAuxiliaryInput1()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("XLMAuxiliaryInput1", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && !string.IsNullOrEmpty(_xLMAuxiliaryInput1))
                {
                    if (_xLMAuxiliaryInput1 == "Alternative PTT")
                    {
                        SetDataError("XLMAuxiliaryInput1", string.Format(Translate.Translate("PositionFormatErrMsgXL200M").ToString(), "Alternative PTT"), "cmbAuxiliaryInput1", ErrorHandlingForRadios.XLMobile, false, "", "");
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for auxiliary input 2, reported on control "cmbAuxiliaryInput2".
        /// </summary>
        private void ValidateAuxiliaryInput2()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("XLMAuxiliaryInput2", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && !string.IsNullOrEmpty(_xLMAuxiliaryInput2))
                {
                    if (_xLMAuxiliaryInput2 == "Alternative PTT")
                    {

                        SetDataError("XLMAuxiliaryInput2", string.Format(Translate.Translate("PositionFormatErrMsgXL200M").ToString(), "Alternative PTT"), "cmbAuxiliaryInput2", ErrorHandlingForRadios.XLMobile, false, "", "");
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for ExtOutput3, the third auxiliary input, whose error attaches to control
        /// "Keycode4".
        /// </summary>
        private void ValidateAuxiliaryInput3()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ExtOutput3", "", false, "");
                var isXLMobileType = CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
                var vrMobileModel = CurrentPersonalityModel.GetOption<VRMobileOptionsModel>(ViewModelEnum.ViewModelVRMobile);
                if (vrMobileModel != null && vrMobileModel.IsEVRSCapableEnabled && isXLMobileType)
                    return;
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) && !string.IsNullOrEmpty(_extOutput3))
                {
                    if (_extOutput3 == "Alternative PTT")
                    {
                        SetDataError("ExtOutput3", string.Format(Translate.Translate("PositionFormatErrMsgXL200M").ToString(), "Alternative PTT"), "Keycode4", ErrorHandlingForRadios.XLMobile, false, "", "");
                    }
                }
            }
        }
        #endregion
    }
}
