using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using static RPM2_Utilities.CommonFunctionalities;

namespace RPM2_Model
{
    /// <summary>
    /// DESCRIPTION :- This part of class contains all UI properties and methods to implement SignalingOptionsModel.
    /// </summary>
    public class SignalingOptionsModel : OptionsBase
    {
        /// <summary>
        /// system pre time value
        /// </summary>
        private string _systemPreTime;

        /// <summary>
        /// side tone value
        /// </summary>
        private string _sideTone;

        /// <summary>
        /// encode trigger value
        /// </summary>
        private string _encodeTrigger;

        /// <summary>
        /// holds the interpacket delay value.
        /// </summary>
        private string _interPacketDelay;

        /// <summary>
        /// holds mdc hang time value.
        /// </summary>
        private string _hangTime;

        /// <summary>
        /// holds preamble value.
        /// </summary>
        private bool _sendPreamble;

        /// <summary>
        /// holds mdc value(enabled/dis)
        /// </summary>
        private bool _mDCEnable;

        /// <summary>
        /// holds mdc tone value
        /// </summary>
        private bool _mDCACKTone;

        /// <summary>
        /// Holds enhanced encode trigger value
        /// </summary>
        private string _enhancedEncodeTrigger;

        /// <summary>
        /// Enhanced system pre time content
        /// </summary>
        private string _enhancedSystemPreTime;

        /// <summary>
        /// Enhanced Hang time content value
        /// </summary>
        private string _enhancedHangTime;

        /// <summary>
        /// Emergency tone volume content
        /// </summary>
        private string _emergencyToneVolume;

        /// <summary>
        /// Emergency Max tx power content
        /// </summary>
        private bool _emergencyMaxTxPower;

        /// <summary>
        /// Emergency ack tone enabled or not
        /// </summary>
        private bool _emergencyAckTone;

        /// <summary>
        /// Alternative alert tone
        /// </summary>
        private bool _alternativeAlertTone;

        /// <summary>
        /// Holds the MDC Alias count
        /// </summary>
        private int _mDCAliasCount;

        /// <summary>
        /// This flag to check if the value of EmergencyToneVolume has been reset to 18
        /// if configured value is more than the max emergency tone volume for XL and more than 31 for XG
        /// </summary>
        private bool _emergencytonevolumenewCheck;

        /// <summary>
        /// Contains the signalling list
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _signals;

        /// <summary>
        /// SYSID Min. Value
        /// </summary>
        private const ushort SYSID_MIN = 0x1;

        /// <summary>
        /// SYSID Max. Value
        /// </summary>
        private const ushort SYSID_MAX = 0xEFFF;

        /// <summary>
        /// Max number for Entry Modes
        /// </summary>
        private const double _entryModes = 10;

        /// <summary>
        /// int constant SYSTEM_PRE_TIME_MIN
        /// </summary>
        private const int SYSTEM_PRE_TIME_MIN = 0;

        /// <summary>
        /// int constant SYSTEM_PRE_TIME_MAX
        /// </summary>
        private const int SYSTEM_PRE_TIME_MAX = 6350;

        /// <summary>
        /// SYS_PRE_TIME_INCREMENT constsnt
        /// </summary>
        private const int SYS_PRE_TIME_INCREMENT = 50;

        /// <summary>
        /// Interpacket time min. value
        /// </summary>
        private const int INTER_PACKET_TIME_MIN = 0;

        /// <summary>
        /// Interpacket time max. value
        /// </summary>
        private const int INTER_PACKET_TIME_MAX = 6250;

        /// <summary>
        /// Interpacket increment value
        /// </summary>
        private const int INTER_PACKET_INCREMENT = 50;

        /// <summary>
        /// int  constant variable package constant containing TSBK system pre time minimum value
        /// </summary>
        private const int TSBK_SYSTEM_PRE_TIME_MIN = 0;

        /// <summary>
        /// int  constant variable package constant containing TSBK system pre time maximum value
        /// </summary>
        private const int TSBK_SYSTEM_PRE_TIME_MAX = 1275;

