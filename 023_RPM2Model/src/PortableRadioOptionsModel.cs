/*
 * Holds portable radio settings: MIC gain and GPS MIC power save flags, low battery alarm options,
 * a vehicular charger choice, and the battery repeat time kept as text. The constructor applies
 * defaults through SetDefaultValues. Only the battery repeat time is validated. Both its setter
 * and the low battery alarm setter call ValidateBatteryRepeatTime, and RunBusinessRule calls it
 * again. The check runs only when a personality model is present and the alarm is on.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// PortableRadioOptionsModel
    /// </summary>
    public class PortableRadioOptionsModel : OptionsBase
    {
        #region Constants

        /// <summary>
        /// Both bounds are inclusive: 1 and 60 pass, while 0 and 61 are flagged.
        /// </summary>
        private const int MinBatteryRepeatTime = 1;
        private const int MaxBatteryRepeatTime = 60;

        #endregion Constants

        #region Private Variable(s)

        private bool _isGPSMICPowerSaveChecked;
        private bool _isHighMICGainChecked;
        private bool _isNormalMICGainChecked;
        private bool _isLowBatteryAlarmChecked;
        private string _batteryRepeatTime;
        private string _selectedVehicularCharger;
        private bool _isAnalogVoiceEqualizerChecked;
        private bool _isAllowLowBatteryAlarmAfterPTTChecked;
        private bool _isIndependentChecked;

        #endregion Private Variable(s)

        #region Constructor(s)

        /// <summary>
        /// PortableRadioOptions Constructor
        /// </summary>
        public PortableRadioOptionsModel()
        {
            ElementName = "Portable Radio Options";
            SetDefaultValues();
        }

        #endregion Constructor(s)

        #region Public Method(s)

        /// <summary>
        /// Set the Default value to the Model
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Fields are written directly, so no validation runs while defaults are applied. The
            // values match the DefaultValue attributes on the properties.
            _isGPSMICPowerSaveChecked = true;
            _isNormalMICGainChecked = true;
            _isLowBatteryAlarmChecked = true;
            _isAllowLowBatteryAlarmAfterPTTChecked = true;
            _batteryRepeatTime = "30";
            _selectedVehicularCharger = "Clear/Monitor";
        }

		#endregion Public Method(s)

		#region Properties
		/// <summary>
		/// IsHighMICGainChecked
		/// </summary>
		[CompareProperty("External MIC Gain High", 2, serialize: false)]
		[DefaultValue(false)]
        public bool IsHighMICGainChecked
        {
            // High and normal MIC gain are separate flags, and nothing here keeps them mutually
            // exclusive.
            get { return _isHighMICGainChecked; }
            set { _isHighMICGainChecked = value; }
        }

        /// <summary>
        /// IsGPSMICPowerSaveChecked
        /// </summary>
        [CompareProperty("GPS MIC Power Save", 1, serialize: false)]
		[DefaultValue(true)]
		public bool IsGPSMICPowerSaveChecked
        {
            get { return _isGPSMICPowerSaveChecked; }
            set { _isGPSMICPowerSaveChecked = value; }
        }

        /// <summary>
        /// IsAnalogVoiceEqualizerChecked
        /// </summary>
		[DefaultValue(false)]
		public bool IsAnalogVoiceEqualizerChecked
        {
            get { return _isAnalogVoiceEqualizerChecked; }
            set { _isAnalogVoiceEqualizerChecked = value; }
        }

        /// <summary>
        /// IsLowBatteryAlarmChecked
        /// </summary>
        [CompareProperty("Low Battery Alarm", 4, serialize: false)]
		[DefaultValue(true)]
		public bool IsLowBatteryAlarmChecked
        {
            get { return _isLowBatteryAlarmChecked; }
            set
            {
                _isLowBatteryAlarmChecked = value;
                // Turning the alarm off clears any battery time error, since the check then sets
                // none.
                ValidateBatteryRepeatTime();
            }
        }

        /// <summary>
        /// IsAllowLowBatteryAlarmAfterPTTChecked
        /// </summary>
        [CompareProperty("Allow Low Battery Alarm After PTT", 5, serialize: false)]
		[DefaultValue(true)]
		public bool IsAllowLowBatteryAlarmAfterPTTChecked
        {
            get { return _isAllowLowBatteryAlarmAfterPTTChecked; }
            set { _isAllowLowBatteryAlarmAfterPTTChecked = value; }
        }

        [DefaultValue(false)]
        public bool IsIndependentChecked
        {
            get { return _isIndependentChecked; }
            set { _isIndependentChecked = value; }
        }

        /// <summary>
        /// BatteryRepeatTime
        /// </summary>
        [Field(FieldName = "BatteryRepeatTime", SupportedRadios = ErrorHandlingForRadios.All_RadiosWith_MDC_CarKits)]
		[CompareProperty("Battery Repeat Time", 6, serialize: false)]
		[DefaultValue("30")]
		public string BatteryRepeatTime
        {
            get
            {
                return _batteryRepeatTime;
            }
            set
            {
                _batteryRepeatTime = value;
                // Any new text is re-checked at once, as long as a personality model is set.
                ValidateBatteryRepeatTime();
            }
        }

        /// <summary>
        /// SelectedVehicularCharger
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
		[DefaultValue("Clear/Monitor")]
		public string SelectedVehicularCharger
        {
            get { return _selectedVehicularCharger; }
            set { _selectedVehicularCharger = value; }
        }

        /// <summary>
        /// IsNormalMICGainChecked
        /// </summary>
        [CompareProperty("External MIC Gain Normal", 3, serialize: false)]
		[DefaultValue(true)]
		public bool IsNormalMICGainChecked
        {
            get
            {
                return _isNormalMICGainChecked;
            }
            set
            {
                _isNormalMICGainChecked = value;
            }
        }
		#endregion
		#region Private Method(s)

		/// <summary>
		/// Validate Battery Repeat Time
		/// </summary>
		private void ValidateBatteryRepeatTime()
        {
            // Without a personality model nothing runs, and any earlier error stays in place.
            if (CurrentPersonalityModel != null)
            {
                bool isChekValidation = false;
                RemoveError("BatteryRepeatTime");
                if (_isLowBatteryAlarmChecked)
                {
                    // A null or empty time counts as an error only while the alarm is on.
                    if (!string.IsNullOrEmpty(_batteryRepeatTime))
                    {
                        if (BRule.ValidateOnlyNumerics(_batteryRepeatTime))
                        {
							var batteryRepeatTime = Convert.ToDouble(Translate.ConvertvaluetolocalCulture(_batteryRepeatTime));
                            if ((batteryRepeatTime < MinBatteryRepeatTime || batteryRepeatTime > MaxBatteryRepeatTime) && _isLowBatteryAlarmChecked)
                            {
                                isChekValidation = true;
                            }
                        }
                    }
                    else
                    {
                        isChekValidation = true;
                    }
                }
                if (isChekValidation)
                {
                    // The error is tied to the BatteryRepeatTime property and to the control named
                    // txtBatteryRepeatTime.
                    SetDataError("BatteryRepeatTime", string.Format(Translate.Translate("BatteryRepeatTimeValidRange").ToString()), "txtBatteryRepeatTime");
                }
            }
        }
		#endregion Private Method(s)
		/// <summary>
		/// RunBusinessRule
		/// </summary>
		public override void RunBusinessRule()
		{
			base.SetDefaultValues();
			ValidateBatteryRepeatTime();
		}

	}
}
