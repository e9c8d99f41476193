/*
 * Holds the supervisory and emergency settings of a radio personality as flags and numeric text
 * fields, and checks them against each other and against other option models. Numeric setters
 * store the text and then call a validator. The validator clears the property's previous error,
 * checks parsing, range and step, rewrites valid text to one decimal place, and reports failures
 * through SetDataError with a translated message. Every validator does nothing while
 * CurrentPersonalityModel is null. Several validators read other models through it: the timer CCT,
 * the conventional emergency home channel and the programmable buttons. RunBusinessRule re-runs
 * every check, and ActionOnRadioChange re-runs only the two that depend on the timer.
 */
namespace RPM2_Model
{
    /// <summary>
    /// The overridden hooks come from OptionsBase. Errors are keyed by the property-name string
    /// passed to RemoveError and SetDataError, so each validator clears exactly its own entry
    /// before checking again.
    /// </summary>
    public class SupervisoryOptionsModel : OptionsBase
    {
        #region Data Structures
        private bool _clearEmergency;
        private bool _declareEmergency;
        private bool _emergencyLock;
        private bool _emergencyLID;
        private bool _failsoftDisplay;
        private bool _dropGroupCall;
        private bool _oneButtonEmergencyClear;
        private bool _p25TInfiniteQueueTime;
        /// <summary>
        /// Seconds held as text. After a valid check it is normalized to one decimal place, for
        /// example "5" becomes "5.0". It is also the source that the one-button clear delay derives
        /// its value from.
        /// </summary>
        private string _emergencyKeyDelay;
        private string _failsoftTone;
        /// <summary>
        /// These text fields keep what the user typed until their validator runs. The validator may
        /// then rewrite them directly, for example padding or trimming decimals or resetting to
        /// "0.0", without going back through the setter.
        /// </summary>
        private string _emergencyAutokeyTimeout;
        private string _emergencyAutocycleTimeout;
        /// <summary>
        /// Starts as the sentinel "-1". The first get or a set of "-1" replaces it with the
        /// emergency key delay clamped to 1–10 seconds.
        /// </summary>
        private string _oneButtonEmergencyClearButtonDelay;
        private string _emergencyCancellationDelay;
        private string _emergencyMinVolume;
        private bool _transmitEmergencyInClear;
        private bool _lastSystemGroupRecall;
        private bool _dataTxRxIndication;
        private bool _enableDisplayOnRxCall;
        private bool _otapRejectAccept;
        private bool _playToneOnVolumeKnobChange;
        private bool _multiRegionICallViaKeypad;
        private bool _twoActionPowerOff;
        private bool _obstructedSpeakerWarning;
        private bool _highPowerEmergency;
        #endregion

        #region Constructor
        /// <summary>
        /// SetDefaultValues writes the backing fields directly, so no validator and no cross-model
        /// lookup runs during construction.
        /// </summary>
        public SupervisoryOptionsModel()
        {
            ElementName = "Supervisory Options";
            SetDefaultValues();
        }
        #endregion Constructor