        /// <summary>
        /// int  constant variable package constant containing TSBK system pre time increment value
        /// </summary>
        private const int TSBK_SYS_PRE_TIME_INCREMENT = 5;

        /// <summary>
        /// int  constant variable package constant containing TSBK volume minimum value
        /// for XL RF band
        /// </summary>
        private const int TSBK_EMERGENCY_TONE_MIN = 0;

        /// <summary>
        /// int  constant variable package constant containing TSBK volume maximum value
        /// for XL RF band
        /// </summary>
        private const int TSBK_EMERGENCY_TONE_MAX = 18;

        /// <summary>
        /// int  constant variable package constant containing TSBK volume maximum value
        /// for XG RF band
        /// </summary>
        private const int XG_TSBK_EMERGENCY_TONE_MAX = 31;

        /// <summary>
        /// the constructor of the class
        /// </summary>
        public SignalingOptionsModel()
        {
            // The element name is set before the defaults are applied.
            ElementName = "Signaling Options";
            SetDefaultValues();
        }

        /// <summary>
        /// This method sets the default values for the signaling options
        /// </summary>
        public override void SetDefaultValues()
        {
            // Defaults go to the backing fields, so none of the range validators run here.
            _sideTone = "Long";
            _encodeTrigger = "PTT Press (Pre-Call)";
            _systemPreTime = "750";
            _interPacketDelay = "500";
            _hangTime = "7";
            _sendPreamble = false;
            _mDCEnable = true;
            _mDCACKTone = true;
            // This replaces the alias collection with an empty one, so calling it on a populated
            // model drops its aliases.
            _signals = new ObservableCollection<ChildDataElementModel>();
            _enhancedEncodeTrigger = "None";
            _enhancedSystemPreTime = "750";
            // The default emergency volume depends on the active radio. Without a personality
            // model or synopsis, the non-XL value 31 is used.
            if (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
            {
                // 18 equals the XL maximum TSBK_EMERGENCY_TONE_MAX.
                _emergencyToneVolume = "18";
            }
            else
            {
                // 31 equals the XG maximum XG_TSBK_EMERGENCY_TONE_MAX.
                _emergencyToneVolume = "31";
            }
            _enhancedHangTime = "7";
            _emergencyMaxTxPower = false;
            _emergencyAckTone = false;
            _alternativeAlertTone = false;
        }

        /// <summary>
        /// gets or sets the System PreTime
        /// </summary>
        [CompareProperty("MDC OPTIONS: System Pre-time (ms)", 3)]
        [DefaultValue("750")]
        [Field(FieldName = "System Pre-time", SupportedRadios = ErrorHandlingForRadios.All)]
        public string SystemPreTime
        {
            get
            {
                return _systemPreTime;
            }

            set
            {
                // Validation runs only when the text actually changes. Assigning the same value
                // leaves the current error state as it is.
                if (this._systemPreTime != value)
                {
                    this._systemPreTime = value;
                    ValidateSystemPreTime();
                }
            }
        }

        /// <summary>
        /// gets or sets the InterPacket Delay
        /// </summary>
        [CompareProperty("MDC OPTIONS: Interpacket Delay (ms)", 4)]
        [DefaultValue("500")]
        [Field(FieldName = "InterPacket Delay", SupportedRadios = ErrorHandlingForRadios.All)]
        public string InterPacketDelay
        {
            get
            {
                return _interPacketDelay;
            }

            set
            {
                // This checks for a change first, as with SystemPreTime.
                if (this._interPacketDelay != value)
                {
                    this._interPacketDelay = value;
                    ValidateInterPacketDelay();
                }
            }
        }

        /// <summary>
        /// gets or sets the Hang Time value
        /// </summary>
        [CompareProperty("MDC OPTIONS: MDC Hang Time (sec)", 5)]
        [DefaultValue("7")]
        [Field(FieldName = "MDC HangTime", SupportedRadios = ErrorHandlingForRadios.All)]
        public string HangTime
        {
            get
            {
                return _hangTime;
            }

            set
            {
                // This checks for a change first, as with SystemPreTime.
                if (this._hangTime != value)
                {
                    this._hangTime = value;
                    ValidateHangTime();
                }
            }
        }

        /// <summary>
        /// gets or sets the EnhancedSystemPreTime
        /// </summary>
        [CompareProperty("Enhanced ID: System Pre-Time (ms)", 10)]
        [DefaultValue("750")]
        [Field(FieldName = "Enhanced System Pre-Time", SupportedRadios = ErrorHandlingForRadios.All)]
        public string EnhancedSystemPreTime
        {
            get
            {
                return _enhancedSystemPreTime;
            }

            set
            {
                // This checks for a change first, as with SystemPreTime.
                if (this._enhancedSystemPreTime != value)
                {
                    this._enhancedSystemPreTime = value;
                    ValidateEnhancedSysPreTime();
                }
            }
        }

        /// <summary>
        /// Gets or sets the content of EmergencyToneVolume
        /// </summary>
        [CompareProperty("Enhanced ID: Emergency Tone Volume", 12)]
        [Field(FieldName = "Emergency ToneVolume", SupportedRadios = ErrorHandlingForRadios.All)]
        public string EmergencyToneVolume
        {
            get
            {
                return _emergencyToneVolume;
            }

            set
            {
                // The allowed range depends on radio type. ActionOnRadioChange re-runs this check
                // when the radio changes.
                if (this._emergencyToneVolume != value)
                {
                    this._emergencyToneVolume = value;
                    ValidateEmergencyToneValue();
                }
            }
        }

        /// <summary>
        /// gets or sets the EnhancedHangTime
        /// </summary>
        [CompareProperty("Enhanced ID: System Hang Time (sec)", 11)]
        [DefaultValue("7")]
        [Field(FieldName = "Enhanced Hang Time", SupportedRadios = ErrorHandlingForRadios.All)]
        public string EnhancedHangTime
        {
            get
            {
                return _enhancedHangTime;
            }

            set
            {
                // This checks for a change first, as with SystemPreTime.
                if (this._enhancedHangTime != value)
                {
                    this._enhancedHangTime = value;
                    ValidateEnhancedHangTime();
                }
            }
        }
        #region MDC Alias List

        /// <summary>
        /// gets or sets the MDC alias list items
        /// </summary>
        [CompareProperty("MDC Alias List", 16, false, "", "Order", false)]
        public ObservableCollection<ChildDataElementModel> Signals
        {
            get { return _signals; }
            // This replaces the collection without setting each item's parent or model.
            // AssignReferenceOnID does that wiring.
            set { _signals = value; }
        }
        #endregion

        /// <summary>
        /// gets or sets the Side Tone value
        /// </summary>
        [CompareProperty("MDC OPTIONS: SideTone", 1)]
        [DefaultValue("Long")]
        public string SideTone
        {
            get
            {
                return _sideTone;
            }

            set
            {
                _sideTone = value;
            }
        }

        /// <summary>
        /// gets or sets the Encode Trigger value
        /// </summary>
        [CompareProperty("MDC OPTIONS: Encode Trigger", 2)]
        [DefaultValue("PTT Press (Pre-Call)")]
        public string EncodeTrigger
        {
            get
            {
                return this._encodeTrigger;
            }

            set
            {
                this._encodeTrigger = value;
            }
        }

        /// <summary>
        /// gets or sets the SendPreamble value
        /// </summary>
        [CompareProperty("MDC OPTIONS: Send Preamble During Pre-time", 6)]
        [DefaultValue(false)]
        public bool SendPreamble
        {
            get
            {
                return _sendPreamble;
            }

            set
            {
                _sendPreamble = value;
            }
        }

        /// <summary>
        /// gets or sets the MDC Enable value
        /// </summary>
        [CompareProperty("MDC OPTIONS: MDC Emergency Enable", 7)]
        [DefaultValue(true)]
        public bool MDCEnable
        {
            get
            {
                return _mDCEnable;
            }

            set
            {
                _mDCEnable = value;
            }
        }

        /// <summary>
        /// gets or sets the MDC ACK Tone value
        /// </summary>
        [CompareProperty("MDC OPTIONS: MDC Emergency Acknowledgement Tone", 8)]
        [DefaultValue(true)]
        public bool MDCACKTone
        {
            get
            {
                return _mDCACKTone;
            }

            set
            {
                _mDCACKTone = value;
            }
        }

        /// <summary>
        /// Gets or sets the Emergency max tx power
        /// </summary>
        [CompareProperty("Enhanced ID: Emergency Max Transmit Power", 13)]
        [DefaultValue(false)]
        public bool EmergencyMaxTxPower
        {
            get
            {
                return _emergencyMaxTxPower;
            }

            set
            {
                _emergencyMaxTxPower = value;
            }
        }

        /// <summary>
        /// Gets or sets the Enhanced encode trigger
        /// </summary>
        [CompareProperty("Enhanced ID: Encode Trigger", 9)]
        [DefaultValue("None")]
        public string EnhancedEncodeTrigger
        {
            get
            {
                return _enhancedEncodeTrigger;
            }

            set
            {
                _enhancedEncodeTrigger = value;
            }
        }

        /// <summary>
        /// Gets or sets the Emergency acknowledgement tone
        /// </summary>
        [CompareProperty("Enhanced ID: Emergency Acknowledgement Tone", 14)]
        [DefaultValue(false)]
        public bool EmergencyAckTone
        {
            get
            {
                return _emergencyAckTone;
            }

            set
            {
                _emergencyAckTone = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alternative alert tone
        /// </summary>
        [CompareProperty("Enhanced ID: Alternate Alert Tone", 15)]
        [DefaultValue(false)]
        public bool AlternativeAlertTone
        {
            get
            {
                return _alternativeAlertTone;
            }

            set
            {
                _alternativeAlertTone = value;
            }
        }

        /// <summary>
        /// Gets or sets the MDC Alias count
        /// </summary>
        [DefaultValue(0)]
        public int MDCAliasCount
        {
            get
            {
                return _mDCAliasCount;
            }

            set
            {
                _mDCAliasCount = value;
            }
        }

        /// <summary>
        /// gets or sets the value of the actual value of max emergency tone volume has been reset or not.
        /// This is to override the binding value 18 if the configured value is more than max emergency tone 18.
        /// </summary>
        [DefaultValue(false)]
        public bool EmergencytonevolumenewCheck
        {
            get
            {
                return _emergencytonevolumenewCheck;
            }

            set
            {
                _emergencytonevolumenewCheck = value;
            }
        }

        /// <summary>
        /// this method will validate the system pre-time value.
        /// shows corresponding error messages if entered data is not proper.
        /// </summary>
        public void ValidateSystemPreTime()
        {
            // With no personality model, no error is added or removed.
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves exactly one error or none after this method.
                RemoveError("SystemPreTime");
                // Empty or non-numeric text gets the same range message as an out-of-range number.
                if (!string.IsNullOrEmpty(_systemPreTime) && BRule.ValidateOnlyNumerics(_systemPreTime))
                {
                    // The accepted values are 0 to 6350 inclusive in steps of 50. "750" passes,
                    // "775" fails the step, and "6400" fails the maximum.
                    double value = Convert.ToDouble(_systemPreTime.ConvertvaluetolocalCulture());
                    if (value < SYSTEM_PRE_TIME_MIN || value > SYSTEM_PRE_TIME_MAX || value % SYS_PRE_TIME_INCREMENT != 0)
                    {
                        SetDataError("SystemPreTime", string.Format(CultureInfo.CurrentUICulture, Translate.Translate("SysPreTimeRange").ToString()), "txtSystemPreTime", radio);
                    }
                }
                else
                {
                    // This covers empty or non-numeric input.
                    SetDataError("SystemPreTime", string.Format(CultureInfo.CurrentUICulture, Translate.Translate("SysPreTimeRange").ToString()), "txtSystemPreTime", radio);
                }
            }
        }

        /// <summary>
        /// this method will validate the interpacket delay value
        /// </summary>
        public void ValidateInterPacketDelay()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("InterPacketDelay");
                if (!string.IsNullOrEmpty(_interPacketDelay) && BRule.ValidateOnlyNumerics(_interPacketDelay))
                {
                    // The accepted values are 0 to 6250 inclusive in steps of 50. "500" passes and
                    // "525" fails the step.
                    double value = Convert.ToDouble(_interPacketDelay.ConvertvaluetolocalCulture());
                    if (value < INTER_PACKET_TIME_MIN || value > INTER_PACKET_TIME_MAX || value % INTER_PACKET_INCREMENT != 0)
                    {
                        SetDataError("InterPacketDelay", string.Format(CultureInfo.CurrentCulture, Translate.Translate("InterPacketRange").ToString()), "txtInterpacketDelay", radio);
                    }
                }
                else
                {
                    SetDataError("InterPacketDelay", string.Format(CultureInfo.CurrentCulture, Translate.Translate("InterPacketRange").ToString()), "txtInterpacketDelay", radio);
                }
            }
        }

