/*
 * Holds a radio personality's timer settings as text and checks each one against a numeric range,
 * recording failures through the error store inherited from OptionsBase. Each validated setter
 * stores the raw text first and then runs that field's validator. The validator clears the field's
 * old error and sets a new one when the text is empty, not numeric, or out of range.
 * RunBusinessRule runs every validator in one pass, and SetDefaultValues fills the backing fields
 * directly and then calls RunBusinessRule. Every validator does nothing while
 * CurrentPersonalityModel is null. The CCT and CC scan delay limits depend on whether the active
 * radio is an XL type, and several validators rewrite the stored text.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.ComponentModel;
using System.Linq;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
namespace RPM2_Model
{
    /// <summary>
    /// Uses ElementName, CurrentPersonalityModel, RemoveError, SetDataError and the overridable
    /// RunBusinessRule, SetDefaultValues and ActionOnRadioChange hooks from OptionsBase. Errors are
    /// keyed by the property name string, so each validator only clears and sets its own key.
    /// </summary>
    public class TimerOptionsModel : OptionsBase
    {
        #region Constructor
        /// <summary>
        /// Constructor for the TimerOptionsModel class.
        /// </summary>
        public TimerOptionsModel()
        {
            ElementName = "Timer Options";
            // SetDefaultValues ends with RunBusinessRule, but each validator returns at once while
            // CurrentPersonalityModel is null. Unless the base constructor assigns that model, the
            // defaults are not checked until a later validation pass.
            SetDefaultValues();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Timer values are kept as the text the user typed rather than as numbers, so an invalid
        /// entry is kept as-is and its problem is recorded as an error, not rejected.
        /// </summary>
        private string _queuedTimeout;
        [CompareProperty("Queued Timeout (ms)", 2)]
        [DefaultValue("0")]
        [Field(FieldName = "Queued Timeout", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice | ErrorHandlingForRadios.P25)]
        public string QueuedTimeout
        {
            get
            {
                return _queuedTimeout;
            }

            set
            {
                _queuedTimeout = value;
                // The assignment comes before validation, so the validator reads the new text from
                // the backing field; an out-of-range value stays stored alongside its error.
                ValidateQueuedTimeOut();
            }
        }

        private string _phoneEntryMode;
        [CompareProperty("Phone Entry Mode (sec)", 3)]
        [Field(FieldName = "Phone Entry Mode", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice | ErrorHandlingForRadios.P25)]
        public string PhoneEntryMode
        {
            get
            {
                return _phoneEntryMode;
            }

            set
            {
                _phoneEntryMode = value;
                // ValidatePhoneEntryMode may rewrite _phoneEntryMode, for example from "5" to
                // "5.0". The getter can therefore return text that differs from what was just
                // assigned.
                ValidatePhoneEntryMode();
            }
        }


        /// <summary>
        /// The setter only stores the value, with no validator behind it. The default is the
        /// entry-mode constant without a suffix, "10".
        /// </summary>
        private string _iCallTimeout;
        [CompareProperty("I-Call Timeout (sec)", 4)]
        public string ICallTimeout
        {
            get
            {
                return _iCallTimeout;
            }

            set
            {
                _iCallTimeout = value;
            }
        }

        private string _iCallEntryMode;
        [CompareProperty("I-Call Entry Mode (sec)", 5)]
        [Field(FieldName = "I-Call Entry Mode", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice | ErrorHandlingForRadios.P25)]
        public string ICallEntryMode
        {
            get
            {
                return _iCallEntryMode;
            }

            set
            {
                _iCallEntryMode = value;
                // Like phone entry mode, the validator may append ".0" to the stored text or
                // replace unparseable text with "0.0".
                ValidateICallEntryMode();
            }
        }

        private string _cCT;
        [CompareProperty("CCT (sec)", 6)]
        [Field(FieldName = "CCT", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice | ErrorHandlingForRadios.P25)]
        public string CCT
        {
            get
            {
                return _cCT;
            }

            set
            {
                _cCT = value;
                // CCT is validated first, so any ".0" normalization is already applied before the
                // supervisory options are re-checked against it.
                ValidateCCT();
                // ValidateCCT reads the supervisory EmergencyAutokeyTimeout. This call runs the
                // supervisory model's own rules again so that its errors reflect the new CCT as
                // well.
                ValidateSupervisoryModelOptions();
            }
        }



        private string _sATransmitInterval;
        [CompareProperty("SA Transmit Interval (sec)", 7)]
        [DefaultValue("0")]
        [Field(FieldName = "SA Transmit Interval", SupportedRadios = ErrorHandlingForRadios.P25 | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice)]
        public string SATransmitInterval
        {
            get
            {
                return _sATransmitInterval;
            }

            set
            {
                _sATransmitInterval = value;
                // Accepts 0 or 5 to 1000; see ValidateSATransmitInterval.
                ValidateSATransmitInterval();
            }
        }

        private string _cCSCANDelayTimer;
        [CompareProperty("CC SCAN Delay Timer (sec)", 8)]
        [DefaultValue("0")]
        [Field(FieldName = "CC SCAN Delay Timer", SupportedRadios = ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice)]
        public string CCSCANDelayTimer
        {
            get
            {
                return _cCSCANDelayTimer;
            }

            set
            {
                _cCSCANDelayTimer = value;
                // The upper limit here changes with radio type, so ActionOnRadioChange runs this
                // validator again too.
                ValidateCCSCANDelayTimer();
            }
        }

        private string _priorityCallTimeout;

        #region Priority Call Timeout
        [CompareProperty("Priority Call Timeout (sec)", 1)]
        [Field(FieldName = "Priority Call Timeout", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice)]
        public string PriorityCallTimeout
        {
            get
            {
                return _priorityCallTimeout;
            }

            set
            {
                _priorityCallTimeout = value;
                // Accepted range is 0 to 255.
                ValidatePriorityCallTimeout();
            }
        }


        #endregion Priority Call Timeout
        /// <summary>
        /// Has no DefaultValue attribute. SetDefaultValues gives it "0.0", and it is checked only
        /// when a vote-scan set exists.
        /// </summary>
        private string _vs_HangTime;
        [CompareProperty("Vote Scan HangTime (sec)", 9)]
        [Field(FieldName = "Vote Scan HangTime", SupportedRadios = ErrorHandlingForRadios.None)]
        public string VS_HangTime
        {
            get
            {
                return _vs_HangTime; 
            }

            set
            {
                _vs_HangTime = value; 
                // The validator may rewrite _vs_HangTime, appending ".0" or replacing unparseable
                // text with "0.0".
                ValidateVS_HangTime();
            }
        }

        private string _p25TUnitMonitorTxDuration;
        [CompareProperty("P25T Unit Monitor Tx Duration (sec)", 10)]
        [DefaultValue("0")]
        [Field(FieldName = "P25T Unit Monitor Tx Duration", SupportedRadios = (ErrorHandlingForRadios)511)]
        public string P25TUnitMonitorTxDuration
        {
            get
            {
                return _p25TUnitMonitorTxDuration;
            }

            set
            {
                _p25TUnitMonitorTxDuration = value;
                // The upper limit is the _iCallTOut constant, 10.
                ValidateP25UnitMonitor();
            }
        }

        /// <summary>
        /// This flag and IsUselongP25Tupdateinhibittimer are plain booleans with no validation and
        /// are not set in SetDefaultValues.
        /// </summary>
        private bool _isExtendedRegFailSoftOnly;
        [CompareProperty("Use Extended Registration FailSoft Only", 12)]
        public bool IsExtendedRegFailSoftOnly
        {
            get
            {
                return _isExtendedRegFailSoftOnly;
            }

            set
            {
                _isExtendedRegFailSoftOnly = value;
            }
        }

        private string _extendedRegistrationTimeout;
        [CompareProperty("Extended Registration Timeout (sec)", 11)]
        [DefaultValue("0")]
        [Field(FieldName = "Extended Reg Timeout", SupportedRadios = ErrorHandlingForRadios.EDACS | ErrorHandlingForRadios.LTR | ErrorHandlingForRadios.Analog | ErrorHandlingForRadios.ProVoice)]
        public string ExtendedRegTimeout
        {
            get
            {
                return _extendedRegistrationTimeout;
            }

            set
            {
                _extendedRegistrationTimeout = value;
                // Accepted range is 0 to 15.
                ValidateExtendedRegTimeOut();
            }
        }

        private bool _isUselongP25Tupdateinhibittimer;
        [CompareProperty("Use long P25T Update Inhibit Timer", 13)]
        public bool IsUselongP25Tupdateinhibittimer
        {
            get
            {
                return _isUselongP25Tupdateinhibittimer;
            }

            set
            {
                _isUselongP25Tupdateinhibittimer = value;
            }
        }

        #region IgnitionShutOffTimer
        private string _ignitionShutOffTimer;
        [CompareProperty("Ignition Shut-Off Timer", 14)]
        [DefaultValue("0")]
        [Field(FieldName = "Ignition Shut-Off Timer", SupportedRadios = ErrorHandlingForRadios.LTR)]
        public string IgnitionShutOffTimer
        {
            get
            {
                return _ignitionShutOffTimer;
            }

            set
            {
                _ignitionShutOffTimer = value;
                // Accepted range is 0 to 240.
                ValidateIgnitionShutOffTimer();
            }
        }
        #endregion IgnitionShutOffTimer
        #endregion
        #region Business Rule
        /// <summary>
        /// Method to checks the valid data.
        /// </summary>
        public override void RunBusinessRule()
        {
            // The base rules run first. Each validator then touches only its own error key and
            // backing field, so their order among themselves does not change the result.
            base.RunBusinessRule();
            ValidateQueuedTimeOut();
            ValidatePriorityCallTimeout();
            ValidateVS_HangTime();
            ValidateSATransmitInterval();
            ValidatePhoneEntryMode();
            ValidateP25UnitMonitor();
            ValidateICallEntryMode();
            ValidateExtendedRegTimeOut();
            ValidateCCT();
            ValidateCCSCANDelayTimer();
            ValidateIgnitionShutOffTimer();
        }

        /// <summary>
        /// Only CC scan delay and CCT are re-checked after a radio change because only their limits
        /// (CCScanMaxDelay and MaxCCT) depend on the active radio type.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            ValidateCCSCANDelayTimer();
            ValidateCCT();
        }

        /// <summary>
        /// Method to set the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Defaults go straight into the backing fields, so no setter-triggered validation or
            // supervisory re-check happens here. One RunBusinessRule at the end checks everything
            // together.
            base.SetDefaultValues();
            _queuedTimeout = "0";
            _priorityCallTimeout = "0";
            // 10 formats as "10", so the default becomes "10.0". The same pattern gives "10.0" for
            // I-call entry mode and "60.0" for CCT.
            _phoneEntryMode = _entryModes.ToString() + ".0";
            _iCallEntryMode = _entryModes.ToString() + ".0";
            _cCT = _cCTT.ToString() + ".0";
            // The hang time constant is 0, so the default text is "0.0".
            _vs_HangTime = _vshangtime.ToString() + ".0";
            _iCallTimeout = _entryModes.ToString();
            _sATransmitInterval = "0";
            _cCSCANDelayTimer = "0";
            _extendedRegistrationTimeout = "0";
            _p25TUnitMonitorTxDuration = "0";
            _ignitionShutOffTimer = "0";
            RunBusinessRule();
        }

        public void ValidatePriorityCallTimeout()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clearing first lets a value that was wrong and is now correct lose its stale
                // error. Without it the old message would persist after the fix.
                RemoveError("PriorityCallTimeout", String.Empty);
                // An empty string and non-numeric text both fall to the else branch and get the
                // same range message as an out-of-range number.
                if (!String.IsNullOrEmpty(_priorityCallTimeout) && BRule.ValidateOnlyNumerics(_priorityCallTimeout))
                {
                    double priorityCallTimeout = BRule.ConvertToDouble(Convert.ToString(_priorityCallTimeout.ConvertvaluetolocalCulture()));
                    // For example, "300" converts to 300, which is above 255, so the error is set;
                    // "255" passes.
                    if (priorityCallTimeout < 0 || priorityCallTimeout > 255)
                    {
                        SetDataError("PriorityCallTimeout", String.Format("PriorityCallTimeoutValidRange".Translate().ToString()), "txtprioritycalltimeout");
                    }
                }
                else
                {
                    SetDataError("PriorityCallTimeout", String.Format("PriorityCallTimeoutValidRange".Translate().ToString()), "txtprioritycalltimeout");
                }
            } 
        }

        public void ValidateCCSCANDelayTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("CCSCANDelayTimer", String.Empty);
                if (!String.IsNullOrEmpty(_cCSCANDelayTimer)  && BRule.ValidateOnlyNumerics(_cCSCANDelayTimer))
                {
                    double cCSCANDelayTimer = BRule.ConvertToDouble(Convert.ToString(_cCSCANDelayTimer.ConvertvaluetolocalCulture()));
                    // CCScanMaxDelay is 30, or 120 on an XL radio. "45" fails on other radios and
                    // passes on XL, and the message shows the limit appended to the translated
                    // text.
                    if (cCSCANDelayTimer < 0 || cCSCANDelayTimer > CCScanMaxDelay)
                    {
                        SetDataError("CCSCANDelayTimer", String.Format("CCSCANDelayTimerValidRange".Translate().ToString() + CCScanMaxDelay.ToString()), "txtCCSCANDelayTimer");
                    }
                }
                else
                {
                    SetDataError("CCSCANDelayTimer", String.Format("CCSCANDelayTimerValidRange".Translate().ToString() + CCScanMaxDelay.ToString()), "txtCCSCANDelayTimer");
                }
            }
        }

        public void ValidateQueuedTimeOut()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("QueuedTimeout", String.Empty);
                if (!String.IsNullOrEmpty(_queuedTimeout) && BRule.ValidateOnlyNumerics(_queuedTimeout))
                {
                    double quedTimeout = BRule.ConvertToDouble(Convert.ToString(_queuedTimeout.ConvertvaluetolocalCulture()));
                    // Must be 0 to 1000 and a multiple of 4. For example, "1000" passes (1000 % 4
                    // = 0), while "6" and "1002" fail.
                    if (quedTimeout < 0 || quedTimeout > 1000 || quedTimeout % 4 != 0)
                    {
                        SetDataError("QueuedTimeout", String.Format("QueuedTimeoutValidRange".Translate().ToString()), "txtQuedTimeout");
                    }
                }
                else
                {
                    SetDataError("QueuedTimeout", String.Format("QueuedTimeoutValidRange".Translate().ToString()), "txtQuedTimeout");
                }
            }
        }

        public void ValidateIgnitionShutOffTimer()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("IgnitionShutOffTimer", String.Empty);
                if (!String.IsNullOrEmpty(_ignitionShutOffTimer) && BRule.ValidateOnlyNumerics(_ignitionShutOffTimer))
                {
                    double ignitionShutOffTimer = BRule.ConvertToDouble(Convert.ToString(_ignitionShutOffTimer.ConvertvaluetolocalCulture()));
                    // For example, "250" converts to 250, above the 240 limit, so the error is
                    // set.
                    if (ignitionShutOffTimer < 0 || ignitionShutOffTimer > 240)
                    {
                        SetDataError("IgnitionShutOffTimer", String.Format("IgnitionShutOffTimerValidRange".Translate().ToString()), "txtIgnitionShutOffTimer");
                    }
                }
                else
                {
                    SetDataError("IgnitionShutOffTimer", String.Format("IgnitionShutOffTimerValidRange".Translate().ToString()), "txtIgnitionShutOffTimer");
                }
            }
        }

        public void ValidateVS_HangTime()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("VS_HangTime", String.Empty);
                // Hang time is only checked when at least one conventional set or P25 conventional
                // set has VoteScan enabled. Otherwise its error stays cleared and the text is left
                // untouched.
                bool vsConvSet = CurrentPersonalityModel.GetSets<ConvSetModel>().Where(convSet => convSet.VoteScan).Any();
                bool vsP25Set = CurrentPersonalityModel.GetSets<P25ConvSetModel>().Where(p25ConvSet => p25ConvSet.VoteScan).Any();
                if (vsConvSet || vsP25Set)
                {
                    if (!String.IsNullOrEmpty(_vs_HangTime))
                    {
                        if (BRule.ValidateOnlyNumericsForFloatValue(_vs_HangTime))
                        {
                            double vsHangTIme = Convert.ToDouble(_vs_HangTime.ConvertvaluetolocalCulture());
                            // Allowed values are 0 to 125 in steps of 0.5. For example, "12.5"
                            // passes, while "12.3" (remainder 0.3) and "126" fail.
                            if (vsHangTIme < 0 || vsHangTIme > 125 || (vsHangTIme !=0 && vsHangTIme % 0.5 != 0))
                            {
                                SetDataError("VS_HangTime", String.Format("VSHangTimeValidRange".Translate().ToString()), "txtVoteScanHangTime");
                            }
                            // Normalizes whole numbers in range, so "12" becomes "12.0". It writes
                            // the backing field directly, so the setter and this validator are not
                            // triggered again.
                            if (vsHangTIme >= 0 && vsHangTIme <= 125 && !_vs_HangTime.Contains("."))
                            {
                                _vs_HangTime += ".0";
                            }
                        }
                        else
                        {
                            // Text that fails the float check raises no error here. It is replaced
                            // with "0.0", which lies inside the allowed range.
                            _vs_HangTime = "0.0";
                        }
                    }
                    else
                        SetDataError("VS_HangTime", String.Format("VSHangTimeValidRange".Translate().ToString()), "txtVoteScanHangTime");
                }
            }
        }

        public void ValidateSATransmitInterval()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SATransmitInterval", String.Empty);
                if (!String.IsNullOrEmpty(_sATransmitInterval) && BRule.ValidateOnlyNumerics(_sATransmitInterval))
                {
                    double saTransmitTime = Convert.ToDouble(_sATransmitInterval.ConvertvaluetolocalCulture());
                    // Allowed values are 5 to 1000, plus exactly 0 through the _quedTimeoutAndSA
                    // constant. For example, "3" fails and "0" passes.
                    if ((saTransmitTime < 5 || saTransmitTime > 1000) && saTransmitTime != _quedTimeoutAndSA)
                    {
                        SetDataError("SATransmitInterval", String.Format("SATransmitIntervalValidRange".Translate().ToString()), "txtSATransInterval");
                    }
                }
                else
                {
                    SetDataError("SATransmitInterval", String.Format("SATransmitIntervalValidRange".Translate().ToString()), "txtSATransInterval");
                }
            }
        }

        public void ValidatePhoneEntryMode()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PhoneEntryMode", String.Empty);
                if (!String.IsNullOrEmpty(_phoneEntryMode))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_phoneEntryMode))
                    {
                        double phoneEntryMode = Convert.ToDouble(_phoneEntryMode.ConvertvaluetolocalCulture());
                        // The upper bound is the constant _cCTT (60), not the current CCT setting.
                        // Steps are 0.5, so "30.5" passes and "61" or "7.2" fail.
                        if (phoneEntryMode < 0 || phoneEntryMode > _cCTT || (phoneEntryMode != 0 && phoneEntryMode % 0.5 != 0))
                        {
                            SetDataError("PhoneEntryMode", String.Format("EntryModesValidRange".Translate().ToString()), "txtPhnEntryMode");
                        }
                        if (phoneEntryMode >= 0 && phoneEntryMode <= _cCTT && !_phoneEntryMode.Contains("."))
                        {
                            // Writes the backing field directly, so "5" becomes "5.0" without
                            // running the setter again.
                            _phoneEntryMode += ".0";
                        }
                    }
                    else
                    {
                        // Unparseable text is replaced with "0.0" and no error is recorded.
                        _phoneEntryMode = "0.0";
                    }
                }
                else
                {
                    SetDataError("PhoneEntryMode", String.Format("EntryModesValidRange".Translate().ToString()), "txtPhnEntryMode");
                }
            }
        }

        public void ValidateP25UnitMonitor()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("P25TUnitMonitorTxDuration", String.Empty);
                if (!String.IsNullOrEmpty(_p25TUnitMonitorTxDuration) && BRule.ValidateOnlyNumerics(_p25TUnitMonitorTxDuration))
                {
                    // The upper limit is _iCallTOut (10).
                    double currentValue = Convert.ToDouble(_p25TUnitMonitorTxDuration.ConvertvaluetolocalCulture());
                    // For example, "12" converts to 12, above the limit of 10, so the error is
                    // set.
                    if (currentValue < 0 || currentValue > _iCallTOut)
                    {
                        SetDataError("P25TUnitMonitorTxDuration", String.Format("UnitMonitorValidRange".Translate().ToString()), "txtP25TUnitMonitorTxDuration");
                    }
                }
                else
                {
                    SetDataError("P25TUnitMonitorTxDuration", String.Format("UnitMonitorValidRange".Translate().ToString()), "txtP25TUnitMonitorTxDuration");
                }
            }
        }

        public void ValidateICallEntryMode()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ICallEntryMode", String.Empty);
                if (!String.IsNullOrEmpty(_iCallEntryMode))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_iCallEntryMode))
                    {
                        double iCallEntryMode = Convert.ToDouble(_iCallEntryMode.ConvertvaluetolocalCulture());
                        // Same rule as phone entry mode: 0 to 60 in half steps, bounded by _cCTT
                        // rather than the live CCT value.
                        if (iCallEntryMode < 0 || iCallEntryMode > _cCTT || (iCallEntryMode != 0 && iCallEntryMode % 0.5 != 0))
                        {
                            SetDataError("ICallEntryMode", String.Format("EntryModesValidRange".Translate().ToString()), "txtICalEntryMode");
                        }
                        if (iCallEntryMode >= 0 && iCallEntryMode <= _cCTT && !_iCallEntryMode.Contains("."))
                        {
                            _iCallEntryMode += ".0";
                        }
                    }
                    else
                    {
                        // Unparseable text becomes "0.0" with no error recorded.
                        _iCallEntryMode = "0.0";
                    }
                }
                else
                {
                    SetDataError("ICallEntryMode", String.Format("EntryModesValidRange".Translate().ToString()), "txtICalEntryMode");
                }
            }
        }

        public void ValidateExtendedRegTimeOut()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("ExtendedRegTimeout", String.Empty);
                if (!String.IsNullOrEmpty(_extendedRegistrationTimeout) && BRule.ValidateOnlyNumerics(_extendedRegistrationTimeout))
                {
                    double currentValue = Convert.ToDouble(_extendedRegistrationTimeout.ConvertvaluetolocalCulture());
                    // For example, "20" is above 15 and is flagged.
                    if (currentValue < 0 || currentValue > 15)
                    {
                        SetDataError("ExtendedRegTimeout", String.Format("ExtendedRegTimeoutValidRange".Translate().ToString()), "txtExtendedRegTimeout");
                    }
                }
                else
                {
                    SetDataError("ExtendedRegTimeout", String.Format("ExtendedRegTimeoutValidRange".Translate().ToString()), "txtExtendedRegTimeout");
                }
            }
        }

        /// <summary>
        /// Zero is the only SA transmit interval below 5 that ValidateSATransmitInterval accepts.
        /// </summary>
        private const int _quedTimeoutAndSA = 0;
        /// <summary>
        /// Serves as the default for phone entry mode, I-call entry mode and I-call timeout.
        /// </summary>
        private const double _entryModes = 10;
        /// <summary>
        /// Default CCT and the upper bound for both entry modes.
        /// </summary>
        private const double _cCTT = 60;
        /// <summary>
        /// Upper bound for the P25T unit monitor transmit duration.
        /// </summary>
        private const int _iCallTOut = 10;
        private const double _vshangtime = 0;
        private const int _extendedRegTimeout = 0;
        /// <summary>
        /// MaxCCT returns this on XL radio types.
        /// </summary>
        private const int _xlcctmax = 180;
        /// <summary>
        /// MaxCCT returns this on other radio types. It is also the upper limit on the supervisory
        /// emergency autokey timeout in the CCT cross-check.
        /// </summary>
        private const int _xgcctmax = 127;
        public void ValidateCCT()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("CCT", String.Empty);
                if (!String.IsNullOrEmpty(_cCT))
                {
                    if (BRule.ValidateOnlyNumericsForFloatValue(_cCT))
                    {
                        double cCT = Convert.ToDouble(_cCT.ConvertvaluetolocalCulture());
                        // Allowed values are 0 to MaxCCT in steps of 0.5. On a non-XL radio "127"
                        // passes and "127.5" fails; on an XL radio "150" passes.
                        if (cCT < 0 || cCT > MaxCCT || (cCT != 0 && cCT % 0.5 != 0))
                        {
                            SetDataError("CCT", String.Format("CCTModeValidRange".Translate().ToString(), MaxCCT), "txtCCT");
                        }
                        // The ".0" append in the else-if runs only when the value is a whole or
                        // half step.
                        if (cCT != 0 && (BRule.Mod(cCT, .5) != 0))
                        {
                            SetDataError("CCT", String.Format("CCTModeValidRange".Translate().ToString(), MaxCCT), "txtCCT");
                        }
                        else if (cCT >= 0 && cCT <= MaxCCT && !_cCT.Contains("."))
                        {
                            _cCT += ".0";
                        }
                        // This cross-check runs only when the CCT text parsed as a float. It
                        // compares CCT against the supervisory model's EmergencyAutokeyTimeout, if
                        // that model and value exist.
                        SupervisoryOptionsModel supervisorymodel = CurrentPersonalityModel.GetOption<SupervisoryOptionsModel>(ViewModelEnum.Supervisory);
                        if (supervisorymodel != null)
                        {
                            if (!String.IsNullOrEmpty(supervisorymodel.EmergencyAutokeyTimeout))
                            {
                                // Reads _cCT after any ".0" suffix was added above, so "20" has
                                // already become "20.0" here.
                                double emergencyAutokeyTimeout = BRule.ConvertToDouble(_cCT);
                                // The error is set when the autokey timeout is above 0 and at most
                                // 127, and CCT is above 0 but smaller than it. For example,
                                // timeout 20 with CCT 10 is flagged, while CCT 0 or CCT 25 is not.
                                if (Convert.ToDouble(supervisorymodel.EmergencyAutokeyTimeout) > 0 && emergencyAutokeyTimeout > 0
                                   && Convert.ToDouble(supervisorymodel.EmergencyAutokeyTimeout) <= _xgcctmax
                                   && emergencyAutokeyTimeout < Convert.ToDouble(supervisorymodel.EmergencyAutokeyTimeout))
                                {
                                    SetDataError("CCT", String.Format("CCTModeValidRange".Translate().ToString(), MaxCCT), "txtCCT");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unparseable CCT text becomes "0.0" with no error, and the supervisory
                        // cross-check is skipped.
                        _cCT = "0.0";
                    }
                }
                else
                {
                    SetDataError("CCT", String.Format("CCTModeValidRange".Translate().ToString(), MaxCCT), "txtCCT");
                }
            }
        }

        /// <summary>
        /// Private and called only from the CCT setter, so RunBusinessRule and SetDefaultValues
        /// never trigger the supervisory re-check.
        /// </summary>
        private void ValidateSupervisoryModelOptions()
        {
            if (CurrentPersonalityModel != null)
            {
                SupervisoryOptionsModel supervisoryoption = CurrentPersonalityModel.GetOption<SupervisoryOptionsModel>(ViewModelEnum.Supervisory);
                if (supervisoryoption != null)
                {
                    // Runs the supervisory model's full rule set, not a single field check.
                    supervisoryoption.RunBusinessRule();
                }
            }
        }

        /// <summary>
        /// Returns 127, or 180 when the active radio ID is an XL type. It also returns 127 while
        /// CurrentPersonalityModel is null, and the value is passed into the CCT range message.
        /// </summary>
        public int MaxCCT
        {
            get
            {
                int cctValue = _xgcctmax;
                // Besides the CurrentPersonalityModel check, the chain PersonalitySynopsisModel,
                // ActiveRadioTypeBandSplit and RadioID is read without null checks.
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    cctValue = _xlcctmax;
                }
                return cctValue;
            }
        }

        /// <summary>
        /// Returns 30, or 120 for XL radio types; the value is appended to the CC scan delay error
        /// message.
        /// </summary>
        private int CCScanMaxDelay
        {
            get
            {
                int cctValue = 30;
                if (CurrentPersonalityModel != null && CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    cctValue = 120;
                }
                return cctValue;
            }
        }
        #endregion
    }
}
