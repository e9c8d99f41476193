/*
 * Holds seven ProScan scan settings as text and checks each one against a numeric range whenever
 * it is assigned. Each setter stores the raw string and then calls its validator. The validator
 * clears the property's earlier error, converts the text to an integer through GetValue, and
 * records a translated range message if the value is empty, non-numeric or out of bounds. Nothing
 * is checked while CurrentPersonalityModel is null. RunBusinessRule runs the base rules and then
 * all seven validators, so a whole loaded model can be rechecked at once.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.ComponentModel;
using System.Yaml.Serialization;
namespace RPM2_Model
{
    public class ProScanModelOptions : OptionsBase

    {
        #region Properties

        /// <summary>
        /// The backing fields keep exactly what was entered, so an invalid string stays visible and
        /// flagged instead of being rejected or coerced.
        /// </summary>
        string _sensitivity;
        string _switchDelta;
        string _sysSampleTime;
        string _priSysMinLevel;
        string _priSysTransLevel;
        string _nonPriSysMinLevel;
        string _nonPriSysTransLevel;
        /// <summary>
        /// Shared lower bound for Sensitivity and SwitchDelta, so both accept 0 as their smallest
        /// value.
        /// </summary>
        const int _minVal = 0;
        private const int _sensMaxVal = 15;
        private const int _switchDeltaMaxVal = 30;
        /// <summary>
        /// Sample time must lie in 150..6350 and, per ValidateSysSampleTime, be a multiple of 25.
        /// </summary>
        private const int _sampleTimeMinVal = 150;
        private const int _sampleTimeMaxVal = 6350;
        /// <summary>
        /// All four priority and non-priority levels share the range 60..122. The defaults 122, 102
        /// and 96 all fall inside it.
        /// </summary>
        private const int _priorityMinVal = 60;
        private const int _priorityMaxVal = 122;

        public ProScanModelOptions()
        {
            ElementName = "ProScan Options";
            SetDefaultValues();
        }

        
        /// <summary>
        /// Defaults are written straight to the fields, bypassing the setters. No validation runs
        /// here, so no error is set or cleared.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _sensitivity = "3";
            // SwitchDelta defaults to "12" only when a personality model with a synopsis exists
            // and its active radio is an XL portable or XGPS. Otherwise, including when the model
            // is not yet attached, it falls back to "10", matching the DefaultValue attribute.
            _switchDelta = (CurrentPersonalityModel != null
                && CurrentPersonalityModel.PersonalitySynopsisModel != null
                && (CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                 CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XGPS))) ? "12" : "10";
            _sysSampleTime = "250";
            _priSysMinLevel = "122";
            _priSysTransLevel = "102";
            _nonPriSysMinLevel = "122";
            _nonPriSysTransLevel = "96";
        }

        [Field(FieldName = "Sensitivity", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("3")]
        [CompareProperty("Sensitivity", 1)]
        public string Sensitivity
        {
            get { return _sensitivity; }
            // There is no equality check, so assigning the same text again still reruns validation
            // and refreshes the error state.
            set
            {
                _sensitivity = value;
                ValidateSensitivity();
            }
        }

        [Field(FieldName = "Switch Delta", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("10")]
        [CompareProperty("Switch Delta (dB)", 2)]
        public string SwitchDelta
        {
            get { return _switchDelta; }
            set
            {
                _switchDelta = value;
                ValidateSwitchDelta();
            }
        }

        [Field(FieldName = "System Sample Time", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("250")]
        [CompareProperty("System Sample Time (ms)", 3)]
        public string SysSampleTime
        {
            get { return _sysSampleTime; }
            set
            {
                _sysSampleTime = value;
                ValidateSysSampleTime();
            }
        }

        [Field(FieldName = "Priority System Minimum Level", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("122")]
        [CompareProperty("Priority System Minimum Level (dBm)", 4)]
        public string PrioritySysMinLevel
        {
            get { return _priSysMinLevel; }
            set
            {
                _priSysMinLevel = value;
                ValidatePriSysMinLevel();
            }
        }

        [Field(FieldName = "Priority System Transition Level", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("102")]
        [CompareProperty("Priority System Transition Level (dBm)", 5)]
        public string PrioritySysTransLevel
        {
            get { return _priSysTransLevel; }
            set
            {
                _priSysTransLevel = value;
                ValidatePriTransLevel();
            }
        }

        [Field(FieldName = "Non Priority System Minimum Level", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("122")]
        [CompareProperty("Non Priority System Minimum Level (dBm)", 6)]
        public string NonPrioritySysMinLevel
        {
            get { return _nonPriSysMinLevel; }
            set
            {
                _nonPriSysMinLevel = value;
                ValidateNonPriSysMinLevel();
            }
        }

        [Field(FieldName = "Non Priority System Transition Level", SupportedRadios = RPM2_Utilities.ErrorHandlingForRadios.None)]
        [DefaultValue("96")]
        [CompareProperty("Non Priority System Transition Level (dBm)", 7)]
        public string NonPrioritySysTransLevel
        {
            get { return _nonPriSysTransLevel; }
            set
            {
                _nonPriSysTransLevel = value;
                ValidateNonPriTransLevel();
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Callers reach this only after ValidateOnlyNumerics has accepted the text. A failed
        /// TryParse would leave number at 0.
        /// </summary>
        int GetValue(string str)
        {
            double number = 0;
            double.TryParse(str, out number);
            // Convert.ToInt16 rounds to the nearest even on a half, so 2.5 becomes 2 and 3.5
            // becomes 4. Values outside -32768..32767 map to int.MinValue or int.MaxValue, so they
            // are flagged as out of range.
            try
            {
                return Convert.ToInt16(Translate.ConvertvaluetolocalCulture(number));
            }
            catch (Exception e) when (e is OverflowException || e is FormatException)
            {
                // Overflowing input is pushed to the extreme of its sign, so "-99999" becomes
                // int.MinValue and fails every lower bound, while "99999" fails every upper bound.
                return number < 0 ? int.MinValue : int.MaxValue;
            }
        }

        /// <summary>
        /// The same shape is used by every validator here: clear the property's error, accept only
        /// non-empty numeric text, range-check the converted value, and otherwise set the
        /// translated message against the property and its text box.
        /// </summary>
        public void ValidateSensitivity()
        {
            // With no personality model attached the method does nothing at all, not even
            // RemoveError, so any error already recorded for this property stays in place.
            if (CurrentPersonalityModel != null)
            {
                var propertyName = "Sensitivity"; var controlName = "txtSensitivity";
                // Clearing first is what lets a corrected value end up with no error, since the
                // valid path never sets or clears anything afterwards.
                RemoveError(propertyName, string.Empty);
                if (!string.IsNullOrEmpty(_sensitivity) && BRule.ValidateOnlyNumerics(_sensitivity))
                {
                    int sensVal = GetValue(_sensitivity);
                    // For example, "15" passes and "16" fails. Empty or non-numeric text goes to
                    // the else branch and gets the same "SensRange" message.
                    if (sensVal < _minVal ||
                        sensVal > _sensMaxVal)
                    {
                        Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSensitivity()", "Sensitivity is Out of range");

                        SetDataError(propertyName, string.Format(Translate.Translate("SensRange").ToString()), controlName);
                        return;
                    }
                }
                else
                {
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSensitivity()", "Sensitivity is NullOrEmpty / Having unsupported values");
                    SetDataError(propertyName, string.Format(Translate.Translate("SensRange").ToString()), controlName);
                }
            }
        }

        public void ValidateSwitchDelta()
        {
            if (CurrentPersonalityModel != null)
            {
                var propertyName = "SwitchDelta"; var controlName = "txtSwitchDelta";
                RemoveError(propertyName, string.Empty);
                if (!string.IsNullOrEmpty(_switchDelta) && BRule.ValidateOnlyNumerics(_switchDelta))
                {
                    int switchdelta = GetValue(_switchDelta);
                    // Besides the 0..30 range the delta must be even. "13" fails the odd check,
                    // "30" passes, and "32" fails the range.
                    if (switchdelta < _minVal ||
                        switchdelta > _switchDeltaMaxVal || switchdelta % 2 != 0)
                    {
                        Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSwitchDelta()", "SwitchDelta is Out of range");

                        SetDataError(propertyName, string.Format(Translate.Translate("SDRange").ToString()), controlName);
                        return;
                    }
                }
                else
                {
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSwitchDelta()", "SwitchDelta is NullOrEmpty / Having Unsupported values");
                    SetDataError(propertyName, string.Format(Translate.Translate("SDRange").ToString()), controlName);
                }
            }
        }
        public void ValidateSysSampleTime()
        {
            if (CurrentPersonalityModel != null)
            {
                var propertyName = "SysSampleTime"; var controlName = "txtSysSamTime";
                RemoveError(propertyName, string.Empty);
                if (!string.IsNullOrEmpty(_sysSampleTime) && BRule.ValidateOnlyNumerics(_sysSampleTime))
                {
                    int sampleTime = GetValue(_sysSampleTime);
                    // For example, "275" passes (275 % 25 == 0), "260" fails because 260 % 25 is
                    // 10, and "125" fails the 150 minimum.
                    if (sampleTime < _sampleTimeMinVal ||
                        sampleTime > _sampleTimeMaxVal || sampleTime % 25 != 0)
                    {
                        Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSampleTime()", "SampleTime is Out of range");

                        SetDataError(propertyName, string.Format(Translate.Translate("TimeRange").ToString()), controlName);
                        return;
                    }
                }
                else
                {
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSampleTime()", "SampleTime is NullOrEmpty / Having Unsupported values");
                    SetDataError(propertyName, string.Format(Translate.Translate("TimeRange").ToString()), controlName);
                }
            }
        }
        /// <summary>
        /// The four level validators differ only in which field, property name and control name
        /// they pass to ValidatePriorityLevel.
        /// </summary>
        public void ValidatePriSysMinLevel()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidatePriorityLevel(_priSysMinLevel, "PrioritySysMinLevel", "txtPriSysMinLevel");
            }
        }
        public void ValidatePriTransLevel()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidatePriorityLevel(_priSysTransLevel, "PrioritySysTransLevel", "txtPriSysTransLevel");
            }
        }
        public void ValidateNonPriSysMinLevel()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidatePriorityLevel(_nonPriSysMinLevel, "NonPrioritySysMinLevel", "txtNonPriSysMinLevel");
            }
        }
        public void ValidateNonPriTransLevel()
        {
            if (CurrentPersonalityModel != null)
            {
                ValidatePriorityLevel(_nonPriSysTransLevel, "NonPrioritySysTransLevel", "txtNonPriSysTransLevel");
            }
        }


        #endregion
        /// <summary>
        /// Clears the named property's error, then flags empty, non-numeric or out-of-range text
        /// with the "SysLevel" message against the given control. For example, "59" and "123" fail,
        /// while "60" and "122" pass.
        /// </summary>
        public void ValidatePriorityLevel(string value, string property, string contrlName)
        {
            if (CurrentPersonalityModel != null)
            {
                var propertyName = property;
                RemoveError(propertyName, string.Empty);
                if (!string.IsNullOrEmpty(value) && BRule.ValidateOnlyNumerics(value))
                {
                    int priorityLevel = GetValue(value);
                    if (priorityLevel < _priorityMinVal ||
                        priorityLevel > _priorityMaxVal)
                    {
                        Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSampleTime()", "PriorityLevel is Out of range");

                        SetDataError(propertyName, string.Format(Translate.Translate("SysLevel").ToString()), contrlName);
                        return;
                    }
                }
                else
                {
                    Logger.Info(RPM2_Utilities.Logger.ScreenType.ModelLayer,
                              "ProScanOptionsViewModel", "ValidateSampleTime()", "PriorityLevel is NullOrEmpty / Having Unsupported values");
                    SetDataError(propertyName, string.Format(Translate.Translate("SysLevel").ToString()), contrlName);
                }
            }           
        }

        /// <summary>
        /// Base rules run first, then the seven validators in property order, so each setting's
        /// error reflects its current text after a load.
        /// </summary>
        public override void RunBusinessRule()
        {
          base.RunBusinessRule();
          ValidateSensitivity();
          ValidateSwitchDelta();
          ValidateSysSampleTime();
          ValidatePriSysMinLevel();
          ValidatePriTransLevel();
          ValidateNonPriSysMinLevel();
          ValidateNonPriTransLevel();
        }
    }
}