        /// <summary>
        /// this method will validate the EnhancedSysPreTime property
        /// </summary>
        public void ValidateEnhancedSysPreTime()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("EnhancedSystemPreTime");
                if (!string.IsNullOrEmpty(_enhancedSystemPreTime) && BRule.ValidateOnlyNumerics(_enhancedSystemPreTime))
                {
                    // The accepted values are 0 to 1275 inclusive in steps of 5. "1270" passes,
                    // "1272" fails the step, and "1280" fails the maximum.
                    double value = Convert.ToDouble(_enhancedSystemPreTime.ConvertvaluetolocalCulture());
                    if (value < TSBK_SYSTEM_PRE_TIME_MIN || value > TSBK_SYSTEM_PRE_TIME_MAX || value % TSBK_SYS_PRE_TIME_INCREMENT != 0)
                    {
                        SetDataError("EnhancedSystemPreTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhSysPreTimeRange").ToString()), "txtEnhancedTSystemPreTime", radio);
                    }
                }
                else
                {
                    SetDataError("EnhancedSystemPreTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhSysPreTimeRange").ToString()), "txtEnhancedTSystemPreTime", radio);
                }
            }
        }

        /// <summary>
        /// this method validates the hang time value.
        /// </summary>
        public void ValidateHangTime()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("HangTime");
                if (!string.IsNullOrEmpty(_hangTime) && BRule.ValidateOnlyNumerics(_hangTime))
                {
                    // Hang time is parsed as a double and only checked against 0 to 10 inclusive,
                    // with no step rule. "7" and "10" pass, "11" fails.
                    double value = Convert.ToDouble(_hangTime.ConvertvaluetolocalCulture());
                    if (value < 0 || value > _entryModes)
                    {
                        SetDataError("HangTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("HangTimeRange").ToString()), "txtMDCHangTime", radio);
                    }
                }
                else
                {
                    SetDataError("HangTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("HangTimeRange").ToString()), "txtMDCHangTime", radio);
                }
            }
        }

        /// <summary>
        /// this method validates the emergency tone value.
        /// </summary>
        public void ValidateEmergencyToneValue()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("EmergencyToneVolume");
                if (!string.IsNullOrEmpty(_emergencyToneVolume) && BRule.ValidateOnlyNumerics(_emergencyToneVolume))
                {
                    double value = Convert.ToDouble(_emergencyToneVolume.ConvertvaluetolocalCulture());
                    // XL radios allow 0 to 18. All other radios allow 0 to 31, with a different
                    // message key.
                    if (IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        if (value > TSBK_EMERGENCY_TONE_MAX && !EmergencytonevolumenewCheck)
                        {
                            _emergencyToneVolume = value.ToString();
                        }
                        // For XL radios, "18" passes and "19" fails.
                        if (value < TSBK_EMERGENCY_TONE_MIN || value > TSBK_EMERGENCY_TONE_MAX)
                        {
                            SetDataError("EmergencyToneVolume", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhEmergencyTone").ToString()), "txtEmerToneVolume", radio);
                        }
                    }
                    else
                    {
                        if (value > XG_TSBK_EMERGENCY_TONE_MAX && !EmergencytonevolumenewCheck)
                        {
                            _emergencyToneVolume = value.ToString();
                        }
                        // For non-XL radios, "31" passes and "32" fails.
                        if (value < TSBK_EMERGENCY_TONE_MIN || value > XG_TSBK_EMERGENCY_TONE_MAX)
                        {
                            SetDataError("EmergencyToneVolume", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhEmergencyToneXG").ToString()), "txtEmerToneVolume", radio);
                        }
                    }
                }
                else
                {
                    // Empty or non-numeric input still gets the message that matches the radio
                    // type.
                    if (IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                        SetDataError("EmergencyToneVolume", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhEmergencyTone").ToString()), "txtEmerToneVolume", radio);
                    else
                        SetDataError("EmergencyToneVolume", string.Format(CultureInfo.CurrentCulture, Translate.Translate("EnhEmergencyToneXG").ToString()), "txtEmerToneVolume", radio);
                }
            }
        }

        /// <summary>
        /// this method validates the enhanced hang time value.
        /// </summary>
        public void ValidateEnhancedHangTime()
        {
            if (CurrentPersonalityModel != null)
            {
                ErrorHandlingForRadios radio = ErrorHandlingForRadios.None;
                // Clearing first leaves at most one error for this field.
                RemoveError("EnhancedHangTime");
                if (!string.IsNullOrEmpty(_enhancedHangTime) && BRule.ValidateOnlyNumerics(_enhancedHangTime))
                {
                    // This uses the same 0 to 10 inclusive rule and message as the MDC hang time.
                    double value = Convert.ToDouble(_enhancedHangTime.ConvertvaluetolocalCulture());
                    if (value < 0 || value > _entryModes)
                    {
                        SetDataError("EnhancedHangTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("HangTimeRange").ToString()), "txtEnhancedHangTime", radio);
                    }
                }
                else
                {
                    SetDataError("EnhancedHangTime", string.Format(CultureInfo.CurrentCulture, Translate.Translate("HangTimeRange").ToString()), "txtEnhancedHangTime", radio);
                }
            }
        }

        /// <summary>
        /// Used to assign reference on ID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // Each alias gets its personality model and parent before its own references and rules
            // run. The alias validators do nothing while their model is null, so this order
            // matters.
            foreach (ChildDataElementModel item in this._signals)
            {
                item.CurrentPersonalityModel = this.CurrentPersonalityModel;
                item.ParentModel = this;
                item.AssignReferenceOnID();
                item.RunBusinessRule();
            }
        }

        /// <summary>
        /// ActionOnRadioChange called when RadioType is changed and this method will be called from OnRadioChanged
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            // The emergency volume limit depends on radio type, so it is re-checked after the base
            // radio-change handling.
            ValidateEmergencyToneValue();
        }

        /// <summary>
        /// Overridden Business rule to validate fields.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // All field validators run after the base rules. Each one clears its own error before
            // checking.
            ValidateSystemPreTime();
            ValidateSystemPreTime();
            ValidateInterPacketDelay();
            ValidateEnhancedSysPreTime();
            ValidateHangTime();
            ValidateEmergencyToneValue();
            ValidateEnhancedHangTime();
        }

        /// <summary>
        /// Used to validate unique name
        /// </summary>
        /// <typeparam name="T">generic type</typeparam>
        /// <param name="signal">value of type T - Either repeater or signal</param>
        public override void ValidateName<T>(T signal)
        {
            if (CurrentPersonalityModel != null)
            {
                // Name uniqueness is checked across every alias in Signals.
                List<DataElementModel> sublist = Signals.Cast<DataElementModel>().ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, sublist, 8);
            }

        }
    }
}