        #region Data Properties
        /// <summary>
        /// Gets and Sets clear Emergency
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Clear Emergency", 3)]
        [System.ComponentModel.DefaultValue(false)]
        public bool ClearEmergency
        {
            get
            {
                return _clearEmergency;
            }
            set
            {
                // The delay check below depends on both this flag and OneButtonEmergencyClear, so
                // it runs on every set, even when the value is unchanged.
                if (_clearEmergency != value)
                {
                    _clearEmergency = value;
                }

                // When either flag is off, this only removes any existing delay error, because the
                // check is skipped unless both flags are true.
                ValidateOneButtonEmergencyClearButtonDelay();
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Declare Emergency", 2)]
        [Field(FieldName = "Declare Emergency", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.NoError)]
        [System.ComponentModel.DefaultValue(false)]
        public bool DeclareEmergency
        {
            get
            {
                return _declareEmergency;
            }
            set
            {
                // Unlike the two flag setters above, validation runs here only when the value
                // actually changes.
                if (_declareEmergency != value)
                {
                    _declareEmergency = value;
                    // Setting this to false raises an error when the conventional emergency home
                    // channel model has emergency enabled, that is, when its selection is not
                    // "Disable".
                    ValidateDeclareEmergency();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency LID", 7)]
        [System.ComponentModel.DefaultValue(false)]
        public bool EmergencyLID
        {
            get
            {
                return _emergencyLID;
            }
            set
            {
                if (_emergencyLID != value)
                {
                    _emergencyLID = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Lock", 6)]
        [System.ComponentModel.DefaultValue(false)]
        public bool EmergencyLock
        {
            get
            {
                return _emergencyLock;
            }
            set
            {
                if (_emergencyLock != value)
                {
                    _emergencyLock = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Failsoft Display", 1)]
        [System.ComponentModel.DefaultValue(false)]
        public bool FailsoftDisplay
        {
            get
            {
                return _failsoftDisplay;
            }
            set
            {
                if (_failsoftDisplay != value)
                {
                    _failsoftDisplay = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Drop Group Call", 8)]
        [System.ComponentModel.DefaultValue(false)]
        public bool DropGroupCall
        {
            get
            {
                return _dropGroupCall;
            }
            set
            {
                if (_dropGroupCall != value)
                {
                    _dropGroupCall = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("One Button Emergency Clear", 4)]
        [System.ComponentModel.DefaultValue(false)]
        public bool OneButtonEmergencyClear
        {
            get
            {
                return _oneButtonEmergencyClear;
            }
            set
            {
                if (_oneButtonEmergencyClear != value)
                {
                    _oneButtonEmergencyClear = value;
                }

                // Same reason as in ClearEmergency: the delay rule needs both flags, so the check
                // runs on every set.
                ValidateOneButtonEmergencyClearButtonDelay();
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Key Delay (Sec)", 12)]
        [Field(FieldName = "Emergency Key Delay", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPREC | RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH | RPM2_Utilities.ErrorHandlingForRadios.PM | RPM2_Utilities.ErrorHandlingForRadios.SLP)]
        [System.ComponentModel.DefaultValue("1.0")]
        public string EmergencyKeyDelay
        {
            get
            {
                return _emergencyKeyDelay;
            }
            set
            {
                // The comparison runs against the raw input, before normalization. Typing "5"
                // stores "5", and the validator then rewrites the field to "5.0".
                if (_emergencyKeyDelay != value)
                {
                    _emergencyKeyDelay = value;
                    // This check may rewrite _emergencyKeyDelay, or reset it to "0.0" for
                    // non-numeric input, before the timer model re-checks.
                    ValidateEmergencyKeyDelay();
                    // Makes the timer option model run its own business rules again, so it sees
                    // the new key delay.
                    ValidateTimerModelOptions();
                }
            }
        }

        [Field(FieldName = "Failsoft Tone Interval", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPH | RPM2_Utilities.ErrorHandlingForRadios.PM)]
        [System.ComponentModel.DefaultValue("0")]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Failsoft Tone Interval(sec)", 13)]
        public string FailsoftTone
        {
            get
            {
                return _failsoftTone;
            }
            set
            {
                if (_failsoftTone != value)
                {
                    _failsoftTone = value;
                    // The validator keeps the text exactly as typed. It only flags values outside
                    // 0–120 or non-numeric input.
                    ValidateFailsoftTone();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Autocycle Timeout (Sec)", 11)]
        [Field(FieldName = "Emergency Autocycle Timeout", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPREC | RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH | RPM2_Utilities.ErrorHandlingForRadios.PM | RPM2_Utilities.ErrorHandlingForRadios.SLP)]
        [System.ComponentModel.DefaultValue("0.0")]
        public string EmergencyAutocycleTimeout
        {
            get
            {
                return _emergencyAutocycleTimeout;
            }
            set
            {
                if (_emergencyAutocycleTimeout != value)
                {
                    _emergencyAutocycleTimeout = value;
                    // This validator checks range and half-second steps and normalizes the
                    // decimals. It has no timer comparison, so it does not trigger the timer
                    // model.
                    ValidateEmergencyAutocycleTimeout();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("One Button Emergency Clear Button Delay (Sec)", 19)]
        [Field(FieldName = "One Button Emergency Clear Button Delay", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH)]
        [System.ComponentModel.DefaultValue("1")]
        public string OneButtonEmergencyClearButtonDelay
        {
            get
            {
                // The getter resolves the sentinel lazily and stores the result. Reading the
                // property therefore changes the field, and later reads return the stored value.
                if (_oneButtonEmergencyClearButtonDelay == "-1")
                {
                    // The key delay text is parsed here. The result tracks whatever
                    // _emergencyKeyDelay holds at the moment of the read.
                    double value = System.Convert.ToDouble(_emergencyKeyDelay);

                    // Clamps to the 1–10 second range accepted by the validator. A key delay of
                    // 0.0 gives 1, 2.5 stays 2.5, and 12.0 gives 10.
                    if (value < 1)
                    {
                        value = 1;
                    }
                    else if (value > 10)
                    {
                        value = 10;
                    }

                    // A whole number prints without a decimal point, so ".0" is appended: 1
                    // becomes "1" and then "1.0". A value of 2.5 already prints as "2.5" and is
                    // left alone.
                    _oneButtonEmergencyClearButtonDelay = value.ToString();
                    if (!_oneButtonEmergencyClearButtonDelay.Contains("."))
                    {
                        _oneButtonEmergencyClearButtonDelay = _oneButtonEmergencyClearButtonDelay + ".0";
                    }
                }

                return _oneButtonEmergencyClearButtonDelay;
            }
            set
            {
                // Assigning "-1" re-derives the value from the current key delay in the same way
                // as the getter, instead of storing the sentinel.
                if (value == "-1")
                {
                    double value1 = System.Convert.ToDouble(_emergencyKeyDelay);

                    if (value1 < 1)
                    {
                        value1 = 1;
                    }
                    else if (value1 > 10)
                    {
                        value1 = 10;
                    }

                    _oneButtonEmergencyClearButtonDelay = value1.ToString();
                    if (!_oneButtonEmergencyClearButtonDelay.Contains("."))
                    {
                        _oneButtonEmergencyClearButtonDelay = _oneButtonEmergencyClearButtonDelay + ".0";
                    }
                }
                else if (_oneButtonEmergencyClearButtonDelay != value)
                {
                    _oneButtonEmergencyClearButtonDelay = value;
                }

                // Runs on every set, including the sentinel path. The derived text is always
                // within 1–10, so it passes when both emergency-clear flags are on.
                ValidateOneButtonEmergencyClearButtonDelay();
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Cancellation Delay (Sec)", 20)]
        [Field(FieldName = "Emergency Cancellation Delay", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH)]
        [System.ComponentModel.DefaultValue("5")]
        public string EmergencyCancellationDelay
        {
            get
            {
                return _emergencyCancellationDelay;
            }
            set
            {
                if (_emergencyCancellationDelay != value)
                {
                    _emergencyCancellationDelay = value;
                    // This validator requires 2–20 seconds in tenths. Unlike the other delays, it
                    // reports non-numeric text as an error instead of resetting it.
                    ValidateEmergencyCancellationDelay();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Min Volume", 21)]
        [Field(FieldName = "Emergency Min Volume", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH)]
        [System.ComponentModel.DefaultValue("18")]
        public string EmergencyMinVolume
        {
            get
            {
                return _emergencyMinVolume;
            }
            set
            {
                if (_emergencyMinVolume != value)
                {
                    _emergencyMinVolume = value;
                    // The validator accepts 0–18 and otherwise flags an error. The text is not
                    // normalized.
                    ValidateEmergencyMinVolume();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Emergency Autokey Timeout (Sec)", 10)]
        [Field(FieldName = "Emergency Autokey Timeout", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.EPREC | RPM2_Utilities.ErrorHandlingForRadios.EPRD | RPM2_Utilities.ErrorHandlingForRadios.EPH | RPM2_Utilities.ErrorHandlingForRadios.PM | RPM2_Utilities.ErrorHandlingForRadios.SLP)]
        [System.ComponentModel.DefaultValue("0.0")]
        public string EmergencyAutokeyTimeout
        {
            get
            {
                return _emergencyAutokeyTimeout;
            }
            set
            {
                if (_emergencyAutokeyTimeout != value)
                {
                    _emergencyAutokeyTimeout = value;
                    // The autokey check also compares against the timer CCT, so the timer model is
                    // re-run afterwards as well.
                    ValidateEmergencyAutokeyTimeout();
                    ValidateTimerModelOptions();
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Transmit Emergency In Clear", 9)]
        [System.ComponentModel.DefaultValue(false)]
        public bool TransmitEmergencyInClear
        {
            get
            {
                return _transmitEmergencyInClear;
            }
            set
            {
                if (_transmitEmergencyInClear != value)
                {
                    _transmitEmergencyInClear = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("P25T Infinite Queue Time", 5)]
        [System.ComponentModel.DefaultValue(false)]
        public bool P25TInfiniteQueueTime
        {
            get
            {
                return _p25TInfiniteQueueTime;
            }
            set
            {
                if (_p25TInfiniteQueueTime != value)
                {
                    _p25TInfiniteQueueTime = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Last System / Group Recall", 13)]
        [System.ComponentModel.DefaultValue(false)]
        public bool LastSystemGroupRecall
        {
            get
            {
                return _lastSystemGroupRecall;
            }
            set
            {
                if (_lastSystemGroupRecall != value)
                {
                    _lastSystemGroupRecall = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Data Tx/Rx Indication", 14)]
        [System.ComponentModel.DefaultValue(false)]
        public bool DataTxRxIndication
        {
            get
            {
                return _dataTxRxIndication;
            }
            set
            {
                if (_dataTxRxIndication != value)
                {
                    _dataTxRxIndication = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Enable Display On Rx Call", 15)]
        [System.ComponentModel.DefaultValue(false)]
        public bool EnableDisplayOnRxCall
        {
            get
            {
                return _enableDisplayOnRxCall;
            }
            set
            {
                if (_enableDisplayOnRxCall != value)
                {
                    _enableDisplayOnRxCall = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("OTAP Reject Accept", 16)]
        [System.ComponentModel.DefaultValue(false)]
        public bool OTAPRejectAccept
        {
            get
            {
                return _otapRejectAccept;
            }
            set
            {
                if (_otapRejectAccept != value)
                {
                    _otapRejectAccept = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Play Tone On Volume Knob Change", 17)]
        [System.ComponentModel.DefaultValue(false)]
        public bool PlayToneOnVolumeKnobChange
        {
            get
            {
                return _playToneOnVolumeKnobChange;
            }
            set
            {
                if (_playToneOnVolumeKnobChange != value)
                {
                    _playToneOnVolumeKnobChange = value;
                }
            }
        }

        /// <summary>
        /// This property has no DefaultValue attribute, and SetDefaultValues does not assign it. It
        /// starts out false as an unassigned bool field.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Multi-Region ICall Via Keypad", 18)]
        public bool MultiRegionICallViaKeypad
        {
            get
            {
                return _multiRegionICallViaKeypad;
            }
            set
            {
                if (_multiRegionICallViaKeypad != value)
                {
                    _multiRegionICallViaKeypad = value;
                }
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Two Action Power Off", 19)]
        [Field(FieldName = "Two Action Power Off", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.NE | RPM2_Utilities.ErrorHandlingForRadios.EPN)]
        [System.ComponentModel.DefaultValue(false)]
        public bool TwoActionPowerOff
        {
            get
            {
                return _twoActionPowerOff;
            }
            set
            {
                if (_twoActionPowerOff != value)
                {
                    _twoActionPowerOff = value;
                }
                // Runs on every set. Turning the option off clears its error, and turning it on
                // re-scans the programmable buttons.
                ValidateTwoActionPowerOff();

            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Obstructed Speaker Warning", 20)]
        [Field(FieldName = "Obstructed Speaker Warning", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.NE | RPM2_Utilities.ErrorHandlingForRadios.EPN)]
        [System.ComponentModel.DefaultValue(false)]
        public bool ObstructedSpeakerWarningEnabled
        {
            get
            {
                return _obstructedSpeakerWarning;
            }
            set
            {
                // Assigned with no change check and no validation.
                _obstructedSpeakerWarning = value;
            }
        }

        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("High Power Emergency", 21)]
        [Field(FieldName = "High Power Energency", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.NE | RPM2_Utilities.ErrorHandlingForRadios.EPN)]
        [System.ComponentModel.DefaultValue(false)]
        public bool HighPowerEmergencyEnabled
        {
            get
            {
                return _highPowerEmergency;
            }
            set
            {
                _highPowerEmergency = value;
            }
        }
        #endregion Data Properties

        #region Validation Methods
        /// <summary>
        /// Checks that the key delay is 0–127 seconds with at most one significant decimal. It
        /// normalizes the text to one decimal place. It flags an error when a positive delay
        /// exceeds the timer CCT.
        /// </summary>
        private void ValidateEmergencyKeyDelay()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Clears the previous error first, so a value that now passes leaves no stale
                // error behind.
                RemoveError("EmergencyKeyDelay");

                if (!string.IsNullOrEmpty(_emergencyKeyDelay))
                {
                    // Non-numeric text skips the range check entirely and is handled by the reset
                    // branch at the bottom.
                    if (BRule.ValidateOnlyNumericsForFloatValue(_emergencyKeyDelay))
                    {
                        double value = System.Convert.ToDouble(_emergencyKeyDelay);
                        // d1 is zero only when nothing follows the first decimal place, counting
                        // to four places. 2.5 gives 25000 % 1000 = 0, which is accepted. 2.75
                        // gives 27500 % 1000 = 500, which is rejected.
                        double d1 = (int)(value * System.Math.Pow(10, 4)) % 1000;
                        bool validRange = false;

                        // In this method validRange being true means an error will be reported.
                        // Both the out-of-range branch and the CCT comparison set it to true.
                        if (value >= 0 && value <= 127 && d1 == 0)
                        {
                            // Text without a point gets ".0", so "5" becomes "5.0". A trailing
                            // point gets "0", so "5." becomes "5.0". Otherwise the text is cut
                            // after one decimal, so "5.50" becomes "5.5". The cut only drops
                            // zeros, because d1 already rejected other digits.
                            if (!_emergencyKeyDelay.Contains("."))
                            {
                                _emergencyKeyDelay = _emergencyKeyDelay + ".0";
                            }
                            else
                            {
                                string emergencyKeyDelay = _emergencyKeyDelay.ToString();
                                int noOfDigit = emergencyKeyDelay.Length - (emergencyKeyDelay.IndexOf(".")) - 1;
                                _emergencyKeyDelay = noOfDigit == 0 ? _emergencyKeyDelay + "0" : _emergencyKeyDelay.Substring(0, emergencyKeyDelay.IndexOf(".") + 2);
                            }

                            // The timer option model supplies the CCT that the key delay is
                            // compared against.
                            var timerModel = this.CurrentPersonalityModel.CreateOption<TimerOptionsModel>(RPM2_Utilities.ViewModelEnum.NewTimers);
                            var emergencyTimerVal = BRule.ConvertToDouble(_emergencyKeyDelay);
                            // The CCT defaults to 60 seconds when the timer model has no CCT text.
                            double txCver = System.Convert.ToDouble("60.0");

                            if (timerModel != null && !string.IsNullOrEmpty(timerModel.CCT))
                            {
                                txCver = System.Convert.ToDouble(timerModel.CCT);
                            }
                            // An error is raised only when both values are positive, the CCT is
                            // within MaxCCT and the CCT is shorter than the delay. For example,
                            // CCT 60.0 with a delay of 90.0 is flagged, while a delay of 30.0 or
                            // 0.0 is not.
                            if ((emergencyTimerVal > 0) && (txCver > 0) && (txCver <= timerModel.MaxCCT) && (txCver < emergencyTimerVal))
                            {
                                validRange = !validRange;
                            }
                        }
                        else
                        {
                            // Covers values outside 0–127 and values with digits past the first
                            // decimal.
                            validRange = !validRange;
                        }

                        if (validRange)
                        {
                            SetDataError("EmergencyKeyDelay", RPM2_Utilities.Translator.Translate.Translate("EmergencyValidRange").ToString(), "txtEmergencyKeyDelayHeader", false);
                        }
                    }
                    else
                    {
                        // Non-numeric input is silently replaced with "0.0" and no error is
                        // reported.
                        _emergencyKeyDelay = "0.0";
                    }
                }
                else
                {
                    // Empty text is the only case in this method that reports an error without
                    // parsing.
                    SetDataError("EmergencyKeyDelay", RPM2_Utilities.Translator.Translate.Translate("EmergencyValidRange").ToString(), "txtEmergencyKeyDelayHeader", false);
                }
            }
        }

        /// <summary>
        /// Requires the failsoft tone interval to be numeric and within 0–120 inclusive. Empty
        /// text, non-numeric text and out-of-range text all produce the same translated error.
        /// </summary>
        private void ValidateFailsoftTone()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("FailsoftTone");

                if (!string.IsNullOrEmpty(_failsoftTone))
                {
                    // Uses BRule.ValidateOnlyNumerics, not the float variant that the delay fields
                    // use.
                    if (BRule.ValidateOnlyNumerics(_failsoftTone))
                    {
                        double value = System.Convert.ToDouble(_failsoftTone);
                        if (value < 0 || value > 120)
                        {
                            SetDataError("FailsoftTone", string.Format(RPM2_Utilities.Translator.Translate.Translate("FailsoftToneValidRange").ToString()), "txtFailsoftToneHeader", false);
                        }
                    }
                    else
                    {
                        SetDataError("FailsoftTone", string.Format(RPM2_Utilities.Translator.Translate.Translate("FailsoftToneValidRange").ToString()), "txtFailsoftToneHeader", false);
                    }
                }
                else
                {
                    SetDataError("FailsoftTone", string.Format(RPM2_Utilities.Translator.Translate.Translate("FailsoftToneValidRange").ToString()), "txtFailsoftToneHeader", false);
                }
            }
        }

        /// <summary>
        /// Same pattern as the failsoft tone check, but with a 0–18 inclusive range and its own
        /// error key and control name.
        /// </summary>
        private void ValidateEmergencyMinVolume()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("EmergencyMinVolume");

                if (!string.IsNullOrEmpty(_emergencyMinVolume))
                {
                    if (BRule.ValidateOnlyNumerics(_emergencyMinVolume))
                    {
                        double value = System.Convert.ToDouble(_emergencyMinVolume);
                        if (value < 0 || value > 18)
                        {
                            SetDataError("EmergencyMinVolume", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyMinVolumeValidRange").ToString()), "txtEmergencyMinVolume", false);
                        }
                    }
                    else
                    {
                        SetDataError("EmergencyMinVolume", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyMinVolumeValidRange").ToString()), "txtEmergencyMinVolume", false);
                    }
                }
                else
                {
                    SetDataError("EmergencyMinVolume", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyMinVolumeValidRange").ToString()), "txtEmergencyMinVolume", false);
                }
            }
        }

        /// <summary>
        /// Mirrors the key-delay check, but the step rule is half seconds rather than tenths. It
        /// reports errors under the autokey key.
        /// </summary>
        private void ValidateEmergencyAutokeyTimeout()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("EmergencyAutokeyTimeout");

                if (!string.IsNullOrEmpty(_emergencyAutokeyTimeout))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_emergencyAutokeyTimeout))
                    {
                        double value = System.Convert.ToDouble(_emergencyAutokeyTimeout);
                        bool validRange = false;
                        // 0.5-second steps are required: 2.5 % 0.5 is 0 and is accepted, while 2.3
                        // is rejected. Every value here that passes the step rule has at most one
                        // decimal digit, so the truncation below only drops trailing zeros.
                        if (value >= 0 && value <= 127 && value % 0.5 == 0)
                        {
                            if (!_emergencyAutokeyTimeout.Contains("."))
                            {
                                _emergencyAutokeyTimeout = _emergencyAutokeyTimeout + ".0";
                            }
                            else
                            {
                                string emergencyAutokeyTimeout = _emergencyAutokeyTimeout.ToString();
                                int noOfDigit = emergencyAutokeyTimeout.Length - (emergencyAutokeyTimeout.IndexOf(".")) - 1;
                                _emergencyAutokeyTimeout = noOfDigit == 0 ? _emergencyAutokeyTimeout + "0" : _emergencyAutokeyTimeout.Substring(0, emergencyAutokeyTimeout.IndexOf(".") + 2);
                            }

                            var timerModel = this.CurrentPersonalityModel.CreateOption<TimerOptionsModel>(RPM2_Utilities.ViewModelEnum.NewTimers);
                            var autoKeyValue = BRule.ConvertToDouble(_emergencyAutokeyTimeout);
                            double txCver = System.Convert.ToDouble("60.0");

                            if (timerModel != null && !string.IsNullOrEmpty(timerModel.CCT))
                            {
                                txCver = System.Convert.ToDouble(timerModel.CCT);
                            }

                            // Same CCT rule as the key delay. With CCT 60.0, a positive timeout of
                            // 61.0 or more is flagged, and 0.0 never is.
                            if ((autoKeyValue > 0) && (txCver > 0) && (txCver <= timerModel.MaxCCT) && (txCver < autoKeyValue))
                            {
                                validRange = !validRange;
                            }
                        }
                        else
                        {
                            validRange = !validRange;
                        }

                        if (validRange)
                        {
                            SetDataError("EmergencyAutokeyTimeout", string.Format(RPM2_Utilities.Translator.Translate.Translate("AutoKeyAndCycleValidation").ToString()), "txtEmergencyAutokeyTimeoutHeader", false);
                        }
                    }
                    else
                    {
                        // Non-numeric text is reset to "0.0" and no error is reported, as with the
                        // key delay.
                        _emergencyAutokeyTimeout = "0.0";
                    }
                }
                else
                {
                    SetDataError("EmergencyAutokeyTimeout", string.Format(RPM2_Utilities.Translator.Translate.Translate("AutoKeyAndCycleValidation").ToString()), "txtEmergencyAutokeyTimeoutHeader", false);
                }
            }
        }

        /// <summary>
        /// Validates the autocycle timeout as 0–127 seconds in half-second steps and normalizes
        /// valid text to one decimal. No other model is consulted.
        /// </summary>
        private void ValidateEmergencyAutocycleTimeout()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("EmergencyAutocycleTimeout");

                if (!string.IsNullOrEmpty(_emergencyAutocycleTimeout))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_emergencyAutocycleTimeout))
                    {
                        double value = System.Convert.ToDouble(_emergencyAutocycleTimeout);
                        // Rejects negative values, values above 127 and values that are not
                        // multiples of 0.5. For example, 3.5 passes and 3.2 fails.
                        if (value < 0 || value > 127 || (value != 0 && value % 0.5 != 0))
                        {
                            SetDataError("EmergencyAutocycleTimeout", string.Format(RPM2_Utilities.Translator.Translate.Translate("AutoCycleValidation").ToString()), "txtEmergencyAutocycleTimeoutHeader", false);
                        }
                        else
                        {
                            // The range test always holds at this point, so the branch depends
                            // only on whether a point is present. "4" becomes "4.0".
                            if ((value >= 0) && (value <= 127) && !_emergencyAutocycleTimeout.Contains("."))
                            {
                                _emergencyAutocycleTimeout = _emergencyAutocycleTimeout + ".0";
                            }
                            else
                            {
                                string emergencyAutocycleTimeout = _emergencyAutocycleTimeout.ToString();
                                int noOfDigit = emergencyAutocycleTimeout.Length - (emergencyAutocycleTimeout.IndexOf(".")) - 1;

                                // A trailing point is padded ("4." becomes "4.0"). Extra decimals
                                // are truncated ("4.50" becomes "4.5"). A single decimal digit is
                                // left unchanged.
                                if (noOfDigit == 0)
                                {
                                    _emergencyAutocycleTimeout = _emergencyAutocycleTimeout + "0";
                                }

                                if (noOfDigit > 1)
                                {
                                    _emergencyAutocycleTimeout = _emergencyAutocycleTimeout.Substring(0, emergencyAutocycleTimeout.IndexOf(".") + 2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-numeric text is reset to "0.0" and no error is reported.
                        _emergencyAutocycleTimeout = "0.0";
                    }
                }
                else
                {
                    SetDataError("EmergencyAutocycleTimeout", string.Format(RPM2_Utilities.Translator.Translate.Translate("AutoCycleValidation").ToString()), "txtEmergencyAutocycleTimeoutHeader", false);
                }
            }
        }

        /// <summary>
        /// Requires 2–20 seconds in tenths and normalizes valid text to one decimal. Unlike the
        /// timeouts, non-numeric text produces an error here.
        /// </summary>
        private void ValidateEmergencyCancellationDelay()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("EmergencyCancellationDelay");

                if (!string.IsNullOrEmpty(_emergencyCancellationDelay))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_emergencyCancellationDelay))
                    {
                        double value = System.Convert.ToDouble(_emergencyCancellationDelay);
                        // Same tenths test as the key delay: 2.5 gives 25000 % 1000 = 0 and
                        // passes, while 2.25 gives 22500 % 1000 = 500 and fails.
                        double d1 = (int)(value * System.Math.Pow(10, 4)) % 1000;

                        if (value < 2 || value > 20 || d1 != 0)
                        {
                            SetDataError("EmergencyCancellationDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyCancellationDelayValidRange").ToString()), "txtEmergencyCancellationDelay", false);
                        }
                        else
                        {
                            if (!_emergencyCancellationDelay.Contains("."))
                            {
                                _emergencyCancellationDelay = _emergencyCancellationDelay + ".0";
                            }
                            else
                            {
                                string val = _emergencyCancellationDelay.ToString();
                                int noOfDigit = val.Length - (val.IndexOf(".")) - 1;

                                // Pads a trailing point and truncates extra zeros, for example
                                // "6." becomes "6.0" and "6.50" becomes "6.5".
                                if (noOfDigit == 0)
                                {
                                    _emergencyCancellationDelay = _emergencyCancellationDelay + "0";
                                }

                                if (noOfDigit > 1)
                                {
                                    _emergencyCancellationDelay = _emergencyCancellationDelay.Substring(0, val.IndexOf(".") + 2);
                                }
                            }
                        }
                    }
                    else
                    {
                        SetDataError("EmergencyCancellationDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyCancellationDelayValidRange").ToString()), "txtEmergencyCancellationDelay", false);
                    }
                }
                else
                {
                    SetDataError("EmergencyCancellationDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("EmergencyCancellationDelayValidRange").ToString()), "txtEmergencyCancellationDelay", false);
                }
            }
        }

        /// <summary>
        /// Checks the one-button clear delay only when both OneButtonEmergencyClear and
        /// ClearEmergency are on. In that case it requires 1–10 seconds in tenths and normalizes
        /// the text.
        /// </summary>
        private void ValidateOneButtonEmergencyClearButtonDelay()
        {
            if (this.CurrentPersonalityModel != null)
            {
                // Removing the error first means that turning either flag off clears any delay
                // error that was reported earlier.
                RemoveError("OneButtonEmergencyClearButtonDelay");

                if (_oneButtonEmergencyClear && _clearEmergency)
                {
                    if (!string.IsNullOrEmpty(_oneButtonEmergencyClearButtonDelay))
                    {
                        // The extra true argument is passed only here. It accompanies the "-1"
                        // sentinel handling below.
                        if (BRule.ValidateOnlyNumericsForFloatValue(_oneButtonEmergencyClearButtonDelay, true))
                        {
                            // The field is read directly, not through the getter, so an unresolved
                            // "-1" still reaches this parse as -1.
                            double value = System.Convert.ToDouble(_oneButtonEmergencyClearButtonDelay);
                            double d1 = (int)(value * System.Math.Pow(10, 4)) % 1000;

                            if (value < 1 || value > 10 || d1 != 0)
                            {
                                // -1 is the sentinel and is exempt from the range error. Any other
                                // out-of-range value, such as 0.5 or 11, is flagged.
                                if (value != -1)
                                {
                                    SetDataError("OneButtonEmergencyClearButtonDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("OneButtonEmergencyClearButtonDelayValidRange").ToString()), "txtOneButtonEmergencyClearButtonDelay", false);
                                }
                            }
                            else
                            {
                                // Same normalization as the other delays: "3" becomes "3.0", "3."
                                // becomes "3.0", and "3.50" becomes "3.5".
                                if (!_oneButtonEmergencyClearButtonDelay.Contains("."))
                                {
                                    _oneButtonEmergencyClearButtonDelay = _oneButtonEmergencyClearButtonDelay + ".0";
                                }
                                else
                                {
                                    string val = _oneButtonEmergencyClearButtonDelay.ToString();
                                    int noOfDigit = val.Length - (val.IndexOf(".")) - 1;

                                    if (noOfDigit == 0)
                                    {
                                        _oneButtonEmergencyClearButtonDelay = _oneButtonEmergencyClearButtonDelay + "0";
                                    }

                                    if (noOfDigit > 1)
                                    {
                                        _oneButtonEmergencyClearButtonDelay = _oneButtonEmergencyClearButtonDelay.Substring(0, val.IndexOf(".") + 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            SetDataError("OneButtonEmergencyClearButtonDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("OneButtonEmergencyClearButtonDelayValidRange").ToString()), "txtOneButtonEmergencyClearButtonDelay", false);
                        }
                    }
                    else
                    {
                        SetDataError("OneButtonEmergencyClearButtonDelay", string.Format(RPM2_Utilities.Translator.Translate.Translate("OneButtonEmergencyClearButtonDelayValidRange").ToString()), "txtOneButtonEmergencyClearButtonDelay", false);
                    }
                }
            }
        }

        /// <summary>
        /// Requires DeclareEmergency to be on whenever the conventional emergency home channel
        /// model exists and its emergency selection is anything other than "Disable".
        /// </summary>
        public void ValidateDeclareEmergency()
        {
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("DeclareEmergency");

                // Fetched with GetOption, unlike the CreateOption calls in the timer-dependent
                // validators.
                var conventionalHomePage = this.CurrentPersonalityModel.GetOption<ConvEmerHomeChanOptionsModel>(RPM2_Utilities.ViewModelEnum.ConvEmergenyHomeChannel);

                // When the home channel model is null or set to "Disable", the error stays removed
                // whatever this flag's value is.
                if (this.CurrentPersonalityModel != null && conventionalHomePage != null && conventionalHomePage.SelectedEmergencyGSTAR != "Disable" && !_declareEmergency)
                {
                    SetDataError("DeclareEmergency", string.Format(RPM2_Utilities.Translator.Translate.Translate("DeclareEmergencyErrMsg").ToString()), "cbkDeclareEmergencyHeader", false);
                }
            }
        }

        /// <summary>
        /// Re-runs the timer option model's rules after a key delay or autokey timeout change. It
        /// does nothing if that model or the personality is absent.
        /// </summary>
        private void ValidateTimerModelOptions()
        {
            if (this.CurrentPersonalityModel != null)
            {
                var timerModels = this.CurrentPersonalityModel.GetOption<TimerOptionsModel>(RPM2_Utilities.ViewModelEnum.NewTimers);
                if (timerModels != null)
                {
                    timerModels.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Validates the two action power off.
        /// </summary>
        private void ValidateTwoActionPowerOff()
        {
            // Enabling two action power off requires that at least one programmable button is
            // assigned the Emergency_On function.
            if (this.CurrentPersonalityModel != null)
            {
                RemoveError("TwoActionPowerOff");

                // When the option is off, the only effect is the error removal above.
                if (this.TwoActionPowerOff)
                {
                    bool isEmergencyOnProgButtonFound = false;
                    // If the button model comes back null, no error is reported even when the
                    // option is on.
                    var eclipseProgButtonModel = this.CurrentPersonalityModel.CreateOption<EclipseProgrammableButtonModel>(RPM2_Utilities.ViewModelEnum.EclipseProgButtons);
                    if (eclipseProgButtonModel != null)
                    {
                        foreach (EclipseProgrammableModel prog in eclipseProgButtonModel.EclipseProgButtonsList)
                        {
                            // The scan stops at the first Emergency_On button. One match is enough
                            // to satisfy the rule.
                            if (prog.SelectedOpcode == RPM2_Utilities.ButtonFuncType.Emergency_On)
                            {
                                isEmergencyOnProgButtonFound = true;
                                break;
                            }
                        }

                        // An empty button list leaves the flag false, so the error is raised.
                        if (!isEmergencyOnProgButtonFound)
                        {
                            SetDataError("TwoActionPowerOff", string.Format(RPM2_Utilities.Translator.Translate.Translate("TwoActionPowerOffMsg").ToString()), "cbkTwoActionPowerOff", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base rules and then every validator in this class. Each validator clears its
        /// own error first, so repeated runs do not pile up errors. ValidateTimerModelOptions is
        /// not called from here.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // Several of these steps may rewrite backing fields: they normalize decimals or reset
            // non-numeric text to "0.0".
            ValidateDeclareEmergency();
            ValidateEmergencyKeyDelay();
            ValidateFailsoftTone();
            ValidateEmergencyAutokeyTimeout();
            ValidateEmergencyAutocycleTimeout();
            ValidateTwoActionPowerOff();
            ValidateOneButtonEmergencyClearButtonDelay();
            ValidateEmergencyCancellationDelay();
            ValidateEmergencyMinVolume();
        }

        /// <summary>
        /// Acts the on radio change.
        /// </summary>
        public override void ActionOnRadioChange()
        {

            // Re-runs only the autokey timeout and key delay checks. These are the two whose
            // result depends on the timer model's CCT and MaxCCT.
            base.ActionOnRadioChange();
            ValidateEmergencyAutokeyTimeout();
            ValidateEmergencyKeyDelay();

        }
        #endregion Data Validation Methods

        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so no normalization,
        /// validation or timer re-run happens here.
        /// </summary>
        public override void SetDefaultValues()
        {
            _failsoftDisplay = false;
            _declareEmergency = false;
            _clearEmergency = false;
            _emergencyLock = false;
            _emergencyLID = false;
            _dropGroupCall = false;
            _oneButtonEmergencyClear = false;
            _p25TInfiniteQueueTime = false;
            // These match the "1.0" and "0.0" defaults declared on the properties, and they are
            // already in the one-decimal form the validators produce.
            _emergencyKeyDelay = "1.0";
            _failsoftTone = "0";
            _emergencyAutokeyTimeout = "0.0";
            _emergencyAutocycleTimeout = "0.0";
            _transmitEmergencyInClear = false;
            _lastSystemGroupRecall = false;
            _dataTxRxIndication = false;
            _enableDisplayOnRxCall = false;
            _otapRejectAccept = false;
            _playToneOnVolumeKnobChange = false;
            _twoActionPowerOff = false;
            // This restores the sentinel, so the next read derives the delay from the "1.0" key
            // delay above, which gives "1.0".
            _oneButtonEmergencyClearButtonDelay = "-1";
            _emergencyCancellationDelay = "5.0";
            _emergencyMinVolume = "18";
            _obstructedSpeakerWarning = false;
            _highPowerEmergency = false;
        }
    }
}
